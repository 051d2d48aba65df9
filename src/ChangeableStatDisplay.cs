/*
 * Formats both numbers with invariant culture and at most two decimals, leaves out the bracket
 * when the change is zero, and writes the result into the TextMesh.
 */
using System.Globalization;
using UnityEngine;

/// <summary>
/// Shows a stat and its pending change, e.g. "23 (+5)".
/// </summary>
public class ChangeableStatDisplay : MonoBehaviour
{
    public TextMesh text;

    public void Set(float value, float change)
    {
        // The TextMesh is looked up among the children only while none is set, and with none found
        // nothing is written.
        if (!text)
            text = GetComponentInChildren<TextMesh>();
        string shown = value.ToString("0.##", CultureInfo.InvariantCulture);
        if (change != 0f)
            shown += " (" + change.ToString("+0.##;-0.##", CultureInfo.InvariantCulture) + ")";
        if (text)
            text.text = shown;
    }
}
