// Stand-in for the commercial C1.Win.C1FlexGrid grid control, which no package registry here
// serves. Built on Windows Forms' DataGridView, with only the members that FrmPosition uses.
// Row 0 is the fixed caption row and column 0 the fixed No column; rows 1 to Rows.Count - 1 hold
// the data.
namespace C1.Win.C1FlexGrid
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// 選択モード（ListBox: 行単位、Ctrl・Shiftで複数選択）
    /// </summary>
    public enum SelectionModeEnum
    {
        ListBox,
    }

    /// <summary>
    /// Clearで消去する対象
    /// </summary>
    [Flags]
    public enum ClearFlags
    {
        Content = 1,
    }

    /// <summary>
    /// 行
    /// </summary>
    public class Row
    {
        private readonly DataGridViewRow m_Row;

        internal Row(DataGridViewRow p_Row)
        {
            m_Row = p_Row;
        }

        public int Index
        {
            get { return m_Row.Index; }
        }

        public bool Selected
        {
            get { return m_Row.Selected; }
            set { m_Row.Selected = value; }
        }
    }

    /// <summary>
    /// 行の一覧
    /// </summary>
    public class RowCollection
    {
        private readonly C1FlexGrid m_Grid;

        internal RowCollection(C1FlexGrid p_Grid)
        {
            m_Grid = p_Grid;
        }

        public int Count
        {
            get { return m_Grid.RowCount; }
            set { m_Grid.SetRowCount(value); }
        }

        /// <summary>
        /// 行の高さ（固定行も同じ）
        /// </summary>
        public int DefaultSize
        {
            get { return m_Grid.RowTemplate.Height; }
            set
            {
                m_Grid.RowTemplate.Height = value;
                // Rows already made keep their height, so they are made again; the values live
                // in the grid's own store.
                m_Grid.SetRowCount(m_Grid.RowCount);
            }
        }

        public Row this[int p_nRow]
        {
            get { return new Row(m_Grid.BaseRow(p_nRow)); }
        }

        /// <summary>
        /// 選択中の行（昇順）
        /// </summary>
        public List<Row> Selected
        {
            get { return m_Grid.GetSelectedRows(); }
        }
    }

    /// <summary>
    /// DataGridViewの上に作ったグリッド
    /// </summary>
    public class C1FlexGrid : DataGridView
    {
        private object[,] m_arrValue = new object[0, 0];
        private string[] m_arrCaption = new string[0];
        private List<Row> m_listSelected;
        private int m_nSuspend;
        private bool m_bSelChangePosted;

        public event EventHandler SelChange;

        public C1FlexGrid()
        {
            VirtualMode = true;
            ReadOnly = true;
            EditMode = DataGridViewEditMode.EditProgrammatically;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            RowHeadersVisible = false;
            ColumnHeadersVisible = false;
            ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            // A smaller font, so that the text fits the row height that FrmPosition sets.
            DefaultCellStyle.Font = new Font(Font.FontFamily, 7F);
            Rows = new RowCollection(this);
        }

        public new RowCollection Rows { get; private set; }

        public DataGridViewColumnCollection Cols
        {
            get { return Columns; }
        }

        /// <summary>
        /// Ctrl+Cで選択範囲をクリップボードへ
        /// </summary>
        public bool AutoClipboard { get; set; }

        /// <summary>
        /// 列の定義 "見出し:幅,見出し:幅,..."
        /// </summary>
        public string ColumnInfo
        {
            set
            {
                string[] arrCol = value.Split(',');
                Columns.Clear();
                m_arrCaption = new string[arrCol.Length];
                for (int nCol = 0; nCol < arrCol.Length; nCol++)
                {
                    string[] arrItem = arrCol[nCol].Split(':');
                    m_arrCaption[nCol] = arrItem[0].Trim();
                    DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                    col.Width = int.Parse(arrItem[1]);
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                    Columns.Add(col);
                }
                Columns[0].Frozen = true;
                SetRowCount(RowCount);
            }
        }

        public new SelectionModeEnum SelectionMode
        {
            // The getter always gives ListBox and the setter ignores its value, always turning on
            // full-row multi-select. C1FlexGrid's SelectionMode returns the mode last set.
            get { return SelectionModeEnum.ListBox; }
            set
            {
                base.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                MultiSelect = true;
            }
        }

        /// <summary>
        /// セルの値（空はnull）
        /// </summary>
        public new object this[int p_nRow, int p_nCol]
        {
            get { return (p_nRow == 0) ? m_arrCaption[p_nCol] : m_arrValue[p_nRow, p_nCol]; }
            set
            {
                // Row 0 is written to the value store, but the getter and the drawing take row 0
                // from the captions set by ColumnInfo. Writing grid[0, col] therefore changes
                // nothing shown here, unlike C1FlexGrid, where it sets the column caption.
                m_arrValue[p_nRow, p_nCol] = value;
                InvalidateCell(p_nCol, p_nRow);
            }
        }

        /// <summary>
        /// 選択範囲の最後の行
        /// </summary>
        public int RowSel
        {
            get
            {
                // Here this is the highest selected row, or -1 with none. C1FlexGrid's RowSel is
                // the row where the selection starting at the cursor row Row ends, and it can be
                // less than Row.
                List<Row> listSel = GetSelectedRows();
                return (0 < listSel.Count) ? listSel[listSel.Count - 1].Index : -1;
            }
        }

        /// <summary>
        /// 選択行のセル（No列以外）をタブと改行(\r)で区切った文字列
        /// </summary>
        public string Clip
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (Row row in GetSelectedRows())
                {
                    if (0 < sb.Length)
                    {
                        sb.Append('\r');
                    }
                    for (int nCol = 1; nCol < Columns.Count; nCol++)
                    {
                        if (1 < nCol)
                        {
                            sb.Append('\t');
                        }
                        sb.Append(Convert.ToString(m_arrValue[row.Index, nCol]));
                    }
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// 範囲の値を消去
        /// </summary>
        public void Clear(ClearFlags p_Flags, int p_nRow1, int p_nCol1, int p_nRow2, int p_nCol2)
        {
            // The flags argument is not read, so values are cleared whatever is passed.
            // C1FlexGrid's Clear picks from the flags what to clear, such as content or styles.
            for (int nRow = p_nRow1; nRow <= p_nRow2; nRow++)
            {
                for (int nCol = p_nCol1; nCol <= p_nCol2; nCol++)
                {
                    m_arrValue[nRow, nCol] = null;
                }
            }
            Invalidate();
        }

        /// <summary>
        /// 1行を選択して表示
        /// </summary>
        public void Select(int p_nRow, int p_nCol)
        {
            Select(p_nRow, p_nCol, p_nRow, p_nCol);
            if (0 < p_nRow && !base.Rows[p_nRow].Displayed)
            {
                CurrentCell = base.Rows[p_nRow].Cells[p_nCol];
            }
        }

        /// <summary>
        /// p_nRowからp_nRowSelまでの行を選択
        /// </summary>
        public void Select(int p_nRow, int p_nCol, int p_nRowSel, int p_nColSel)
        {
            m_nSuspend++;
            try
            {
                ClearSelection();
                for (int nRow = Math.Min(p_nRow, p_nRowSel); nRow <= Math.Max(p_nRow, p_nRowSel); nRow++)
                {
                    base.Rows[nRow].Selected = true;
                }
            }
            finally
            {
                m_nSuspend--;
            }
            RaiseSelChange();
        }

        internal DataGridViewRow BaseRow(int p_nRow)
        {
            return base.Rows[p_nRow];
        }

        internal void SetRowCount(int p_nCount)
        {
            object[,] arrOld = m_arrValue;
            m_arrValue = new object[p_nCount, Columns.Count];
            for (int nRow = 0; nRow < Math.Min(p_nCount, arrOld.GetLength(0)); nRow++)
            {
                for (int nCol = 0; nCol < Math.Min(Columns.Count, arrOld.GetLength(1)); nCol++)
                {
                    m_arrValue[nRow, nCol] = arrOld[nRow, nCol];
                }
            }
            if (Columns.Count == 0)
            {
                return;
            }
            m_nSuspend++;
            try
            {
                RowCount = 0;
                RowCount = p_nCount;
                if (0 < p_nCount)
                {
                    base.Rows[0].Frozen = true;
                    base.Rows[0].Height = RowTemplate.Height;
                }
            }
            finally
            {
                m_nSuspend--;
            }
        }

        internal List<Row> GetSelectedRows()
        {
            if (m_listSelected == null)
            {
                List<int> listIdx = new List<int>();
                foreach (DataGridViewRow row in SelectedRows)
                {
                    listIdx.Add(row.Index);
                }
                listIdx.Sort();
                m_listSelected = listIdx.ConvertAll(nIdx => new Row(base.Rows[nIdx]));
            }
            return m_listSelected;
        }

        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            e.Value = this[e.RowIndex, e.ColumnIndex];
            base.OnCellValueNeeded(e);
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            // 固定行・固定列は見出しの色
            if (e.RowIndex == 0 || e.ColumnIndex == 0)
            {
                e.CellStyle.BackColor = SystemColors.Control;
                e.CellStyle.ForeColor = SystemColors.ControlText;
                e.CellStyle.SelectionBackColor = SystemColors.Control;
                e.CellStyle.SelectionForeColor = SystemColors.ControlText;
            }
            base.OnCellFormatting(e);
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            m_listSelected = null;
            if (0 < RowCount && base.Rows[0].Selected)
            {
                // 固定行は選択しない
                base.Rows[0].Selected = false;
                return;
            }
            base.OnSelectionChanged(e);
            if (m_nSuspend == 0 && !m_bSelChangePosted && IsHandleCreated)
            {
                // DataGridView reports each row of a change on its own (a click after Ctrl+A
                // unselects 3000 rows): SelChange is raised once, after the change.
                m_bSelChangePosted = true;
                BeginInvoke((MethodInvoker)RaiseSelChange);
            }
        }

        private void RaiseSelChange()
        {
            m_bSelChangePosted = false;
            if (!IsDisposed && SelChange != null)
            {
                SelChange(this, EventArgs.Empty);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // 右クリックでは選択を変えない（コンテキストメニューは選択中の行に働く）
            if (e.Button != MouseButtons.Right)
            {
                base.OnMouseDown(e);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (AutoClipboard && e.KeyData == (Keys.Control | Keys.C))
            {
                Clipboard.SetDataObject(Clip);
            }
        }
    }
}
