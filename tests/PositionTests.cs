/*
 * Drives the position window through its private handlers and checks the grid against
 * Common.g_arrPosPoint and Common.g_arrSelPoint. Grid row r shows the point whose index is in
 * g_arrSelPoint[r - 1], with X in column 1 and Y in column 2, each written with three decimals.
 * Fill puts the sample drawing's first four points in rows 1 to 4, and most tests start from that
 * state. Cell builds the text a cell should show, so each assertion is traced back to the stored
 * point. Dialogs are answered through Ui's queue, and g_bEdit shows whether a handler counted as
 * an edit.
 */
using System.IO;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace DxfPosConverter.Tests
{
    /// <summary>
    /// Jobs 10 to 15: the position window's table.
    /// </summary>
    public class PositionTests
    {
        /// <summary>Opens the sample and puts its first four points in rows 1 to 4.</summary>
        internal static C1.Win.C1FlexGrid.C1FlexGrid Fill(Ui ui)
        {
            // This answers the dialog that dropping the sample opens, and it must be queued first;
            // Ui.Run fails a test that leaves a queued answer unused.
            ui.Answer(DialogResult.OK);
            DrawingTests.Drop(ui, Dxf.Sample());
            for (int i = 0; i < 4; i++)
            {
                // Writing the slots directly maps rows 1 to 4 to points 0 to 3 without going
                // through the selection handlers; nothing is shown until UpdateAllScreen runs.
                Common.g_arrSelPoint[i] = i;
            }
            Ui.Call(ui.Main, "UpdateAllScreen");
            return SelectTests.Grid(ui);
        }

        /// <summary>
        /// Gives the expected cell text for a point's X or Y plus an offset, for example X = 100
        /// with offset 1.5 gives "101.500".
        /// </summary>
        private static string Cell(int p_nPoint, bool p_bY, float p_fOffset = 0)
        {
            PointF pt = (PointF)Common.g_arrPosPoint[p_nPoint];
            return ((p_bY ? pt.Y : pt.X) + p_fOffset).ToString("F3");
        }

        private static TextBox Box(Ui ui, string p_strName)
        {
            // Fetches one of the position window's private text boxes by its field name.
            return Ui.Field<TextBox>(ui.Position, p_strName);
        }

        [Fact]
        public void OffsetsAddToTheValuesAndExchangeSwapsTheColumns()
        {
            Ui.Run(ui =>
            {
                var grid = Fill(ui);
                // The grid is read straight after the text changes, with no Validated call, so the
                // shown values must follow the offset text at once: row 2 holds point 1, so its X
                // must appear plus 1.5 and its Y minus 2.
                Box(ui, "txtOffset1").Text = "1.5";
                Box(ui, "txtOffset2").Text = "-2";
                Assert.Equal(Cell(1, false, 1.5f), grid[2, 1]);
                Assert.Equal(Cell(1, true, -2f), grid[2, 2]);

                // After the exchange, column 1 shows Y with its offset and column 2 shows X with
                // its offset; the offset boxes and the button caption swap as well.
                Ui.Call(ui.Position, "btnExchange_Click", null, null);
                Assert.Equal(Cell(1, true, -2f), grid[2, 1]);
                Assert.Equal(Cell(1, false, 1.5f), grid[2, 2]);
                Assert.Equal("-2", Box(ui, "txtOffset1").Text);
                Assert.Equal("Axis2⇔Axis1", Ui.Field<Button>(ui.Position, "btnExchange").Text);
            });
        }

        [Fact]
        public void OffsetBoxesTakeOnlyNumberKeysAndResetBadText()
        {
            Ui.Run(ui =>
            {
                TextBox txt = Box(ui, "txtOffset1");
                // Digits, '.', '-' and backspace must pass (Handled stays false).
                foreach (char c in "5.-\b")
                {
                    KeyPressEventArgs e = new KeyPressEventArgs(c);
                    Ui.Call(ui.Position, "txtOffset1_KeyPress", txt, e);
                    // The message gives the character code, because backspace would not print.
                    Assert.False(e.Handled, "refused " + (int)c);
                }
                // A letter, '+', a space and a comma must each be refused.
                foreach (char c in "a+ ,")
                {
                    KeyPressEventArgs e = new KeyPressEventArgs(c);
                    Ui.Call(ui.Position, "txtOffset1_KeyPress", txt, e);
                    Assert.True(e.Handled, "took " + c);
                }
                // Eight characters are already in the box, so a ninth key is refused even though
                // it is a digit.
                txt.Text = "12345678";
                KeyPressEventArgs eLong = new KeyPressEventArgs('9');
                Ui.Call(ui.Position, "txtOffset1_KeyPress", txt, eLong);
                Assert.True(eLong.Handled);

                txt.Text = "1-.2";
                // "1-.2" does not parse as a number, so Validated replaces it with "0.0"; a valid
                // "-0.5" in the second box is kept as typed.
                Ui.Call(ui.Position, "txtOffset1_Validated", txt, null);
                Assert.Equal("0.0", txt.Text);
                Box(ui, "txtOffset2").Text = "-0.5";
                // The sender is null here, so this handler must reach its own box without using
                // the sender.
                Ui.Call(ui.Position, "txtOffset2_Validated", null, null);
                Assert.Equal("-0.5", Box(ui, "txtOffset2").Text);
            });
        }

        [Fact]
        public void UpAndDownMoveTheSelectedRowsAsOneBlock()
        {
            Ui.Run(ui =>
            {
                var grid = Fill(ui);
                // Rows 2 and 3 hold points 1 and 2. Up moves them as one block above row 1, giving
                // slots 1, 2, 0, 3, and the selection follows to rows 1 and 2.
                grid.Select(2, 0, 3, 0);
                Ui.Call(ui.Position, "btnUp_Click", null, null);
                Assert.Equal(new[] { 1, 2, 0, 3 }, Common.g_arrSelPoint.Take(4));
                Assert.Equal(new[] { 1, 2 }, grid.Rows.Selected.Select(r => r.Index));
                Assert.Equal(Cell(1, false), grid[1, 1]);

                // The first Down gives back 0, 1, 2, 3 with rows 2 and 3 selected; the second
                // gives 0, 3, 1, 2 with rows 3 and 4 selected.
                Ui.Call(ui.Position, "btnDown_Click", null, null);
                Ui.Call(ui.Position, "btnDown_Click", null, null);
                Assert.Equal(new[] { 0, 3, 1, 2 }, Common.g_arrSelPoint.Take(4));
                Assert.Equal(new[] { 3, 4 }, grid.Rows.Selected.Select(r => r.Index));
                Assert.True(Common.g_bEdit);
            });
        }

        [Fact]
        public void UpAtTheFirstRowAndDownAtTheLastMoveNothing()
        {
            Ui.Run(ui =>
            {
                var grid = Fill(ui);
                // Row 3000 gets a point so that Down on the last row is tested with a filled row,
                // not an empty one.
                Common.g_arrSelPoint[2999] = 3;
                Common.g_bEdit = false;
                grid.Select(1, 0, 2, 0);
                Ui.Call(ui.Position, "btnUp_Click", null, null);
                grid.Select(3000, 0);
                Ui.Call(ui.Position, "btnDown_Click", null, null);

                // Neither move changed a slot, and g_bEdit stays false, so a move that does
                // nothing is not counted as an edit.
                Assert.Equal(new[] { 0, 1, 2, 3 }, Common.g_arrSelPoint.Take(4));
                Assert.Equal(3, Common.g_arrSelPoint[2999]);
                Assert.False(Common.g_bEdit);
            });
        }

        [Fact]
        public void DeleteByMenuAndKeyAfterConfirmation()
        {
            Ui.Run(ui =>
            {
                var grid = Fill(ui);
                // Row 2 is deleted from the menu after a Yes. Row 3 is then refused once with No,
                // which leaves slot 2 at 2, and deleted by the Delete key after a Yes.
                grid.Select(2, 0);
                ui.Answer(DialogResult.Yes);
                Ui.Field<ToolStripMenuItem>(ui.Position, "mnuDelete").PerformClick();
                grid.Select(3, 0);
                ui.Answer(DialogResult.No);
                Ui.Call(ui.Position, "flgdPosition_KeyDown", grid, new KeyEventArgs(Keys.Delete));
                Assert.Equal(2, Common.g_arrSelPoint[2]);
                ui.Answer(DialogResult.Yes);
                Ui.Call(ui.Position, "flgdPosition_KeyDown", grid, new KeyEventArgs(Keys.Delete));

                // The last box is the key delete's confirmation, and it counts the one selected
                // row.
                Assert.Equal("削除確認|1件 削除します。\n\n宜しいですか？", ui.Dialogs.Last());
                // A deleted slot becomes -1, and its row shows empty text in both columns.
                Assert.Equal(new[] { 0, -1, -1, 3 }, Common.g_arrSelPoint.Take(4));
                Assert.Equal("", grid[2, 1]);
                Assert.Equal("", grid[3, 2]);
            });
        }

        [Fact]
        public void DeleteOfEmptyRowsAsksNothingAndChangesNothing()
        {
            Ui.Run(ui =>
            {
                var grid = Fill(ui);
                Common.g_bEdit = false;
                // Rows 5 to 8 hold no point. The single dialog counted is the one from opening the
                // sample in Fill, so no confirmation was asked.
                grid.Select(5, 0, 8, 0);
                Ui.Call(ui.Position, "mnuDelete_Click", null, null);

                Assert.Equal(1, ui.Dialogs.Count);
                Assert.Equal(new[] { 0, 1, 2, 3, -1 }, Common.g_arrSelPoint.Take(5));
                Assert.False(Common.g_bEdit);
            });
        }

        [Fact]
        public void CopyPutsSelectedRowsOnClipboardAndCtrlAOrTopLeftSelectsAll()
        {
            Ui.Run(ui =>
            {
                var grid = Fill(ui);
                grid.Select(2, 0, 3, 0);
                Ui.Field<ToolStripMenuItem>(ui.Position, "mnuCopy").PerformClick();
                // Each row is copied as X, a tab, Y and a carriage return, and the last row ends
                // with a carriage return too.
                Assert.Equal(Cell(1, false) + "\t" + Cell(1, true) + "\r" + Cell(2, false) + "\t" + Cell(2, true) + "\r", Clipboard.GetText());

                Ui.Call(ui.Position, "flgdPosition_KeyDown", grid, new KeyEventArgs(Keys.Control | Keys.A));
                Assert.Equal(3000, grid.Rows.Selected.Count);
                grid.Select(2, 0);
                // A left click at (3, 3), the grid's top-left corner, also selects all 3000 rows,
                // and the first selected row is row 1.
                Ui.Call(ui.Position, "flgdPosition_MouseClick", grid, new MouseEventArgs(MouseButtons.Left, 1, 3, 3, 0));
                Assert.Equal(3000, grid.Rows.Selected.Count);
                Assert.Equal(1, grid.Rows.Selected[0].Index);
            });
        }

        [Fact]
        public void CsvHasHeaderAndAllRowsInShiftJis()
        {
            // Only the path of a freshly written drawing is used, with its extension changed to
            // .csv as the save target.
            string strPath = Path.ChangeExtension(Dxf.Write("", ""), ".csv");
            Ui.Run(ui =>
            {
                Fill(ui);
                ui.AnswerFile(strPath);
                Ui.Field<ToolStripMenuItem>(ui.Position, "mnuSaveCsv").PerformClick();
            });
            // The file is read after Ui.Run has returned, once the window is closed, and it is
            // decoded as Shift_JIS.
            string[] arrLine = File.ReadAllLines(strPath, Encoding.GetEncoding("Shift_JIS"));
            // There is one header line plus one line for every No from 1 to 3000. Empty rows still
            // get "No,," lines, and line n holds No n.
            Assert.Equal(3001, arrLine.Length);
            Assert.Equal("No,Axis1,Axis2", arrLine[0]);
            Assert.Equal("2," + Cell(1, false) + "," + Cell(1, true), arrLine[2]);
            Assert.Equal("5,,", arrLine[5]);
            Assert.Equal("3000,,", arrLine[3000]);
        }

        private static int MagentaPixels(Ui ui)
        {
            // Colours are compared by ARGB, because Color equality also compares whether the
            // colour is a named colour.
            return DrawingTests.Pixels(ui, c => c.ToArgb() == Color.Magenta.ToArgb());
        }

        [Fact]
        public void SelectedRowsAreDrawnInMagentaAndCloseHidesTheWindow()
        {
            Ui.Run(ui =>
            {
                var grid = Fill(ui);
                grid.Select(2, 0);
                // g_arrHighLightIdx holds slot indices: row 2 gives 1, and the empty row 5 gives 4
                // but draws no magenta, because it has no point.
                Assert.Equal(new object[] { 1 }, Common.g_arrHighLightIdx.ToArray());
                Assert.NotEqual(0, MagentaPixels(ui));
                grid.Select(5, 0);
                Assert.Equal(new object[] { 4 }, Common.g_arrHighLightIdx.ToArray());
                Assert.Equal(0, MagentaPixels(ui));

                Ui.Field<Button>(ui.Position, "btnClose").PerformClick();
                // Close hides the position window and does not dispose it.
                Assert.False(ui.Position.Visible);
            });
        }
    }
}
