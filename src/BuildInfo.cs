/*
 * Reads build metadata once, on first use: defaults are set, then the Build/build_info resource
 * overwrites version and textureCompression.
 */
using System;
using UnityEngine;

public static class BuildInfo {
    public const int VersionCode = 1;

    public static BuildVersion version;
    public static string textureCompression;

    static BuildInfo() {
        textureCompression = "N";

        LoadFromFile();
    }

    private static void LoadFromFile() {
        TextAsset asset = null;
        try {
            // Load build properties from the text resource
            asset = (TextAsset)Resources.Load("Build/build_info");

            // Split text into tokens
            string[] lines = asset.text.Split(new char[] { ' ', '\n' });

            // Uses the second and sixth whitespace or newline tokens; any exception leaves the
            // defaults, with version still null.
            version = new BuildVersion(lines[1]);
            textureCompression = lines[5];
        } catch (Exception) {
        } finally {
            if (asset != null) {
                Resources.UnloadAsset(asset);
            }
        }
    }
}
