/*
 * Reads a license server log for denied requests and writes them to a new worksheet in an existing
 * workbook. The helpers alongside it update per-feature counters in the shared LC object, add
 * durations into a LicTimeKeeper, and trim worksheet rows for features whose numeric inputs are
 * zero. LicOverCounter scans the log line by line and remembers the latest timestamp it has seen.
 * It pairs that timestamp with each denied line that checkLinePattern accepts and drops
 * consecutive repeats. It then pastes the result below a header row through Excel interop.
 * GetDelLicenseNum counts, and DelNoneLicRecRows deletes through delEntireData, the category rows
 * whose numeric control is at zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using BRIVIMEX.ES.SWAT;
using BRIVIMEX.ES.SWAT.LicenseCounter.Properties;
using System.IO;
using System.Text.RegularExpressions;
namespace BRIVIMEX.ES.SWAT.LicenseCounter
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// outPath must name an existing workbook: it is opened, given one new sheet and saved over
        /// in Open XML format. When no denied line passes the checks, Excel is never started and
        /// the file is left alone.
        /// </summary>
        private void LicOverCounter(string log,string[,] LicenseArr, string outPath)
        {
            // Each entry is "convertedTimestamp,fields", where the fields are the comma-separated
            // text that checkLinePattern builds. Entries stay in log order.
            List<string> deniedLines = new List<string>();
            // Encoding.Default reads the log with the system's ANSI code page rather than UTF-8.
            StreamReader reader = new StreamReader(log, Encoding.Default);//テキストファイルを開きます
            if (reader == null)
            {
                System.Windows.Forms.MessageBox.Show(Resources.MSG_014, Program.APP_NAME);
                return;
            }
            // The loop reads every line, the first one included.
            string line = string.Empty;
            // A denied line that comes before any startup or timestamp line is paired with this
            // placeholder. It is kept only if ChangeDateGraph returns a non-empty result for it.
            string timeStamp = "Start";

            // ReadLine returns null at end of file. The inner null check keeps that final null
            // from being matched, and the loop condition then ends the scan.
            while (line != null)
            {
                line = reader.ReadLine();
                if (line != null)
                {
                    //ファイルを１行ずつ読み込みます

                    if (Regex.IsMatch(line, @"\(lmgrd\) FLEXnet Licensing \(v\d+(\.\d+){3} build \d+ [a-z]\d+_[a-z]\d+\) started on [^ ]+ \(IBM PC\)", RegexOptions.IgnoreCase))
                    {
                        // A server start line matching the pattern takes its timestamp from the
                        // text between the last '(' and the last ')' on the line. For "... (IBM
                        // PC) (X)" the result is "X". If the line ends at "(IBM PC)", timeStamp
                        // becomes "IBM PC".
                        int s = line.LastIndexOf(')');
                        int f = line.LastIndexOf('(') + 1;
                        timeStamp = line.Substring(f, s - f);

                    }

                    // These timestamp checks run before the DENIED check. A line that carries both
                    // therefore updates timeStamp before that line itself is used.
                    if (line.IndexOf(TIMESTAMP) >= 0)
                    {
                        // Keeps the text after the last TIMESTAMP marker, with the marker removed
                        // and the surrounding spaces trimmed. For "... MARK  X " the result is
                        // "X".
                        timeStamp = line.Substring(line.LastIndexOf(TIMESTAMP)).Replace(TIMESTAMP, "").Trim();
                    }

                    if (line.Contains(DENIED))
                    {
                        // The held timestamp is converted afresh for every denied line. An empty
                        // result skips that denied line but leaves timeStamp as it was.
                        string TimeStampTmp = ChangeDateGraph(timeStamp);

                        if (!string.IsNullOrEmpty(TimeStampTmp) )
                        {
                            string tmpStr = string.Empty;

                            // With CountKbn.Denied, checkLinePattern fills tmpStr by reference. A
                            // line is stored only when it returns true.
                            if (checkLinePattern(line, ref tmpStr, CountKbn.Denied))
                            {
                                // The first entry has nothing before it to compare against, so it
                                // is always added.
                                if (deniedLines.Count == 0)
                                {
                                    deniedLines.Add(TimeStampTmp + "," + tmpStr);
                                }
                                else
                                {
                                    // An exact repeat of the entry before, timestamp included,
                                    // is left out.
                                    if (deniedLines[deniedLines.Count - 1] != TimeStampTmp + "," + tmpStr)
                                    {
                                        // Only the entry directly before is compared. An identical
                                        // entry that comes back after a different one is stored
                                        // again.
                                        deniedLines.Add(TimeStampTmp + "," + tmpStr);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The reader is closed before Excel work starts, so the log file is no longer held
            // open while the workbook is written.
            reader.Close();

            // Excel is started only when at least one line was collected.
            if (deniedLines.Count > 0)
            {
                int i = deniedLines.Count;
                // The six columns are: timestamp, denied text, count, user@computer, user and
                // computer.
                LicenseArr = new string[i, 6];

                for (var c = 0; c <= (i - 1); c++)
                {
                    // The stored string is split back apart. Piece 0 is the timestamp and pieces
                    // 1–5 are the pattern fields; piece 2 is not copied. For "T,a,b,c,u,h" the row
                    // becomes T, a, c, u@h, u, h. Any comma inside a timestamp or field shifts the
                    // later columns.
                    string[] tmpArr = deniedLines[c].Split(',');

                    LicenseArr[c, 0] = tmpArr[0]; //Timestamp
                    LicenseArr[c, 1] = tmpArr[1]; //Denied
                    LicenseArr[c, 2] = tmpArr[3]; //Count
                    LicenseArr[c, 3] = tmpArr[4] + "@" + tmpArr[5];  //UserName
                    LicenseArr[c, 4] = tmpArr[4]; //UserName
                    LicenseArr[c, 5] = tmpArr[5]; //Computer
                }

                // Creates a separate Excel application instance. It runs until Quit and the
                // release calls below.
                ApplicationClass ExcelApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
                // Turned off so that SaveAs over the file already at outPath does not stop on an
                // overwrite prompt.
                ExcelApp.DisplayAlerts = false;//上書き警告を表示しない
                Workbooks _wbs = ExcelApp.Workbooks;
                Workbook _wb = _wbs.Open(outPath,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing);//該当シートを開く
                // Adding with the active sheet as the After argument inserts the new sheet just
                // after it and makes the new sheet active. That is why ActiveSheet is read again
                // below instead of reusing my_sheet.
                Worksheet my_sheet = (Worksheet)_wb.ActiveSheet;
                Sheets _wss = _wb.Worksheets;
                _wss.Add(Type.Missing, my_sheet, Type.Missing, Type.Missing); //後のシートの前に新規シートを作成
                // my_sheet now refers to the newly inserted sheet, which is the one that gets
                // renamed and filled.
                my_sheet = (Worksheet)_wb.ActiveSheet;
                //シート名をつける
                my_sheet.Name = Resources.sheetName6;


                // Data starts at A2 so that row 1 stays free for the headers. Resize makes the
                // range exactly rows×6, so set_Value writes the whole 2-D array in one call. With
                // three denied lines the range is A2:F4.
                Range _start = my_sheet.get_Range("A2", Type.Missing);
                Range _resize = _start.get_Resize(LicenseArr.GetLength(0),6);
                _resize.set_Value(Type.Missing, LicenseArr);
                // The headers are written after the data; the data range never touches row 1, so
                // they do not conflict.
                my_sheet.Cells[1, 1] = Resources.sheet6_Cell1;

                my_sheet.Cells[1, 2] = Resources.sheet6_Cell2;
                my_sheet.Cells[1, 3] = Resources.sheet6_Cell3;
                my_sheet.Cells[1, 4] = Resources.sheet6_Cell4;
                my_sheet.Cells[1, 5] = Resources.sheet6_Cell5;
                my_sheet.Cells[1, 6] = Resources.sheet6_Cell6;

                // AutoFit runs after both the data and the headers are in place, so column widths
                // cover both.
                my_sheet.Columns.AutoFit();

                //（追加分）最上のセルを選択状態にして保存
                Range _firstPos = my_sheet.get_Range("A1", Type.Missing);
                // Selecting A1 means the new sheet is saved with its top-left cell selected.
                _firstPos.Select();

                //最初のシートを表示してから保存
                ((Worksheet)_wb.Sheets[2]).Activate();
                // Sheets is 1-based, so the second sheet is activated before saving. After the Add
                // above the workbook has at least two sheets. SaveAs writes the Open XML format to
                // the same path, and xlNoChange keeps the access mode.
                _wb.SaveAs(outPath,
                           XlFileFormat.xlOpenXMLWorkbook,
                           Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                           XlSaveAsAccessMode.xlNoChange,
                           Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                // Excel is told to quit, and then each COM wrapper held here is released, working
                // from the sheet level up to the application.
                ExcelApp.Quit();
                //COM参照を解放
                System.Runtime.InteropServices.Marshal.ReleaseComObject(_firstPos);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(my_sheet);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(_wss);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(_wb);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(_wbs);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(ExcelApp);
            }
        }

        //ユーザー情報から数を見てActiveUser数を算出する
        private string LCounter(string line, int ct)
        {            
            // Field index 3 of the comma-separated line is the feature name, so the line needs at
            // least four fields. A line such as "a,b,c,solidworks," with LC.solidworks at 2 and ct
            // at 1 returns "a,b,c,solidworks,3". The new running total is appended with no
            // separator, so any delimiter must already end the line.
            string LicType = line.Split(',')[3];
            //11/07/22:英小文字と大文字が混在しているので、大小文字無視で条件分岐するように修正
            //SolidWorks
            if (LicType.Equals("solidworks", StringComparison.CurrentCultureIgnoreCase))
            {
                // Each branch follows the same pattern: add ct to the matching LC field, then
                // append that field's new total. A negative ct lowers the total. The names are
                // compared case-insensitively under the current culture.
                LC.solidworks = LC.solidworks + ct;
                line = line + LC.solidworks;
            }
            //SolidWorks オフィスプロフェッショナル
            else if (LicType.Equals("swofficepro", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.swofficepro = LC.swofficepro + ct;
                line = line + LC.swofficepro;
            }
            //SolidWorks オフィスプレミアム
            else if (LicType.Equals("swofficepremium", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.swofficepremium = LC.swofficepremium + ct;
                line = line + LC.swofficepremium;
            }
             //SolidWorks オフィスプレミアム CW Pro付
            //11/07/22:英小文字と大文字が混在しているので、大小文字無視で条件分岐するように修正
            else if (LicType.Equals("swofficepremium_cwpro", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.swofficepremium_cwpro = LC.swofficepremium_cwpro + ct;
                line = line + LC.swofficepremium_cwpro;
            }
            //SolidWorks オフィスプレミアム CW Adv Pro付
            //11/07/22:英小文字と大文字が混在しているので、大小文字無視で条件分岐するように修正
            else if (LicType.Equals("swofficepremium_cwadvpro", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.swofficepremium_cwadvpro = LC.swofficepremium_cwadvpro + ct;
                line = line + LC.swofficepremium_cwadvpro;
            }

            //SWPDM Standard CAD Editor
            else if (LicType.Equals("swpdmstd_cadeditor", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.swpdmstd_cadeditor = LC.swpdmstd_cadeditor + ct;
                line = line + LC.swpdmstd_cadeditor;
            }
            //SWPDM Standard Contributor
            else if (LicType.Equals("swpdmstd_contributor", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.swpdmstd_contributor = LC.swpdmstd_contributor + ct;
                line = line + LC.swpdmstd_contributor;
            }
            //SWPDM Standard Viewer
            else if (LicType.Equals("swpdmstd_viewer", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.swpdmstd_viewer = LC.swpdmstd_viewer + ct;
                line = line + LC.swpdmstd_viewer;
            }
            //SWPDM Professional CAD Editor
            else if (LicType.Equals("swepdm_cadeditor", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.swepdm_cadeditor = LC.swepdm_cadeditor + ct;
                line = line + LC.swepdm_cadeditor;
            }
            //SWPDM Professional CAD Editor & PDM Web 2
            else if (LicType.Equals("swepdm_cadeditorandweb", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.swepdm_cadeditorandweb = LC.swepdm_cadeditorandweb + ct;
                line = line + LC.swepdm_cadeditorandweb;
            }
            //SWEPDM Professional 2008 Contributor
            else if (LicType.Equals("swepdm_contributor", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.swepdm_contributor = LC.swepdm_contributor + ct;
                line = line + LC.swepdm_contributor;
            }
            //SWPDM Professional 1CAD Editor & Contributor & PDM Web 2
            else if (LicType.Equals("swepdm_contributorandweb", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.swepdm_contributorandweb = LC.swepdm_contributorandweb + ct;
                line = line + LC.swepdm_contributorandweb;
            }
            //SWPDM Professional 2008 Viewer
            else if (LicType.Equals("swepdm_viewer", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.swepdm_viewer = LC.swepdm_viewer + ct;
                line = line + LC.swepdm_viewer;
            }
            //SWComposer
            else if (LicType.Equals("swcomposer", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.swcomposer = LC.swcomposer + ct;
                line = line + LC.swcomposer;
            }
            //SWComposer Check
            else if (LicType.Equals("swcomposer_check", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.swcomposer_check = LC.swcomposer_check + ct;
                line = line + LC.swcomposer_check;
            }
            //SWComposer PathPlanning
            else if (LicType.Equals("swcomposer_pathplanning", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.swcomposer_pathplanning = LC.swcomposer_pathplanning + ct;
                line = line + LC.swcomposer_pathplanning;
            }
            //SWComposer Sync
            else if (LicType.Equals("swcomposer_sync", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.swcomposer_sync = LC.swcomposer_sync + ct;
                line = line + LC.swcomposer_sync;
            }
            //SWComposer SyncEnterprice
            else if (LicType.Equals("swcomposer_syncenterprise", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.swcomposer_syncenterprise = LC.swcomposer_syncenterprise + ct;
                line = line + LC.swcomposer_syncenterprise;
            }
            //SWComposer PlayerPro
            else if (LicType.Equals("swcomposer_playerpro", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.swcomposer_playerpro = LC.swcomposer_playerpro + ct;
                line = line + LC.swcomposer_playerpro;
            }
            //CAE CosmosWorks Standard
            //11/07/22:英小文字と大文字が混在しているので、大小文字無視で条件分岐するように修正
            else if (LicType.Equals("cae_cwstd", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.cae_cwstd = LC.cae_cwstd + ct;
                line = line + LC.cae_cwstd;
            }
            //CAE CosmosWorks Professional
            //11/07/22:英小文字と大文字が混在しているので、大小文字無視で条件分岐するように修正
            else if (LicType.Equals("cae_cwpro", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.cae_cwpro = LC.cae_cwpro + ct;
                line = line + LC.cae_cwpro;
            }
            //CAE CosmosWorks Advanced Professional
            //11/07/22:英小文字と大文字が混在しているので、大小文字無視で条件分岐するように修正
            else if (LicType.Equals("cae_cwadvpro", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.cae_cwadvpro = LC.cae_cwadvpro + ct;
                line = line + LC.cae_cwadvpro;
            }
            //CAE Cosmos Flow Works Special
            //09/11/27 大文字小文字の問題で無効になっていたので、大小文字無視で比較するように修正
            else if (LicType.Equals("cae_cosmosfloworkspe", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.cae_cosmosfloworkspe = LC.cae_cosmosfloworkspe + ct;
                line = line + LC.cae_cosmosfloworkspe;
            }
            else
            {
                // An unmatched feature name returns "ERROR" in place of the line and leaves every
                // LC field unchanged.
                line = "ERROR";
            }

            return line;
        }

        //ユーザー情報から数を見てActiveUser数を算出する(各種類×数)
        private string LCounter2(string feature, int ct)
        {
            //SolidWorks
            if (feature.Equals("solidworks", StringComparison.CurrentCultureIgnoreCase))
            {
                // Unlike LCounter, this assigns ct instead of adding it, so the last call for a
                // feature wins. The checks are separate ifs, but at most one matches because every
                // name is distinct. An unknown name changes nothing.
                LC.solidworks = ct;
            }
            //SolidWorks オフィスプロフェッショナル
            if (feature.Equals("swofficepro", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.swofficepro = ct;
            }
            //SolidWorks オフィスプレミアム
            if (feature.Equals("swofficepremium", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.swofficepremium = ct;
            }
            //SolidWorks オフィスプレミアム cwpro付
            if (feature.Equals("swofficepremium_cwpro", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.swofficepremium_cwpro = ct;
            }
            //SolidWorks オフィスプレミアム cwadvpro
            if (feature.Equals("swofficepremium_cwadvpro", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.swofficepremium_cwadvpro = ct;
            }
            //SWPDM Standard CAD Editor
            if (feature.Equals("swpdmstd_cadeditor", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.swpdmstd_cadeditor = ct;
            }
            //SWPDM Standard Contributor
            if (feature.Equals("swpdmstd_contributor", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.swpdmstd_contributor = ct;
            }
            //SWPDM Standard Viewer
            if (feature.Equals("swpdmstd_viewer", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.swpdmstd_viewer = ct;
            }
            //SWPDM Professional 2008 CAD Editor
            if (feature.Equals("swepdm_cadeditor", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.swepdm_cadeditor = ct;
            }
            //SWPDM Professional 2008 CAD Editor & PDM Web
            if (feature.Equals("swepdm_cadeditorandweb", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.swepdm_cadeditorandweb = ct;
            }
            //SWEPDM Professional 2008 Contributor
            if (feature.Equals("swepdm_contributor", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.swepdm_contributor = ct;
            }
            //SWPDM Professional 2008 CAD Editor & Contributor & PDM Web 2
            if (feature.Equals("swepdm_contributorandweb", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.swepdm_contributorandweb = ct;
            }
            //SWPDM Professional 2008 Viewer
            if (feature.Equals("swepdm_viewer", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.swepdm_viewer = ct;
            }
            //SWComposer
            if (feature.Equals("swcomposer", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.swcomposer = ct;
            }
            //SWComposer Check
            if (feature.Equals("swcomposer_check", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.swcomposer_check = ct;
            }
            //SWComposer PathPlanning
            if (feature.Equals("swcomposer_pathplanning", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.swcomposer_pathplanning = ct;
            }
            //SWComposer Sync
            if (feature.Equals("swcomposer_sync", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.swcomposer_sync = ct;
            }
            //SWComposer SyncEnterprice
            if (feature.Equals("swcomposer_syncenterprise", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.swcomposer_syncenterprise = ct;
            }
            //SWComposer PlayerPro
            if (feature.Equals("swcomposer_playerpro", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.swcomposer_playerpro = ct;
            }
            //CAE CosmosWorks Standard
            if (feature.Equals("cae_cwstd", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.cae_cwstd = ct;
            }
            //CAE CosmosWorks Professional
            if (feature.Equals("cae_cwpro", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.cae_cwpro = ct;
            }
            //CAE CosmosWorks Advanced Professional
            if (feature.Equals("cae_cwadvpro", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.cae_cwadvpro = ct;
            }
            //CAE Cosmos Flow Works Special
            if (feature.Equals("cae_cosmosfloworkspe", StringComparison.CurrentCultureIgnoreCase))
            {
                LC.cae_cosmosfloworkspe = ct;
            }

            // The feature name comes back unchanged, whether or not it matched.
            return feature;
        }

        //ユーザー情報から使用時間をカウントする(ライセンス別集計用)
        private LicTimeKeeper LTimeCounter(LicTimeKeeper tmpKeeper, TimeSpan tmpSpan, string LicType)
        {
            //SolidWorks
            if (LicType == "solidworks")
            {
                // This comparison is exact and case-sensitive, unlike the ignore-case checks in
                // LCounter and LCounter2. "SolidWorks" here adds no time anywhere. Each match adds
                // tmpSpan to one LicTimeKeeper field.
                tmpKeeper.SpanSW = tmpKeeper.SpanSW + tmpSpan;
            }
            //SolidWorks オフィスプロフェッショナル
            if (LicType == "swofficepro")
            {
                tmpKeeper.SpanOffice = tmpKeeper.SpanOffice + tmpSpan;
            }
            //SolidWorks オフィスプレミアム
            if (LicType == "swofficepremium")
            {
                tmpKeeper.SpanPrem = tmpKeeper.SpanPrem + tmpSpan;
            }
            //SolidWorks オフィスプレミアム CW Pro付
            if (LicType == "swofficepremium_cwpro")
            {
                tmpKeeper.SpanPremWithCPro = tmpKeeper.SpanPremWithCPro + tmpSpan;
            }
            //SolidWorks オフィスプレミアム CW Adv Pro付
            if (LicType == "swofficepremium_cwadvpro")
            {
                tmpKeeper.SpanPremWithCAdvPro = tmpKeeper.SpanPremWithCAdvPro + tmpSpan;
            }
            //SWPDM Standard CAD Editor
            if (LicType == "swpdmstd_cadeditor")
            {
                tmpKeeper.SpanPDMStdCE = tmpKeeper.SpanPDMStdCE + tmpSpan;
            }
            //SWPDM Standard Contributor
            if (LicType == "swpdmstd_contributor")
            {
                tmpKeeper.SpanPDMStdCB = tmpKeeper.SpanPDMStdCB + tmpSpan;
            }
            //SWPDM Standard Viewer
            if (LicType == "swpdmstd_viewer")
            {
                tmpKeeper.SpanPDMStdVW = tmpKeeper.SpanPDMStdVW + tmpSpan;
            }
            //SWPDM Professional 2008 CAD Editor
            if (LicType == "swepdm_cadeditor")
            {
                tmpKeeper.SpanPDMProCE = tmpKeeper.SpanPDMProCE + tmpSpan;
            }
            //SWPDM Professional 2008 CAD Editor & PDM Web
            if (LicType == "swepdm_cadeditorandweb")
            {
                tmpKeeper.SpanPDMProCEAW = tmpKeeper.SpanPDMProCEAW + tmpSpan;
            }
            //SWEPDM Professional 2008 Contributor
            if (LicType == "swepdm_contributor")
            {
                tmpKeeper.SpanPDMProCB = tmpKeeper.SpanPDMProCB + tmpSpan;
            }
            //SWPDM Professional 2008 Contributor & PDM Web
            if (LicType == "swepdm_contributorandweb")
            {
                tmpKeeper.SpanPDMProCBAW = tmpKeeper.SpanPDMProCBAW + tmpSpan;
            }
            //SWPDM Professional 2008 Viewer
            if (LicType == "swepdm_viewer")
            {
                tmpKeeper.SpanPDMProVW = tmpKeeper.SpanPDMProVW + tmpSpan;
            }
            //SWComposer
            if (LicType == "swcomposer")
            {
                tmpKeeper.SpanSWCOMP = tmpKeeper.SpanSWCOMP + tmpSpan;
            }
            //SWComposer Check
            if (LicType == "swcomposer_check")
            {
                tmpKeeper.SpanSWCOMPCK = tmpKeeper.SpanSWCOMPCK + tmpSpan;
            }
            //SWComposer PathPlanning
            if (LicType == "swcomposer_pathplanning")
            {
                tmpKeeper.SpanSWCOMPPT = tmpKeeper.SpanSWCOMPPT + tmpSpan;
            }
            //SWComposer Sync
            if (LicType == "swcomposer_sync")
            {
                tmpKeeper.SpanSWCOMPSN = tmpKeeper.SpanSWCOMPSN + tmpSpan;
            }
            //SWComposer SyncEnterprice
            if (LicType == "swcomposer_syncenterprise")
            {
                tmpKeeper.SpanSWCOMPSNEP = tmpKeeper.SpanSWCOMPSNEP + tmpSpan;
            }
            //SWComposer PlayerPro
            if (LicType == "swcomposer_playerpro")
            {
                tmpKeeper.SpanSWCOMPPYPro = tmpKeeper.SpanSWCOMPPYPro + tmpSpan;
            }
            //CAE CosmosWorks Standard
            if (LicType == "cae_cwstd")
            {
                tmpKeeper.SpanCaeStd = tmpKeeper.SpanCaeStd + tmpSpan;
            }
            //CAE CosmosWorks Professional
            if (LicType == "cae_cwpro")
            {
                // cae_cwpro adds into SpanCaeAdv and cae_cwadvpro adds into SpanCaePrem. Anyone
                // reading these totals has to follow this mapping, not the field names.
                tmpKeeper.SpanCaeAdv = tmpKeeper.SpanCaeAdv + tmpSpan;
            }
            //CAE CosmosWorks Advanced Professional
            if (LicType == "cae_cwadvpro")
            {
                tmpKeeper.SpanCaePrem = tmpKeeper.SpanCaePrem + tmpSpan;
            }
            //CAE Cosmos Flow Works Special
            if (LicType == "cae_cosmosfloworkspe")
            {
                tmpKeeper.SpanCaeFlw = tmpKeeper.SpanCaeFlw + tmpSpan;
            }

            // The same keeper is handed back, and the caller takes the updated totals from the
            // return value.
            return tmpKeeper;
        }

        //指定ライセンス種別がPCで数値が0の数を取得する
        private int GetDelLicenseNum(string categoryType)
        {
            // Counts how many numeric controls in a category are below one. The categories hold 5
            // (SW), 8 (SWPDM), 6 (SWCOMP) and 4 (SWSIM) controls. An unrecognised category returns
            // 0.
            int result =0;

            // Category names are matched case-insensitively, so "sw" and "SW" select the same
            // block.
            if (categoryType.Equals("SW", StringComparison.CurrentCultureIgnoreCase))
            {
                if (numLicSt.Value == 0)
                {
                    result++;
                }
                if (numLicPro.Value < 1)
                {
                    result++;
                }
                if (numLicPrm.Value < 1)
                {
                    result++;
                }
                if (numLicPrmWithSimPro.Value < 1)
                {
                    result++;
                }
                if (numLicPrmWithSimPrm.Value < 1)
                {
                    result++;
                }
            }
            else if (categoryType.Equals("SWPDM", StringComparison.CurrentCultureIgnoreCase))
            {                
                if (numLicPDMStdCE.Value < 1)
                {
                    result++;
                }
                if (numLicPDMStdCB.Value < 1)
                {
                    result++;
                }
                if (numLicPDMStdVW.Value < 1)
                {
                    result++;
                }
                if (numLicPDMProCE.Value < 1)
                {
                    result++;
                }
                if (numLicPDMProCEW.Value < 1)
                {
                    result++;
                }
                if (numLicPDMProCB.Value < 1)
                {
                    result++;
                }
                if (numLicPDMProCBW.Value < 1)
                {
                    result++;
                }
                if (numLicPDMProVW.Value < 1)
                {
                    result++;
                }
            }
            else if (categoryType.Equals("SWCOMP", StringComparison.CurrentCultureIgnoreCase))
            {
                if (numLicCOMP.Value < 1)
                {
                    result++;
                }
                if (numLicCOMPCK.Value < 1)
                {
                    result++;
                }
                if (numLicCOMPPT.Value < 1)
                {
                    result++;
                }
                if (numLicCOMPPY.Value < 1)
                {
                    result++;
                }
                if (numLicCOMPSY.Value < 1)
                {
                    result++;
                }
                if (numLicCOMPEPSY.Value < 1)
                {
                    result++;
                }
            }
            else if (categoryType.Equals("SWSIM", StringComparison.CurrentCultureIgnoreCase))
            {
                if (numLicSimStd.Value < 1)
                {
                    result++;
                }
                if (numLicSimPro.Value < 1)
                {
                    result++;
                }
                if (numLicSimPrm.Value < 1)
                {
                    result++;
                }
                if (numLicSimFlw.Value < 1)
                {
                    result++;
                }
            }
            return result;
        }

        //PC単位での値が0の行を削除して、抽出結果シート上に表示されない様にする
        private int DelNoneLicRecRows(string categoryType, ref Worksheet sheet)
        {
            // Rows 2 up to n+1 of the sheet each stand for one control of the category, with row 1
            // above them. allCnt is the number of those rows and delCnt the number removed.
            int delCnt = 0;
            // Always true here, so delEntireData removes whole rows, never columns.
            bool isRow = true;
            int allCnt = 0;

            if (categoryType.Equals("SW", StringComparison.CurrentCultureIgnoreCase))
            {
                allCnt = 5;

                // Rows are deleted from the bottom up so that each deletion moves only rows
                // already handled. For SW with Pro and Standard both at zero, A3 goes first and
                // then A2. Deleting A2 first would have moved the Pro row up into A2, and the
                // later A3 deletion would have hit the wrong row.
                if (numLicPrmWithSimPrm.Value == 0)
                {
                    delEntireData("A6", isRow, ref sheet);
                    delCnt++;
                }
                if (numLicPrmWithSimPro.Value == 0)
                {
                    delEntireData("A5", isRow, ref sheet);
                    delCnt++;
                }
                if (numLicPrm.Value == 0)
                {
                    delEntireData("A4", isRow, ref sheet);
                    delCnt++;
                }
                if (numLicPro.Value == 0)
                {
                    delEntireData("A3", isRow, ref sheet);
                    delCnt++;
                }
                if (numLicSt.Value == 0)
                {
                    delEntireData("A2", isRow, ref sheet);
                    delCnt++;
                }
            }
            else if (categoryType.Equals("SWPDM", StringComparison.CurrentCultureIgnoreCase))
            {
                allCnt = 8;

                if (numLicPDMProVW.Value == 0)
                {
                    delEntireData("A9", isRow, ref sheet);
                    delCnt++;
                }
                if (numLicPDMProCBW.Value == 0)
                {
                    delEntireData("A8", isRow, ref sheet);
                    delCnt++;
                }
                if (numLicPDMProCB.Value == 0)
                {
                    delEntireData("A7", isRow, ref sheet);
                    delCnt++;
                }
                if (numLicPDMProCEW.Value == 0)
                {
                    delEntireData("A6", isRow, ref sheet);
                    delCnt++;
                }
                if (numLicPDMProCE.Value == 0)
                {
                    delEntireData("A5", isRow, ref sheet);
                    delCnt++;
                }
                if (numLicPDMStdVW.Value == 0)
                {
                    delEntireData("A4", isRow, ref sheet);
                    delCnt++;
                }
                if (numLicPDMStdCB.Value == 0)
                {
                    delEntireData("A3", isRow, ref sheet);
                    delCnt++;
                }
                if (numLicPDMStdCE.Value == 0)
                {
                    delEntireData("A2", isRow, ref sheet);
                    delCnt++;
                }
            }
            else if (categoryType.Equals("SWCOMP", StringComparison.CurrentCultureIgnoreCase))
            {
                allCnt = 6;

                // Here A5 belongs to numLicCOMPPY and A6 to numLicCOMPSY, which is not the order
                // GetDelLicenseNum checks them in. The row-to-control pairing depends on how the
                // sheet was laid out.
                if (numLicCOMPEPSY.Value == 0)
                {
                    delEntireData("A7", isRow, ref sheet);
                    delCnt++;
                }
                if (numLicCOMPSY.Value == 0)
                {
                    delEntireData("A6", isRow, ref sheet);
                    delCnt++;
                }
                if (numLicCOMPPY.Value == 0)
                {
                    delEntireData("A5", isRow, ref sheet);
                    delCnt++;
                }
                if (numLicCOMPPT.Value == 0)
                {
                    delEntireData("A4", isRow, ref sheet);
                    delCnt++;
                }
                if (numLicCOMPCK.Value == 0)
                {
                    delEntireData("A3", isRow, ref sheet);
                    delCnt++;
                }
                if (numLicCOMP.Value == 0)
                {
                    delEntireData("A2", isRow, ref sheet);
                    delCnt++;
                }
            }
            else if (categoryType.Equals("SWSIM", StringComparison.CurrentCultureIgnoreCase))
            {
                allCnt = 4;

                if (numLicSimFlw.Value == 0)
                {
                    delEntireData("A5", isRow, ref sheet);
                    delCnt++;
                }
                if (numLicSimPrm.Value == 0)
                {
                    delEntireData("A4", isRow, ref sheet);
                    delCnt++;
                }
                if (numLicSimPro.Value == 0)
                {
                    delEntireData("A3", isRow, ref sheet);
                    delCnt++;
                }
                if (numLicSimStd.Value == 0)
                {
                    delEntireData("A2", isRow, ref sheet);
                    delCnt++;
                }
            }

            // lastCnt is the number of data rows left.
            int lastCnt = allCnt - delCnt;
            int ret = 0;
            // The chain works out to ret = lastCnt + 1, the last used row counting the header in
            // row 1. For SWPDM with three controls at zero, lastCnt is 5 and ret is 6. An unknown
            // category gives allCnt 0 and so ret 1.
            if (lastCnt == 0)
            {
                ret = 1;
            }
            else if (lastCnt == 1)
            {
                ret = 2;
            }
            else if (lastCnt == 2)
            {
                ret = 3;
            }
            else if (lastCnt == 3)
            {
                ret = 4;
            }
            else if (lastCnt == 4)
            {
                ret = 5;
            }
            else if (lastCnt == 5)
            {
                ret = 6;
            }
            else if (lastCnt == 6)
            {
                ret = 7;
            }
            else if (lastCnt == 7)
            {
                ret = 8;
            }
            else if (lastCnt == 8)
            {
                ret = 9;
            }

            // ret would stay 0 only if lastCnt fell outside 0–8, which none of the four categories
            // can produce.
            return ret;
        }

        //指定にposStの行または列を削除する
        private void delEntireData(string posSt, bool isRow, ref Worksheet sheet)
        {
            // Starts as null so the release checks below can tell whether a whole-row or
            // whole-column range was obtained.
            Range delRngEntire = null;
            // posSt is an A1-style address. Only its row or its column is used, depending on
            // isRow.
            Range delRngStart = sheet.get_Range(posSt, Type.Missing);            
            if (isRow)
            {
                // Deleting a whole row moves every row below it up by one, which is why
                // DelNoneLicRecRows works from the bottom.
                delRngEntire = delRngStart.EntireRow;
            }
            else
            {
                delRngEntire = delRngStart.EntireColumn;
            }
            // The delete acts on the worksheet at once. The Range wrappers still have to be
            // released afterwards.
            delRngEntire.Delete(1);

            // Both the start cell and the whole-row or whole-column range are separate COM
            // wrappers, and each is released once the delete has run.
            if (delRngStart != null)
            {
                //COM参照を解放
                System.Runtime.InteropServices.Marshal.ReleaseComObject(delRngStart);
            }
            if (delRngEntire != null)
            {
                //COM参照を解放
                System.Runtime.InteropServices.Marshal.ReleaseComObject(delRngEntire);
            }
        }
    }
}
