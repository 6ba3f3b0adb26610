/*
 * Tests opening a drawing from the menu or by a dropped file, and viewing it. Each test checks the
 * window title, the entity and point lists in Common, and the drawn picture. The sample from
 * Dxf.Sample holds a line, a circle, a block insert and a text, and opening it yields three
 * entities and eight points. ToScreen repeats the display's transform so that mouse events can be
 * aimed at drawing points, and Pixels counts the coloured pixels of the drawn bitmap.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DxfPosConverter.Tests
{
    /// <summary>
    /// Jobs 2 to 4: opening a drawing by the menu or a drop, and viewing it.
    /// </summary>
    public class DrawingTests
    {
        internal static void Drop(Ui ui, string p_strPath)
        {
            // The event carries FileDrop data holding a single path, with Copy both allowed and
            // chosen, as a file dropped from the shell would.
            DataObject data = new DataObject(DataFormats.FileDrop, new[] { p_strPath });
            Ui.Call(ui.Main, "picGraphic_DragDrop", null, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
        }

        [Fact]
        public void OpenDxfShowsDrawingPointsTitleAndWarnsOfExcludedCommands()
        {
            string strPath = Dxf.Sample();
            Ui.Run(ui =>
            {
                ui.AnswerFile(strPath);
                ui.Answer(DialogResult.OK);
                Ui.Call(ui.Main, "mnuOpenDxf_Click", null, null);

                Assert.Contains(ui.Dialogs, d => d.StartsWith("Dxfファイル読み込み|") && d.Contains("TEXT"));
                Assert.Equal("DXF→Pos Converter - [" + strPath + "]", ui.Main.Text);
                // Three of the sample's four entities are kept; the dialog checked above names
                // TEXT.
                Assert.Equal(3, Common.g_arrDxfData.Count);
                PointF[] arrPoint = Common.g_arrPosPoint.Cast<PointF>().ToArray();
                // Line ends, circle quadrants and the block's line, turned 90° at (200,0).
                foreach (PointF pt in new[] { new PointF(0, 0), new PointF(100, 0), new PointF(40, 50), new PointF(50, 60), new PointF(200, 0), new PointF(190, 0) })
                {
                    Assert.Contains(arrPoint, p => System.Math.Abs(p.X - pt.X) < 1e-3 && System.Math.Abs(p.Y - pt.Y) < 1e-3);
                }
                // There are two line ends, four circle quadrants and two ends of the block's line:
                // 2 + 4 + 2 = 8.
                Assert.Equal(8, arrPoint.Length);
                Assert.NotNull(Ui.Field<PictureBox>(ui.Main, "picGraphic").Image);
            });
        }

        [Fact]
        public void DroppedDxfOpensLikeTheMenuAndDroppedDatOpensTheProject()
        {
            string strDxf = Dxf.Sample();
            // This is only a path; no .dat exists until Save As below writes the project there.
            string strDat = Path.ChangeExtension(Dxf.Write("", ""), ".dat");
            Ui.Run(ui =>
            {
                ui.Answer(DialogResult.OK);
                Drop(ui, strDxf);
                Assert.Equal("DXF→Pos Converter - [" + strDxf + "]", ui.Main.Text);
                Assert.Equal(3, Common.g_arrDxfData.Count);
                Assert.Equal(8, Common.g_arrPosPoint.Count);

                ui.AnswerFile(strDat);
                Ui.Call(ui.Main, "mnuSaveAs_Click", null, null);
                // Emptying the entity list first shows that the three entities after the drop come
                // from the project file and were not left over.
                Common.g_arrDxfData.Clear();
                Drop(ui, strDat);
                Assert.Equal("DXF→Pos Converter - [" + strDat + "]", ui.Main.Text);
                Assert.Equal(3, Common.g_arrDxfData.Count);
            });
        }

        [Fact]
        public void FileWithoutExtMinShowsFormatErrorAndKeepsOpenDrawing()
        {
            string strGood = Dxf.Sample();
            // Without $EXTMIN the header holds $ACADVER instead, and opening must fail while the
            // drawing opened first stays.
            string strBad = Dxf.Write("", Dxf.E("LINE", 10, 0, 20, 0, 11, 1, 21, 1), false);
            Ui.Run(ui =>
            {
                ui.Answer(DialogResult.OK);
                Drop(ui, strGood);
                ui.Answer(DialogResult.OK);
                Drop(ui, strBad);

                Assert.Equal("|DXFファイルのフォーマットが不正です。", ui.Dialogs.Last());
                Assert.Equal(3, Common.g_arrDxfData.Count);
                Assert.Equal("DXF→Pos Converter - [" + strGood + "]", ui.Main.Text);
            });
        }

        /// <summary>Where UpdateDisplay draws a drawing point on the picture box.</summary>
        internal static Point ToScreen(Ui ui, PointF p_pt)
        {
            float fRatio = Ui.Field<float>(ui.Main, "m_fRatio");
            PointF ptOffset = Ui.Field<PointF>(ui.Main, "m_ptOffset");
            PointF ptMove = Ui.Field<PointF>(ui.Main, "m_ptMove");
            int nHeight = Ui.Field<PictureBox>(ui.Main, "picGraphic").Height;
            // The y axis is flipped so that drawing y grows upward. With ratio 1.5, all offsets 0
            // and height 300, (100,0) maps to (150, 299).
            return new Point((int)System.Math.Round(p_pt.X * fRatio + Common.g_ptExtension.X + ptOffset.X + ptMove.X),
                (int)System.Math.Round((nHeight - 1) - (p_pt.Y * fRatio + Common.g_ptExtension.Y + ptOffset.Y + ptMove.Y)));
        }

        internal static void Mouse(Ui ui, string p_strHandler, MouseButtons p_Button, Point p_pt, int p_nDelta = 0)
        {
            Ui.Call(ui.Main, p_strHandler, null, new MouseEventArgs(p_Button, 1, p_pt.X, p_pt.Y, p_nDelta));
        }

        private static PointF Readout(Ui ui)
        {
            return new PointF(float.Parse(Ui.Field<Label>(ui.Main, "lblPosX").Text), float.Parse(Ui.Field<Label>(ui.Main, "lblPosY").Text));
        }

        /// <summary>The pixels of the drawing that match the colour test.</summary>
        internal static int Pixels(Ui ui, System.Func<Color, bool> p_IsColor)
        {
            Bitmap bmp = (Bitmap)Ui.Field<PictureBox>(ui.Main, "picGraphic").Image;
            int nCount = 0;
            // GetPixel visits every pixel of the bitmap, which is slow but needs no locking.
            for (int x = 0; x < bmp.Width; x++)
            {
                for (int y = 0; y < bmp.Height; y++)
                {
                    nCount += p_IsColor(bmp.GetPixel(x, y)) ? 1 : 0;
                }
            }
            return nCount;
        }

        private static int YellowPixels(Ui ui)
        {
            // Counts near-yellow pixels, the colour the test takes as the point markers; the count
            // must reach zero once point display is turned off.
            return Pixels(ui, c => c.R > 200 && c.G > 200 && c.B < 60);
        }

        [Fact]
        public void PanZoomReadoutPointDisplayAndPositionWindow()
        {
            string strPath = Dxf.Sample();
            Ui.Run(ui =>
            {
                ui.Answer(DialogResult.OK);
                Drop(ui, strPath);

                // Pan with a left drag: the point stays under the readout.
                PointF ptOffset = Ui.Field<PointF>(ui.Main, "m_ptOffset");
                Mouse(ui, "picGraphic_MouseDown", MouseButtons.Left, new Point(100, 100));
                Mouse(ui, "picGraphic_MouseMove", MouseButtons.Left, new Point(130, 90));
                Mouse(ui, "picGraphic_MouseUp", MouseButtons.Left, new Point(130, 90));
                // Dragging from (100,100) to (130,90) moves the offset by +30 in x and by +10 in
                // y. The sign flips in y because screen y runs opposite to drawing y.
                Assert.Equal(new PointF(ptOffset.X + 30, ptOffset.Y + 10), Ui.Field<PointF>(ui.Main, "m_ptOffset"));
                // With the new offset, ToScreen must still land exactly on (100,0), so it matches
                // the display's transform after a pan.
                Mouse(ui, "picGraphic_MouseMove", MouseButtons.None, ToScreen(ui, new PointF(100, 0)));
                Assert.Equal(new PointF(100, 0), Readout(ui));

                // Zoom with the wheel about the mouse, then with the ratio box.
                Mouse(ui, "picGraphic_MouseWheel", MouseButtons.None, ToScreen(ui, new PointF(100, 0)), 120);
                // One wheel notch, delta 120, must leave the ratio box at 150.
                Assert.Equal(150m, Ui.Field<NumericUpDown>(ui.Main, "numRatio").Value);
                // The zoom also moves the offset, so the point is recomputed from the new ratio
                // and offset before it is checked again.
                Mouse(ui, "picGraphic_MouseMove", MouseButtons.None, ToScreen(ui, new PointF(50, 60)));
                Assert.Equal(new PointF(50, 60), Readout(ui));
                Ui.Field<NumericUpDown>(ui.Main, "numRatio").Value = 200;
                // The ratio box is a percentage of m_fRatio: 200 gives 2.0.
                Assert.Equal(2.0f, Ui.Field<float>(ui.Main, "m_fRatio"));

                // Points shown and hidden.
                Assert.NotEqual(0, YellowPixels(ui));
                Ui.Field<ToolStripMenuItem>(ui.Main, "mnuDispPoint").PerformClick();
                Assert.Equal(0, YellowPixels(ui));

                // The position window shown again.
                Ui.Call(ui.Position, "btnClose_Click", null, null);
                // The same form object is shown again after its close button, so closing only
                // hides it.
                Assert.False(ui.Position.Visible);
                Ui.Field<ToolStripMenuItem>(ui.Main, "mnuDispPosData").PerformClick();
                Assert.True(ui.Position.Visible);
            });
        }
    }
}
