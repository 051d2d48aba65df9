/*
 * Loads an XML translation table from Resources into a key-to-text dictionary, returning an empty
 * dictionary when the asset is missing.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using UnityEngine;

public static class FileManager
{
    // Reads <translations><entry key="id">text</entry>...</translations> from a TextAsset resource.
    public static Dictionary<string, string> ParseTranslationFile(string path)
    {
        Dictionary<string, string> result = new Dictionary<string, string>();
        TextAsset asset = Resources.Load<TextAsset>(path);
        if (!asset)
        {
            Debug.LogError("Translation file not found: " + path);
            return result;
        }

        foreach (XElement entry in XDocument.Parse(asset.text).Root.Elements("entry"))
        {
            XAttribute key = entry.Attribute("key");
            // Entries with no key attribute are skipped, and when a key repeats, the later entry's
            // text wins.
            if (key != null)
                result[key.Value] = entry.Value;
        }
        return result;
    }
}
