using System.Collections;
using UnityEngine;
using MIVEFEN.Ads;
using MIVEFEN.Ads.Example;

public class MockMenu : MonoBehaviour
{
	private bool debugGuiEnabled;
	private string gameSceneName = "GameSceneExample";
	
	// Private
	private bool loadingGame;
	private bool interstitialShowing;
	private string activeMediation;

	IEnumerator Start()
	{
		// If loader screen exists then wait until it disappears
		Loader loader = FindObjectOfType<Loader>();
		// Only waits while a Loader object exists; the loop ends when Unity destroys it, because a
		// destroyed object tests false.
		if (loader)
		{
			while (loader)
				yield return null;
		}

		// Instead of calling ShowReady() of MockLoadingScreen we enable the debugger
		debugGuiEnabled = true;
		DebugPrinter.instance.enabled = true;

		InstantVideo.instance.gameObject.SetActive(true);
		InstantVideo.instance.SetCanShow(true);
	}

	IEnumerator LoadGame()
	{
		// Guards against a second "Start game" press starting a parallel load.
		if (!loadingGame)
		{
			loadingGame = true;

			// Stop the instant video since its not needed anymore
			InstantVideo.instance.SetCanShow(false);
			AdManagerExample.Instance.DestroyBanner();

			// In this example the app resume interstitial is skipped since the main menu resume has already been done
			// Still increment the counter for adaptive delay (when the game is paused again it will show an interstitial)
			AdManagerExample.Instance.IncrementCountersForTrigger("gameplay_exit", 1);

			// Is an interstitial for app resume ready to show?
			if (AdManagerExample.Instance.CanShowInGameInterstitial("game_enter"))
			{
				// Ensure the interstitial has been dismissed before going to the game
				AdManagerExample.InterstitialDismissedEvent += InterstitialClosed;
				// If showing fails this stays false, the handler is removed and the scene loads at
				// once. The dismissed handler unsubscribes itself so it fires once per attempt.
				interstitialShowing = AdManagerExample.Instance.ShowInGameInterstitial("game_enter");
				if (!interstitialShowing) AdManagerExample.InterstitialDismissedEvent -= InterstitialClosed;
			}

			if (interstitialShowing)
			{
				// Wait until the interstitial has been dismissed
				while (interstitialShowing)
					yield return null;
			}

			ExampleHelper.LoadLevel(gameSceneName);
		}
	}

	void InterstitialClosed()
	{
		AdManagerExample.InterstitialDismissedEvent -= InterstitialClosed;
		interstitialShowing = false;
	}

	void OnGUI()
	{
		if (!debugGuiEnabled)
			return;

		int slot = 0;
		if (GUIGrid.Button(slot++, 1, "Start game"))
		{
			StartCoroutine(LoadGame());
		}

		if (GUIGrid.Button(slot++, 1, "Quit game"))
		{
			Application.Quit();
		}

		// Start mediation buttons on the next row
		slot = 0;

		// Add tooltip with active mediation after "Launch"
		if (AdHelper.MediationSrc == AdHelper.MediationSource.adMob)
			activeMediation = "AdMob";
		else if (AdHelper.MediationSrc == AdHelper.MediationSource.heyZap)
			activeMediation = "Heyzap";

		if (GUIGrid.Button(slot++, 2, "Launch\n" + activeMediation + " test"))
		{
			// The banner is removed before the scene changes, as in LoadGame.
			AdManagerExample.Instance.DestroyBanner();

			if (AdHelper.MediationSrc == AdHelper.MediationSource.adMob)
				ExampleHelper.LoadLevel("AdMobTest");
			else if (AdHelper.MediationSrc == AdHelper.MediationSource.heyZap)
				ExampleHelper.LoadLevel("HeyzapTest");
		}
	}
}
