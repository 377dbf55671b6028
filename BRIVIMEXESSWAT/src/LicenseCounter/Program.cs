/*
 * Starts the tool. It checks the license for the assembly's folder and makes sure the command
 * folder exists, then either shows the language display form and exits, or runs MainForm.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

using BRIVIMEX.ES.SWAT.LicenseCounter.Common;

namespace BRIVIMEX.ES.SWAT.LicenseCounter
{
    static class Program
    {
        /// <summary>
        /// Caption for every message box, read from resources.
        /// </summary>
        public static string APP_NAME
        {
            get { return Properties.Resources.appName; }
        }
        /// <summary>アプリケーションのメイン エントリ ポイントです。</summary>
        [STAThread]
        static void Main()
        {
            string asmblyDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            // 認証チェックを行う
            LicenseChecker authorization = new LicenseChecker(asmblyDir);
            authorization.Validate();

            // コマンド起動フォルダ作成
            AppFolder appFolder = new AppFolder();
            appFolder.CreateCommandFolder(AppFolder.SWATCommand.LicenseCounterforFNL);

            // 目視確認用言語設定
            LanguageDisp languageDispForm = new LanguageDisp();
            // When is_visible is set, only the language form is shown, and the program ends
            // without opening MainForm.
            if (languageDispForm.is_visible)
            {
                languageDispForm.ShowDialog();
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
