using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using PW_PowerMeasurementSoftware.Properties;

namespace PW_PowerMeasurementSoftware
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイント：保存された表示言語でメイン画面を開く
        /// </summary>
        [STAThread]
        static void Main()
        {
            if ("" != Settings.Default.Language)
            {
                Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(Settings.Default.Language);
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new PW_PowerMeasurementSoftware());
        }
    }
}
