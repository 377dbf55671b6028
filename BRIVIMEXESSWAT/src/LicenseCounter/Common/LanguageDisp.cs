using System;
using BRIVIMEX.ES.SWAT.Common;
//
// 概      要 : 目視確認用言語設定
//              起動のたびに Program.Main が MainForm より先に作成する。
//              保存済みの言語 (Lang.ini) を UI カルチャに適用し、まだ言語が保存されていなければ
//              is_visible を true にする。そのとき Main はこの画面だけを表示して終了する
//              (選んだ言語は次回の起動時から使われる)。言語の選択と保存は frmLanguage と同じ。
//
namespace BRIVIMEX.ES.SWAT.LicenseCounter.Common
{
    public partial class LanguageDisp : frmLanguage
    {
        /// <summary>
        /// Lang.ini に言語がまだ保存されていない (CultureSet.GetIniCulture() が空) とき true。
        /// </summary>
        public bool is_visible;

        /// <summary>
        /// 保存済みの言語を、何かを表示する前、かつ基底クラス (frmLanguage) のコンストラクタの
        /// InitializeComponent より前に適用する。C# では派生クラスのフィールド初期化子は
        /// 基底クラスのコンストラクタより先に実行されるため、この画面自身もその言語で表示される。
        /// </summary>
        private readonly bool iniCultureApplied = ApplyIniCulture();

        public LanguageDisp()
        {
            InitializeComponent();
            is_visible = (CultureSet.GetIniCulture() == string.Empty);
        }

        /// <summary>保存済みの言語を現在のスレッドの UI カルチャに適用する。</summary>
        private static bool ApplyIniCulture()
        {
            CultureSet.SetIniCulture();
            return true;
        }
    }
}
