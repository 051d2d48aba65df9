/*
 * Places IMGUI controls on a fixed grid of 14 columns by 10 rows covering the screen, so callers
 * give cell coordinates instead of pixels. Cell size is computed once in the static constructor
 * from the screen size at first use, and every method scales column, row and optional span by it.
 */
using UnityEngine;

public static class GUIGrid {
    private const int Rows = 10;
    private const int Columns = 14;

    private static int cellWidth;
    private static int cellHeight;

    static GUIGrid() {
        // Integer division: at 1920x1080 a cell is 137x108 pixels, leaving 2 pixels unused at the
        // right.
        cellWidth = Screen.width / Columns;
        cellHeight = Screen.height / Rows;
    }

    public static bool Button(int column, int row, string label) {
        return GUI.Button(new Rect(cellWidth * column, cellHeight * row, cellWidth, cellHeight), label);
    }

    public static bool Button(int column, int row, int width, int height, string label) {
        return GUI.Button(new Rect(cellWidth * column, cellHeight * row, cellWidth * width, cellHeight * height), label);
    }

    public static bool RepeatButton(int column, int row, string label) {
        return GUI.RepeatButton(new Rect(cellWidth * column, cellHeight * row, cellWidth, cellHeight), label);
    }

    public static void Box(int column, int row, string label) {
        GUI.Box(new Rect(cellWidth * column, cellHeight * row, cellWidth, cellHeight), label);
    }

    public static void Box(int column, int row, int width, int height, string label) {
        GUI.Box(new Rect(cellWidth * column, cellHeight * row, cellWidth * width, cellHeight * height), label);
    }

    public static string TextField(int column, int row, string label) {
        return GUI.TextField(new Rect(cellWidth * column, cellHeight * row, cellWidth, cellHeight), label);
    }
}
