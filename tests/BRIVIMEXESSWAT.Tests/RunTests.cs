/*
 * Drives the FNL licence counter's MainForm end to end, as a user would, through the reflection
 * helpers in Dialogs. Each test fills the form's private controls, invokes the OK click handler
 * and answers the message boxes it opens. It then checks the message texts, the files in the
 * output folder and the cells of the workbook, read back through Excel interop. xUnit builds a new
 * instance for each test, so the constructor rebuilds the temp work folder and rewrites
 * FNLManager.ini before every test. That ini is the settings file MainForm itself reads and saves,
 * so tests leave state there for the next one.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BRIVIMEX.ES.SWAT.LicenseCounter;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;
using R = BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources;

namespace BRIVIMEX.ES.SWAT.Tests
{
    /// <summary>The OK button's report, through MainForm as Program.Main builds it.</summary>
    public class RunTests
    {
        /// <summary>
        /// Fixed folder under the temp path; the constructor deletes it and builds it again, so the
        /// Single() at the output check sees only this test's workbook.
        /// </summary>
        private readonly string work = Path.Combine(Path.GetTempPath(), "swat-fnl-run");
        /// <summary>
        /// The settings file in the folder string returned for the FNL command; the tests overwrite
        /// it and read back what a run saved to it.
        /// </summary>
        private readonly string ini = new AppFolder().CreateCommandFolder(AppFolder.SWATCommand.LicenseCounterforFNL) + "\\FNLManager.ini";

        public RunTests()
        {
            // The sample log writes its dates month first.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            // Recursive delete clears the previous test's log copy, backup and workbook.
            if (Directory.Exists(work))
            {
                Directory.Delete(work, true);
            }
            Directory.CreateDirectory(Path.Combine(work, "out"));
            // Relative path, so the sample log is taken from a Data folder under the current
            // directory.
            File.Copy(Path.Combine("Data", "fnl-debug.log"), Path.Combine(work, "fnl-debug.log"));
            // Two licence slots: slot 1 Standard for feature solidworks, slot 2 Premium for
            // swofficepremium. These names become the column and row headers asserted below. No
            // [InputValue] section is written, so a new form starts without saved inputs.
            File.WriteAllText(ini, "[SettingLicenseInfo]\nLicenseName_1=Standard\nFeatureName_1=solidworks\n"
                + "LicenseName_2=Premium\nFeatureName_2=swofficepremium\n");
        }

        /// <summary>A new MainForm set as a user sets it for the sample log: 12/1-12/2, Mon-Fri, 9:00-18:00.</summary>
        private MainForm NewForm(string log)
        {
            MainForm form = new MainForm();
            form.Show();
            Dialogs.Field<TextBox>(form, "tbxInputPath").Text = log;
            Dialogs.Field<TextBox>(form, "tbxOutputPath").Text = Path.Combine(work, "out");
            // 1 Dec to 2 Dec: two days, the factor used in the utilisation figures.
            Dialogs.Field<DateTimePicker>(form, "startDate").Value = new DateTime(2026, 12, 1);
            Dialogs.Field<DateTimePicker>(form, "EndDate").Value = new DateTime(2026, 12, 2);
            foreach (string day in new[] { "checkMon", "checkTue", "checkWed", "checkThu", "checkFri" })
            {
                Dialogs.Field<CheckBox>(form, day).Checked = true;
            }
            // Hours and minutes go in as combo text; 9:00 to 18:00 is the 9-hour daily window.
            Dialogs.Field<ComboBox>(form, "cmbstrH").Text = "9";
            Dialogs.Field<ComboBox>(form, "cmbstrM").Text = "00";
            Dialogs.Field<ComboBox>(form, "cmbendH").Text = "18";
            Dialogs.Field<ComboBox>(form, "cmbendM").Text = "00";
            // Rank 1 keeps one named user per kind on the ranking sheet and puts everyone else in
            // an etc row.
            Dialogs.Field<NumericUpDown>(form, "numRank").Value = 1;
            // Licences owned: 2 Standard and 1 Premium, matching slots _1 and _2 of the ini.
            Dialogs.Field<NumericUpDown>(form, "numLicName_1").Value = 2;
            Dialogs.Field<NumericUpDown>(form, "numLicName_2").Value = 1;
            return form;
        }

        /// <summary>
        /// Reads cells 1..columns of one row, 1-based as in Excel. Value2 yields numbers as double
        /// and empty cells as null, hence 2.0 and null in the expected arrays.
        /// </summary>
        private static object[] Row(Excel.Worksheet sheet, int row, int columns)
        {
            return Enumerable.Range(1, columns).Select(c => ((Excel.Range)sheet.Cells[row, c]).Value2).ToArray();
        }

        [Fact]
        public void OkWritesTheWorkbookOfTheLog()
        {
            string log = Path.Combine(work, "fnl-debug.log");
            // Backup name is the log's name plus today's date. It is pre-filled with other text so
            // the later equality shows the run replaced it.
            string backup = Path.Combine(work, "fnl-debug_" + DateTime.Today.ToString("yyyyMMdd") + ".log");
            File.WriteAllText(backup, "yesterday's copy");
            using (MainForm form = NewForm(log))
            {
                // Asks the run to copy the log to that backup.
                Dialogs.Field<CheckBox>(form, "checkLog").Checked = true;

                // Every message box is answered Yes; the texts come back in order shown, MSG_012
                // then MSG_013.
                var texts = Dialogs.Messages(() => Dialogs.Click(form, "btnOK_Click"), DialogResult.Yes);

                Assert.Equal(new[] { R.MSG_012, R.MSG_013 }, texts);
            }
            // Checked after the using block has disposed the form.
            Assert.Equal(File.ReadAllText(log), File.ReadAllText(backup));

            string book = Directory.GetFiles(Path.Combine(work, "out")).Single();
            // File name is outPath1 followed by the current date as yyyyMMdd; Single() above fails
            // if any other file was written.
            Assert.StartsWith(R.outPath1 + DateTime.Now.ToString("yyyyMMdd"), Path.GetFileName(book));
            Excel.Workbook wb = new Excel.Application().Workbooks.Open(book);
            // Sheets is 1-based, so i runs from 1 to Count.
            Excel.Worksheet[] sheets = Enumerable.Range(1, wb.Sheets.Count).Select(i => (Excel.Worksheet)wb.Sheets[i]).ToArray();
            Assert.Equal(new[] { R.sheetName1, R.sheetName2, R.sheetName3, R.sheetName4, R.sheetName5, R.sheetName6 },
                sheets.Select(s => s.Name));

            // The events with their running counts; the checkout open at the restart closes there,
            // the one still open at the end of the log closes at its last entry.
            Assert.Equal(new object[] { "2026/12/01", "9:30:00", "OUT:", "solidworks", "jiro@PC02", "jiro", "PC02", 2.0 }, Row(sheets[0], 3, 8));
            // Row 7 is jiro's check-in at 13:00, where the running count falls back to 0.
            Assert.Equal(new object[] { "2026/12/01", "13:00:00", "IN:", "solidworks", "jiro@PC02", "jiro", "PC02", 0.0 }, Row(sheets[0], 7, 8));
            Assert.Equal(new object[] { "2026/12/02", "10:00:00", "IN:", "swofficepremium", "hanako@PC03", "hanako", "PC03", 0.0 }, Row(sheets[0], 13, 8));
            // Rows 2 to 14 of column 8: twelve event rows, then an empty cell where the events
            // end.
            Assert.Equal(new object[] { 1.0, 2.0, 1.0, 1.0, 0.0, 0.0, 1.0, 1.0, 0.0, 1.0, 0.0, 0.0, null },
                Enumerable.Range(2, 13).Select(r => ((Excel.Range)sheets[0].Cells[r, 8]).Value2));

            // Peak per day, only the kinds owned.
            Assert.Equal(new object[] { R.sheet2_Cell1, "Standard", "Premium", null }, Row(sheets[1], 1, 4));
            // Per-day rows write the day without zero padding (12/1), unlike the event sheet
            // (12/01). Day 1 peaks at 2 Standard and 1 Premium.
            Assert.Equal(new object[] { "2026/12/1", 2.0, 1.0 }, Row(sheets[1], 2, 3));
            Assert.Equal(new object[] { "2026/12/2", 1.0, 1.0 }, Row(sheets[1], 3, 3));

            // Utilisation: 9 hours x 2 days x licences owned.
            Assert.Equal(new object[] { "Standard", 36.0, 8.0, 22.22, 77.78 }, Row(sheets[2], 2, 5));
            Assert.Equal(new object[] { "Premium", 18.0, 6.0, 33.33, 66.67 }, Row(sheets[2], 3, 5));
            // Only the two configured kinds get rows.
            Assert.Null(((Excel.Range)sheets[2].Cells[4, 1]).Value2);

            // Hours per user inside the window: 15:00-18:00 and 9:00-10:00 for the checkout over the night.
            Assert.Equal(new object[] { "taro@PC01", 3.5, 0.0 }, Row(sheets[3], 2, 3));
            Assert.Equal(new object[] { "jiro@PC02", 4.5, 0.0 }, Row(sheets[3], 3, 3));
            Assert.Equal(new object[] { "hanako@PC03", 0.0, 6.0 }, Row(sheets[3], 4, 3));

            // Top 1 per kind, the rest as one row.
            Assert.Equal(new object[] { "1" + R.sheet5_Cell6, "jiro@PC02", "4.5", "56.3" }, Row(sheets[4], 2, 4));
            Assert.Equal(new object[] { R.sheet5_Cell5, "etc", 3.5, 43.7 }, Row(sheets[4], 3, 4));
            // Premium's block starts at row 5 with its header in column 3.
            Assert.Equal("Premium" + R.sheet5_Cell3, ((Excel.Range)sheets[4].Cells[5, 3]).Value2);
            // hanako holds all 6 Premium hours, so the share is "100".
            Assert.Equal(new object[] { "1" + R.sheet5_Cell6, "hanako@PC03", "6", "100" }, Row(sheets[4], 6, 4));

            // DENIED lines of the kinds set, a repeat of the line before left out.
            Assert.Equal(new object[] { "2026/12/01", "10:15:00", "solidworks", "saburo@PC04", "saburo", "PC04" }, Row(sheets[5], 2, 6));
            Assert.Equal(new object[] { "2026/12/02", "9:05:00", "swofficepremium", "saburo@PC04", "saburo", "PC04" }, Row(sheets[5], 3, 6));
            Assert.Null(((Excel.Range)sheets[5].Cells[4, 1]).Value2);
        }
        [Fact]
        public void InputChecksStopTheRunWithTheirMessage()
        {
            // Each input check below is made to fail on its own, then the value is put back before
            // the next one.
            string log = Path.Combine(work, "fnl-debug.log");
            using (MainForm form = NewForm(log))
            {
                Func<string[]> ok = () => Dialogs.Messages(() => Dialogs.Click(form, "btnOK_Click")).ToArray();
                TextBox input = Dialogs.Field<TextBox>(form, "tbxInputPath");
                TextBox output = Dialogs.Field<TextBox>(form, "tbxOutputPath");

                input.Text = "";
                // An empty input path gives MSG_018, followed by MSG_011.
                Assert.Equal(new[] { R.MSG_018, R.MSG_011 }, ok());
                input.Text = log;

                output.Text = Path.Combine(work, "missing");
                Assert.Equal(new[] { R.MSG_021, R.MSG_011 }, ok());
                output.Text = Path.Combine(work, "out");

                foreach (string day in new[] { "checkMon", "checkTue", "checkWed", "checkThu", "checkFri" })
                {
                    Dialogs.Field<CheckBox>(form, day).Checked = false;
                }
                Assert.Equal(new[] { R.MSG_023, R.MSG_011 }, ok());
                Dialogs.Field<CheckBox>(form, "checkTue").Checked = true;

                // Setting the end hour equal to the start hour already shows MSG_045 when the
                // combo text changes; OK then shows it again with MSG_011.
                Assert.Equal(new[] { R.MSG_045 }, Dialogs.Messages(() => Dialogs.Field<ComboBox>(form, "cmbendH").Text = "9"));
                Assert.Equal(new[] { R.MSG_045, R.MSG_011 }, ok());
                Dialogs.Field<ComboBox>(form, "cmbendH").Text = "18";

                // An empty ini stops the run with MSG_046 alone, without MSG_011.
                File.WriteAllText(ini, "");
                Assert.Equal(new[] { R.MSG_046 }, ok());
            }
            // None of the stopped runs wrote a workbook.
            Assert.Empty(Directory.GetFiles(Path.Combine(work, "out")));
        }

        [Fact]
        public void SettingsSavedByARunComeBackInANewMainForm()
        {
            string log = Path.Combine(work, "empty.log");
            // A log with lmgrd lines only and no checkouts: the run stops with MSG_015 and
            // MSG_011, and the inputs are still saved.
            File.WriteAllText(log, " 8:00:00 (lmgrd) -----\n 8:00:01 (lmgrd) TIMESTAMP 12/1/2026\n");
            using (MainForm form = NewForm(log))
            {
                Assert.Equal(new[] { R.MSG_015, R.MSG_011 }, Dialogs.Messages(() => Dialogs.Click(form, "btnOK_Click")));
            }

            // Built without NewForm, so every value shown comes from the saved ini.
            using (MainForm form = new MainForm())
            {
                form.Show();
                Assert.Equal(log, Dialogs.Field<TextBox>(form, "tbxInputPath").Text);
                Assert.Equal(Path.Combine(work, "out"), Dialogs.Field<TextBox>(form, "tbxOutputPath").Text);
                Assert.Equal(new DateTime(2026, 12, 1), Dialogs.Field<DateTimePicker>(form, "startDate").Value.Date);
                Assert.Equal(new DateTime(2026, 12, 2), Dialogs.Field<DateTimePicker>(form, "EndDate").Value.Date);
                // Weekdays reads Sunday first, so Mon-Fri gives 0111110.
                Assert.Equal("0111110", Dialogs.Weekdays(form));
                Assert.Equal("9:00-18:00", Dialogs.TimeWindow(form));
                Assert.Equal(1m, Dialogs.Field<NumericUpDown>(form, "numRank").Value);
                // Six licence slots; only the first two were set.
                Assert.Equal(new[] { 2m, 1m, 0m, 0m, 0m, 0m },
                    Enumerable.Range(1, 6).Select(i => Dialogs.Field<NumericUpDown>(form, "numLicName_" + i).Value));
            }
        }
    }
}
