/*
 * Checks project saving and opening, exit with unsaved edits, and the help menu, all through the
 * main window's handlers and its file dialogs. A saved project must bring back the drawing, the
 * points, the table slots and the offsets. Opening a project first asks about unsaved edits, and a
 * file holding an unexpected type is refused while the open project stays. The help tests check
 * that the manual file exists next to the program and that About shows the name and version.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Xunit;

namespace DxfPosConverter.Tests
{
    /// <summary>
    /// Jobs 9, 16 and 17: project files, help and exit.
    /// </summary>
    public class ProjectTests
    {
        [Fact]
        public void SaveAndOpenBringBackDrawingPointsTableAndOffsets()
        {
            // A fresh temporary path with the .dat extension is used as the project file.
            string strPath = Path.ChangeExtension(Dxf.Write("", ""), ".dat");
            Ui.Run(ui =>
            {
                var grid = PositionTests.Fill(ui);
                Ui.Field<TextBox>(ui.Position, "txtOffset1").Text = "1.5";
                string strCell = grid[2, 1].ToString();
                ui.AnswerFile(strPath);
                // The first save has no current file, so it opens the save dialog; afterwards the
                // title carries the path and g_bEdit is cleared.
                Ui.Call(ui.Main, "mnuSave_Click", null, null);
                Assert.Equal("DXF→Pos Converter - [" + strPath + "]", ui.Main.Text);
                Assert.False(Common.g_bEdit);

                // Ctrl+S again writes to the same file without asking.
                Common.g_arrSelPoint[5] = 1;
                // Only the sample's dialog and the first save dialog are counted, so this save
                // wrote to the known path without opening a dialog.
                Ui.Call(ui.Main, "mnuSave_Click", null, null);
                Assert.Equal(2, ui.Dialogs.Count);

                // A one-point drawing and a zero offset replace the current state, so the open
                // below must restore everything it checks.
                DrawingTests.Drop(ui, Dxf.Write("", Dxf.E("POINT", 10, 1, 20, 1)));
                Ui.Field<TextBox>(ui.Position, "txtOffset1").Text = "0";
                // No answers the save prompt that the open raises, and the file dialog then picks
                // the saved project.
                ui.Answer(DialogResult.No);
                ui.AnswerFile(strPath);
                Ui.Call(ui.Main, "mnuOpen_Click", null, null);

                Assert.StartsWith("保存確認|", ui.Dialogs[ui.Dialogs.Count - 2]);
                Assert.Equal(3, Common.g_arrDxfData.Count);
                Assert.Equal(8, Common.g_arrPosPoint.Count);
                // Slot 5, which was set before the second save, comes back as 1, which shows that
                // the second save did write.
                Assert.Equal(new[] { 0, 1, 2, 3, -1, 1 }, Common.g_arrSelPoint.Take(6));
                // The offset comes back formatted with three decimals.
                Assert.Equal("1.500", Ui.Field<TextBox>(ui.Position, "txtOffset1").Text);
                Assert.Equal(strCell, grid[2, 1]);
                Assert.Equal("DXF→Pos Converter - [" + strPath + "]", ui.Main.Text);

                // A file holding any other type is refused, and the open project stays.
                string strOther = Path.ChangeExtension(Dxf.Write("", ""), ".dat");
                using (FileStream fs = File.Create(strOther))
                {
                    // The project's drawing list holds a System.Version, a type the open refuses;
                    // the message names it.
                    new BinaryFormatter().Serialize(fs, new Common.Project { DxfData = new ArrayList { new Version(1, 0) }, PosPoint = new ArrayList(), SelPoint = new int[Common.D_POS_MAX] });
                }
                ui.AnswerFile(strOther);
                Ui.Call(ui.Main, "mnuOpen_Click", null, null);
                Assert.EndsWith("|プロジェクトファイルに読み込めない型が含まれています。\n\nSystem.Version", ui.Dialogs.Last());
                Assert.Equal(3, Common.g_arrDxfData.Count);
            });
        }

        [Fact]
        public void ExitAsksToSaveUnsavedEditsAndCloses()
        {
            string strPath = Path.ChangeExtension(Dxf.Write("", ""), ".dat");
            Ui.Run(ui =>
            {
                PositionTests.Fill(ui);
                // Changing an offset leaves an unsaved edit, so Exit asks to save; Yes and the
                // file dialog write the project before the main window closes.
                Ui.Field<TextBox>(ui.Position, "txtOffset2").Text = "3";
                ui.Answer(DialogResult.Yes);
                ui.AnswerFile(strPath);
                Ui.Field<ToolStripMenuItem>(ui.Main, "mnuExit").PerformClick();

                Assert.StartsWith("保存確認|", ui.Dialogs[ui.Dialogs.Count - 2]);
                Assert.True(File.Exists(strPath));
                Assert.True(ui.Main.IsDisposed);
            });
        }

        [Fact]
        public void HelpOpensTheManualFromTheProgramFolderAndShowsTheVersion()
        {
            Ui.Run(ui =>
            {
                // No PDF viewer here: the handler reaches the opening of the file it found, and
                // any error box is its own.
                Assert.True(File.Exists(Path.Combine(Application.StartupPath, Common.D_HELP_FILE)));
                // Every dialog must be the manual-open error, and none may say the file was not
                // found.
                Ui.Field<ToolStripMenuItem>(ui.Main, "mnuHelpContents").PerformClick();
                Assert.All(ui.Dialogs, d => Assert.StartsWith("取扱説明書オープンエラー|取扱説明書のPDFを開くことができませんでした。", d));
                Assert.All(ui.Dialogs, d => Assert.DoesNotContain("find", d));

                string[] arrText = null;
                // The answer reads the About box's labels before it closes the box, since the box
                // is gone once the call returns.
                ui.Answer(f =>
                {
                    arrText = Ui.All(f).OfType<Label>().Select(l => l.Text).ToArray();
                    return DialogResult.OK;
                });
                Ui.Field<ToolStripMenuItem>(ui.Main, "mnuHelpAbout").PerformClick();
                Assert.Equal("バージョン情報", ui.Dialogs.Last());
                Assert.Equal(new[] { "DxfPosConverter", "Version 1.0.0" }, arrText);
            });
        }
    }
}
