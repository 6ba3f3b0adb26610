/*
 * Starts the application with visual styles enabled, running FrmMain as the main form until it
 * closes.
 */
using System;
using System.Windows.Forms;

namespace DxfPosConverter
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmMain());
        }
    }
}
