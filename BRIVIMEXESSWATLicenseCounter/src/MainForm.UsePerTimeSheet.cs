/*
 * Turns a table of dated license records into peak usage per time slot, then writes that table and
 * a line chart to a new worksheet in an existing Excel workbook. CountPerTime reads the date
 * range, the weekday filter, the hour and minute bounds and a granularity radio button from the
 * form, and builds the slot start times as strings. It then lays out a string grid with one label
 * column and one count column per license category. For each slot it feeds records through
 * LCounter2 and copies or raises values from the shared LC counters, which CounterClear resets
 * once before the slot loop. The grid is pasted into a sheet added after the active sheet, headed
 * with category names, passed to DelNoneLicRecColumns, charted and saved back to the same path.
 * COM references are released as each one is finished with, and the finally block quits Excel and
 * releases the long-lived ones.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Management;
using Excel = Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;

namespace BRIVIMEX.ES.SWAT.LicenseCounter
{
	public partial class MainForm : Form
	{
        /// <summary>
        /// 期間内をカウント
        /// </summary>
        bool CountPerTime(string CategoryType, string[,] LicenseArr, string outPath, int categoryNum)
        {
            #region 初期設定

            //レベル補正値
            int level = 0;

            // Granularity from the radio buttons: rdbMM gives 1 (one slot per day), rdbDD gives 2
            // (hourly slots) and rdbHH gives 3 (15-minute slots). If none is checked, level stays
            // 0, no slot is built, and the method stops at the empty-list check with MSG_015.
            if (rdbMM.Checked == true) {
                level = 1;
            }
            else if (rdbDD.Checked == true) {
                level = 2;
            }
            else if(rdbHH.Checked == true){
                level = 3;
            }

            // DateTime.Parse throws on text it cannot read, and nothing here catches it. The day
            // loop below runs from sDate to eDate inclusive, in whole-day steps.
            DateTime sDate = DateTime.Parse(startDate.Text);
            DateTime eDate = DateTime.Parse(EndDate.Text);
            //カウント対象日
            string weekString = toWeekString();
            //日時リスト
            List<string> datetimeArr = new List<string>();

            string weekDay = string.Empty;              //曜日格納
            // Both are reset to the loop day on every iteration before they are used, so these
            // initial values are never read.
            DateTime compDate = DateTime.Now;           //カウント対象日
            DateTime compDateEnd = DateTime.Now;        //カウント対象日終了

            // The bounds are parsed as doubles so AddHours and AddMinutes can take them directly.
            // The hour pair sets each day's window for levels 2 and 3; the minute pair is used
            // only by level 3.
            double StrH = double.Parse(cmbstrH.Text);
            double endH = double.Parse(cmbendH.Text);
            double StrM = double.Parse(cmbstrM.Text);
            double endM = double.Parse(cmbendM.Text);

            #endregion 初期設定


            #region 日時リスト作成
            //日付ループ
            for (var day = sDate; day <= eDate; day = day.AddDays(1))
            {
                // Each day's window is built from the loop day by adding offsets, so the offsets
                // must be applied to fresh copies.
                compDate = day;
                compDateEnd = day;

                //曜日を取得
                weekDay = day.DayOfWeek.ToString();

                //カウント対象時間に含まれている
                if (weekString.Contains(weekDay))
                {
                    // Example: StrH 9 and endH 12 give a window of 9:00 to 12:00 on that day.
                    compDate = compDate.AddHours(StrH);
                    compDateEnd = compDateEnd.AddHours(endH);

                    // Level 1 ignores the hour window and adds exactly one entry per selected day.
                    if (level == 1)
                    {
                        #region 日単位
                        // The "yyy" format prints the year with at least three digits, so a
                        // four-digit year comes out whole, e.g. "2024/1/5". The string has no
                        // space, which later keeps its row label as the full date.
                        string format = day.ToString("yyy/M/d");
                        datetimeArr.Add(format);
                        #endregion

                    } else if (level == 2) {
                        #region 時間単位
                        //入室日時をリストに格納
                        datetimeArr.Add(compDate.ToString("yyyy/M/d H:mm"));

                        //１時間毎に日時をリストに格納
                        compDate = compDate.AddHours(1);
                        // Hourly slots are added only while their start is before the window end,
                        // so the end hour itself is not a slot. Example: 9 to 12 gives 9:00, 10:00
                        // and 11:00. If endH is not above StrH, only the start slot is added.
                        for (;compDate < compDateEnd;compDate = compDate.AddHours(1))
                        {
                            datetimeArr.Add(compDate.ToString("yyyy/M/d H:mm"));
                        }
                        #endregion
                    }
                    else if (level == 3)
                    {
                        #region 分単位

                        // The minutes are added on top of the hour offsets. Example: StrH 9 with
                        // StrM 30, and endH 12 with endM 0, give a window of 9:30 to 12:00.
                        compDate = compDate.AddMinutes(StrM);
                        compDateEnd = compDateEnd.AddMinutes(endM);

                        //入室日時をリストに格納
                        datetimeArr.Add(compDate.ToString("yyyy/M/d H:mm"));

                        //15分毎に日時をリストに格納
                        compDate = compDate.AddMinutes(15);
                        // The 15-minute steps stop before the window end. For 9:30 to 12:00 this
                        // gives ten slots, 9:30 through 11:45.
                        for (; compDate < compDateEnd; compDate = compDate.AddMinutes(15))
                        {
                            datetimeArr.Add(compDate.ToString("yyyy/M/d H:mm"));
                        }
                        #endregion
                    }
                }

            }
            // The list is empty when no granularity is chosen, when no day in the range matches
            // the weekday filter, or when the start date is after the end date. This is the only
            // path that returns false.
            if (datetimeArr.Count <= 0)
            {
                MessageBox.Show(BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_015, Program.APP_NAME);
                return false;
            }
            #endregion 日時リスト作成

            #region 数量マップ作成
            // sDateLine holds the date part of the previous slot. Its impossible starting value
            // keeps the first row from matching, so the first row always shows the full date.
            string sDateLine = "9999/99/99";
            // The grid has one row per slot. Column 0 holds the label, and columns 1 to
            // categoryNum hold counts stored as strings. The same layout is pasted into Excel
            // later.
            string[,] EventArr = new string[datetimeArr.Count, categoryNum + 1];

            for (int i = 0; i < datetimeArr.Count; i++)
            {
                string datestr = datetimeArr[i];
                string retstr = string.Empty;

                // retstr is the time part after the space. Level 1 strings have no space, so for
                // them retstr stays empty.
                if (datestr.IndexOf(' ') >= 0)
                {
                    retstr = datestr.Substring((datestr.IndexOf(' ') + 1));
                }

                // A slot whose string contains the previous slot's date is labelled with its time
                // only, so only a day's first slot shows the date. Example: "2024/1/5 9:00" then
                // "2024/1/5 10:00" become the labels "2024/1/5 9:00" and "10:00".
                if (datestr.IndexOf(sDateLine) >= 0)
                {
                    EventArr[i, 0] = retstr;
                }
                else
                {
                    EventArr[i, 0] = datestr;
                }

                // Every count starts as "0" because the counting loop compares each cell with
                // int.Parse before overwriting it.
                for (int j = 1; j <= categoryNum; j++)
                {
                    EventArr[i, j] = "0";
                }

                // At level 1, sDateLine keeps its starting value, so every label is the full date
                // string.
                if (level != 1)
                {
                    sDateLine = datetimeArr[i];
                    // Keeps only the text before the first space, i.e. the date part of a level 2
                    // or level 3 string.
                    sDateLine = sDateLine.Substring(0, sDateLine.IndexOf(' '));
                }
            }
            #endregion　数量マップ作成

            #region カウント作業
            // The LC counters are cleared once for the whole run, not once per slot.
            CounterClear();

            // Each slot start is read back with DateTime.Parse from the string built above, so the
            // string format and the parse must agree.
            for (int i = 0; i < datetimeArr.Count; i++)
            {
                //対象日時を取得
                DateTime cDate = DateTime.Parse(datetimeArr[i]);
                // cDateNext is the exclusive end of the slot: one day, one hour or 15 minutes
                // after cDate, matching the step used to build the list.
                DateTime cDateNext = cDate;

                //対象日時翌日を取得
                if (level == 1)
                {
                    cDateNext = cDateNext.AddDays(1);
                }else if (level == 2)
                {
                    cDateNext = cDateNext.AddHours(1);
                }
                else if (level == 3)
                {
                    cDateNext = cDateNext.AddMinutes(15);
                }

                // For every slot the scan starts again at the first record. The break on records
                // at or past the slot end requires LicenseArr to be sorted by ascending date and
                // time; a record placed after a later one would not be reached.
                for (int j = 0; j < LicenseArr.GetLength(0); j++)
                {
                    // The timestamp joins the record's date and time columns with a space; text
                    // that cannot be parsed throws.
                    DateTime tDate = DateTime.Parse(LicenseArr[j, RECC.RECC_DATE] + " " + LicenseArr[j, RECC.RECC_TIME]);

                    // The interval is half-open, so a record stamped exactly at cDateNext belongs
                    // to the next slot.
                    if (cDate <= tDate && tDate < cDateNext)
                    {
                        //tDate がcDate <= tDate <cDateNextの間にある場合　カウント
                        LCounter2(LicenseArr[j, RECC.RECC_PRODCODE], int.Parse(LicenseArr[j, 7]));
                        // Inside the slot, a count cell is only raised, never lowered, to the LC
                        // value after this record, so the cell ends with the highest value seen
                        // during the slot. Example: a cell holding 2 at slot start, with
                        // LC.solidworks going to 3 and then to 1, ends as 3.
                        if (CategoryType.Equals("SW", StringComparison.CurrentCultureIgnoreCase))
                        {
                            #region 一時ライセンス管理
                            // The column numbers for SW must match the header cells written for SW
                            // below, where grid column 1 lands in sheet column B. Five count
                            // columns are used, so categoryNum must be at least 5.
                            if (int.Parse(EventArr[i, 1]) < LC.solidworks)
                            {
                                //Solidworks
                                EventArr[i, 1] = LC.solidworks.ToString();
                            }
                            if (int.Parse(EventArr[i, 2]) < LC.swofficepro)
                            {
                                //SOLIDWORKS Office Professional
                                EventArr[i, 2] = LC.swofficepro.ToString();
                            }
                            if (int.Parse(EventArr[i, 3]) < LC.swofficepremium)
                            {
                                //SOLIDWORKS Office Premium
                                EventArr[i, 3] = LC.swofficepremium.ToString();
                            }
                            if (int.Parse(EventArr[i, 4]) < LC.swofficepremium_cwpro)
                            {
                                //SOLIDWORKS Office Premium with Simulation Professional
                                EventArr[i, 4] = LC.swofficepremium_cwpro.ToString();
                            }
                            if (int.Parse(EventArr[i, 5]) < LC.swofficepremium_cwadvpro)
                            {
                                //SOLIDWORKS Office Premium with Simulation Premium
                                EventArr[i, 5] = LC.swofficepremium_cwadvpro.ToString();
                            }
                            #endregion
                        }
                        else if (CategoryType.Equals("SWPDM", StringComparison.CurrentCultureIgnoreCase))
                        {
                            #region 一時ライセンス管理
                            // SWPDM writes eight count columns, so categoryNum must be at least 8
                            // for this type or the index goes out of range.
                            if (int.Parse(EventArr[i, 1]) < LC.swpdmstd_cadeditor)
                            {
                                //Standard CAD Editor
                                EventArr[i, 1] = LC.swpdmstd_cadeditor.ToString();
                            }
                            if (int.Parse(EventArr[i, 2]) < LC.swpdmstd_contributor)
                            {
                                //Standard Contributor
                                EventArr[i, 2] = LC.swpdmstd_contributor.ToString();
                            }
                            if (int.Parse(EventArr[i, 3]) < LC.swpdmstd_viewer)
                            {
                                //Standard Viewer
                                EventArr[i, 3] = LC.swpdmstd_viewer.ToString();
                            }
                            if (int.Parse(EventArr[i, 4]) < LC.swepdm_cadeditor)
                            {
                                //Professional CAD Editor
                                EventArr[i, 4] = LC.swepdm_cadeditor.ToString();
                            }
                            if (int.Parse(EventArr[i, 5]) < LC.swepdm_cadeditorandweb)
                            {
                                //Professional CAD Editor & Web
                                EventArr[i, 5] = LC.swepdm_cadeditorandweb.ToString();
                            }
                            if (int.Parse(EventArr[i, 6]) < LC.swepdm_contributor)
                            {
                                //Professional Contributor
                                EventArr[i, 6] = LC.swepdm_contributor.ToString();
                            }
                            if (int.Parse(EventArr[i, 7]) < LC.swepdm_contributorandweb)
                            {
                                //Professional Contributor & Web
                                EventArr[i, 7] = LC.swepdm_contributorandweb.ToString();
                            }
                            if (int.Parse(EventArr[i, 8]) < LC.swepdm_viewer)
                            {
                                //Professional Viewer
                                EventArr[i, 8] = LC.swepdm_viewer.ToString();
                            }
                            #endregion
                        }
                        else if (CategoryType.Equals("SWCOMP", StringComparison.CurrentCultureIgnoreCase))
                        {
                            #region 一時ライセンス管理
                            // SWCOMP writes six count columns, in the same order as its headers
                            // below.
                            if (int.Parse(EventArr[i, 1]) < LC.swcomposer)
                            {
                                //Composer
                                EventArr[i, 1] = LC.swcomposer.ToString();
                            }
                            if (int.Parse(EventArr[i, 2]) < LC.swcomposer_check)
                            {
                                //Composer Check
                                EventArr[i, 2] = LC.swcomposer_check.ToString();
                            }
                            if (int.Parse(EventArr[i, 3]) < LC.swcomposer_pathplanning)
                            {
                                //Composer Path Planning
                                EventArr[i, 3] = LC.swcomposer_pathplanning.ToString();
                            }
                            if (int.Parse(EventArr[i, 4]) < LC.swcomposer_playerpro)
                            {
                                //Composer Player Pro
                                EventArr[i, 4] = LC.swcomposer_playerpro.ToString();
                            }
                            if (int.Parse(EventArr[i, 5]) < LC.swcomposer_sync)
                            {
                                //Composer Sync
                                EventArr[i, 5] = LC.swcomposer_sync.ToString();
                            }
                            if (int.Parse(EventArr[i, 6]) < LC.swcomposer_syncenterprise)
                            {
                                //Composer Enterprise Sync
                                EventArr[i, 6] = LC.swcomposer_syncenterprise.ToString();
                            }
                            #endregion
                        }
                        else if (CategoryType.Equals("SWSIM", StringComparison.CurrentCultureIgnoreCase))
                        {
                            #region 一時ライセンス管理
                            // SWSIM writes four count columns. A CategoryType matching none of the
                            // four branches leaves every count at "0".
                            if (int.Parse(EventArr[i, 1]) < LC.cae_cwstd)
                            {
                                //Simulation Standard
                                EventArr[i, 1] = LC.cae_cwstd.ToString();
                            }
                            if (int.Parse(EventArr[i, 2]) < LC.cae_cwpro)
                            {
                                //Simulation Professional
                                EventArr[i, 2] = LC.cae_cwpro.ToString();
                            }
                            if (int.Parse(EventArr[i, 3]) < LC.cae_cwadvpro)
                            {
                                //Simulation Premium
                                EventArr[i, 3] = LC.cae_cwadvpro.ToString();
                            }
                            if (int.Parse(EventArr[i, 4]) < LC.cae_cosmosfloworkspe)
                            {
                                //Flow Simulation
                                EventArr[i, 4] = LC.cae_cosmosfloworkspe.ToString();
                            }
                            #endregion
                        }
                    }
                    else
                    {
                        // Sorted input means that no later record can fall inside this slot, so
                        // the scan ends here.
                        if (tDate >= cDateNext)
                        {
                            break;
                        }
                        // Records before the slot are still passed to LCounter2, and the row is
                        // overwritten with the LC values after each of them. When the slot's own
                        // records begin, the row therefore already holds the values as they stood
                        // after the last earlier record. A slot with no records of its own keeps
                        // those values.
                        LCounter2(LicenseArr[j, RECC.RECC_PRODCODE], int.Parse(LicenseArr[j, 7]));
                        if (CategoryType.Equals("SW", StringComparison.CurrentCultureIgnoreCase))
                        {
                            // Unlike the in-slot branch, this one overwrites the cells outright
                            // rather than keeping the larger value.
                            EventArr[i, 1] = LC.solidworks.ToString();                  //Standard
                            EventArr[i, 2] = LC.swofficepro.ToString();                 //Professional
                            EventArr[i, 3] = LC.swofficepremium.ToString();             //Premium
                            EventArr[i, 4] = LC.swofficepremium_cwpro.ToString();       //Premium with Simulation Professional
                            EventArr[i, 5] = LC.swofficepremium_cwadvpro.ToString();    //Premium with Simulation Premium
                        }else if (CategoryType.Equals("SWPDM", StringComparison.CurrentCultureIgnoreCase))
                        {
                            EventArr[i, 1] = LC.swpdmstd_cadeditor.ToString();              //Standard CAD Editor
                            EventArr[i, 2] = LC.swpdmstd_contributor.ToString();            //Standard Contributor
                            EventArr[i, 3] = LC.swpdmstd_viewer.ToString();                 //Standard Viewer
                            EventArr[i, 4] = LC.swepdm_cadeditor.ToString();                //Professional CAD Editor
                            EventArr[i, 5] = LC.swepdm_cadeditorandweb.ToString();          //Professional CAD Editor & Web
                            EventArr[i, 6] = LC.swepdm_contributor.ToString();              //Professional Contributor
                            EventArr[i, 7] = LC.swepdm_contributorandweb.ToString();        //Professional Contributor & Web
                            EventArr[i, 8] = LC.swepdm_viewer.ToString();                   //Professional Viewer
                        }
                        else if (CategoryType.Equals("SWCOMP", StringComparison.CurrentCultureIgnoreCase))
                        {
                            EventArr[i, 1] = LC.swcomposer.ToString();                      //Composer
                            EventArr[i, 2] = LC.swcomposer_check.ToString();                //Composer Check
                            EventArr[i, 3] = LC.swcomposer_pathplanning.ToString();         //Composer Path Planning
                            EventArr[i, 4] = LC.swcomposer_playerpro.ToString();            //Composer Player Pro
                            EventArr[i, 5] = LC.swcomposer_sync.ToString();                 //Composer Sync
                            EventArr[i, 6] = LC.swcomposer_syncenterprise.ToString();       //Composer Enterprise Sync
                        }
                        else if (CategoryType.Equals("SWSIM", StringComparison.CurrentCultureIgnoreCase))
                        {
                            EventArr[i, 1] = LC.cae_cwstd.ToString();                       //Simulation Standard
                            EventArr[i, 2] = LC.cae_cwpro.ToString();                       //Simulation Professional
                            EventArr[i, 3] = LC.cae_cwadvpro.ToString();                    //Simulation Premium
                            EventArr[i, 4] = LC.cae_cosmosfloworkspe.ToString();            //Flow Simulation
                        }
                    }
                }
            }
            #endregion

            #region Excel出力準備

            #region 一定データ超え

            // When the row count reaches EXCEL_MAX_ROW, nothing is written. The method shows
            // MSG_017 and still returns true, so the caller cannot tell this case apart from a
            // successful export.
            if (EventArr.GetLength(0) >= EXCEL_MAX_ROW)
            {
                MessageBox.Show(BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_017, Program.APP_NAME);
                return true;
            }

            #endregion 一定データ超え

            // Every COM reference is declared outside the try so the finally block can release
            // whichever ones were obtained before a failure.
            Excel.Application ExcelApp = null;
            Excel.Workbooks Books = null;
            Excel.Workbook Book = null;
            Excel.Worksheet Sheet = null;
            Excel.Sheets Sheets = null;
            Excel.Range Range = null;
            Excel.ChartObjects ChartObjects = null;
            Excel.ChartObject ChartObject = null;
            Excel.Chart Chart = null;
            Excel.Worksheet NewSheet = null;
            Excel.Range objRange = null;


            #endregion

            #region Excel出力
            try
            {
                #region Excel起動判定
                // If Excel cannot be started, the exception text is shown and true is returned.
                // The outer finally still runs, but ExcelApp is null by then, so it does nothing.
                try
                {
                    //Excelの起動
                    ExcelApp = new Excel.Application();
                    // With alerts off, Excel shows no prompt when SaveAs later writes over the
                    // existing outPath.
                    ExcelApp.DisplayAlerts = false;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Program.APP_NAME);
                    if (ExcelApp != null)
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(ExcelApp);
                    }
                    ExcelApp = null;
                    return true;
                }
                #endregion Excel起動判定

                if (ExcelApp != null)
                {
                    //ブックを開く
                    Books = ExcelApp.Workbooks;
                    // outPath must name an existing workbook; it is opened here and saved back to
                    // the same path at the end.
                    Book = Books.Open(outPath);

                    // 操作をデフォルトのシートに対して行うように設定する
                    Sheet = (Excel.Worksheet)Book.ActiveSheet;

                    //ワークシートを追加
                    Sheets = Book.Worksheets;
                    // The new sheet is inserted after the active sheet. Excel makes an added sheet
                    // the active one, which is why the old reference is released and ActiveSheet
                    // is read again below.
                    NewSheet = (Excel.Worksheet)Sheets.Add(Type.Missing, Sheet, Type.Missing, Type.Missing);
                    if (Sheet != null)
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(Sheet);
                        Sheet = null;
                    }
                    Sheet = (Excel.Worksheet)Book.ActiveSheet;

                    //シート名を変更
                    Sheet.Name = BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.sheetName2;

                    // The grid starts at A2, leaving row 1 for headers. The block is sized as slot
                    // count by categoryNum + 1 columns, the same shape as EventArr.
                    Excel.Range objRange2 = Sheet.get_Range("A2", Type.Missing);
                    Range = objRange2.get_Resize(EventArr.GetLength(0), categoryNum + 1);
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(objRange2);

                    //Excelに配列を一括で貼り付け
                    Range.set_Value(Type.Missing, EventArr);
                    if (Range != null)
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(Range);
                        Range = null;
                    }


                    //先頭のセルを初期化
                    Excel.Range cells = Sheet.Cells;
                    // A1 briefly holds 1 so it can be copied as the multiplier for the
                    // paste-special below.
                    cells[1, 1] = 1;
                        
                    Excel.Range objRange3 = Sheet.get_Range("A1", Type.Missing);
                    Range = objRange3.get_Resize(1, 1);
                    Range.Copy(Type.Missing);
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(objRange3);
                    if (Range != null)
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(Range);
                        Range = null;
                    }


                    Excel.Range objRange4 = Sheet.get_Range("B2", Type.Missing);
                    Range = objRange4.get_Resize(EventArr.GetLength(0), categoryNum);
                    // Paste-special with multiply by the copied 1 turns the count cells in B2
                    // onward, written from a string array, into numbers without changing their
                    // values. The chart needs numbers to plot, and the labels in column A are left
                    // as they are.
                    Range.PasteSpecial(Excel.XlPasteType.xlPasteAll, Excel.XlPasteSpecialOperation.xlPasteSpecialOperationMultiply, Type.Missing, Type.Missing);
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(objRange4);
                    if (Range != null)
                    {
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(Range);
                        Range = null;
                    }

                    // The multiplier in A1 is replaced by the resource header text only after the
                    // paste has used it.
                    cells[1, 1] = BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.sheet2_Cell1;
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(cells);
                    cells = null;

                    #region Excel列名
                    // Headers go in row 1 from column B, in the same order as the count columns
                    // filled for each category above.
                    if (CategoryType.Equals("SW", StringComparison.CurrentCultureIgnoreCase))
                    {
                        #region ソリッド

                        Excel.Range cells1 = Sheet.Cells;
                        Excel.Range cells2 = Sheet.Cells;
                        Excel.Range cells3 = Sheet.Cells;
                        Excel.Range cells4 = Sheet.Cells;
                        Excel.Range cells5 = Sheet.Cells;
                        cells1[1, 2] = "Standard";
                        cells2[1, 3] = "Professional";
                        cells3[1, 4] = "Premium";
                        cells4[1, 5] = "Premium with Simulation Professional";
                        cells5[1, 6] = "Premium with Simulation Premiun";
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(cells1);
                        cells1 = null;
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(cells2);
                        cells2 = null;
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(cells3);
                        cells3 = null;
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(cells4);
                        cells4 = null;
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(cells5);
                        cells5 = null;

                        #endregion ソリッド
                    } else if (CategoryType.Equals("SWPDM", StringComparison.CurrentCultureIgnoreCase))
                    {
                        #region ワークフロー

                        Excel.Range cells1 = Sheet.Cells;
                        Excel.Range cells2 = Sheet.Cells;
                        Excel.Range cells3 = Sheet.Cells;
                        Excel.Range cells4 = Sheet.Cells;
                        Excel.Range cells5 = Sheet.Cells;
                        Excel.Range cells6 = Sheet.Cells;
                        Excel.Range cells7 = Sheet.Cells;
                        Excel.Range cells8 = Sheet.Cells;

                        cells1[1, 2] = "Standard CAD Editor";
                        cells2[1, 3] = "Standard Contributor";
                        cells3[1, 4] = "Standard Viewer";
                        cells4[1, 5] = "Professional CAD Editor";
                        cells5[1, 6] = "Professional CAD Editor & Web";
                        cells6[1, 7] = "Professional Contributor";
                        cells7[1, 8] = "Professional Contributor & Web";
                        cells8[1, 9] = "Professional Viewer";

                        System.Runtime.InteropServices.Marshal.ReleaseComObject(cells1);
                        cells1 = null;
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(cells2);
                        cells2 = null;
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(cells3);
                        cells3 = null;
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(cells4);
                        cells4 = null;
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(cells5);
                        cells5 = null;
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(cells6);
                        cells6 = null;
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(cells7);
                        cells7 = null;
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(cells8);
                        cells8 = null;

                        #endregion ワークフロー
                    } else if (CategoryType.Equals("SWCOMP", StringComparison.CurrentCultureIgnoreCase))
                    {
                        #region Composer

                        Excel.Range cells1 = Sheet.Cells;
                        Excel.Range cells2 = Sheet.Cells;
                        Excel.Range cells3 = Sheet.Cells;
                        Excel.Range cells4 = Sheet.Cells;
                        Excel.Range cells5 = Sheet.Cells;
                        Excel.Range cells6 = Sheet.Cells;

                        cells1[1, 2] = "Composer";
                        cells2[1, 3] = "Composer Check";
                        cells3[1, 4] = "Composer Path Planning";
                        cells4[1, 5] = "Composer Player Pro";
                        cells5[1, 6] = "Composer Sync";
                        cells6[1, 7] = "Composer Enterprise Sync";

                        System.Runtime.InteropServices.Marshal.ReleaseComObject(cells1);
                        cells1 = null;
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(cells2);
                        cells2 = null;
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(cells3);
                        cells3 = null;
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(cells4);
                        cells4 = null;
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(cells5);
                        cells5 = null;
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(cells6);
                        cells6 = null;

                        #endregion Composer

                    } else if (CategoryType.Equals("SWSIM", StringComparison.CurrentCultureIgnoreCase))
                    {
                        #region Simulation

                        Excel.Range cells1 = Sheet.Cells;
                        Excel.Range cells2 = Sheet.Cells;
                        Excel.Range cells3 = Sheet.Cells;
                        Excel.Range cells4 = Sheet.Cells;

                        cells1[1, 2] = "Simulation Standard";
                        cells2[1, 3] = "Simulation Professional";
                        cells3[1, 4] = "Simulation Premium";
                        cells4[1, 5] = "Flow Simulation";

                        System.Runtime.InteropServices.Marshal.ReleaseComObject(cells1);
                        cells1 = null;
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(cells2);
                        cells2 = null;
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(cells3);
                        cells3 = null;
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(cells4);
                        cells4 = null;
                        #endregion Simulation

                    }
                    #endregion Excel列名

                    //横幅自動
                    Excel.Range c = Sheet.Columns;
                    // Column widths are fitted before the chart is placed, because the chart's
                    // left offset is measured from these widths.
                    c.AutoFit();
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(c);
                    if (c != null)
                        c = null;

                    #region Excelグラフ作成

                    #region データ0列削除
                    // DelNoneLicRecColumns receives Sheet by reference and returns a column
                    // letter. That letter is joined with row numbers to form the right edge of the
                    // header and chart ranges below.
                    string cLast = DelNoneLicRecColumns(CategoryType, ref Sheet);
                    #endregion データ0列削除

                    ChartObjects = (Excel.ChartObjects)Sheet.ChartObjects(Type.Missing);
                    // Row 1 from A to cLast spans the whole table, so its size gives the table
                    // width.
                    objRange = Sheet.get_Range("A1", cLast + "1");

                    // 左上の位置
                    double Left = double.Parse(objRange.Width.ToString());
                    // Left is the table width and Top is the height of row 1, so the 1000 by 500
                    // chart sits just right of the table and below the header row. Both values
                    // pass through ToString and double.Parse because the COM properties come back
                    // as objects.
                    double Top = double.Parse(objRange.Height.ToString());

                    System.Runtime.InteropServices.Marshal.ReleaseComObject(objRange);
                    objRange = null;

                    ChartObject = ChartObjects.Add(Left, Top, 1000d, 500d);
                    Chart = ChartObject.Chart;

                    string gRange = null;
                    // The data starts in row 2, so the last row is the slot count + 1. Example: 24
                    // slots give the range B2 to cLast25.
                    gRange = cLast + (EventArr.GetLength(0) + 1).ToString();

                    objRange = Sheet.get_Range("B2", gRange);
                    // The data is plotted by columns, so each count column becomes one series. The
                    // 1 is the legend flag, and the chart, category axis and value axis titles
                    // come from resources.
                    Chart.ChartWizard(objRange, Type.Missing, Type.Missing, Excel.XlRowCol.xlColumns, Type.Missing, Type.Missing, 1, BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.chart_Title1, BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.chart_categoryTitle1, BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.chart_valueTitle1,Type.Missing);
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(objRange);
                    objRange = null;



                    //グラフの種類を折れ線グラフに設定
                    Chart.ChartType = Excel.XlChartType.xlLine;

                    // A major unit of 1 puts value gridlines at whole license counts.
                    Excel.Axis Axis = (Excel.Axis)Chart.Axes(Excel.XlAxisType.xlValue, Excel.XlAxisGroup.xlPrimary);
                    Axis.MajorUnit = 1.0;
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(Axis);
                    Axis = null;

                    Excel.SeriesCollection SeriesCollection = (Excel.SeriesCollection)Chart.SeriesCollection(Type.Missing);
                    // The slot labels in column A, rows 2 to the slot count + 1, become the
                    // category axis labels through the first series.
                    Excel.Series series = SeriesCollection.Item(1);
                    gRange = "A" + (EventArr.GetLength(0) + 1).ToString();
                    objRange = Sheet.get_Range("A2", gRange);
                    series.XValues = objRange;
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(objRange);
                    objRange = null;

                    System.Runtime.InteropServices.Marshal.ReleaseComObject(series);
                    series = null;

                    //---範囲の列名取得
                    int delLicenseNum = GetDelLicenseNum(CategoryType);

                    // Series i - 1 is named from header cell (1, i). The bound is reduced by
                    // GetDelLicenseNum so the series index stays within the series count. Example:
                    // categoryNum 5 and delLicenseNum 2 give i = 2 to 4, naming series 1 to 3 from
                    // B1 to D1.
                    for (int i = 2; i <= (categoryNum + 1 - delLicenseNum); i++)
                    {
                        #region ライセンス名更新

                        Excel.Range rg = Sheet.Cells;
                        objRange = (Excel.Range)rg[1, i];
                        // An empty header cell leaves that series with the name Excel gave it.
                        if (objRange.Value2 != null)
                        {
                            series = SeriesCollection.Item(i-1);
                            series.Name = objRange.Value2.ToString();
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(series);
                            series = null;
                        }
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(objRange);
                        objRange = null;
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(rg);
                        rg = null;

                        #endregion ライセンス名更新
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(SeriesCollection);
                    SeriesCollection = null;

                    objRange = Sheet.get_Range("A1", Type.Missing);
                    // The sheet is saved with A1 selected.
                    objRange.Select();
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(objRange);
                    objRange = null;
                    #endregion Excelグラフ作成

                    //Excel保存
                    Book.SaveAs(outPath, Excel.XlFileFormat.xlOpenXMLWorkbook, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Excel.XlSaveAsAccessMode.xlNoChange);
                }
            }
            finally
            {
                //Excelの終了
                if (ExcelApp != null)
                {
                    // Quit runs before the releases. The finally block also runs when any step
                    // above throws, and the exception then propagates to the caller after this
                    // cleanup.
                    ExcelApp.Quit();
                }

                if (Chart != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(Chart);
                }
                if (ChartObject != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(ChartObject);
                }
                if (ChartObjects != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(ChartObjects);
                }
                // Sheet is the reference read from ActiveSheet after the Add, possibly replaced by
                // DelNoneLicRecColumns through ref. Only the references still held at this point
                // are released here.
                if (Sheet != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(Sheet);
                }
                if (NewSheet != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(NewSheet);
                }
                if (Sheets != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(Sheets);
                }
                if (Book != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(Book);
                }
                if (Books != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(Books);
                }
                if (ExcelApp != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(ExcelApp);
                }
            }
            #endregion Excel出力

            // True is returned whenever the slot list was not empty, including the row-limit and
            // Excel-start exits above.
            return true;
        }
    }
}
