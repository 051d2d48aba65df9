/*
 * Tests TSVData.GetDataFromTSVText. The first line is a descriptor and the second gives the keys,
 * trimmed; rows starting "#IGNORE" are skipped, "#EOF" stops reading, and text without a data row
 * gives none.
 */
using System.Linq;
using MIVEFEN.GoogleDriveAccess;
using Xunit;

namespace Tests
{
    public class TSVDataTests
    {
        [Fact]
        public void ParsesSheetWithDescriptorRowBlankKeyIgnoreAndEof()
        {
            var text = "Cars sheet\t\t\r\n id \tnote\tname\r\n1\tx\tFirst\n#IGNORE\ty\tHidden\n2\n#EOF\t\t\n3\tz\tAfter";
            var data = TSVData.GetDataFromTSVText(text);

            Assert.Equal(2, data.Count);
            Assert.Equal("First", data[0]["name"]);
            Assert.Equal("1", data[0]["id"]);
            Assert.False(data[0].ContainsKey(""));
            // Row "2" lacks cells, so its name is an empty string rather than missing.
            Assert.Equal("", data[1]["name"]);
            Assert.False(data[0].TryGetValue("missing", out _));
            Assert.Equal("2", data.FindRow(r => r["name"] == "")["id"]);
        }

        [Fact]
        public void ShortTextGivesNoRows()
        {
            Assert.Equal(0, TSVData.GetDataFromTSVText("only one line").Count);
            Assert.Equal(0, TSVData.GetDataFromTSVText("a\tb\nid\tname").Count);
            // A header followed only by a newline still yields no rows.
            Assert.Equal(0, TSVData.GetDataFromTSVText("a\tb\nid\tname\n").Count);
        }
    }
}
