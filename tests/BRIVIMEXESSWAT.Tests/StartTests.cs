/*
 * Covers the program's start. LicenseChecker.Validate is run on an empty folder and must refuse
 * with one message box. MainForm's constructor must fill its private controls from FNLManager.ini
 * in the FNL command folder. One case checks that a saved log path lying inside the settings
 * folder itself comes back empty.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BRIVIMEX.ES.SWAT.LicenseCounter;
using Xunit;
using R = BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources;

namespace BRIVIMEX.ES.SWAT.Tests
{
    /// <summary>The program's start: the licence check, then MainForm with the saved settings.</summary>
    public class StartTests
    {
        [Fact]
        public void ValidateWithoutLicenceFileRefusesWithMsg005AndMsg006()
        {
            // No licence file is written into this folder, so Validate has nothing to accept.
            string dir = Path.Combine(Path.GetTempPath(), "swat-nolicence");
            Directory.CreateDirectory(dir);
            LicenseChecker checker = new LicenseChecker(dir);

            var texts = Dialogs.Messages(checker.Validate);

            // One message box whose text is both messages joined by a newline.
            Assert.Equal(new[] { R.MSG_005 + Environment.NewLine + R.MSG_006 }, texts);
            Assert.False(checker.IsLicensed);
            // Refused state leaves LicensedTo as an empty string, not null.
            Assert.Equal("", checker.LicensedTo);
        }

        [Fact]
        public void MainFormOpensWithTheSettingsOfAnExistingIni()
        {
            string folder = new AppFolder().CreateCommandFolder(AppFolder.SWATCommand.LicenseCounterforFNL);
            // Weekdays Mon, Wed and Fri; the window is 8:15 to 18:45; rank 3; licence slots 1 and
            // 2 named.
            File.WriteAllText(folder + "\\FNLManager.ini", string.Join("\n",
                "[InputValue]", "LogFilePath=/tmp/logs/lmgrd.log", "OutputFolder=/tmp/out",
                "DateStart=2026/12/01", "DateEnd=2026/12/02",
                "Sun=0", "Mon=1", "Tue=0", "Wed=1", "Thu=0", "Fri=1", "Sat=0",
                "StartHour=8", "StartMin=15", "FinishHour=18", "FinishMin=45", "Ranking=3",
                "[SettingLicenseInfo]", "LicenseName_1=Standard", "FeatureName_1=solidworks",
                "LicenseName_2=Premium", "FeatureName_2=swofficepremium", ""));

            // Never shown: the constructor alone loads the ini into the controls.
            using (MainForm form = new MainForm())
            {
                Assert.Equal("/tmp/logs/lmgrd.log", Dialogs.Field<TextBox>(form, "tbxInputPath").Text);
                Assert.Equal("/tmp/out", Dialogs.Field<TextBox>(form, "tbxOutputPath").Text);
                Assert.Equal(new DateTime(2026, 12, 1), Dialogs.Field<DateTimePicker>(form, "startDate").Value.Date);
                Assert.Equal(new DateTime(2026, 12, 2), Dialogs.Field<DateTimePicker>(form, "EndDate").Value.Date);
                Assert.Equal("0101010", Dialogs.Weekdays(form));
                Assert.Equal("8:15-18:45", Dialogs.TimeWindow(form));
                Assert.Equal(3m, Dialogs.Field<NumericUpDown>(form, "numRank").Value);
                Assert.Equal("Standard", Dialogs.Field<Label>(form, "lbl_LicenseName_1").Text);
                Assert.Equal("Premium", Dialogs.Field<Label>(form, "lbl_LicenseName_2").Text);
                // A slot with no LicenseName_n gets an empty label.
                Assert.Equal("", Dialogs.Field<Label>(form, "lbl_LicenseName_3").Text);
            }

            // A saved log in the settings folder itself, as the file system spells its path, is dropped.
            File.WriteAllText(folder + "\\FNLManager.ini", "[InputValue]\nLogFilePath="
                + Path.Combine(Path.GetPathRoot(folder), "Selnevel IT Solutions", "SWAT", "LicenseCounterforFNL", "lmgrd.log") + "\n");
            // The log path saved above is built from the folder's root and fixed folder names, and
            // the form must show it as empty.
            using (MainForm form = new MainForm())
            {
                Assert.Equal("", Dialogs.Field<TextBox>(form, "tbxInputPath").Text);
            }
        }
    }
}
