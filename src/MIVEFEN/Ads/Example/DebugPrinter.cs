/*
 * Shows the example ad manager's debug string in a scrollable box on the right half of the screen,
 * persisting across scene loads once started.
 */
using UnityEngine;
namespace MIVEFEN.Ads.Example
{
    public class DebugPrinter : MonoBehaviour {
        public static DebugPrinter instance;
        Vector2 scrollPos;

        public static bool Exists()
        {
            // Searches loaded objects, so it finds a printer even before that printer's Start has
            // set instance.
            return (DebugPrinter.FindObjectOfType<DebugPrinter>() != null);
        }

        void Start()
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }

        void OnGUI()
        {
            GUIStyle style = new GUIStyle("box");
            style.alignment = TextAnchor.MiddleLeft;
            style.normal.textColor = Color.white;
            GUILayout.BeginArea(new Rect(Screen.width / 2f, 0, Screen.width / 2f, Screen.height));
            scrollPos = GUILayout.BeginScrollView(scrollPos);
            GUILayout.Box(AdManagerBase<AdManagerExample>.Instance.GetDebugString(), style);
            GUILayout.EndScrollView();
            GUILayout.EndArea();
        }
    }
}
