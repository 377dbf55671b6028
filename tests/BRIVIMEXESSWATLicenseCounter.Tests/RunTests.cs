/*
 * Drives the four-family licence counter's MainForm the way the FNL tests do: it fills the private
 * controls, clicks OK and answers the message boxes. The counter writes one workbook per family,
 * and Sheets flattens each workbook into pipe-joined row strings so whole rows can be compared.
 * The constructor rebuilds the temp work folder, copies the sample log and deletes SNLManager.ini,
 * so a new form starts without saved settings. The settings test reads back what a run saved into
 * that ini.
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
    /// <summary>The four-family counter's OK button, through MainForm as Program.Main builds it.</summary>
    public class RunTests
    {
        private readonly string work = Path.Combine(Path.GetTempPath(), "swat-snl-run");
        /// <summary>
        /// This counter's settings file, in the LicenseCounter command folder.
        /// </summary>
        private readonly string ini = new AppFolder().CreateCommandFolder(AppFolder.SWATCommand.LicenseCounter) + "\\SNLManager.ini";

        public RunTests()
        {
            // The sample log writes its dates month first.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            if (Directory.Exists(work))
            {
                Directory.Delete(work, true);
            }
            Directory.CreateDirectory(Path.Combine(work, "out"));
            File.Copy(Path.Combine("Data", "snl-debug.log"), Path.Combine(work, "snl-debug.log"));
            // File.Delete does not throw when the ini is already gone.
            File.Delete(ini);
        }

        /// <summary>A new MainForm set as a user sets it for the sample log: 12/1-12/2, Mon-Fri, 9:00-18:00.</summary>
        private MainForm NewForm(string log)
        {
            MainForm form = new MainForm();
            form.Show();
            Dialogs.Field<TextBox>(form, "tbxInputPath").Text = log;
            Dialogs.Field<TextBox>(form, "tbxOutputPath").Text = Path.Combine(work, "out");
            Dialogs.Field<DateTimePicker>(form, "startDate").Value = new DateTime(2026, 12, 1);
            Dialogs.Field<DateTimePicker>(form, "EndDate").Value = new DateTime(2026, 12, 2);
            foreach (string day in new[] { "checkMon", "checkTue", "checkWed", "checkThu", "checkFri" })
            {
                Dialogs.Field<CheckBox>(form, day).Checked = true;
            }
            Dialogs.Field<ComboBox>(form, "cmbstrH").Text = "9";
            Dialogs.Field<ComboBox>(form, "cmbstrM").Text = "00";
            Dialogs.Field<ComboBox>(form, "cmbendH").Text = "18";
            Dialogs.Field<ComboBox>(form, "cmbendM").Text = "00";
            Dialogs.Field<NumericUpDown>(form, "numRank").Value = 1;
            // Seven licence counts are set; numLicSimFlw keeps the form's value and reads back as
            // 0 in the settings test.
            Dialogs.Field<NumericUpDown>(form, "numLicSt").Value = 2;
            Dialogs.Field<NumericUpDown>(form, "numLicPrmWithSimPro").Value = 1;
            Dialogs.Field<NumericUpDown>(form, "numLicCOMP").Value = 1;
            Dialogs.Field<NumericUpDown>(form, "numLicCOMPCK").Value = 1;
            Dialogs.Field<NumericUpDown>(form, "numLicSimPro").Value = 1;
            Dialogs.Field<NumericUpDown>(form, "numLicPDMProCEW").Value = 1;
            Dialogs.Field<NumericUpDown>(form, "numLicPDMProVW").Value = 1;
            return form;
        }

        /// <summary>The workbook's sheets as "name" followed by its filled rows, cells joined by '|'.</summary>
        private static string[][] Sheets(string book)
        {
            Excel.Workbook wb = new Excel.Application().Workbooks.Open(book);
            return Enumerable.Range(1, wb.Sheets.Count).Select(i =>
            {
                Excel.Worksheet sheet = (Excel.Worksheet)wb.Sheets[i];
                // Element 0 is the sheet name; then rows 1 to 30, columns 1 to 9, nulls as "",
                // trailing pipes trimmed and empty rows dropped. So Skip(2) passes over the name
                // and the header row. Doubles print as 36 or 4.5 under the invariant culture set
                // in the constructor.
                return new[] { sheet.Name }.Concat(Enumerable.Range(1, 30)
                    .Select(r => string.Join("|", Enumerable.Range(1, 9).Select(c => ((Excel.Range)sheet.Cells[r, c]).Value2).Select(v => v == null ? "" : v.ToString())).TrimEnd('|'))
                    .Where(row => row != "")).ToArray();
            }).ToArray();
        }

        [Fact]
        public void OkWritesOneWorkbookPerFamilyOfTheLog()
        {
            using (MainForm form = NewForm(Path.Combine(work, "snl-debug.log")))
            {
                // Without checkLog only MSG_013 appears.
                Assert.Equal(new[] { R.MSG_013 }, Dialogs.Messages(() => Dialogs.Click(form, "btnOK_Click")));
            }
            string stamp = "_" + DateTime.Now.ToString("yyyyMMdd");
            string[] books = Directory.GetFiles(Path.Combine(work, "out")).Select(Path.GetFileName).OrderBy(n => n).ToArray();
            // Each name loses its last 9 characters, the hhmm.xlsx tail. Sorting gives SOLIDWORKS,
            // SWComposer, SWPDM, SWSimulation as books[0] to [3].
            Assert.Equal(new[] { "SOLIDWORKS", "SWComposer", "SWPDM", "SWSimulation" }.Select(f => R.outPath1 + f + stamp),
                books.Select(n => n.Substring(0, n.Length - "hhmm.xlsx".Length)));
            // The same DENIED sheet is expected in the SOLIDWORKS and Simulation workbooks,
            // holding a solidworks line and a swcomposer_check line.
            string[] denied = { R.sheetName6, string.Join("|", R.sheet6_Cell1, R.sheet6_Cell2, R.sheet6_Cell3, R.sheet6_Cell4, R.sheet6_Cell5, R.sheet6_Cell6),
                "2026/12/01|9:45:00|solidworks|saburo@PC04|saburo|PC04", "2026/12/01|14:30:00|swcomposer_check|rokuro@PC07|rokuro|PC07" };

            string[][] sw = Sheets(Path.Combine(work, "out", books[0]));
            Assert.Equal(new[] { R.sheetName1, R.sheetName2, R.sheetName3, R.sheetName4, R.sheetName5, R.sheetName6 }, sw.Select(s => s[0]));
            // Running counts per feature; jiro's checkout open at the restart closes there.
            Assert.Equal(new[] { "1", "1", "2", "1", "0", "0", "1", "0" }, sw[0].Skip(2).Select(r => r.Split('|')[7]));
            Assert.Equal("2026/12/01|9:15:00|OUT:|swofficepremium_cwpro|hanako@PC02|hanako|PC02|1", sw[0][3]);
            Assert.Equal("2026/12/01|13:00:00|IN:|solidworks|jiro@PC03|jiro|PC03|0", sw[0][7]);
            Assert.Equal(new[] { "2026/12/1|2|1", "2026/12/2|1|0" }, sw[1].Skip(2));
            // Standard: 9 x 2 x 2 = 36 hours, 6 used, so 16.67% and 83.33%. Premium with
            // Simulation Professional: 18 hours, 1.8 used, so 10% and 90%.
            Assert.Equal(new[] { "Standard|36|6|16.67|83.33", "Premium with Simulation Professional|18|1.8|10|90" }, sw[2].Skip(2));
            // Standard hours: taro 1.5 + jiro 4.5 = 6, the figure above.
            Assert.Equal(new[] { "taro@PC01|1.5|0", "hanako@PC02|0|1.8", "jiro@PC03|4.5|0" }, sw[3].Skip(2));
            // jiro's 4.5 of 6 is written as "75.0"; etc holds 1.5, that is 25.
            Assert.Equal(new[] { "1" + R.sheet5_Cell6 + "|jiro@PC03|4.5|75.0", R.sheet5_Cell5 + "|etc|1.5|25" }, sw[4].Skip(2).Take(2));
            Assert.Equal("1" + R.sheet5_Cell6 + "|hanako@PC02|1.8|100", sw[4][5]);
            Assert.Equal(denied, sw[5]);

            // Each composer feature has its own column.
            string[][] comp = Sheets(Path.Combine(work, "out", books[1]));
            // shiro and goro fall under different composer feature columns.
            Assert.Equal(new[] { "shiro@PC05|0|2", "goro@PC06|0.5|0" }, comp[3].Skip(2));
            // A family with no hours in the range: its ranking blocks keep their own headers.
            string[][] pdm = Sheets(Path.Combine(work, "out", books[2]));
            // A PDM checkout on 11/29, before the date range, still appears on the event sheet.
            Assert.Equal("2026/11/29|9:00:00|OUT:|swepdm_cadeditorandweb|kenji@PC08|kenji|PC08|1", pdm[0][2]);
            // Both PDM kinds get a ranking block header, found by stripping sheet5_Cell3 from
            // column 3.
            Assert.Equal(new[] { "PDM Professional CAD Editor & Web", "PDM Professional Viewer" },
                pdm[4].Skip(1).Select(r => r.Split('|')[2].Replace(R.sheet5_Cell3, "")));
            // The checkout still open at the end of the log closes at its last entry, the next day.
            string[][] sim = Sheets(Path.Combine(work, "out", books[3]));
            Assert.Equal("2026/12/02|10:00:00|IN:|cae_cwpro|taro@PC01|taro|PC01|0", sim[0][5]);
            // taro is the only Simulation user, with 6.5 hours.
            Assert.Equal(new[] { "taro@PC01|6.5" }, sim[3].Skip(2));
            Assert.Equal(denied, sim[5]);
        }

        [Fact]
        public void InputChecksOfThisCounterStopTheRun()
        {
            string log = Path.Combine(work, "snl-debug.log");
            using (MainForm form = NewForm(log))
            {
                Func<string[]> ok = () => Dialogs.Messages(() => Dialogs.Click(form, "btnOK_Click")).ToArray();

                // This counter reports an end hour equal to the start hour with MSG_041.
                Assert.Equal(new[] { R.MSG_041 }, Dialogs.Messages(() => Dialogs.Field<ComboBox>(form, "cmbendH").Text = "9"));
                Assert.Equal(new[] { R.MSG_041, R.MSG_011 }, ok());
                Dialogs.Field<ComboBox>(form, "cmbendH").Text = "18";

                foreach (string box in new[] { "numLicSt", "numLicPrmWithSimPro", "numLicCOMP", "numLicCOMPCK", "numLicSimPro", "numLicPDMProCEW", "numLicPDMProVW" })
                {
                    Dialogs.Field<NumericUpDown>(form, box).Value = 0;
                }
                // With every count at 0 the run stops with MSG_039 and MSG_040 in one box, joined
                // by CRLF, then MSG_011.
                Assert.Equal(new[] { R.MSG_039 + "\r\n" + R.MSG_040, R.MSG_011 }, ok());
            }
            // No workbook was written by the stopped runs.
            Assert.Empty(Directory.GetFiles(Path.Combine(work, "out")));
        }

        [Fact]
        public void SettingsSavedByARunComeBackInANewMainForm()
        {
            string log = Path.Combine(work, "empty.log");
            File.WriteAllText(log, " 8:00:00 (lmgrd) -----\n 8:00:01 (lmgrd) TIMESTAMP 12/1/2026\n");
            using (MainForm form = NewForm(log))
            {
                // The run stops on a log with no checkouts, but its inputs are saved to
                // SNLManager.ini.
                Assert.Equal(new[] { R.MSG_015, R.MSG_011 }, Dialogs.Messages(() => Dialogs.Click(form, "btnOK_Click")));
            }

            using (MainForm form = new MainForm())
            {
                form.Show();
                Assert.Equal(log, Dialogs.Field<TextBox>(form, "tbxInputPath").Text);
                Assert.Equal(Path.Combine(work, "out"), Dialogs.Field<TextBox>(form, "tbxOutputPath").Text);
                Assert.Equal(new DateTime(2026, 12, 1), Dialogs.Field<DateTimePicker>(form, "startDate").Value.Date);
                Assert.Equal("0111110", Dialogs.Weekdays(form));
                Assert.Equal("9:00-18:00", Dialogs.TimeWindow(form));
                Assert.Equal(1m, Dialogs.Field<NumericUpDown>(form, "numRank").Value);
                // numLicPDMProCEW is not read back; numLicSimFlw was never set and comes back 0.
                Assert.Equal(new[] { 2m, 1m, 1m, 1m, 1m, 1m, 0m },
                    new[] { "numLicSt", "numLicPrmWithSimPro", "numLicCOMP", "numLicCOMPCK", "numLicSimPro", "numLicPDMProVW", "numLicSimFlw" }
                    .Select(n => Dialogs.Field<NumericUpDown>(form, n).Value));
            }

            // A saved log in the settings folder itself, as the file system spells its path, is dropped.
            File.WriteAllText(ini, "[InputValue]\nLogFilePath="
                + Path.Combine(Path.GetPathRoot(ini), "Selnevel IT Solutions", "SWAT", "LicenseCounter", "snl.log") + "\n");
            // The path saved above lies inside this counter's settings folder, so the new form
            // shows an empty input path.
            using (MainForm form = new MainForm())
            {
                Assert.Equal("", Dialogs.Field<TextBox>(form, "tbxInputPath").Text);
            }
        }
    }
}
