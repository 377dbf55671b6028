/*
 * Builds the list once, in the constructor, from the CultureSet.enmCulture values, then picks a
 * starting entry. The OK handler reads the choice through SelectedCulture and passes it to
 * CultureSet.WriteIniCulture. Each LanguageItem keeps two keys: the enum value, which is saved and
 * matched by the SelectedCulture setter, and the culture name, which SelectByName matches.
 * LanguageDisp derives from this form and reuses the list and both buttons, changing only the
 * message text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using BRIVIMEX.ES.SWAT.Common;
//
// 概      要 : 言語設定画面
//              CultureSet.enmCulture の中から表示言語を選び、OK で Lang.ini に保存する。
//              選んだ言語は次回の起動時から使われる。
//
namespace BRIVIMEX.ES.SWAT.LicenseCounter.Common
{
    public partial class frmLanguage : Form
    {
        public frmLanguage()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it fills cmbLanguage, which
            // InitializeComponent creates.
            SetLanguageList();
        }

        /// <summary>
        /// 一覧で選択中の言語。何も選択されていないときは NONE。
        /// 一覧にない値を設定したときは選択を変えない。
        /// </summary>
        public CultureSet.enmCulture SelectedCulture
        {
            get
            {
                LanguageItem item = cmbLanguage.SelectedItem as LanguageItem;
                return item == null ? CultureSet.enmCulture.NONE : item.Culture;
            }
            set
            {
                foreach (LanguageItem item in cmbLanguage.Items)
                {
                    if (item.Culture == value)
                    {
                        cmbLanguage.SelectedItem = item;
                        return;
                    }
                }
            }
        }

        #region 言語一覧

        /// <summary>
        /// 言語一覧を作成し、保存済みの言語 (なければ現在の UI カルチャ) を選択する。
        /// この実行環境で作成できないカルチャ (GetCulture が例外) は一覧に入れない。
        /// 同じ名前のカルチャになる値が複数あるときは先の値だけを入れる。
        /// </summary>
        private void SetLanguageList()
        {
            cmbLanguage.Items.Clear();
            // The comparison ignores case, so names that differ only in case count as duplicates;
            // the first value in enum order is kept.
            HashSet<string> names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (CultureSet.enmCulture value in Enum.GetValues(typeof(CultureSet.enmCulture)))
            {
                // NONE は空の値で保存され、次回起動時に再び言語選択 (LanguageDisp) が出るだけなので一覧に入れない
                if (value == CultureSet.enmCulture.NONE)
                {
                    continue;
                }
                CultureInfo culture;
                try
                {
                    culture = CultureSet.GetCulture(value);
                }
                catch
                {
                    // Any exception skips just this value, so the rest of the list is still built.
                    continue;
                }
                // An empty name could never be matched, because SelectByName rejects empty names,
                // so such a culture is left out.
                if (culture.Name == string.Empty || !names.Add(culture.Name))
                {
                    continue;
                }
                cmbLanguage.Items.Add(new LanguageItem(value, culture.Name, culture.Name + "  " + culture.DisplayName));
            }

            // 選択の優先順: 保存済みの言語 → 現在の UI カルチャ → その親カルチャ → 英語 → 先頭
            string iniCulture = CultureSet.GetIniCulture();
            // For example, with nothing saved, a UI culture of "ja-JP" and a list holding "ja" but
            // not "ja-JP", the first two checks fail and the parent-name check selects "ja".
            CultureInfo current = CultureInfo.CurrentUICulture;
            if (!SelectByName(iniCulture)
                && !SelectByName(current.Name)
                && !SelectByName(current.Parent.Name)
                && !SelectByName("en")
                && cmbLanguage.Items.Count > 0)
            {
                // Reached only when no name matched. With an empty list nothing is selected, and
                // SelectedCulture then returns NONE.
                cmbLanguage.SelectedIndex = 0;
            }
        }

        /// <summary>カルチャ名が一致する項目を選択する。見つかったとき true。</summary>
        private bool SelectByName(string cultureName)
        {
            if (string.IsNullOrEmpty(cultureName))
            {
                return false;
            }
            foreach (LanguageItem item in cmbLanguage.Items)
            {
                if (string.Equals(item.CultureName, cultureName, StringComparison.OrdinalIgnoreCase))
                {
                    cmbLanguage.SelectedItem = item;
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region ボタン押下処理

        /// <summary>
        /// ボタン押下処理 OK: 選択した言語を Lang.ini に保存して閉じる
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // With no selection, OK does nothing and the form stays open, so NONE is never written
            // from here.
            if (cmbLanguage.SelectedItem == null)
            {
                return;
            }
            CultureSet.WriteIniCulture(SelectedCulture);
            // Set before Close, so a caller using ShowDialog receives OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// ボタン押下処理 キャンセル: 保存せずに閉じる
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Lang.ini is not written, so the saved language stays as it was.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion

        /// <summary>言語一覧の 1 項目。一覧には ToString() の文字列が表示される。</summary>
        private sealed class LanguageItem
        {
            public readonly CultureSet.enmCulture Culture;
            public readonly string CultureName;
            private readonly string text;

            public LanguageItem(CultureSet.enmCulture culture, string cultureName, string text)
            {
                Culture = culture;
                CultureName = cultureName;
                this.text = text;
            }

            /// <summary>
            /// Returns the text that SetLanguageList built: the culture name, two spaces, then the
            /// display name.
            /// </summary>
            public override string ToString()
            {
                return text;
            }
        }
    }
}
