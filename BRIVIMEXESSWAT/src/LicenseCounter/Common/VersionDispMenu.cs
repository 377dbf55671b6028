using System;
using System.Windows.Forms;
//
// 概      要 : バージョン情報画面
//              製品名 (Program.APP_NAME)、アセンブリのバージョン、ライセンス期間を表示する。
//
namespace BRIVIMEX.ES.SWAT.LicenseCounter.Common
{
    public partial class VersionDispMenu : Form
    {
        /// <param name="licensedFrom">ライセンス開始日 ("yyyy/MM/dd"、未認証のときは "")</param>
        /// <param name="licensedTo">ライセンス終了日 ("yyyy/MM/dd"、未認証のときは "")</param>
        public VersionDispMenu(string licensedFrom, string licensedTo)
        {
            InitializeComponent();

            lblProductName.Text = Program.APP_NAME;
            // このフォームを含むアセンブリ (= カウンタのプログラム) のバージョン
            lblVersion.Text = typeof(VersionDispMenu).Assembly.GetName().Version.ToString();
            lblPeriod.Text = GetPeriodText(licensedFrom, licensedTo);
        }

        /// <summary>
        /// "開始日 - 終了日"。両方とも空 (未認証) のときは空文字列。
        /// </summary>
        private static string GetPeriodText(string licensedFrom, string licensedTo)
        {
            if (string.IsNullOrEmpty(licensedFrom) && string.IsNullOrEmpty(licensedTo))
            {
                return string.Empty;
            }
            return licensedFrom + " - " + licensedTo;
        }

        /// <summary>
        /// ボタン押下処理 OK: 閉じる
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
