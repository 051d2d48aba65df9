/*
 * Shows the player and AI score labels and two buttons, Restart and Quit, that load a scene after
 * an optional interstitial ad. Awake stores the static instance and fills in the labels. Each
 * button starts a coroutine that blocks further button input, increments an ad trigger counter,
 * then waits in ShowInterstitialIfPossible. That wait ends when the dismissed-event handler clears
 * interstitialShowing, and only then is the scene loaded. Quitting also creates a banner and, when
 * connected, schedules a rewarded video refresh.
 */
using UnityEngine;
using MIVEFEN.Ads;
using MIVEFEN.Ads.Example;
using System.Collections;

public class GameController : MonoBehaviour
{
	public static GameController instance;	//Hidden in the inspector

  public BallControl ballControl;

 	public int playerScore;
	public int aiScore;
	public TextMesh playerScoreLabel;
	public TextMesh aiScoreLabel;

	public GameObject adOverlay;
	bool interstitialShowing = false;
    
	
	private string gameSceneName = "GameSceneExample";
    private string menuSceneName = "MenuSceneExample";
	/// <summary>
	/// Cleared when a restart or quit begins and never set back in this class, so a second press
	/// can't start another coroutine.
	/// </summary>
	private bool acceptButtonInput = true;
    // Use this for initialization
    void Awake () 
    {
		instance = this;
        UpdateScores();
	}

    /// <summary>
    /// The labels change only through this method, so call it after changing either score.
    /// </summary>
    public void UpdateScores()
    {
        playerScoreLabel.text = playerScore.ToString();
        aiScoreLabel.text = aiScore.ToString();
    }

	IEnumerator RestartGame()
	{
		acceptButtonInput = false;

		AdManagerExample.Instance.IncrementCountersForTrigger("gameplay_restart", 1);
		yield return StartCoroutine(ShowInterstitialIfPossible("game_restart"));

		ExampleHelper.LoadLevel(gameSceneName);
	}

	IEnumerator QuitToMainMenu()
	{
		acceptButtonInput = false;

		AdManagerExample.Instance.IncrementCountersForTrigger("gameplay_exit", 1);
		yield return StartCoroutine(ShowInterstitialIfPossible("game_exit"));

		AdManagerExample.Instance.CreateStandardBanner();
		ContinueQuitToMainMenu();
	}

	IEnumerator ShowInterstitialIfPossible(string showTriggerName)
	{
		if(AdManagerExample.Instance.CanShowInGameInterstitial(showTriggerName))
		{
			// Keeps InstantVideo from showing while the interstitial is up; nothing in this class
			// turns it back on.
			InstantVideo.instance.SetCanShow(false);
			
			// The handler removes itself when it runs, so each ad shown adds only one
			// subscription.
			AdManagerExample.InterstitialDismissedEvent += InterstitialAdDismissed;

			adOverlay.SetActive(true);
			// If the ad fails to show, this is false, the handler is removed and the loop below
			// exits at once.
			interstitialShowing = AdManagerExample.Instance.ShowInGameInterstitial(showTriggerName);
			if (!interstitialShowing) AdManagerExample.InterstitialDismissedEvent -= InterstitialAdDismissed;

			// Checks once per frame until InterstitialAdDismissed sets the flag to false.
			while(interstitialShowing)
			{
				yield return null;
			}

			adOverlay.SetActive(false);
		}
	}

	void ContinueQuitToMainMenu()
	{
		ExampleHelper.LoadLevel(menuSceneName);

		if(AdManagerExample.IsConnected())
		{
			// Refresh after a delay.
			AdManagerExample.Instance.Invoke("RefreshRewardedVideo", 2f);
		}
	}

	void InterstitialAdDismissed()
	{
		interstitialShowing = false;

		AdManagerExample.InterstitialDismissedEvent -= InterstitialAdDismissed;
	}

    private void OnGUI()
	{
		// Incremented after each button, so the first button gets index 0 and the second gets
		// index 1.
		int index = 0;

        // GUIGrid.Button is called first and still runs while input is blocked; acceptButtonInput
        // only decides whether the coroutine starts.
        if (GUIGrid.Button(index++, 1, "Restart game") && acceptButtonInput)
        {
			StartCoroutine(RestartGame());
        }
        if (GUIGrid.Button(index++, 1, "Quit to mm") && acceptButtonInput)
        {
			StartCoroutine(QuitToMainMenu());
        }
	}
}
