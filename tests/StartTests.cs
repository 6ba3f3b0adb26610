/*
 * Checks the state at startup: the main window's title, that the splash form is gone, the visible
 * position window whose grid has a header row plus Nos 1 to 3000 in column 0, and that the
 * exclusion list has been read and holds TEXT.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DxfPosConverter.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsMainAndPositionWindowsAndReadsExclusionList()
        {
            Ui.Run(ui =>
            {
                Assert.Equal("DXF→Pos Converter", ui.Main.Text);
                Assert.Empty(Application.OpenForms.OfType<FrmSplash>());
                Assert.True(ui.Position.Visible);
                var grid = Ui.Field<C1.Win.C1FlexGrid.C1FlexGrid>(ui.Position, "flgdPosition");
                Assert.Equal(3001, grid.Rows.Count);
                Assert.Equal("1", grid[1, 0]);
                Assert.Equal("3000", grid[3000, 0]);
                Assert.Contains("TEXT", Common.g_arrDxfExclusionCmd.Cast<string>());
            });
        }
    }
}
