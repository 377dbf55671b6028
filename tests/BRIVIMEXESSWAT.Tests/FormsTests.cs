/*
 * Tests the FlexNet licence counter's forms by driving them as a user would. Each test prepares
 * files in the command folder, opens a form, fills its controls through private fields, and calls
 * private handlers by name through Dialogs. It then asserts on three things: the message texts
 * gathered while the handler runs, the labels, and the files written. The tests share those files
 * on disk, so every test sets or deletes what it depends on before it opens a form.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BRIVIMEX.ES.SWAT.Common;
using BRIVIMEX.ES.SWAT.LicenseCounter;
using BRIVIMEX.ES.SWAT.LicenseCounter.Common;
using Microsoft.Win32;
using Xunit;
using R = BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources;

namespace BRIVIMEX.ES.SWAT.Tests
{
    /// <summary>The FlexNet counter's other jobs: licence settings, version, language, edit checks, licence messages.</summary>
    public class FormsTests
    {
        /// <summary>
        /// The folder the counter's forms read FNLManager.ini and Lang.ini from; every test writes
        /// its files here.
        /// </summary>
        private readonly string folder = new AppFolder().CreateCommandFolder(AppFolder.SWATCommand.LicenseCounterforFNL);

        public FormsTests()
        {
            // xUnit builds a new instance for each test, so each test starts from this ini with
            // only slot 1 filled (Standard / solidworks).
            File.WriteAllText(folder + "\\FNLManager.ini", "[SettingLicenseInfo]\nLicenseName_1=Standard\nFeatureName_1=solidworks\n");
        }

        /// <summary>
        /// Turns the gathered message texts into an array, so an assertion can compare the whole
        /// sequence at once.
        /// </summary>
        private static string[] Click(Form form, string handler)
        {
            return Dialogs.Messages(() => Dialogs.Click(form, handler)).ToArray();
        }

        [Fact]
        public void SettingsDialogRefusesAHalfFilledSlotAndSavesAllKeys()
        {
            using (frm_SettingLisenceInfo dialog = new frm_SettingLisenceInfo())
            {
                // Showing the dialog runs its load step, which fills the text boxes from the ini
                // written by the constructor.
                dialog.Show();
                Assert.Equal("Standard", Dialogs.Field<TextBox>(dialog, "txt_LicenseName_1").Text);

                Dialogs.Field<TextBox>(dialog, "txt_LicenseName_2").Text = "Premium";
                // A licence name without a feature name is refused with one message: the two
                // resource texts joined by "\n".
                Assert.Equal(new[] { R.MSG_039 + "\n" + R.MSG_040 }, Click(dialog, "btn_OK_Click"));

                Dialogs.Field<TextBox>(dialog, "txt_FeatureName_2").Text = "swofficepremium";
                Dialogs.Field<TextBox>(dialog, "txt_SepChar_2").Text = ":";
                // An empty sequence means the save went through without any message.
                Assert.Empty(Click(dialog, "btn_OK_Click"));
            }
            string ini = File.ReadAllText(folder + "\\FNLManager.ini");
            Assert.Contains("LicenseName_2=Premium", ini);
            Assert.Contains("SeparateChar_2=:", ini);
            // Counts the numbered keys, meaning lines whose text holds an underscore; a save that
            // dropped or doubled a key would change the total of 18.
            Assert.Equal(18, ini.Split('\n').Count(l => l.Contains("_")));
        }

        [Fact]
        public void MainFormLabelsFollowTheSettingsDialog()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                // The callback gets the dialog the click opens; the main form's labels are read
                // only after that dialog has returned.
                Dialogs.Run(() => Dialogs.Click(form, "btnLisenceInfo_Click"), dialog =>
                {
                    Dialogs.Field<TextBox>(dialog, "txt_LicenseName_2").Text = "Premium";
                    Dialogs.Field<TextBox>(dialog, "txt_FeatureName_2").Text = "swofficepremium";
                    Dialogs.Click(dialog, "btn_OK_Click");
                });
                Assert.Equal("Standard", Dialogs.Field<Label>(form, "lbl_LicenseName_1").Text);
                Assert.Equal("Premium", Dialogs.Field<Label>(form, "lbl_LicenseName_2").Text);
            }
        }

        [Fact]
        public void VersionRunsTheLicenceCheckThenShowsTheVersionDialog()
        {
            using (MainForm form = new MainForm())
            {
                string[] texts = null;
                string period = null;
                // The callback sees every dialog that opens, and only the version dialog is closed
                // here. The period is empty because the refused licence check supplies no dates.
                Dialogs.Run(() => texts = Click(form, "btnVersion_Click"), dialog =>
                {
                    if (dialog is VersionDispMenu)
                    {
                        period = Dialogs.Field<Label>(dialog, "lblPeriod").Text;
                        dialog.Close();
                    }
                });
                // The licence check fails first (the licence library refuses), and its message is
                // gathered before the version dialog appears.
                Assert.Equal(new[] { R.MSG_005 + Environment.NewLine + R.MSG_006 }, texts);
                Assert.Equal("", period);
            }
            using (VersionDispMenu menu = new VersionDispMenu("2026/01/01", "2026/12/31"))
            {
                // Given two dates, the dialog shows them joined as "start - end".
                Assert.Equal("2026/01/01 - 2026/12/31", Dialogs.Field<Label>(menu, "lblPeriod").Text);
                Assert.Equal(R.appName, Dialogs.Field<Label>(menu, "lblProductName").Text);
            }
        }

        [Fact]
        public void LanguageIsSavedAndAppliedAtTheNextStart()
        {
            string langIni = folder + "\\Lang.ini";
            // With no Lang.ini, the first LanguageDisp is visible and asks for a language.
            File.Delete(langIni);
            CultureInfo before = Thread.CurrentThread.CurrentUICulture;
            try
            {
                using (LanguageDisp first = new LanguageDisp())
                {
                    Assert.True(first.is_visible);
                    first.SelectedCulture = CultureSet.enmCulture._ja_JP;
                    Dialogs.Click(first, "btnOK_Click");
                }
                Assert.Contains("language=ja-JP", File.ReadAllText(langIni));

                // Once Lang.ini exists, LanguageDisp stays hidden and applies the saved culture to
                // the current thread.
                using (LanguageDisp next = new LanguageDisp())
                {
                    Assert.False(next.is_visible);
                }
                Assert.Equal("ja-JP", Thread.CurrentThread.CurrentUICulture.Name);
                // R looks up its strings for the thread's current UI culture, so the messages are
                // now in Japanese.
                Assert.Equal("時間の許容範囲は0-23です。", R.MSG_026);

                using (MainForm form = new MainForm())
                {
                    Dialogs.Run(() => Dialogs.Click(form, "btnLanguage_Click"), dialog =>
                    {
                        ((frmLanguage)dialog).SelectedCulture = CultureSet.enmCulture._en_US;
                        Dialogs.Click(dialog, "btnOK_Click");
                    });
                }
                Assert.Contains("language=en-US", File.ReadAllText(langIni));
            }
            finally
            {
                // Puts the culture back so later tests on this thread see their usual texts.
                Thread.CurrentThread.CurrentUICulture = before;
            }
        }

        [Fact]
        public void EditChecksRefuseTimesAndDatesOutOfOrder()
        {
            // Without the ini, the main form opens with no saved times or dates.
            File.Delete(folder + "\\FNLManager.ini");
            using (MainForm form = new MainForm())
            {
                form.Show();
                ComboBox strH = Dialogs.Field<ComboBox>(form, "cmbstrH"), strM = Dialogs.Field<ComboBox>(form, "cmbstrM");
                ComboBox endH = Dialogs.Field<ComboBox>(form, "cmbendH"), endM = Dialogs.Field<ComboBox>(form, "cmbendM");
                DateTimePicker start = Dialogs.Field<DateTimePicker>(form, "startDate"), end = Dialogs.Field<DateTimePicker>(form, "EndDate");

                // Out of range, as an ini or a typed value could give.
                CancelEventArgs cancel = new CancelEventArgs();
                // A DropDownList box accepts only its listed items, so the style is switched to
                // DropDown to type a value out of range, then switched back.
                strH.DropDownStyle = ComboBoxStyle.DropDown;
                strH.Text = "24";
                // Dialogs.Call invokes the private handler with this sender and these arguments;
                // 24 is past the hour range of 0 to 23.
                Assert.Equal(new[] { R.MSG_026 }, Dialogs.Messages(() => Dialogs.Call(form, "cmbH_Validating", strH, cancel)));
                Assert.True(cancel.Cancel);
                strH.Text = "";
                strH.DropDownStyle = ComboBoxStyle.DropDownList;
                strM.DropDownStyle = ComboBoxStyle.DropDown;
                strM.Text = "60";
                Assert.Equal(new[] { R.MSG_027 }, Dialogs.Messages(() => Dialogs.Call(form, "cmbM_Validating", strM, new CancelEventArgs())));
                strM.Text = "";
                strM.DropDownStyle = ComboBoxStyle.DropDownList;

                end.Value = new DateTime(2026, 12, 1);
                // A start of 5 December after an end of 1 December: closing the start picker shows
                // MSG_028 and pulls the start back to the end's date.
                start.Value = new DateTime(2026, 12, 5);
                Assert.Equal(new[] { R.MSG_028 }, Dialogs.Messages(() => Dialogs.Call(form, "dateTimePicker_CloseUp", start, EventArgs.Empty)));
                Assert.Equal(end.Value, start.Value);
                // The start is now 1 December, so an end of 30 November is refused with MSG_029.
                end.Value = new DateTime(2026, 11, 30);
                Assert.Equal(new[] { R.MSG_029 }, Dialogs.Messages(() => Dialogs.Call(form, "dateTimePicker_CloseUp", end, EventArgs.Empty)));

                // Setting Text raises the forms' change handlers; 10:00 to 12:00 is in order, so
                // no message appears.
                Assert.Empty(Dialogs.Messages(() => { strH.Text = "10"; strM.Text = "00"; endH.Text = "12"; endM.Text = "00"; }));
                // A start after the end moves the end to it, and the reverse.
                Assert.Equal(new[] { R.MSG_030 }, Dialogs.Messages(() => strH.Text = "13"));
                Assert.Equal("13:00", endH.Text + ":" + endM.Text);
                // An end at 9 before the start at 13 shows MSG_031 and moves the start to 9:00.
                Assert.Equal(new[] { R.MSG_031 }, Dialogs.Messages(() => endH.Text = "9"));
                Assert.Equal("9:00", strH.Text + ":" + strM.Text);
                Assert.Empty(Dialogs.Messages(() => endH.Text = "11"));
                // The end is 11:00, so a start of 11:00 equals it and gets its own message,
                // MSG_045.
                Assert.Equal(new[] { R.MSG_045 }, Dialogs.Messages(() => strH.Text = "11"));
            }
        }

        [Fact]
        public void LicenceFilesThatTheLibraryRefusesShowTheirMessages()
        {
            string dir = Path.Combine(Path.GetTempPath(), "swat-licence");
            // Each call empties the folder so that only the one licence file is present. The given
            // answer is used for any question the check asks.
            Func<string, string, DialogResult, string[]> validate = (file, text, answer) =>
            {
                if (Directory.Exists(dir))
                {
                    Directory.Delete(dir, true);
                }
                Directory.CreateDirectory(dir);
                File.WriteAllText(Path.Combine(dir, file), text);
                LicenseChecker checker = new LicenseChecker(dir);
                string[] texts = Dialogs.Messages(checker.Validate, answer).ToArray();
                Assert.False(checker.IsLicensed);
                return texts;
            };
            string nl = Environment.NewLine;

            // The licence library's Cipher yields no licence data, so both encrypted file names
            // fail with MSG_007.
            Assert.Equal(new[] { R.MSG_005 + nl + R.MSG_007 }, validate("License.txt", "encrypted", DialogResult.OK));
            Assert.Equal(new[] { R.MSG_005 + nl + R.MSG_007 }, validate("SWATLicense.txt", "encrypted", DialogResult.OK));
            // TrialLicense accepts neither line, giving MSG_010.
            Assert.Equal(new[] { R.MSG_005 + nl + R.MSG_010 }, validate("TrialLicense.txt", "from\nto\n", DialogResult.OK));
            // An empty temporary licence file answered No gives the two-part message, MSG_037 then
            // MSG_038.
            Assert.Equal(new[] { R.MSG_005 + nl + R.MSG_037 + nl + R.MSG_038 }, validate("TemporaryLicense.txt", "", DialogResult.No));
        }

        [Fact]
        public void GracePeriodNoticeOpensLaidOutAndKeepsTheOptOut()
        {
            using (LicenseInfomation notice = new LicenseInfomation())
            {
                notice.Show();
                Label text = Dialogs.Field<Label>(notice, "label1");
                Button ok = Dialogs.Field<Button>(notice, "btnOK");
                Assert.NotEqual("", text.Text);
                // The OK button must lie wholly inside the form's client area and must not overlap
                // the notice text.
                Assert.True(notice.ClientRectangle.Contains(ok.Bounds) && !ok.Bounds.IntersectsWith(text.Bounds));

                Dialogs.Field<CheckBox>(notice, "chkNoDisplay").Checked = true;
                Dialogs.Click(notice, "btnOK_Click");
                Assert.False(notice.ShowInformation);
                // Sets the display setting back to Show so the opt-out made above does not outlast
                // the test.
                notice.SetShowInformation2Registry(LicenseInfomation.DispalySetting.Show);
            }
        }
    }
}
