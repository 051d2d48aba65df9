/*
 * Holds the game's data lists in one static instance and moves it to and from XML with
 * XmlSerializer. Loading prefers the copy in the persistent data folder over the bundled Resources
 * asset. Saving writes either that copy or the project's Resources file. A parse error is logged
 * and leaves the previous instance in place.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

[System.Serializable]
public class GameData
{
    public static GameData instance;

    public List<CarData> cars = new List<CarData>();
    public List<CarColorPreset> colors = new List<CarColorPreset>();
    public List<Color> decalColors = new List<Color>();
    public List<DecalData> decals = new List<DecalData>();

    const string ResourcePath = "XML/GameData";

    static string ExternalPath
    {
        get { return Path.Combine(Application.persistentDataPath, "GameData.xml"); }
    }

    // External: the player's writable copy; otherwise the data folder's resource file.
    public static void SaveToXML(bool external)
    {
        if (instance == null)
        {
            Debug.LogWarning("[GameData] Nothing to save.");
            return;
        }
        // The non-external path is the project file that Resources.Load finds at ResourcePath, so
        // saving there replaces the bundled data.
        string path = external ? ExternalPath : Application.dataPath + "/Resources/" + ResourcePath + ".xml";
        // StreamWriter does not create missing folders, so the folder is created first.
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        using (var writer = new StreamWriter(path))
        {
            new XmlSerializer(typeof(GameData)).Serialize(writer, instance);
        }
        Debug.Log("[GameData] Saved to " + path);
    }

    public static void LoadFromXML()
    {
        string xml;
        // An external copy, once it exists, always takes precedence over the resource.
        if (File.Exists(ExternalPath))
        {
            xml = File.ReadAllText(ExternalPath);
        }
        else
        {
            TextAsset asset = Resources.Load<TextAsset>(ResourcePath);
            if (asset == null)
            {
                Debug.LogError("[GameData] Resource " + ResourcePath + " not found.");
                return;
            }
            xml = asset.text;
        }
        try
        {
            using (var reader = new StringReader(xml))
            {
                instance = (GameData)new XmlSerializer(typeof(GameData)).Deserialize(reader);
            }
        }
        catch (System.InvalidOperationException e)
        {
            Debug.LogException(e);
        }
    }
}
