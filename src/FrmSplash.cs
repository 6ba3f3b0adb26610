/*
 * A borderless startup window showing Common.D_DLG_TITLE and the version. Showing it starts a
 * one-second timer, and the first tick stops the timer and closes the form.
 */
using System;
using System.Windows.Forms;

namespace DxfPosConverter
{
    /// <summary>
    /// 起動時のスプラッシュ画面（一定時間で自動的に閉じる）
    /// </summary>
    public partial class FrmSplash : Form
    {
        public FrmSplash()
        {
            InitializeComponent();
            lblTitle.Text = Common.D_DLG_TITLE;
            lblVersion.Text = "Version " + Application.ProductVersion;
        }

        private void FrmSplash_Shown(object sender, EventArgs e)
        {
            tmrClose.Start();
        }

        private void tmrClose_Tick(object sender, EventArgs e)
        {
            // Stopped before Close so that the timer cannot tick again.
            tmrClose.Stop();
            Close();
        }
    }
}
