/*
 * Asks for a start number in a box bounded 1 to Common.D_POS_MAX. WriteIndex reads the box as an
 * int and clamps any value written to it.
 */
using System;
using System.Windows.Forms;

namespace DxfPosConverter
{
    /// <summary>
    /// 取り込み開始No入力画面
    /// </summary>
    public partial class FrmExportStartPosNo : Form
    {
        public FrmExportStartPosNo()
        {
            InitializeComponent();
            numWriteIndex.Maximum = Common.D_POS_MAX;
        }

        //----------------------------
        // 取り込み開始No. (1～Common.D_POS_MAX)
        //----------------------------
        public int WriteIndex
        {
            get { return (int)numWriteIndex.Value; }
            // Clamps before assigning, since NumericUpDown throws on a value outside
            // Minimum..Maximum; for example, 0 becomes 1.
            set { numWriteIndex.Value = Math.Max(numWriteIndex.Minimum, Math.Min(numWriteIndex.Maximum, value)); }
        }
    }
}
