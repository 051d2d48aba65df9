using UnityEngine;

/// <summary>
/// Debug overlay: a grid box naming the cell it is drawn in.
/// </summary>
public static class RawManager {
    public static void DrawDebugButtons(int column, int row) {
        GUIGrid.Box(column, row, "RAW\n" + column + "," + row);
    }
}
