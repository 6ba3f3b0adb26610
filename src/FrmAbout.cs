/*
 * Shows a fixed dialog whose two labels give the application's product name and its product
 * version, filled in after InitializeComponent has created them.
 */
using System;
using System.Windows.Forms;

namespace DxfPosConverter
{
    /// <summary>
    /// バージョン情報画面
    /// </summary>
    public partial class FrmAbout : Form
    {
        public FrmAbout()
        {
            InitializeComponent();
            lblProduct.Text = Application.ProductName;
            lblVersion.Text = "Version " + Application.ProductVersion;
        }
    }
}
