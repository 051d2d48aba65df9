/*
 * Drives the example ad manager from an on-screen test panel: Start initializes the manager,
 * ensures a DebugPrinter exists and may replace the trigger lists from an ExampleSettings
 * resource; OnGUI then draws one row per trigger.
 */
using UnityEngine;
namespace MIVEFEN.Ads.Example
{
	public class DebugCounterIncrementer : MonoBehaviour {

		string[] counterTriggers = {"fuel_used", "gameplay_enter", "gameplay_exit"};
		string[] showTriggers = { "game_enter", "game_exit", "rawr"};
		// Use this for initialization
		void Start () 
		{
			AdManagerExample.Instance.Init();

			if (!DebugPrinter.Exists())
			{
				gameObject.AddComponent<DebugPrinter>();
			}

            ExampleSettings settings = Resources.Load<ExampleSettings>("ExampleSettings");
            // When the resource is found, both arrays are replaced outright, not merged with the
            // defaults.
            if (settings)
            {
                counterTriggers = settings.counterTriggers;
                showTriggers = settings.showTriggers;
            }
		}

		void OnGUI()
		{
			int y = 4;
			int x = 0;
			for (int i = 0; i < counterTriggers.Length; i++)
			{
				if (GUIGrid.Button(x,y+i, 2,1,"Trigger\n" + counterTriggers[i]))
				{
					AdManagerExample.Instance.IncrementCountersForTrigger(counterTriggers[i], 1);
				}
			}

			for (int i = 0; i < showTriggers.Length; i++)
			{
				string trigger = showTriggers[i];

				// Show triggers the manager cannot currently show get a plain box in column 2
				// instead of a button.
				if (AdManagerExample.Instance.CanShowInGameInterstitial(trigger))
				{
					if (GUIGrid.Button(x+2,y+i, 2,1, "Show\n" + trigger))
					{
						AdManagerExample.Instance.ShowInGameInterstitial(trigger);
					}
				}
				else
				{
					GUIGrid.Box(x+2, y+i, 2, 1, "Cant show\n" + trigger);
				}
			}
		}
	}
}
