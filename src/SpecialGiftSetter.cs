/*
 * Decides whether to show a special gift window from the trigger string in Global.gift_trigger,
 * routing it to a race-count check or a remote-config churn check, and records a "freeGift" flag
 * when it acts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpecialGiftSetter : MonoBehaviour
{
    public SpecialGiftWindow specialGiftWindow;

    public static SpecialGiftSetter instance;

    private void Awake()
    {
        instance = this;
    }

    private void SetGiftWindow(bool active)
    {
        if (active)
        {
            this.specialGiftWindow.Show();
        }
        else if (this.specialGiftWindow.gameObject.activeInHierarchy)
        {
            this.specialGiftWindow.Hide();
        }
        // Written whether shown or hidden, so later race-count checks skip the window.
        PlayerPrefs.SetInt("freeGift", 1);
    }

    public void CheckAndSet()
    {
        // A missing trigger counts as the default "0".
        string gift_trigger = Global.gift_trigger ?? "0";
        if (gift_trigger != null)
        {
            if (gift_trigger != "0")
            {
                if (gift_trigger == "Instant_churn")
                {
                    StartCoroutine(SetForChurn());
                    return;
                }
                // Other values are read as a race count; a non-numeric string makes int.Parse
                // throw.
                this.SetAfterRaces(int.Parse(Global.gift_trigger));
                return;
            }
            // Trigger "0" closes the window and sets the flag without showing a gift.
            if (PlayerPrefs.GetInt("freeGift", 0) != 1)
            {
                this.SetGiftWindow(false);
                return;
            }
        }
        else
        {
            this.SetAfterRaces(int.Parse(Global.gift_trigger));
        }
    }

    private void SetAfterRaces(int races)
    {
        // Exact match only: trigger "3" fires when globalGameCount is 3, not afterwards.
        if (races == PlayerPrefs.GetInt("globalGameCount", 0) && PlayerPrefs.GetInt("freeGift", 0) != 1)
        {
            this.SetGiftWindow(true);
            return;
        }
    }

    private IEnumerator SetForChurn()
    {
        FirebaseHelper.SetDevMode(true, 0, 0, 30);
        // Waits for fresh remote config before reading "will_churn".
        yield return StartCoroutine(LoadConfigGame.ReDownloadAndActivate());
        if (Firebase.RemoteConfig.FirebaseRemoteConfig.GetValue("will_churn", null).BooleanValue)
        {
            this.SetGiftWindow(true);
        }
        FirebaseHelper.SetDevMode(false);
        yield return null;
    }
}
