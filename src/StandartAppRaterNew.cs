/*
 * Sets up the shared rater by setting a remote config location, then handing the base class live
 * session-stat getters plus a check and an action for showing a rating window.
 */
using MIVEFEN.Rater.Controller;
using MIVEFEN.Rater.Standard;
using UnityEngine;

public class StandartAppRaterNew : StandardRaterBase<StandartAppRaterNew> 
{
	public static System.Action OnCloseApprater;

    public static bool raterEnabled = false;
    public override void Init()
		{
            string configUrl = "https://cdn.example/balance/and/config/AppRaterJson_1.0v7.txt";
            if (!string.IsNullOrEmpty(configUrl) && configUrl != "null")
            {
                SetConfigUrlOverride(configUrl);
            }
            else
            {
            }


        // Each lambda reads GameSessionInfo when it is called, so the base sees current values
        // rather than those at Init time.
        Init(() => GameSessionInfo.sessionNumber, () => GameSessionInfo.totalGameCount, () => GameSessionInfo.gameBalance, () => GameSessionInfo.gamesWonInRow,

            () => CanShowRaterWindow(),
			() => 
			{
				ShowRaterWindow();

			});

	}

    private bool CanShowRaterWindow()
    {
        if (MenuControl.instance)
        {
            return true;
        }

        return false;
    }

    private void ShowRaterWindow()
    {
        // Any RaterWindowVariant other than 0 or 1 shows no window.
        if (AppRaterController.RaterWindowVariant == 0)
        {
            MenuControl.instance.raterWindow.Show();
        }
        else if(AppRaterController.RaterWindowVariant == 1)
        {
            MenuControl.instance.rater2Window.Show();
        }
    }
}
