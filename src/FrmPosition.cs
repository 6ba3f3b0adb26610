/*
 * Shows a grid of position slots, one row per slot from 1 to Common.D_POS_MAX, with each slot's
 * two axis values and per-axis offsets. Each value comes from the point that Common.g_arrSelPoint
 * links to in Common.g_arrPosPoint. UpdateSelectPos rebuilds the grid's values from those shared
 * arrays. It runs when FrmMain raises its UpdateSelectPos event, and also after offset edits,
 * moves and the axis exchange. Selecting, moving and deleting rows write back into the shared
 * Common arrays (g_arrHighLightIdx, g_arrSelPoint, g_arrPosPoint), set Common.g_bEdit and raise
 * UpdateScreen so the owner can redraw. The CSV menu writes out what the grid currently shows.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace DxfPosConverter
{
    public partial class FrmPosition : Form
    {
        /// <summary>
        /// Row 0 of the grid is the header, so zero-based position index n is shown in grid row n +
        /// D_DATA_START_IDX.
        /// </summary>
        public static int D_DATA_START_IDX = 1;
        /// <summary>
        /// Used both as the grid row height on load and as the height of the header cell that
        /// MouseClick treats as a select-all hot spot.
        /// </summary>
        public static int D_ROW_HEIGHT = 17;

        /// <summary>
        /// Grid column indices; column No holds the 1-based position number.
        /// </summary>
        public enum GridColumn
        {
            No = 0,
            Axis1 = 1,
            Axis2 = 2,
        }
        /// <summary>
        /// Owner form whose UpdateSelectPos event makes this form rebuild its grid.
        /// </summary>
        private FrmMain m_Main = null;

        /// <summary>
        /// Raised after the highlight or slot assignment changes so the owner redraws.
        /// </summary>
        public event EventHandler UpdateScreen;
        /// <summary>
        /// When true, point X is shown in the Axis2 column and Y in the Axis1 column, and the
        /// offsets are read from the opposite boxes.
        /// </summary>
        public bool m_bExchange = false;

        /// <summary>
        /// フォームの破棄
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を、破棄しない場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //----------------------------
        // 選択ポジションNo.
        //----------------------------
        public int SelectPosNo
        {
            get
            {
                // Grid rows equal 1-based position numbers, so the selected row number is the
                // position number.
                return flgdPosition.RowSel;
            }
            set
            {
                // Any out-of-range value falls back to row 1; for example, 0 or D_POS_MAX + 1 both
                // select position 1.
                if (0 < value && value <= Common.D_POS_MAX)
                {
                    flgdPosition.Select(value, 0);
                    return;
                }
                flgdPosition.Select(1, 0);
            }
        }

        //----------------------------
        // オフセット
        //----------------------------
        public PointF Offset
        {
            get
            {
                float fOffset1 = 0.0f;
                float fOffset2 = 0.0f;
                // A failed parse leaves the value 0, so blank or invalid text counts as a zero
                // offset.
                float.TryParse(txtOffset1.Text, out fOffset1);
                float.TryParse(txtOffset2.Text, out fOffset2);
                return new PointF(fOffset1, fOffset2);
            }
            set
            {
                // Written with three decimals, for example 1.5 becomes "1.500". Each assignment
                // raises TextChanged, which marks the data edited and refreshes the grid.
                txtOffset1.Text = value.X.ToString("F3");
                txtOffset2.Text = value.Y.ToString("F3");
            }
        }

        public FrmPosition(FrmMain p_Main)
        {
            InitializeComponent();
            m_Main = p_Main;
            // From now on, every UpdateSelectPos raised by the owner refreshes this grid.
            m_Main.UpdateSelectPos += new EventHandler(this.UpdateSelectPos);
        }

        private void FrmPosition_Load(object sender, EventArgs e)
        {
            // Overrides the row height set in the designer before the rows are labelled.
            flgdPosition.Rows.DefaultSize = D_ROW_HEIGHT;
            for (int nP = 0; nP < Common.D_POS_MAX; nP++)
            {
                // Row nP + 1 gets the label nP + 1, so row 1 reads "1"; the mnuSaveCsv_Click
                // export reads these labels back.
                flgdPosition[nP + 1, (int)GridColumn.No] = (nP + 1).ToString();
            }
        }

        /// <summary>
        /// Clears every Axis cell, then writes X + offset and Y + offset for each slot that has a
        /// linked point. Slots with no linked point stay blank.
        /// </summary>
        private void UpdateSelectPos(object sender, EventArgs e)
        {
            //データクリア
            flgdPosition.Clear(C1.Win.C1FlexGrid.ClearFlags.Content, 1, (int)GridColumn.Axis1, flgdPosition.Rows.Count - 1, (int)GridColumn.Axis2);

            float fOffset1 = 0.0f;
            float fOffset2 = 0.0f;
            float.TryParse(txtOffset1.Text, out fOffset1);
            float.TryParse(txtOffset2.Text, out fOffset2);

            int nCol1 = (int)GridColumn.Axis1;
            int nCol2 = (int)GridColumn.Axis2;

            // btnExchange_Click also swaps the two box texts, so reading them crosswise keeps each
            // box's offset with the column shown beneath it.
            if (m_bExchange)
            {
                nCol1 = (int)GridColumn.Axis2;
                nCol2 = (int)GridColumn.Axis1;
                float.TryParse(txtOffset2.Text, out fOffset1);
                float.TryParse(txtOffset1.Text, out fOffset2);
            }

            //参照データから
            for (int nP = 0; nP < Common.D_POS_MAX; nP++)
            {
                // The value -1 marks an empty slot; any other value indexes into g_arrPosPoint.
                int nIdx = Common.g_arrSelPoint[nP];
                if (nIdx != -1)
                {
                    PointF pfData = (PointF)Common.g_arrPosPoint[nIdx];
                    // Example: a point (10, 20) with offsets 1.5 and 0 shows "11.500" and
                    // "20.000".
                    flgdPosition[nP + 1, nCol1] = (pfData.X + fOffset1).ToString("F3");
                    flgdPosition[nP + 1, nCol2] = (pfData.Y + fOffset2).ToString("F3");
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Visible = false;
        }

        private void flgdPosition_SelChange(object sender, EventArgs e)
        {
            if (0 < flgdPosition.Rows.Selected.Count)
            {
                Common.g_arrHighLightIdx.Clear();
                for (int nNo = 0; nNo < flgdPosition.Rows.Selected.Count; nNo++)
                {
                    // Skips the header row and any row past D_POS_MAX; the highlight list stores
                    // zero-based position indices.
                    if (0 < flgdPosition.Rows.Selected[nNo].Index && flgdPosition.Rows.Selected[nNo].Index <= Common.D_POS_MAX)
                    {
                        Common.g_arrHighLightIdx.Add(flgdPosition.Rows.Selected[nNo].Index - 1);
                    }
                }
                UpdateScreen(sender, e);
            }
        }

        //----------------------------
        // 上へ
        //----------------------------
        private void btnUp_Click(object sender, EventArgs e)
        {
            if (0 < flgdPosition.Rows.Selected.Count)
            {
                int[] arrIdx = new int[flgdPosition.Rows.Selected.Count]; //選択済みインデックスのコピー
                for (int nIdx = 0; nIdx < flgdPosition.Rows.Selected.Count; nIdx++)
                {
                    // Converts each grid row to a zero-based position index.
                    arrIdx[nIdx] = flgdPosition.Rows.Selected[nIdx].Index - D_DATA_START_IDX;
                }
                // Ascending order lets the topmost row swap first, so adjacent selected rows move
                // as a block. Example: with indices 2 and 3 selected, 1↔2 and then 2↔3 puts them
                // at 1 and 2, and the former slot 1 ends at 3.
                Array.Sort(arrIdx); //昇順で並べ直す
                //移動
                if (0 < arrIdx[0])
                {
                    // The whole move is skipped when the topmost selected slot is already at index
                    // 0.
                    for (int nIdx = 0; nIdx < arrIdx.Length; nIdx++)
                    {
                        int nPos = arrIdx[nIdx];
                        int nSelIdx = Common.g_arrSelPoint[nPos - 1];
                        Common.g_arrSelPoint[nPos - 1] = Common.g_arrSelPoint[nPos];
                        Common.g_arrSelPoint[nPos] = nSelIdx;
                    }
                    UpdateSelectPos(sender, e);
                    //再選択
                    Common.g_arrHighLightIdx.Clear();
                    for (int nNo = 0; nNo < flgdPosition.Rows.Selected.Count; nNo++)
                    {
                        // New highlight positions are one above the old ones. The selection count
                        // still equals arrIdx.Length here.
                        Common.g_arrHighLightIdx.Add(arrIdx[nNo] - 1);
                    }
                    // The count is taken before the loop, and element [0] is deselected each time
                    // because the collection shrinks as rows are deselected.
                    for (int nNo = flgdPosition.Rows.Selected.Count, nRow = 0; nRow < nNo; nRow++) { flgdPosition.Rows.Selected[0].Selected = false; }
                    for (int nIdx = 0; nIdx < arrIdx.Length; nIdx++)
                    {
                        // Reselects each moved slot at its new row, one above its old row.
                        flgdPosition.Rows[arrIdx[nIdx] - 1 + D_DATA_START_IDX].Selected = true;
                    }
                    UpdateScreen(sender, e);
                    Common.g_bEdit = true;
                }
            }
        }

        //----------------------------
        // 下へ
        //----------------------------
        private void btnDown_Click(object sender, EventArgs e)
        {
            if (0 < flgdPosition.Rows.Selected.Count)
            {
                int[] arrIdx = new int[flgdPosition.Rows.Selected.Count]; //選択済みインデックスのコピー
                for (int nIdx = 0; nIdx < flgdPosition.Rows.Selected.Count; nIdx++)
                {
                    arrIdx[nIdx] = flgdPosition.Rows.Selected[nIdx].Index - D_DATA_START_IDX;
                }
                Array.Sort(arrIdx); //昇順で並べ直す
                // Descending order lets the bottommost row swap first, so the block moves down
                // together without overwriting itself.
                Array.Reverse(arrIdx); //降順に変換

                //移動
                if (arrIdx[0] < Common.D_POS_MAX - 1)
                {
                    // Runs only when the bottommost selected slot is below index D_POS_MAX - 1, so
                    // every swap target exists.
                    for (int nIdx = 0; nIdx < arrIdx.Length; nIdx++)
                    {
                        int nPos = arrIdx[nIdx];
                        int nSelIdx = Common.g_arrSelPoint[nPos + 1];
                        Common.g_arrSelPoint[nPos + 1] = Common.g_arrSelPoint[nPos];
                        Common.g_arrSelPoint[nPos] = nSelIdx;
                    }
                    UpdateSelectPos(sender, e);
                    //再選択
                    Common.g_arrHighLightIdx.Clear();
                    for (int nNo = 0; nNo < flgdPosition.Rows.Selected.Count; nNo++)
                    {
                        Common.g_arrHighLightIdx.Add(arrIdx[nNo] + 1);
                    }
                    for (int nNo = flgdPosition.Rows.Selected.Count, nRow = 0; nRow < nNo; nRow++) { flgdPosition.Rows.Selected[0].Selected = false; }
                    for (int nIdx = 0; nIdx < arrIdx.Length; nIdx++)
                    {
                        // Reselects each moved slot at its new row, one below its old row.
                        flgdPosition.Rows[arrIdx[nIdx] + 1 + D_DATA_START_IDX].Selected = true;
                    }
                    UpdateScreen(sender, e);
                    Common.g_bEdit = true;
                }
            }
        }

        //----------------------------
        // クリップボードへコピー
        //----------------------------
        private void mnuCopy_Click(object sender, EventArgs e)
        {
            if (flgdPosition.Clip != null)
            {
                // Adds a carriage return after the copied selected range, so the final row is also
                // followed by a row separator.
                Clipboard.SetDataObject(flgdPosition.Clip + "\r");
            }
        }

        //----------------------------
        // OFFSET入力チェック
        //----------------------------
        private void txtOffset1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Rejects the key by default and accepts it only if the check passes. 48 to 57 are the
            // character codes for '0' to '9', and 8 is passed as the maximum text length.
            e.Handled = true;
            if (CheckInputDoubleText(e.KeyChar, txtOffset1.Text, 48, 57, 8)) { e.Handled = false; }
        }
        private void txtOffset2_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
            if (CheckInputDoubleText(e.KeyChar, txtOffset2.Text, 48, 57, 8)) { e.Handled = false; }
        }
        //----------------------------
        // OFFSET チェック
        //----------------------------
        private void txtOffset1_Validated(object sender, EventArgs e)
        {
            // On leaving the box, text that does not parse as a double is replaced with "0.0",
            // which raises TextChanged and refreshes the grid.
            if (!CheckInputDoubleText(txtOffset1.Text))
            {
                txtOffset1.Text = "0.0";
            }
        }
        private void txtOffset2_Validated(object sender, EventArgs e)
        {
            if (!CheckInputDoubleText(txtOffset2.Text))
            {
                txtOffset2.Text = "0.0";
            }
        }
        private void txtOffset1_TextChanged(object sender, EventArgs e)
        {
            // Fires on programmatic changes too, from the Offset setter, Validated and the
            // exchange swap, so each of those also marks the data edited.
            Common.g_bEdit = true;
            UpdateSelectPos(sender, e);
        }
        private void txtOffset2_TextChanged(object sender, EventArgs e)
        {
            Common.g_bEdit = true;
            UpdateSelectPos(sender, e);
        }

        /// <summary>
        /// テキスト入力コードチェック
        /// </summary>
        /// <param name="p_nInputCode"></param>
        /// <param name="p_strText"></param>
        /// <param name="p_nMinCode"></param>
        /// <param name="p_nMaxCode"></param>
        /// <param name="p_nMaxLength"></param>
        /// <returns></returns>
        public bool CheckInputDoubleText(int p_nInputCode, string p_strText, int p_nMinCode, int p_nMaxCode, int p_nMaxLength)
        {
            bool bOk = true;
            // '.', backspace and '-' pass without the range or length check. Any other code must
            // lie in [min, max] while the text is shorter than the maximum. Example: '5' is
            // accepted when the text has 7 characters and rejected at 8.
            if (p_nInputCode != 0x2e && p_nInputCode != 0x08 && p_nInputCode != 0x2d)//'.', BackSpase, '-'
            {
                if (p_nInputCode < p_nMinCode || p_nMaxCode < p_nInputCode) { bOk = false; }
                if (p_strText.Length >= p_nMaxLength) { bOk = false; }
            }
            return bOk;
        }

        /// <summary>
        /// テキスト正当性チェック
        /// </summary>
        /// <param name="p_strInput"></param>
        /// <returns></returns>
        public bool CheckInputDoubleText(string p_strInput)
        {
            bool bRet = false;
            double dVal = 0.0;
            // Empty text or "1..2" fails and returns false; "-1.5" succeeds.
            if (double.TryParse(p_strInput, out dVal))
            {
                bRet = true;
            }
            return bRet;
        }

        private void mnuDelete_Click(object sender, EventArgs e)
        {
            bool bSelected = false;
            // First pass: the dialog is shown only if at least one selected data row has a linked
            // point.
            for (int nSelIdx = 0; nSelIdx < flgdPosition.Rows.Selected.Count; nSelIdx++)
            {
                if (0 < flgdPosition.Rows.Selected[nSelIdx].Index && flgdPosition.Rows.Selected[nSelIdx].Index <= Common.D_POS_MAX)
                {
                    if (Common.g_arrSelPoint[flgdPosition.Rows.Selected[nSelIdx].Index - 1] != -1)
                    {
                        bSelected = true;
                    }
                }
            }
            if (!bSelected)
            {
                return;
            }

            // The count in the prompt includes every selected row, empty ones too.
            if (MessageBox.Show(flgdPosition.Rows.Selected.Count.ToString() + "件 削除します。\n\n宜しいですか？", "削除確認", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                for (int nSelIdx = 0; nSelIdx < flgdPosition.Rows.Selected.Count; nSelIdx++)
                {
                    // The grid row number equals the 1-based position number, so slot index = row
                    // - 1.
                    int nPos = flgdPosition.Rows.Selected[nSelIdx].Index;//No. 1-3000
                    flgdPosition[nPos, (int)GridColumn.Axis1] = ""; //データクリア
                    flgdPosition[nPos, (int)GridColumn.Axis2] = ""; //データクリア
                    int nPoint = Common.g_arrSelPoint[nPos - 1];
                    Common.g_arrSelPoint[nPos - 1] = -1;
                    // g_arrPosPoint[nPoint] is set to (float.MinValue, float.MinValue) only when
                    // nPoint is above Common.g_nDxfLastPointIdx. The -1 slot value is below that
                    // index, so an empty slot's g_arrPosPoint entry is never written. Points at or
                    // below that index are only unlinked from the slot.
                    if (Common.g_nDxfLastPointIdx < nPoint)
                    {
                        Common.g_arrPosPoint[nPoint] = new PointF(float.MinValue, float.MinValue);
                    }
                }
                // The grid cells were already blanked above, so no UpdateSelectPos call is needed
                // before the redraw.
                UpdateScreen(sender, e);
                Common.g_bEdit = true;
            }
        }


        private void btnExchange_Click(object sender, EventArgs e)
        {
            m_bExchange = !m_bExchange;
            if (m_bExchange)
            {
                btnExchange.Text = "Axis2⇔Axis1";
            }
            else
            {
                btnExchange.Text = "Axis1⇔Axis2";
            }

            //ヘッダの表示変更
            string strTemp = txtOffset1.Text;
            // Swapping the texts keeps each offset with its point coordinate, which now sits in
            // the other column. Both assignments raise TextChanged refreshes, and the final call
            // below rebuilds the grid from the finished state.
            txtOffset1.Text = txtOffset2.Text;
            txtOffset2.Text = strTemp;

            //表示変更
            UpdateSelectPos(sender, e);
        }

        //----------------------------
        // CSV保存
        //----------------------------
        private void mnuSaveCsv_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.SaveFileDialog dlog = new System.Windows.Forms.SaveFileDialog();
            dlog.Filter = "CSVﾌｧｲﾙ(*.csv)|*.csv";
            dlog.DefaultExt = "csv";
            dlog.Title = "保存先のファイルを選択してください";

            dlog.FileName = "Position.csv";
            if (dlog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                System.IO.StreamWriter sw = null;
                try
                {
                    // Overwrites any existing file and writes it in Shift_JIS encoding.
                    sw = new System.IO.StreamWriter(dlog.FileName, false, System.Text.Encoding.GetEncoding("Shift_JIS"));
                    sw.WriteLine("No,Axis1,Axis2");
                    for (int nLine = 0; nLine < Common.D_POS_MAX; nLine++)
                    {
                        // Empty cells become empty fields, so an unassigned slot 5 is written as
                        // "5,,".
                        string strAxis1 = (flgdPosition[nLine + 1, (int)GridColumn.Axis1] != null ? flgdPosition[nLine + 1, (int)GridColumn.Axis1].ToString() : "");
                        string strAxis2 = (flgdPosition[nLine + 1, (int)GridColumn.Axis2] != null ? flgdPosition[nLine + 1, (int)GridColumn.Axis2].ToString() : "");
                        string strLine = flgdPosition[nLine + 1, (int)GridColumn.No].ToString() + "," + strAxis1 + "," + strAxis2;
                        sw.WriteLine(strLine);
                    }
                }
                catch (System.Exception err)
                {
                    // Errors are shown in a message box, and finally always closes the writer if
                    // it was opened.
                    MessageBox.Show(err.ToString());
                }
                finally
                {
                    if (sw != null)
                    {
                        sw.Close();
                    }
                }
            }
        }

        private void flgdPosition_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Delete)
            {
                mnuDelete_Click(sender, e);
            }
            // Masking with KeyCode lets Ctrl+A match even with other modifiers held.
            if ((e.KeyData & Keys.Control) == Keys.Control && ((e.KeyData & Keys.KeyCode) == Keys.A))
            {
                AllSelect();
            }
        }

        //----------------------------
        // ボタン表示リセット
        //----------------------------
        public void ResetButtonDsp()
        {
            btnExchange.Text = "Axis1⇔Axis2";
        }

        //----------------------------
        // 全選択
        //----------------------------
        public void AllSelect()
        {
            // Selects from the last position row back to the first data row in column 1; the
            // grid's ListBox selection mode selects whole rows.
            flgdPosition.Select(Common.D_POS_MAX, 1, D_DATA_START_IDX, 1);
        }


        private void flgdPosition_MouseClick(object sender, MouseEventArgs e)
        {
            //全選択
            Rectangle rect = new Rectangle(0, 0, flgdPosition.Cols[0].Width, D_ROW_HEIGHT);
            if (rect.Contains(e.Location))
            {
                AllSelect();
            }
        }

    }
}
