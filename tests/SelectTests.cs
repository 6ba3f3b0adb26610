/*
 * Checks selecting points on the main window's drawing and importing them into the position table.
 * RightDrag simulates a right-button drag in drawing coordinates through DrawingTests. The
 * mnuTraceSel check chooses rectangle or trace selection, and MouseUp ends the selection. The
 * import handlers place the selection from a start No, answered through AnswerStartNo, or from the
 * main window's WriteIndex, which holds the next No to write.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DxfPosConverter.Tests
{
    /// <summary>
    /// Jobs 5 to 8: selecting points on the drawing and importing them into the table.
    /// </summary>
    public class SelectTests
    {
        internal static C1.Win.C1FlexGrid.C1FlexGrid Grid(Ui ui)
        {
            return Ui.Field<C1.Win.C1FlexGrid.C1FlexGrid>(ui.Position, "flgdPosition");
        }

        internal static int IndexOf(PointF p_pt)
        {
            // The lookup uses PointF value equality, so it finds the stored point with the same
            // coordinates.
            return Common.g_arrPosPoint.IndexOf(p_pt);
        }

        private static void Open(Ui ui)
        {
            ui.Answer(DialogResult.OK);
            DrawingTests.Drop(ui, Dxf.Sample());
        }

        /// <summary>
        /// The first point presses the button and the rest are moves; the button is left down, so
        /// callers can read the count before they release it.
        /// </summary>
        private static void RightDrag(Ui ui, params PointF[] p_arrPoint)
        {
            DrawingTests.Mouse(ui, "picGraphic_MouseDown", MouseButtons.Right, DrawingTests.ToScreen(ui, p_arrPoint[0]));
            foreach (PointF pt in p_arrPoint.Skip(1))
            {
                DrawingTests.Mouse(ui, "picGraphic_MouseMove", MouseButtons.Right, DrawingTests.ToScreen(ui, pt));
            }
        }

        [Fact]
        public void RectangleAndTraceSelectionsImportFromStartNo()
        {
            Ui.Run(ui =>
            {
                Open(ui);
                Ui.Field<ToolStripMenuItem>(ui.Main, "mnuTraceSel").Checked = false;
                // The rectangle from (-5, 5) to (105, -5) takes the two points that the table
                // later shows with X 0 and X 100.
                RightDrag(ui, new PointF(-5, 5), new PointF(105, -5));
                Assert.Equal("2", Ui.Field<Label>(ui.Main, "lblSelCnt2").Text);
                DrawingTests.Mouse(ui, "picGraphic_MouseUp", MouseButtons.Right, DrawingTests.ToScreen(ui, new PointF(105, -5)));

                ui.AnswerStartNo(3);
                Ui.Call(ui.Main, "mnuGetAllPos_Click", null, null);
                // The start No 3 fills rows 3 and 4. The order within the block is not fixed, so
                // the values are sorted before comparing; slot 1 stays empty and WriteIndex moves
                // to 5.
                Assert.Equal(new[] { "0.000", "100.000" }, new[] { Grid(ui)[3, 1], Grid(ui)[4, 1] }.OrderBy(s => s.ToString()));
                Assert.Equal(-1, Common.g_arrSelPoint[1]);
                Assert.Equal(5, ui.Main.WriteIndex);

                // Trace in order, with no start-No dialog: the next free No.
                Ui.Field<ToolStripMenuItem>(ui.Main, "mnuTraceSel").Checked = true;
                Ui.Field<ToolStripMenuItem>(ui.Main, "mnuConfirmIdx").Checked = false;
                Ui.Field<NumericUpDown>(ui.Main, "numRadius").Value = 3;
                // The trace with radius 3 passes (50, 60) twice, and it is counted once.
                RightDrag(ui, new PointF(50, 60), new PointF(50, 60), new PointF(40, 50));
                Assert.Equal("2", Ui.Field<Label>(ui.Main, "lblSelCnt2").Text);
                DrawingTests.Mouse(ui, "picGraphic_MouseUp", MouseButtons.Right, DrawingTests.ToScreen(ui, new PointF(40, 50)));
                // mnuConfirmIdx is off, so no start-No dialog opens, and the points go in trace
                // order from WriteIndex 5, into slots 4 and 5.
                Ui.Call(ui.Main, "mnuGetAllPos_Click", null, null);
                Assert.Equal(IndexOf(new PointF(50, 60)), Common.g_arrSelPoint[4]);
                Assert.Equal(IndexOf(new PointF(40, 50)), Common.g_arrSelPoint[5]);
                Assert.Equal("60.000", Grid(ui)[5, 2]);
            });
        }

        [Fact]
        public void ImportPastTheLastNoWarnsOfWhatWasLeftOut()
        {
            Ui.Run(ui =>
            {
                Open(ui);
                Ui.Field<ToolStripMenuItem>(ui.Main, "mnuTraceSel").Checked = false;
                // Six points are selected here; starting at No 2999, Nos 2999 and 3000 take two of
                // them and four are left out.
                RightDrag(ui, new PointF(-5, 70), new PointF(105, -5));
                DrawingTests.Mouse(ui, "picGraphic_MouseUp", MouseButtons.Right, DrawingTests.ToScreen(ui, new PointF(105, -5)));
                ui.AnswerStartNo(2999);
                // OK closes the warning box that names how many points were left out.
                ui.Answer(DialogResult.OK);
                Ui.Call(ui.Main, "mnuGetAllPos_Click", null, null);

                Assert.Equal("ポジションデータ取り込み|4件 取り込みに失敗しました。\n\n最大件数：3000", ui.Dialogs.Last());
                Assert.NotEqual(-1, Common.g_arrSelPoint[2998]);
                Assert.NotEqual(-1, Common.g_arrSelPoint[2999]);
                // The next No would be 3001, which is out of range, so WriteIndex falls back to
                // 3000.
                Assert.Equal(3000, ui.Main.WriteIndex);
            });
        }

        [Fact]
        public void CurrentPositionBecomesANewPoint()
        {
            Ui.Run(ui =>
            {
                Open(ui);
                // The cursor position, not a drawing point, becomes a new point at the end of
                // g_arrPosPoint, and it is placed in row 4.
                DrawingTests.Mouse(ui, "picGraphic_MouseMove", MouseButtons.None, DrawingTests.ToScreen(ui, new PointF(12, 20)));
                ui.AnswerStartNo(4);
                Ui.Call(ui.Main, "mnuGetNowPos_Click", null, null);

                Assert.Equal(new PointF(12, 20), Common.g_arrPosPoint[Common.g_arrPosPoint.Count - 1]);
                Assert.Equal(Common.g_arrPosPoint.Count - 1, Common.g_arrSelPoint[3]);
                Assert.Equal("12.000", Grid(ui)[4, 1]);
                Assert.Equal("20.000", Grid(ui)[4, 2]);
            });
        }

        [Fact]
        public void DoubleClickAfterWheelZoomImportsThePointUnderTheMouse()
        {
            Ui.Run(ui =>
            {
                Open(ui);
                DrawingTests.Mouse(ui, "picGraphic_MouseMove", MouseButtons.None, DrawingTests.ToScreen(ui, new PointF(100, 0)));
                // One wheel notch (120) zooms at (100, 0). The later double click must still pick
                // the drawing point (50, 60) under the mouse, and import it at No 7, that is slot
                // 6.
                DrawingTests.Mouse(ui, "picGraphic_MouseWheel", MouseButtons.None, DrawingTests.ToScreen(ui, new PointF(100, 0)), 120);
                DrawingTests.Mouse(ui, "picGraphic_MouseDown", MouseButtons.Left, DrawingTests.ToScreen(ui, new PointF(50, 60)));
                DrawingTests.Mouse(ui, "picGraphic_MouseUp", MouseButtons.Left, DrawingTests.ToScreen(ui, new PointF(50, 60)));
                ui.AnswerStartNo(7);
                Ui.Call(ui.Main, "picGraphic_DoubleClick", null, null);

                Assert.Equal(IndexOf(new PointF(50, 60)), Common.g_arrSelPoint[6]);
                Assert.Equal(8, ui.Main.WriteIndex);
                Assert.True(Common.g_bEdit);
            });
        }

        [Fact]
        public void CancelRedrawsAndImportsNothing()
        {
            Ui.Run(ui =>
            {
                Open(ui);
                RightDrag(ui, new PointF(50, 60), new PointF(40, 50));
                DrawingTests.Mouse(ui, "picGraphic_MouseUp", MouseButtons.Right, DrawingTests.ToScreen(ui, new PointF(40, 50)));
                // The image is kept before Cancel, so the check below shows that Cancel put a new
                // image in place.
                Image imgSelected = Ui.Field<PictureBox>(ui.Main, "picGraphic").Image;
                Ui.Field<ToolStripMenuItem>(ui.Main, "mnuCancel").PerformClick();

                Assert.NotSame(imgSelected, Ui.Field<PictureBox>(ui.Main, "picGraphic").Image);
                Assert.All(Common.g_arrSelPoint, n => Assert.Equal(-1, n));
            });
        }

        [Fact]
        public void WriteIndexOutsideOneTo3000BecomesTheLastNo()
        {
            Ui.Run(ui =>
            {
                // The setter keeps a No from 1 to 3000, and replaces 0 or 3001 with 3000.
                ui.Main.WriteIndex = 1;
                Assert.Equal(1, ui.Main.WriteIndex);
                ui.Main.WriteIndex = 0;
                Assert.Equal(3000, ui.Main.WriteIndex);
                ui.Main.WriteIndex = 3001;
                Assert.Equal(3000, ui.Main.WriteIndex);
            });
        }
    }
}
