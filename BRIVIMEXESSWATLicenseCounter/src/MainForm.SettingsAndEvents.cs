/*
 * Manages MainForm's run settings and the worksheet helpers used when building the report.
 * Settings flow in both directions between the form's controls and the InputValue section of an
 * INI file: ReadIniInf fills the controls key by key, and WriteIniInf writes the same keys back,
 * so a key renamed on one side must be renamed on the other. Before a run, checkStartSet checks
 * paths, date, times and weekdays, and stops at the first failure. On the Excel side, zero-count
 * licence columns are removed and the last remaining column letter is reported, name/hours rows
 * are sorted by hours, and ranked blocks are stacked down a sheet, each call returning the row the
 * next block is placed from. The event handlers fill the path boxes, run the date and time checks
 * as the user edits, and open the version and language dialogs.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.IO;
using BRIVIMEX.ES.SWAT.LicenseCounter.Common;
using Excel = Microsoft.Office.Interop.Excel;

namespace BRIVIMEX.ES.SWAT.LicenseCounter
{
    /// <summary>
    ///　MainForm
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Removes the columns whose licence count on the form is zero for the given category, then
        /// returns the letter of the last column still in use. Column A is never touched, and each
        /// category's types sit in columns starting at B. The category is matched
        /// case-insensitively against four names. Any other value deletes nothing and returns "A".
        /// </summary>
        private string DelNoneLicRecColumns(string categoryType, ref Excel.Worksheet sheet)
        {
            bool isRow = false;
            int delCount = 0;
            int columnTotalCount = 0;

            if (categoryType.Equals("SW", StringComparison.CurrentCultureIgnoreCase))
            {
                // SW layout: B standard, C pro, D premium, E premium-with-sim-pro, F
                // premium-with-sim-premium, each paired with its numLic control.
                columnTotalCount = 5;
                // Checks run from the rightmost column leftwards. If a removal shifts the columns
                // to its right, the letters still to be checked sit to the left of it and still
                // point at their own columns.
                if (this.numLicPrmWithSimPrm.Value == decimal.Zero)
                {
                    this.delEntireData("F1", isRow, ref sheet);
                    delCount += 1;
                }
                if (this.numLicPrmWithSimPro.Value == decimal.Zero)
                {
                    this.delEntireData("E1", isRow, ref sheet);
                    delCount += 1;
                }
                if (this.numLicPrm.Value == decimal.Zero)
                {
                    this.delEntireData("D1", isRow, ref sheet);
                    delCount += 1;
                }
                if (this.numLicPro.Value == decimal.Zero)
                {
                    this.delEntireData("C1", isRow, ref sheet);
                    delCount += 1;
                }
                if (this.numLicSt.Value == decimal.Zero)
                {
                    this.delEntireData("B1", isRow, ref sheet);
                    delCount += 1;
                }
            }
            else if (categoryType.Equals("SWPDM", StringComparison.CurrentCultureIgnoreCase))
            {
                // SWPDM layout runs B to I: StdCE, StdCB, StdVW, ProCE, ProCEW, ProCB, ProCBW,
                // ProVW. The checks again go right to left.
                columnTotalCount = 8;
                if (this.numLicPDMProVW.Value == decimal.Zero)
                {
                    this.delEntireData("I1", isRow, ref sheet);
                    delCount += 1;
                }
                if (this.numLicPDMProCBW.Value == decimal.Zero)
                {
                    this.delEntireData("H1", isRow, ref sheet);
                    delCount += 1;
                }
                if (this.numLicPDMProCB.Value == decimal.Zero)
                {
                    this.delEntireData("G1", isRow, ref sheet);
                    delCount += 1;
                }
                if (this.numLicPDMProCEW.Value == decimal.Zero)
                {
                    this.delEntireData("F1", isRow, ref sheet);
                    delCount += 1;
                }
                if (this.numLicPDMProCE.Value == decimal.Zero)
                {
                    this.delEntireData("E1", isRow, ref sheet);
                    delCount += 1;
                }
                if (this.numLicPDMStdVW.Value == decimal.Zero)
                {
                    this.delEntireData("D1", isRow, ref sheet);
                    delCount += 1;
                }
                if (this.numLicPDMStdCB.Value == decimal.Zero)
                {
                    this.delEntireData("C1", isRow, ref sheet);
                    delCount += 1;
                }
                if (this.numLicPDMStdCE.Value == decimal.Zero)
                {
                    this.delEntireData("B1", isRow, ref sheet);
                    delCount += 1;
                }
            }
            else if (categoryType.Equals("SWCOMP", StringComparison.CurrentCultureIgnoreCase))
            {
                // SWCOMP layout runs B to G: COMP, CK, PT, PY, SY, EPSY.
                columnTotalCount = 6;
                if (this.numLicCOMPEPSY.Value == decimal.Zero)
                {
                    this.delEntireData("G1", isRow, ref sheet);
                    delCount += 1;
                }
                if (this.numLicCOMPSY.Value == decimal.Zero)
                {
                    this.delEntireData("F1", isRow, ref sheet);
                    delCount += 1;
                }
                if (this.numLicCOMPPY.Value == decimal.Zero)
                {
                    this.delEntireData("E1", isRow, ref sheet);
                    delCount += 1;
                }
                if (this.numLicCOMPPT.Value == decimal.Zero)
                {
                    this.delEntireData("D1", isRow, ref sheet);
                    delCount += 1;
                }
                if (this.numLicCOMPCK.Value == decimal.Zero)
                {
                    this.delEntireData("C1", isRow, ref sheet);
                    delCount += 1;
                }
                if (this.numLicCOMP.Value == decimal.Zero)
                {
                    this.delEntireData("B1", isRow, ref sheet);
                    delCount += 1;
                }
            }
            else if (categoryType.Equals("SWSIM", StringComparison.CurrentCultureIgnoreCase))
            {
                // SWSIM layout runs B to E: SimStd, SimPro, SimPrm, SimFlw.
                columnTotalCount = 4;
                if (this.numLicSimFlw.Value == decimal.Zero)
                {
                    this.delEntireData("E1", isRow, ref sheet);
                    delCount += 1;
                }
                if (this.numLicSimPrm.Value == decimal.Zero)
                {
                    this.delEntireData("D1", isRow, ref sheet);
                    delCount += 1;
                }
                if (this.numLicSimPro.Value == decimal.Zero)
                {
                    this.delEntireData("C1", isRow, ref sheet);
                    delCount += 1;
                }
                if (this.numLicSimStd.Value == decimal.Zero)
                {
                    this.delEntireData("B1", isRow, ref sheet);
                    delCount += 1;
                }
            }

            // Column A plus the kept columns gives the last letter. For example, SW has 5 columns;
            // with 2 zero counts, 5 - 2 = 3, and A + 3 columns ends at "D".
            int alphabetIndex = columnTotalCount - delCount;
            string lastColumn = null;

            // The index is always between 0 and 8, because the largest category has 8 columns and
            // delCount never exceeds columnTotalCount. One branch therefore always matches, and
            // lastColumn is never returned as null.
            if (alphabetIndex == 0) { lastColumn = "A"; }
            else if (alphabetIndex == 1) { lastColumn = "B"; }
            else if (alphabetIndex == 2) { lastColumn = "C"; }
            else if (alphabetIndex == 3) { lastColumn = "D"; }
            else if (alphabetIndex == 4) { lastColumn = "E"; }
            else if (alphabetIndex == 5) { lastColumn = "F"; }
            else if (alphabetIndex == 6) { lastColumn = "G"; }
            else if (alphabetIndex == 7) { lastColumn = "H"; }
            else if (alphabetIndex == 8) { lastColumn = "I"; }

            return lastColumn;
        }

        /// <summary>
        /// Starting at cell clm+i, walks down the column until the first cell whose Value2 is null.
        /// It returns how many filled cells follow the start cell, not counting the start cell
        /// itself.
        /// </summary>
        private int GetNullRows(ref Excel.Worksheet sheet, int i, string clm)
        {
            Excel.Range range = sheet.get_Range(clm + i);
            int n = i;
            // Each Range is a COM object, so it is released before the next row's Range replaces
            // the variable; otherwise every visited cell would keep a reference open.
            while (range.Value2 != null)
            {
                if (range != null)
                {
                    Marshal.ReleaseComObject(range);
                }
                n += 1;
                range = sheet.get_Range(clm + n);
            }
            // The empty cell that ended the loop is released here as well.
            if (range != null)
            {
                Marshal.ReleaseComObject(range);
            }

            // Example: i = 1, with rows 1 to 4 filled and row 5 empty, stops with n = 5 and
            // returns 5 - 1 - 1 = 3. If the start cell itself is empty, the result is -1.
            return n - i - 1;
        }

        /// <summary>
        /// Sets every LC counter listed below back to zero. They are grouped by the same four
        /// categories that DelNoneLicRecColumns handles.
        /// </summary>
        private void CounterClear()
        {
            //SW Counter clear
            LC.solidworks          = 0;
            LC.swofficepro         = 0;
            LC.swofficepremium     = 0;
            LC.swofficepremium_cwpro        = 0;
            LC.swofficepremium_cwadvpro     = 0;

            //SWPDM Counter clear
            LC.swpdmstd_cadeditor  = 0;
            LC.swpdmstd_contributor = 0;
            LC.swpdmstd_viewer     = 0;
            LC.swepdm_cadeditor    = 0;
            LC.swepdm_cadeditorandweb = 0;
            LC.swepdm_contributor  = 0;
            LC.swepdm_contributorandweb = 0;
            LC.swepdm_viewer       = 0;

            //SWCOMP Counter clear
            LC.swcomposer             = 0;
            LC.swcomposer_check       = 0;
            LC.swcomposer_pathplanning = 0;
            LC.swcomposer_sync        = 0;
            LC.swcomposer_syncenterprise = 0;
            LC.swcomposer_playerpro   = 0;

            //SWSIM Counter clear
            LC.cae_cwstd            = 0;
            LC.cae_cwpro            = 0;
            LC.cae_cwadvpro         = 0;
            LC.cae_cosmosfloworkspe = 0;
        }

        /// <summary>
        /// Checks the run settings in a fixed order. It shows the message for the first rule that
        /// fails and returns false, so the user sees one message per attempt. It returns true only
        /// when every rule passes.
        /// </summary>
        private bool checkStartSet()
        {
            // The empty-text checks come before the existence checks so that a blank box gets its
            // own message rather than a "not found" one.
            if (this.tbxInputPath.Text == "")
            {
                MessageBox.Show(Properties.Resources.MSG_018, Program.APP_NAME);
                return false;
            }
            if (this.tbxOutputPath.Text == "")
            {
                MessageBox.Show(Properties.Resources.MSG_019, Program.APP_NAME);
                return false;
            }
            if (!File.Exists(this.tbxInputPath.Text))
            {
                MessageBox.Show(Properties.Resources.MSG_020, Program.APP_NAME);
                return false;
            }
            if (!Directory.Exists(this.tbxOutputPath.Text))
            {
                MessageBox.Show(Properties.Resources.MSG_021, Program.APP_NAME);
                return false;
            }
            // The start date goes through checkDateTerm. When that returns false, this method
            // returns without showing a message of its own.
            if (!this.checkDateTerm(this.startDate))
                return false;

            // Trim makes a box holding only spaces count as empty. All four hour and minute boxes
            // must hold something.
            if (string.IsNullOrEmpty(this.cmbstrH.Text.Trim()) || string.IsNullOrEmpty(this.cmbstrM.Text.Trim()) || string.IsNullOrEmpty(this.cmbendH.Text.Trim()) || string.IsNullOrEmpty(this.cmbendM.Text.Trim()))
            {
                MessageBox.Show(Properties.Resources.MSG_022, Program.APP_NAME);
                return false;
            }
            // Only cmbstrH is passed to checkTimeTerm, with true as the flag; the other three
            // boxes are not passed separately here.
            if (!this.checkTimeTerm(this.cmbstrH, true))
                return false;
            // At least one weekday box must be ticked; the grouping in brackets does not change
            // the OR.
            if (!(this.checkSun.Checked || this.checkMon.Checked || this.checkTue.Checked || (this.checkWed.Checked || this.checkThu.Checked) || (this.checkFri.Checked || this.checkSat.Checked)))
            {
                MessageBox.Show(Properties.Resources.MSG_023, Program.APP_NAME);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Joins the English names of the ticked days in Sunday-to-Saturday order, with no
        /// separator. For example, Monday and Wednesday ticked gives "MondayWednesday"; nothing
        /// ticked gives an empty string.
        /// </summary>
        private string toWeekString()
        {
            string week = string.Empty;

            if (this.checkSun.Checked)
                week += "Sunday";
            if (this.checkMon.Checked)
                week += "Monday";
            if (this.checkTue.Checked)
                week += "Tuesday";
            if (this.checkWed.Checked)
                week += "Wednesday";
            if (this.checkThu.Checked)
                week += "Thursday";
            if (this.checkFri.Checked)
                week += "Friday";
            if (this.checkSat.Checked)
                week += "Saturday";

            return week;
        }

        /// <summary>
        /// Parses the text with the current culture's date rules. It then formats with the
        /// invariant culture, so the separators stay "/" whatever the user's locale is. Text that
        /// cannot be parsed gives an empty string.
        /// </summary>
        private string ChangeDateGraph(string sDate)
        {
            DateTime dt = DateTime.Now;
            if (DateTime.TryParse(sDate, out dt))
            {
                return dt.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Loads the form's controls from the InputValue section of the INI file at iniPath. A
        /// missing key reads as "", and each control falls back as shown. The keys match those
        /// written by WriteIniInf.
        /// </summary>
        private void ReadIniInf(string iniPath)
        {
            string sValue = string.Empty;
            // One 256-character buffer is reused for every key; each GetPrivateProfileString call
            // overwrites it before ToString copies the value out.
            StringBuilder sbInfo = new StringBuilder(256);

            // The log path is read only when the box is empty, so a path already in the box is
            // kept rather than replaced by the stored one.
            if (this.tbxInputPath.Text == "")
            {
                GetPrivateProfileString("InputValue", "LogFilePath", "", sbInfo, (uint)sbInfo.Capacity, iniPath);
                sValue = sbInfo.ToString();
                // A stored path whose folder equals modulePath is dropped, the same rule
                // btnInput_Click enforces when a file is picked. The comparison is an exact,
                // case-sensitive string match.
                if (!string.IsNullOrEmpty(sValue) && System.IO.Path.GetDirectoryName(sValue).Equals(this.modulePath)) { sValue = string.Empty; }
                this.tbxInputPath.Text = sValue;
            }
            GetPrivateProfileString("InputValue", "OutputFolder", "", sbInfo, (uint)sbInfo.Capacity, iniPath);
            sValue = sbInfo.ToString();
            this.tbxOutputPath.Text = sValue;
            GetPrivateProfileString("InputValue", "DateStart", "", sbInfo, (uint)sbInfo.Capacity, iniPath);
            sValue = sbInfo.ToString();
            this.startDate.Value = ConvertDate(sValue);
            GetPrivateProfileString("InputValue", "DateEnd", "", sbInfo, (uint)sbInfo.Capacity, iniPath);
            sValue = sbInfo.ToString();
            this.EndDate.Value = ConvertDate(sValue);
            GetPrivateProfileString("InputValue", "Sun", "", sbInfo, (uint)sbInfo.Capacity, iniPath);
            sValue = sbInfo.ToString();
            // Each weekday is only ever ticked here, never cleared: any value other than "1",
            // including a missing key, leaves the box as it already was.
            if (sValue == "1")
            {
                this.checkSun.Checked = true;
            }
            GetPrivateProfileString("InputValue", "Mon", "", sbInfo, (uint)sbInfo.Capacity, iniPath);
            sValue = sbInfo.ToString();
            if (sValue == "1")
            {
                this.checkMon.Checked = true;
            }
            GetPrivateProfileString("InputValue", "Tue", "", sbInfo, (uint)sbInfo.Capacity, iniPath);
            sValue = sbInfo.ToString();
            if (sValue == "1")
            {
                this.checkTue.Checked = true;
            }
            GetPrivateProfileString("InputValue", "Wed", "", sbInfo, (uint)sbInfo.Capacity, iniPath);
            sValue = sbInfo.ToString();
            if (sValue == "1")
            {
                this.checkWed.Checked = true;
            }
            GetPrivateProfileString("InputValue", "Thu", "", sbInfo, (uint)sbInfo.Capacity, iniPath);
            sValue = sbInfo.ToString();
            if (sValue == "1")
            {
                this.checkThu.Checked = true;
            }
            GetPrivateProfileString("InputValue", "Fri", "", sbInfo, (uint)sbInfo.Capacity, iniPath);
            sValue = sbInfo.ToString();
            if (sValue == "1")
            {
                this.checkFri.Checked = true;
            }
            GetPrivateProfileString("InputValue", "Sat", "", sbInfo, (uint)sbInfo.Capacity, iniPath);
            sValue = sbInfo.ToString();
            if (sValue == "1")
            {
                this.checkSat.Checked = true;
            }
            GetPrivateProfileString("InputValue", "StartHour", "", sbInfo, (uint)sbInfo.Capacity, iniPath);
            sValue = sbInfo.ToString();
            // The hour is applied only if IsTimeByKind accepts it; int.Parse then strips leading
            // zeros, so a stored "07" is shown as "7".
            if (!string.IsNullOrEmpty(sValue) && this.IsTimeByKind(TimeKind.Hour, sValue, false))
            {
                this.cmbstrH.Text = int.Parse(sValue).ToString();
            }
            GetPrivateProfileString("InputValue", "StartMin", "", sbInfo, (uint)sbInfo.Capacity, iniPath);
            sValue = sbInfo.ToString();
            if (!string.IsNullOrEmpty(sValue) && this.IsTimeByKind(TimeKind.Minutes, sValue, false))
            {
                string s = int.Parse(sValue).ToString();
                // Minutes are normalised the same way, except that zero is shown as "00". For
                // example, "05" becomes "5" and "0" becomes "00".
                this.cmbstrM.Text = s.Equals("0") ? "00" : s;
            }
            GetPrivateProfileString("InputValue", "FinishHour", "", sbInfo, (uint)sbInfo.Capacity, iniPath);
            sValue = sbInfo.ToString();
            if (!string.IsNullOrEmpty(sValue) && this.IsTimeByKind(TimeKind.Hour, sValue, false))
            {
                this.cmbendH.Text = int.Parse(sValue).ToString();
            }
            GetPrivateProfileString("InputValue", "FinishMin", "", sbInfo, (uint)sbInfo.Capacity, iniPath);
            sValue = sbInfo.ToString();
            if (!string.IsNullOrEmpty(sValue) && this.IsTimeByKind(TimeKind.Minutes, sValue, false))
            {
                string s = int.Parse(sValue).ToString();
                this.cmbendM.Text = s.Equals("0") ? "00" : s;
            }
            GetPrivateProfileString("InputValue", "Ranking", "", sbInfo, (uint)sbInfo.Capacity, iniPath);
            sValue = sbInfo.ToString();
            // The rank count is assigned through Text, with "0" when the key is missing. WriteRank
            // later reads it through numRank.Value.
            this.numRank.Text = string.IsNullOrEmpty(sValue) ? "0" : sValue;
            // The counts are set through Value: under Mono the first Text set on a NumericUpDown
            // still at its initial 0 is not taken into Value.
            GetPrivateProfileString("InputValue", "Lic_Stand", "", sbInfo, (uint)sbInfo.Capacity, iniPath);
            sValue = sbInfo.ToString();
            // An empty value becomes 0. Any other text goes through decimal.Parse with the current
            // culture, so a non-numeric stored value throws and leaves the remaining controls
            // unread.
            this.numLicSt.Value = decimal.Parse(string.IsNullOrEmpty(sValue) ? "0" : sValue);
            GetPrivateProfileString("InputValue", "Lic_Pro", "", sbInfo, (uint)sbInfo.Capacity, iniPath);
            sValue = sbInfo.ToString();
            this.numLicPro.Value = decimal.Parse(string.IsNullOrEmpty(sValue) ? "0" : sValue);
            GetPrivateProfileString("InputValue", "Lic_Prem", "", sbInfo, (uint)sbInfo.Capacity, iniPath);
            sValue = sbInfo.ToString();
            this.numLicPrm.Value = decimal.Parse(string.IsNullOrEmpty(sValue) ? "0" : sValue);
            GetPrivateProfileString("InputValue", "Lic_PremWithSimPro", "", sbInfo, (uint)sbInfo.Capacity, iniPath);
            sValue = sbInfo.ToString();
            this.numLicPrmWithSimPro.Value = decimal.Parse(string.IsNullOrEmpty(sValue) ? "0" : sValue);
            GetPrivateProfileString("InputValue", "Lic_PremWithSimPrem", "", sbInfo, (uint)sbInfo.Capacity, iniPath);
            sValue = sbInfo.ToString();
            this.numLicPrmWithSimPrm.Value = decimal.Parse(string.IsNullOrEmpty(sValue) ? "0" : sValue);
            GetPrivateProfileString("InputValue", "Lic_PDMStdCE", "", sbInfo, (uint)sbInfo.Capacity, iniPath);
            sValue = sbInfo.ToString();
            this.numLicPDMStdCE.Value = decimal.Parse(string.IsNullOrEmpty(sValue) ? "0" : sValue);
            GetPrivateProfileString("InputValue", "Lic_PDMStdCB", "", sbInfo, (uint)sbInfo.Capacity, iniPath);
            sValue = sbInfo.ToString();
            this.numLicPDMStdCB.Value = decimal.Parse(string.IsNullOrEmpty(sValue) ? "0" : sValue);
            GetPrivateProfileString("InputValue", "Lic_PDMStdVW", "", sbInfo, (uint)sbInfo.Capacity, iniPath);
            sValue = sbInfo.ToString();
            this.numLicPDMStdVW.Value = decimal.Parse(string.IsNullOrEmpty(sValue) ? "0" : sValue);
            GetPrivateProfileString("InputValue", "Lic_PDMProCE", "", sbInfo, (uint)sbInfo.Capacity, iniPath);
            sValue = sbInfo.ToString();
            this.numLicPDMProCE.Value = decimal.Parse(string.IsNullOrEmpty(sValue) ? "0" : sValue);
            GetPrivateProfileString("InputValue", "Lic_PDMProCEAW", "", sbInfo, (uint)sbInfo.Capacity, iniPath);
            sValue = sbInfo.ToString();
            // The INI key here is Lic_PDMProCEAW, while the control is numLicPDMProCEW; the same
            // pairing appears below for CB. WriteIniInf uses the same key names.
            this.numLicPDMProCEW.Value = decimal.Parse(string.IsNullOrEmpty(sValue) ? "0" : sValue);
            GetPrivateProfileString("InputValue", "Lic_PDMProCB", "", sbInfo, (uint)sbInfo.Capacity, iniPath);
            sValue = sbInfo.ToString();
            this.numLicPDMProCB.Value = decimal.Parse(string.IsNullOrEmpty(sValue) ? "0" : sValue);
            GetPrivateProfileString("InputValue", "Lic_PDMProCBAW", "", sbInfo, (uint)sbInfo.Capacity, iniPath);
            sValue = sbInfo.ToString();
            this.numLicPDMProCBW.Value = decimal.Parse(string.IsNullOrEmpty(sValue) ? "0" : sValue);
            GetPrivateProfileString("InputValue", "Lic_PDMProVW", "", sbInfo, (uint)sbInfo.Capacity, iniPath);
            sValue = sbInfo.ToString();
            this.numLicPDMProVW.Value = decimal.Parse(string.IsNullOrEmpty(sValue) ? "0" : sValue);
            GetPrivateProfileString("InputValue", "Lic_Comp", "", sbInfo, (uint)sbInfo.Capacity, iniPath);
            sValue = sbInfo.ToString();
            this.numLicCOMP.Value = decimal.Parse(string.IsNullOrEmpty(sValue) ? "0" : sValue);
            GetPrivateProfileString("InputValue", "Lic_CompChk", "", sbInfo, (uint)sbInfo.Capacity, iniPath);
            sValue = sbInfo.ToString();
            this.numLicCOMPCK.Value = decimal.Parse(string.IsNullOrEmpty(sValue) ? "0" : sValue);
            GetPrivateProfileString("InputValue", "Lic_CompPathPla", "", sbInfo, (uint)sbInfo.Capacity, iniPath);
            sValue = sbInfo.ToString();
            this.numLicCOMPPT.Value = decimal.Parse(string.IsNullOrEmpty(sValue) ? "0" : sValue);
            GetPrivateProfileString("InputValue", "Lic_CompPyPro", "", sbInfo, (uint)sbInfo.Capacity, iniPath);
            sValue = sbInfo.ToString();
            this.numLicCOMPPY.Value = decimal.Parse(string.IsNullOrEmpty(sValue) ? "0" : sValue);
            GetPrivateProfileString("InputValue", "Lic_CompSync", "", sbInfo, (uint)sbInfo.Capacity, iniPath);
            sValue = sbInfo.ToString();
            this.numLicCOMPSY.Value = decimal.Parse(string.IsNullOrEmpty(sValue) ? "0" : sValue);
            GetPrivateProfileString("InputValue", "Lic_CompEPSync", "", sbInfo, (uint)sbInfo.Capacity, iniPath);
            sValue = sbInfo.ToString();
            this.numLicCOMPEPSY.Value = decimal.Parse(string.IsNullOrEmpty(sValue) ? "0" : sValue);
            GetPrivateProfileString("InputValue", "Lic_SimStd", "", sbInfo, (uint)sbInfo.Capacity, iniPath);
            sValue = sbInfo.ToString();
            this.numLicSimStd.Value = decimal.Parse(string.IsNullOrEmpty(sValue) ? "0" : sValue);
            GetPrivateProfileString("InputValue", "Lic_SimPro", "", sbInfo, (uint)sbInfo.Capacity, iniPath);
            sValue = sbInfo.ToString();
            this.numLicSimPro.Value = decimal.Parse(string.IsNullOrEmpty(sValue) ? "0" : sValue);
            GetPrivateProfileString("InputValue", "Lic_SimPrem", "", sbInfo, (uint)sbInfo.Capacity, iniPath);
            sValue = sbInfo.ToString();
            this.numLicSimPrm.Value = decimal.Parse(string.IsNullOrEmpty(sValue) ? "0" : sValue);
            GetPrivateProfileString("InputValue", "Lic_FlowSim", "", sbInfo, (uint)sbInfo.Capacity, iniPath);
            sValue = sbInfo.ToString();
            this.numLicSimFlw.Value = decimal.Parse(string.IsNullOrEmpty(sValue) ? "0" : sValue);
        }
        /// <summary>
        /// Returns the parsed date, or the current date and time when the text is empty or cannot
        /// be parsed, so a missing INI value shows today in the picker.
        /// </summary>
        private DateTime ConvertDate(string sValue)
        {
            DateTime dt = DateTime.Now;
            if (string.IsNullOrEmpty(sValue))
                return dt;

            if(DateTime.TryParse(sValue,out dt))
                return dt;
            else
                return DateTime.Now;
        }

        /// <summary>
        /// Writes every setting to the InputValue section of the INI file at iniPath, using the
        /// keys ReadIniInf reads. Empty boxes are written as empty values.
        /// </summary>
        private void WriteIniInf(string iniPath)
        {
            string s = null;
            s = this.tbxInputPath.Text;
            WritePrivateProfileString("InputValue", "LogFilePath", s, iniPath);
            s = this.tbxOutputPath.Text;
            WritePrivateProfileString("InputValue", "OutputFolder", s, iniPath);
            // The pickers' display text is stored. ReadIniInf parses it back with
            // DateTime.TryParse, so it round-trips only while the current culture can read its own
            // format.
            s = this.startDate.Text;
            WritePrivateProfileString("InputValue", "DateStart", s, iniPath);
            s = this.EndDate.Text;
            WritePrivateProfileString("InputValue", "DateEnd", s, iniPath);
            // Every weekday is written explicitly as "1" or "0". ReadIniInf ticks a box only on
            // "1".
            if (this.checkSun.Checked == true)
            {
                s = "1";
                WritePrivateProfileString("InputValue", "Sun", s, iniPath);
            }
            else
            {
                s = "0";
                WritePrivateProfileString("InputValue", "Sun", s, iniPath);
            }
            if (this.checkMon.Checked == true)
            {
                s = "1";
                WritePrivateProfileString("InputValue", "Mon", s, iniPath);
            }
            else
            {
                s = "0";
                WritePrivateProfileString("InputValue", "Mon", s, iniPath);
            }
            if (this.checkTue.Checked == true)
            {
                s = "1";
                WritePrivateProfileString("InputValue", "Tue", s, iniPath);
            }
            else
            {
                s = "0";
                WritePrivateProfileString("InputValue", "Tue", s, iniPath);
            }
            if (this.checkWed.Checked == true)
            {
                s = "1";
                WritePrivateProfileString("InputValue", "Wed", s, iniPath);
            }
            else
            {
                s = "0";
                WritePrivateProfileString("InputValue", "Wed", s, iniPath);
            }
            if (this.checkThu.Checked == true)
            {
                s = "1";
                WritePrivateProfileString("InputValue", "Thu", s, iniPath);
            }
            else
            {
                s = "0";
                WritePrivateProfileString("InputValue", "Thu", s, iniPath);
            }
            if (this.checkFri.Checked == true)
            {
                s = "1";
                WritePrivateProfileString("InputValue", "Fri", s, iniPath);
            }
            else
            {
                s = "0";
                WritePrivateProfileString("InputValue", "Fri", s, iniPath);
            }
            if (this.checkSat.Checked == true)
            {
                s = "1";
                WritePrivateProfileString("InputValue", "Sat", s, iniPath);
            }
            else
            {
                s = "0";
                WritePrivateProfileString("InputValue", "Sat", s, iniPath);
            }
            s = this.cmbstrH.Text;
            WritePrivateProfileString("InputValue", "StartHour", s, iniPath);
            s = this.cmbstrM.Text;
            WritePrivateProfileString("InputValue", "StartMin", s, iniPath);
            s = this.cmbendH.Text;
            WritePrivateProfileString("InputValue", "FinishHour", s, iniPath);
            s = this.cmbendM.Text;
            WritePrivateProfileString("InputValue", "FinishMin", s, iniPath);
            s = this.numRank.Text;
            WritePrivateProfileString("InputValue", "Ranking", s, iniPath);
            // Counts are saved from each control's Text rather than its Value. ReadIniInf parses
            // them back with decimal.Parse.
            s = this.numLicSt.Text;
            WritePrivateProfileString("InputValue", "Lic_Stand", s, iniPath);
            s = this.numLicPro.Text;
            WritePrivateProfileString("InputValue", "Lic_Pro", s, iniPath);
            s = this.numLicPrm.Text;
            WritePrivateProfileString("InputValue", "Lic_Prem", s, iniPath);
            s = this.numLicPrmWithSimPro.Text;
            WritePrivateProfileString("InputValue", "Lic_PremWithSimPro", s, iniPath);
            s = this.numLicPrmWithSimPrm.Text;
            WritePrivateProfileString("InputValue", "Lic_PremWithSimPrem", s, iniPath);
            s = this.numLicPDMStdCE.Text;
            WritePrivateProfileString("InputValue", "Lic_PDMStdCE", s, iniPath);
            s = this.numLicPDMStdCB.Text;
            WritePrivateProfileString("InputValue", "Lic_PDMStdCB", s, iniPath);
            s = this.numLicPDMStdVW.Text;
            WritePrivateProfileString("InputValue", "Lic_PDMStdVW", s, iniPath);
            s = this.numLicPDMProCE.Text;
            WritePrivateProfileString("InputValue", "Lic_PDMProCE", s, iniPath);
            s = this.numLicPDMProCEW.Text;
            WritePrivateProfileString("InputValue", "Lic_PDMProCEAW", s, iniPath);
            s = this.numLicPDMProCB.Text;
            WritePrivateProfileString("InputValue", "Lic_PDMProCB", s, iniPath);
            s = this.numLicPDMProCBW.Text;
            WritePrivateProfileString("InputValue", "Lic_PDMProCBAW", s, iniPath);
            s = this.numLicPDMProVW.Text;
            WritePrivateProfileString("InputValue", "Lic_PDMProVW", s, iniPath);
            s = this.numLicCOMP.Text;
            WritePrivateProfileString("InputValue", "Lic_Comp", s, iniPath);
            s = this.numLicCOMPCK.Text;
            WritePrivateProfileString("InputValue", "Lic_CompChk", s, iniPath);
            s = this.numLicCOMPPT.Text;
            WritePrivateProfileString("InputValue", "Lic_CompPathPla", s, iniPath);
            s = this.numLicCOMPPY.Text;
            WritePrivateProfileString("InputValue", "Lic_CompPyPro", s, iniPath);
            s = this.numLicCOMPSY.Text;
            WritePrivateProfileString("InputValue", "Lic_CompSync", s, iniPath);
            s = this.numLicCOMPEPSY.Text;
            WritePrivateProfileString("InputValue", "Lic_CompEPSync", s, iniPath);
            s = this.numLicSimStd.Text;
            WritePrivateProfileString("InputValue", "Lic_SimStd", s, iniPath);
            s = this.numLicSimPro.Text;
            WritePrivateProfileString("InputValue", "Lic_SimPro", s, iniPath);
            s = this.numLicSimPrm.Text;
            WritePrivateProfileString("InputValue", "Lic_SimPrem", s, iniPath);
            s = this.numLicSimFlw.Text;
            WritePrivateProfileString("InputValue", "Lic_FlowSim", s, iniPath);
        }

        /// <summary>
        /// Sorts the name/hours rows of LicArr in place, largest hours first. Column 0 holds the
        /// name and column 1 holds the hours as text that decimal.Parse must accept. An array with
        /// no rows leaves the loop unentered.
        /// </summary>
        private void SortLicTime(ref string[,] LicArr)
        {
            for (int i = 0; i < LicArr.GetUpperBound(0); i++)
            {
                string upperName = LicArr[i, 0];
                decimal upperHours = decimal.Parse(LicArr[i, 1]);
                string lowerName = LicArr[i + 1, 0];
                decimal lowerHours = decimal.Parse(LicArr[i + 1, 1]);
                // Only a pair whose upper row holds fewer hours is swapped. Equal hours stay in
                // their order, and only swapped rows have their hours text rewritten through
                // decimal.ToString.
                if (upperHours < lowerHours)
                {
                    LicArr[i, 0] = lowerName;
                    LicArr[i, 1] = lowerHours.ToString();

                    LicArr[i + 1, 0] = upperName;
                    LicArr[i + 1, 1] = upperHours.ToString();
                    // Setting i to -1 makes the for-step bring it back to 0, restarting the scan
                    // after each swap. Sorting ends on the first full pass with no swap. For
                    // example, [2, 5, 3] becomes [5, 2, 3], then [5, 3, 2], and a last clean pass
                    // ends it.
                    i = -1;
                }
            }
        }

        /// <summary>
        /// Writes one ranking block to sheet: a header row, then one row per entry of LicList
        /// (which should already be in descending order) with rank, name, hours and percentage.
        /// Entries past the rank limit are folded into a single "etc" row. It returns the row
        /// number the caller passes to the next call.
        /// </summary>
        private int WriteRank(ref Excel.Worksheet sheet, string[,] LicList, int nRow, string Name)
        {
            // Every block starts two rows below the row it is given, which leaves a gap between
            // blocks; the caller starts at -2, so the first header is row 1 and a later block
            // never overwrites an empty first one.
            nRow += 2;

            int i = 0;
            // numRank limits how many entries get their own row. With 0, the block holds only the
            // header and an "etc" row carrying the whole total.
            int rankCount = (int)this.numRank.Value;
            decimal total;
            total = 0;

            //Excel操作用のオブジェクトを作る
            Excel.Range celRange = sheet.Cells;

            // The header sits at nRow + 1, and the data rows start at nRow + 2 + i.
            celRange[nRow + 1, 1] = Properties.Resources.sheet5_Cell1;
            celRange[nRow + 1, 2] = Properties.Resources.sheet5_Cell2;
            celRange[nRow + 1, 3] = Name + Properties.Resources.sheet5_Cell3;
            celRange[nRow + 1, 4] = Name + Properties.Resources.sheet5_Cell4;
            i = 0;
            // The hours of every entry are summed first, because each percentage and the "etc"
            // remainder depend on the full total.
            while (i <= LicList.GetUpperBound(0))
            {
                total = decimal.Parse(LicList[i, 1]) + total;
                i++;
            }

            decimal topListnum;
            decimal ratiosum;

            topListnum = 0;
            ratiosum = 0;

            i = 0;
            decimal ratio;
            while (i <= LicList.GetUpperBound(0))
            {
                // Reached only when there are more entries than rankCount. The "etc" row takes the
                // rows not listed: the hours still uncounted and the percentage still missing.
                if (i >= rankCount)
                {
                    celRange[nRow + i + 2, 1] = Properties.Resources.sheet5_Cell5;
                    celRange[nRow + i + 2, 2] = "etc";
                    celRange[nRow + i + 2, 3] = total - topListnum;

                    // The remainder is 100 minus the sum of the rounded percentages already
                    // written, so the column adds to exactly 100. When nothing was listed, or all
                    // listed percentages were zero, 0 is written instead.
                    if (ratiosum > 0)
                        celRange[nRow + i + 2, 4] = new decimal(100) - ratiosum;
                    else
                        celRange[nRow + i + 2, 4] = 0;
                    nRow += 1;
                    break;
                }

                celRange[nRow + i + 2, 1] = (i + 1) + Properties.Resources.sheet5_Cell6;
                celRange[nRow + i + 2, 2] = LicList[i, 0];
                celRange[nRow + i + 2, 3] = LicList[i, 1];

                topListnum += decimal.Parse(LicList[i, 1]);

                // With a positive total, the share is turned into a percentage rounded to one
                // decimal, halves away from zero. For example, 30 of 40 gives 75.0 and 10 of 40
                // gives 25.0. With a zero total, the raw hours are written instead.
                ratio = decimal.Parse(LicList[i, 1]);
                if (total > 0)
                {
                    ratio = (ratio / total) * new decimal(100);
                    ratio = Math.Round(ratio, 1, MidpointRounding.AwayFromZero);
                }

                celRange[nRow + i + 2, 4] = ratio.ToString();

                ratiosum += ratio;

                // Once the rounded percentages reach 100 and every count is listed, any rows still
                // left are all zero-count, so writing stops without an "etc" row.
                if (ratiosum >= new decimal(100) && topListnum >= total)
                {
                    nRow += 1;
                    break;
                }
                i += 1;
            }

            #region Mark Object

            // The Cells range is a COM object and is released once the block has been written.
            if (celRange != null) Marshal.ReleaseComObject(celRange);

            #endregion

            // In every exit path, the returned value is one less than the last row written. For
            // example, with nRow = -2 and two entries both listed, the header is row 1, the data
            // rows are 2 and 3, and 2 is returned. The next call's header lands on row 5, leaving
            // row 4 blank.
            nRow += i;

            return nRow;
        }

        /// <summary>
        /// レジストリに設定されたログフォルダを返します
        /// </summary>
        /// <returns></returns>
        private string GetSnlLog()
        {
            // Reads the string value named LOG_REG_KEY_NAME under the LOG_REG_SUBKEY_NAME key of
            // HKEY_LOCAL_MACHINE. It returns an empty string when the key or the value is missing.
            string SnlLog = "";
            Microsoft.Win32.RegistryKey rKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(LOG_REG_SUBKEY_NAME);
            if (rKey != null)
            {
                SnlLog = (string)rKey.GetValue(LOG_REG_KEY_NAME, "");
                rKey.Close();
            }
            return SnlLog;
        }

        #region eventHaundol
        /// <summary>
        /// 【入力値】ログファイルのパスを取得
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInput_Click(object sender, EventArgs e)
        {
            // Lets the user pick one existing .log file as the input. A file inside modulePath's
            // folder is refused with a message, and the box keeps its old value.
            using (OpenFileDialog fr = new OpenFileDialog())
            {
                fr.Filter = Properties.Resources.filter1 + "(*.log)|*.log";
                fr.Multiselect = false;
                fr.RestoreDirectory = true;
                fr.CheckFileExists = true;
                fr.CheckPathExists = true;

                if (fr.ShowDialog() == DialogResult.OK)
                {
                    string fileName = fr.FileName;
                    // This is the same folder rule ReadIniInf applies to a stored path.
                    if (System.IO.Path.GetDirectoryName(fileName).Equals(this.modulePath))
                    {
                        MessageBox.Show(Properties.Resources.MSG_024, Program.APP_NAME);
                        return;
                    }

                    // The dialog filter does not stop another name being typed in, so the
                    // extension is checked again, ignoring case.
                    if (System.IO.Path.GetExtension(fileName).ToLower().Equals(".log"))
                    {
                        this.tbxInputPath.Text = fileName;
                    }
                    else
                    {
                        MessageBox.Show(Properties.Resources.MSG_025, Program.APP_NAME);
                    }

                }
            }
        }

        /// <summary>
        /// 【出力値】ログファイル作成場所のパスを取得
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOutput_Click(object sender, EventArgs e)
        {
            // Puts the chosen folder in the output box; cancelling the dialog leaves the box
            // unchanged.
            using (System.Windows.Forms.FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    string selectPath = fbd.SelectedPath;

                    this.tbxOutputPath.Text = selectPath;
                }
            }
        }

        /// <summary>
        /// 【キャンセル】キャンセルボタン押下時、アプリケーションを終了する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes the form; the other handlers' settings are not saved here.
            this.Close();
        }

        /// <summary>
        /// Runs the date check on whichever picker's drop-down closed; the result is not used here.
        /// </summary>
        private void dateTimePicker_CloseUp(object sender, EventArgs e)
        {
            this.checkDateTerm((DateTimePicker)sender);
        }

        /// <summary>
        /// Equivalent to passing initFlg straight through as the second argument of checkTimeTerm
        /// for the box whose value changed.
        /// </summary>
        private void cmbHM_SelectedValueChanged(object sender, EventArgs e)
        {
            if (this.initFlg)
            {
                this.checkTimeTerm((ComboBox)sender, true);
            }
            else
            {
                this.checkTimeTerm((ComboBox)sender, false);
            }
        }
        #endregion

        /// <summary>
        /// Checks the licence against the folder of the running assembly, then shows its
        /// LicensedFrom and LicensedTo values in a modal dialog. The Validate result is not
        /// consulted before the dialog opens.
        /// </summary>
        private void btnVersion_Click(object sender, EventArgs e)
        {
            var mLicensder = new LicenseChecker(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            mLicensder.Validate();

            //ui display
            var disp = new VersionDispMenu(mLicensder.LicensedFrom, mLicensder.LicensedTo);
            disp.ShowDialog();
        }

        /// <summary>
        /// A form shown with ShowDialog is not disposed when it closes, so it is disposed here
        /// after the modal dialog returns.
        /// </summary>
        private void btnLanguage_Click(object sender, EventArgs e)
        {
            var f = new frmLanguage();
            f.ShowDialog();
            f.Dispose();
        }

        /// <summary>
        /// Cancelling validation keeps the focus in the hour box until IsTimeByKind accepts its
        /// text, so the user cannot tab away from an invalid hour.
        /// </summary>
        private void cmbH_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string sData = ((ComboBox)sender).Text;
            if (!this.IsTimeByKind(TimeKind.Hour, sData, true))
            {
                e.Cancel = true;
                this.ActiveControl = (ComboBox)sender;
            }
        }

        /// <summary>
        /// The minute box follows the same rule as the hour box, checked as minutes.
        /// </summary>
        private void cmbM_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string sData = ((ComboBox)sender).Text;
            if (!this.IsTimeByKind(TimeKind.Minutes, sData, true))
            {
                e.Cancel = true;
                this.ActiveControl = (ComboBox)sender;
            }
        }

    }
}
