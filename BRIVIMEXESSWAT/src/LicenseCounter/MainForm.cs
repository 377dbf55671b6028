/*
 * Turns a license server log into an Excel workbook of usage reports for up to six configured
 * license kinds. btnOK_Click drives a run. It validates the form, reloads the kind settings, saves
 * the form to the ini file in the module folder and copies the log there. It then calls BaseTask,
 * outExcelMain, CountPerTime, TotalWorkTime and LicOverCounter in that order. BaseTask fills
 * LicenseArr and snList, with LC holding the running per-kind counts. outExcelMain creates the
 * workbook whose path stays in outPath, and each later step reopens that file and adds sheets to
 * it. LInfo maps the log's feature names to kind slots 1–6.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Resources;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Management;

using BRIVIMEX.ES.SWAT.LicenseCounter.Common;
using Excel = Microsoft.Office.Interop.Excel;

namespace BRIVIMEX.ES.SWAT.LicenseCounter
{
    /// <summary>
    /// MainForm
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>数値丸め時の計算方式</summary>
        private const MidpointRounding MidR = MidpointRounding.AwayFromZero;
        /// <summary>
        /// Chooses which line kind checkLinePattern accepts: InOut takes IN:/OUT: lines for
        /// BaseTask, and any other value takes DENIED: lines, which LicOverCounter asks for with
        /// Denied.
        /// </summary>
        private enum CountKbn
        {
            InOut = 0,
            Denied = 2
        }
        private enum LinePattern
        {
            /// <summary>日付項目</summary>
            DATE = 0,
            /// <summary>時刻項目</summary>
            TIME = 1,
            /// <summary>アウト又はイン</summary>
            INOUT = 2,
            /// <summary>ライセンス項目　　ライセンス名</summary>
            LICENSE = 3,
            /// <summary>ログインユーザ項目 名前</summary>
            USER_NAME = 4,
            /// <summary>ログインユーザ項目 接続先　（ログイン名@コンピュータ名）</summary>
            TERMINAL_NAME = 5,
            LICENSE_COUNT = 6,
        }
        /// <summary>
        /// Only OUT is used. Cast to int, it is the +1 step that BaseTask passes to LCounter for a
        /// checkout; a checkin passes −1 directly instead.
        /// </summary>
        private enum SearchInOut
        {
            /// <summary>イン検索</summary>
            IN = 0,
            /// <summary>アウト検索</summary>
            OUT = 1
        }
        /// <summary>文字列項目列挙型文字列の時間項目種別</summary>
        private enum TimeKind
        {
            /// <summary>時を表す</summary>
            Hour = 0,
            /// <summary>分を表す</summary>
            Minutes = 1
        }

        /// <summary>
        /// Running number in use for each kind slot, field n matching LInfo[n-1]. LCounter adds to
        /// it, LCounter2 overwrites it with a stored count, and CounterClear sets every field back
        /// to zero.
        /// </summary>
        public struct LicCounter
        {
            public int LisenceName_1;
            public int LisenceName_2;
            public int LisenceName_3;
            public int LisenceName_4;
            public int LisenceName_5;
            public int LisenceName_6;
        }
        /// <summary>
        /// One configured kind as read by ReadLicenseInf. LicenseName is only displayed: on the
        /// form label, in sheet headers and as series names. LicenseFeatureName is compared,
        /// ignoring case, with the quoted feature in log lines. SeparateChar, when not empty, cuts
        /// that quoted text at its first occurrence before the comparison.
        /// </summary>
        public struct LicInfo
        {
            public string LicenseName;
            public string LicenseFeatureName;
            public string SeparateChar;
        }
        /// <summary>
        /// Usage time of one user key, summed separately for each kind slot. stUser holds
        /// user@machine, the user or the machine, depending on the radio choice that TotalWorkTime
        /// reads.
        /// </summary>
        public struct LicTimeKeeper
        {
            public string stUser;
            public TimeSpan SpanLisenceName_1;
            public TimeSpan SpanLisenceName_2;
            public TimeSpan SpanLisenceName_3;
            public TimeSpan SpanLisenceName_4;
            public TimeSpan SpanLisenceName_5;
            public TimeSpan SpanLisenceName_6;
        }
        /// <summary>
        /// Shared running counter. BaseTask clears it and builds counts through LCounter;
        /// CountPerTime clears it again and replays stored counts through LCounter2. Its value
        /// between those steps therefore carries no meaning for the next one.
        /// </summary>
        LicCounter LC = new LicCounter();
        /// <summary>
        /// BaseTask's counted entries, each one "date,time,IN:|OUT:,feature,user,machine,count".
        /// LicenseArr is built from this list, and outExcelMain only checks that it is not empty.
        /// </summary>
        List<string> snList = new List<string>();
        /// <summary>
        /// Workbook path chosen by SaveNewExcel. CountPerTime, TotalWorkTime and LicOverCounter
        /// reopen this same file and save over it.
        /// </summary>
        string outPath;
        /// <summary>
        /// Six kind slots. Indexes 0–5 line up with numLicName_1–6, lbl_LicenseName_1–6 and the
        /// sheet columns B–G. The strings stay null until ReadLicenseInf fills them.
        /// </summary>
        LicInfo[] LInfo = new LicInfo[6];

        /// <summary>
        /// Set at the end of the constructor. Until then, time combo changes, including those made
        /// by ReadIniInf, are checked without showing messages.
        /// </summary>
        bool initFlg = false;
        /// <summary>
        /// Set after checkTimeTerm reports a reversed time range and copies one side over the
        /// other. The equal-times check that can follow then skips its own message once and clears
        /// the flag.
        /// </summary>
        bool errChangeFlg = false;

        /// <summary>
        /// Win32 ini reader. It copies the value of a key, or the given default when the key is
        /// missing, into the buffer, cut to the buffer's size.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern uint GetPrivateProfileString(
            string lpAppName,
            string lpKeyName,
            string lpDefault,
            StringBuilder lpReturnedString,
            uint nSize,
            string lpFileName);

        /// <summary>
        /// Win32 ini writer used by WriteIniInf. It creates the section and the key when they are
        /// missing.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern uint WritePrivateProfileString(
            string lpAppName,
            string lpKeyName,
            string lpString,
            string lpFileName);

        /// <summary>
        /// Table that every report reads. BaseTask gives it eight columns: date, time, IN:/OUT:,
        /// feature, user@machine, user, machine and running count. LicOverCounter replaces it with
        /// a six-column denial table, so it has to run after every step that needs the first shape.
        /// </summary>
        private string[,] LicenseArr = new string[0, 8];
        /// <summary>
        /// Folder returned by AppFolder.CreateCommandFolder. It holds FNLManager.ini and the
        /// working copy of the log.
        /// </summary>
        private string modulePath = string.Empty;

        private const string LOG_REG_SUBKEY_NAME = @"SOFTWARE\FLEXlm License Manager\SolidWorks SolidNetWork License Manager";
        private const string LOG_REG_KEY_NAME = @"lmgrd_log_file";

        /// <summary>
        /// Marks the log lines that carry a date. The text after its last occurrence becomes the
        /// date given to the IN, OUT and DENIED lines that follow.
        /// </summary>
        private const string TIMESTAMP = "TIMESTAMP";
        /// <summary>
        /// These markers are found with Contains anywhere in a line. They are also stored as-is in
        /// column 2 of LicenseArr, where TotalWorkTime compares against them.
        /// </summary>
        private const string OUT = "OUT:";
        private const string IN = "IN:";
        private const string DENIED = "DENIED:";

        /// <summary>
        /// Row cap for pasted tables. outExcelMain writes no more than this many data rows, and
        /// CountPerTime leaves out its sheet when its period table reaches this size.
        /// </summary>
        private const int EXCEL_MAX_ROW = 65535;

        /// <summary>
        /// Created by BaseTask with the grouping mode chosen on the form; DateTimeLicenseState
        /// describes how it groups records by date and time.
        /// </summary>
        private DateTimeLicenseState dateTimeLicenseState;

        /// <summary>
        /// Loads the form from the ini file in the module folder when that file exists; otherwise
        /// both date pickers start at the current date.
        /// </summary>
        public MainForm()
        {
            // CreateCommandFolder returns the folder for this tool's files. It is kept so that
            // btnOK_Click can use it and so the input checks can keep logs out of it.
            AppFolder appFolder = new AppFolder();
            modulePath = appFolder.CreateCommandFolder(AppFolder.SWATCommand.LicenseCounterforFNL);

            string modIniPath = modulePath + "\\FNLManager.ini";

            // Controls are created first because ReadIniInf and ReadLicenseInf write into them.
            InitializeComponent();

            // Without an ini file the kind labels stay empty and LInfo keeps null names until the
            // license info dialog is used.
            if (File.Exists(modIniPath))
            {
                ReadIniInf(modIniPath);
                ReadLicenseInf(modIniPath);
            }
            else
            {
                startDate.Value = DateTime.Now;
                EndDate.Value = DateTime.Now;
            }

            // From here on, time combo changes made by the user show their messages.
            this.initFlg = true;
        }
        /// <summary>
        /// OKボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // In most failing cases checkStartSet has already shown the specific reason; MSG_011
            // follows as the general notice.
            if (!checkStartSet())
            {
                MessageBox.Show(Properties.Resources.MSG_011, Program.APP_NAME);
                return;
            }

            //モジュールが格納されているパスの取得
            string modFolderPath = modulePath;

            string modIniPath = modFolderPath + "\\FNLManager.ini";
            // Kind settings are read again for every run, so edits made in the license info dialog
            // take effect. Without an ini file an empty one is created for WriteIniInf to fill.
            if (File.Exists(modIniPath))
            {
                ReadLicenseInf(modIniPath);
            }
            else
            {
                FileStream fs = File.Create(modIniPath);
                fs.Close();
            }
            // No licence kind set (the names are still null when the ini was just created).
            if (string.IsNullOrEmpty(this.LInfo[0].LicenseName) &&
                string.IsNullOrEmpty(this.LInfo[1].LicenseName) &&
                string.IsNullOrEmpty(this.LInfo[2].LicenseName) &&
                string.IsNullOrEmpty(this.LInfo[3].LicenseName) &&
                string.IsNullOrEmpty(this.LInfo[4].LicenseName) &&
                string.IsNullOrEmpty(this.LInfo[5].LicenseName))
            {
                MessageBox.Show(Properties.Resources.MSG_046, Program.APP_NAME);
                return;
            }

            // The form is saved before the log is processed, so the choices are kept even when a
            // later step fails.
            WriteIniInf(modIniPath);

            // The log is read from a copy in the module folder, replacing any older copy of the
            // same name. File.Copy cannot copy a file onto itself, which is why logs already in
            // that folder are refused elsewhere.
            string basePath = Path.GetFileName(tbxInputPath.Text);
            basePath = Path.Combine(modFolderPath, basePath);

            File.Copy(tbxInputPath.Text, basePath, true);

            // Optional dated backup beside the original log. Example: a log named lic.log gives
            // lic_yyyyMMdd.log, with today's date, in the same folder.
            if (checkLog.Checked)
            {
                string logPath = string.Empty;
                string logPathWithoutExt, backupPath, extens;
                string today;

                logPath = tbxInputPath.Text;
                logPathWithoutExt = Path.ChangeExtension(logPath, null);
                today = DateTime.Today.ToString("yyyyMMdd");
                extens = Path.GetExtension(logPath);

                backupPath = logPathWithoutExt + "_" + today + extens;

                if (File.Exists(backupPath))
                {
                    // An existing backup is replaced only after a Yes answer; No leaves it
                    // unchanged and the run goes on.
                    if (MessageBox.Show(Properties.Resources.MSG_012, Program.APP_NAME, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        File.Copy(logPath, backupPath, true);
                    }
                }
                else
                {
                    File.Copy(logPath, backupPath);
                }
            }

            // Each step shows its own message before it returns false. A failure stops the run
            // because the steps after it need the table or the workbook that the failed step
            // produces.
            if (!BaseTask(basePath))
            {
                MessageBox.Show(Properties.Resources.MSG_011, Program.APP_NAME);
                return;
            }

            // 計算結果を最新エクセルファイルに貼り付け
            if (!outExcelMain())
            {
                MessageBox.Show(Properties.Resources.MSG_011, Program.APP_NAME);
                return;
            }

            // 時刻毎の利用数表作成
            if (!CountPerTime())
            {
                MessageBox.Show(Properties.Resources.MSG_011, Program.APP_NAME);
                return;
            }

            // ユーザ別利用時間表作成
            TotalWorkTime();

            // Denied: 表作成
            LicOverCounter(basePath);
            // Also reached when CountPerTime or LicOverCounter wrote no sheet, since those cases
            // do not end the run.
            MessageBox.Show(Properties.Resources.MSG_013, Program.APP_NAME);
        }

        #region " Method "
        /// <summary>
        /// Turns the log into counted IN/OUT entries. Lines are dated and parsed into Hit_List, and
        /// three passes then repair the pairing. Each entry then gets its kind's running count and
        /// is stored in snList and LicenseArr. Returns false when no entry is left after the
        /// passes.
        /// </summary>
        private bool BaseTask(string log)
        {
            // カウンタクリア
            CounterClear();

            // Cleared so that a second OK click starts from an empty list instead of adding to the
            // previous run.
            snList.Clear();

            // Placeholder that ChangeDateGraph cannot parse. IN/OUT lines before the first dated
            // line therefore get an empty date and are skipped.
            string strTIMESTAMP = "Start";
            List<string> Hit_List = new List<string>();
            StreamReader reader;
            // Encoding.Default reads the file with the system's ANSI code page.
            reader = new StreamReader(log, Encoding.Default);
            if (reader == null)
            {
                MessageBox.Show(Properties.Resources.MSG_014, Program.APP_NAME);
                return false;
            }

            // The loop reads every line, the first one included.
            string sBuf = string.Empty;

            while (sBuf != null)
            {
                sBuf = reader.ReadLine();
                if (sBuf != null)
                {
                    // Server start line. The text inside its last parentheses becomes the current
                    // date source, the same way the text after TIMESTAMP does.
                    if (Regex.IsMatch(sBuf, @"\(lmgrd\) FLEXnet Licensing \(v\d+(\.\d+){3} build \d+ [a-z]\d+_[a-z]\d+\) started on " + @"[^ ]+" + @" \(IBM PC\)", RegexOptions.IgnoreCase))
                    {
                        //行末文字ごと削除する
                        int length = sBuf.LastIndexOf(")");
                        //empty~）の文字列の開始位置を取得
                        int start = sBuf.LastIndexOf("(") + 1;
                        //空白文字列～）を取得
                        strTIMESTAMP = sBuf.Substring(start, length - start);

                        // Once any entry exists, the start line is also kept, prefixed with its
                        // date, as a marker that the pairing pass below uses to close open
                        // checkouts. A start line that comes before every entry is not kept.
                        if (Hit_List.Count > 0)
                        {
                            string timeBook = ChangeDateGraph(strTIMESTAMP);
                            sBuf = sBuf.Trim();
                            Hit_List.Add(timeBook + "," + sBuf);
                        }
                    }

                    //作成日付の取得
                    if (sBuf.Contains(TIMESTAMP))
                    {
                        //先頭にTIMESTAMPを含む文字列を削除する
                        strTIMESTAMP = sBuf.Substring(sBuf.LastIndexOf(TIMESTAMP)).Replace(TIMESTAMP, "").Trim();
                    }

                    //アウト文字列　イン文字列を含んでいるもの抽出
                    if (sBuf.Contains(OUT) || sBuf.Contains(IN))
                    {
                        // The line itself gives only the time of day; the date comes from the
                        // latest dated line read before it.
                        string timeBook = ChangeDateGraph(strTIMESTAMP);
                        if (!string.IsNullOrEmpty(timeBook))
                        {
                            string resultString = string.Empty;
                            // Lines for kinds not configured in LInfo, and lines that fail the
                            // time or user@machine checks, are dropped here.
                            if (checkLinePattern(sBuf, ref resultString, CountKbn.InOut))
                            {
                                Hit_List.Add(timeBook + "," + resultString);
                            }
                        }
                    }
                }
            }
            reader.Close();

            #region ログが行追加されるときの不都合処理

            // アウト対イン　比率チェック
            for (int ix = 0; ix < Hit_List.Count; ix++)
            {
                // Collapses repeated checkouts of one feature by one user@machine into a single
                // OUT/IN pair, and closes an open OUT at the next server start. Example for one
                // key: OUT, OUT, IN, IN. The second OUT is removed (count 2), the first IN is
                // removed (count 1), and the second IN brings the count to 0 and ends the scan.
                // What remains is the OUT followed by the last IN.
                int cnt_OUT_IN = 0;
                string bef_OUT_IN = string.Empty;
                string aft_OUT_IN = string.Empty;

                // 参照書き換え不可
                bef_OUT_IN = Hit_List[ix];

                if (bef_OUT_IN.Contains(OUT))
                {
                    cnt_OUT_IN++;
                    // The key is everything from OUT: onward, "OUT:,feature,user,machine,", and wS
                    // is the same key with IN: in place of OUT:.
                    aft_OUT_IN = bef_OUT_IN.Substring(bef_OUT_IN.IndexOf(OUT));

                    // ライセンス変更ログ取得
                    string wS = aft_OUT_IN.Replace(OUT, IN);

                    for (int ix2 = ix + 1; ix2 < Hit_List.Count; ix2++)
                    {
                        // 参照書き換え不可
                        bef_OUT_IN = Hit_List[ix2];

                        // ライセンス取得終了ログ
                        if (bef_OUT_IN.Contains(wS))
                        {
                            cnt_OUT_IN--;
                            if (cnt_OUT_IN == 0)
                            {
                                break;
                            }
                            // Removing an entry moves the next one into slot ix2, so ix2 steps
                            // back to look at that entry.
                            Hit_List.RemoveAt(ix2);
                            ix2--;
                        }
                        else if (bef_OUT_IN.Contains(aft_OUT_IN)) //ライセンス変更ログ取得
                        {
                            Hit_List.RemoveAt(ix2);
                            cnt_OUT_IN++;
                            ix2--;
                        }
                        else if (Regex.IsMatch(bef_OUT_IN, @"\(lmgrd\) FLEXnet Licensing \(v\d+(\.\d+){3} build \d+ [a-z]\d+_[a-z]\d+\) started on " + @"[^ ]+" + @" \(IBM PC\)", RegexOptions.IgnoreCase))
                        {
                            // A start marker is "date,time" followed by the trimmed start line, so
                            // cutting before the banner text leaves "date,time". An IN for this
                            // key, dated at the server start, is inserted ahead of the marker and
                            // the scan ends. The checkout therefore ends where the server
                            // restarted.
                            string strTemp = bef_OUT_IN.Substring(0, bef_OUT_IN.IndexOf(" (lmgrd) FLEXnet Licensing", StringComparison.CurrentCultureIgnoreCase));

                            strTemp = strTemp + "," + wS;

                            Hit_List.Insert(ix2, strTemp);
                            break;
                        }
                    }
                }
            }
            #endregion ログが行追加されるときの不都合処理

            // アウトとイン対の最後がアウトのみの時の処理（ログ取得終了がアウトのみ）
            for (int ix = 0; ix < Hit_List.Count; ix++)
            {
                string strLogLine, lnTmp;

                strLogLine = Hit_List[ix];
                // The current last entry supplies the closing date and time. Synthetic entries
                // appended earlier in this pass also carry them, so the value stays the same
                // across the loop.
                lnTmp = Hit_List[Hit_List.Count - 1]; // 最終行を取得

                // An OUT whose key has no IN anywhere after it in the list gets a closing IN
                // appended at the end of the list.
                if (strLogLine.Contains(OUT))
                {
                    string aft_OUT_IN = strLogLine.Substring(strLogLine.IndexOf(OUT));

                    aft_OUT_IN = aft_OUT_IN.Replace(OUT, IN);

                    bool isFull = false;

                    for (int ix2 = ix + 1; ix2 < Hit_List.Count; ix2++)
                    {
                        if (Hit_List[ix2].Contains(aft_OUT_IN))
                        {
                            isFull = true;
                            break;
                        }
                    }
                    if (!isFull)
                    {
                        string[] allStrings = strLogLine.Split(',');
                        string[] finalStr = lnTmp.Split(',');
                        // The date and time fields are swapped for the last entry's, so the IN
                        // closes the checkout where the log ends.
                        strLogLine = strLogLine.Replace(allStrings[0], finalStr[0]);
                        strLogLine = strLogLine.Replace(allStrings[1], finalStr[1]);
                        strLogLine = strLogLine.Replace(OUT, IN);

                        // Appended entries are IN entries, so when the loop reaches them it adds
                        // nothing more.
                        Hit_List.Add(strLogLine);
                    }
                }
            }

            // Start markers are only needed by the pairing passes, so they are removed before
            // counting.
            for (int ix = 0; ix < Hit_List.Count; ix++)
            {
                if (Regex.IsMatch(Hit_List[ix], @"\(lmgrd\) FLEXnet Licensing \(v\d+(\.\d+){3} build \d+ [a-z]\d+_[a-z]\d+\) started on " + @"[^ ]+" + @" \(IBM PC\)", RegexOptions.IgnoreCase))
                {
                    Hit_List.RemoveAt(ix);
                    ix--;
                }
            }

            // No entry left means the log had no usable, dated IN/OUT line for a configured kind.
            if (Hit_List.Count < 1)
            {
                MessageBox.Show(Properties.Resources.MSG_015, Program.APP_NAME);
                return false;
            }

            // ライセンス数を算出
            for (int ix = 0; ix < Hit_List.Count; ix++)
            {
                string strLogLine = Hit_List[ix];
                // An OUT adds 1 and an IN subtracts 1 from its kind's running total, and the new
                // total is appended as the seventh field. Example: OUT, OUT, IN for kind 1 give 1,
                // 2, 1. Entries whose feature matches no slot come back as "ERROR" and are left
                // out.
                if (strLogLine.Contains(OUT))
                {
                    strLogLine = LCounter(strLogLine, (int)SearchInOut.OUT);
                }

                if (strLogLine.Contains(IN))
                {
                    strLogLine = LCounter(strLogLine, -1);
                }

                if (!strLogLine.Equals("ERROR"))
                {
                    snList.Add(strLogLine);
                }
            }



            // LicenseArr is rebuilt with one row for each counted entry.
            int size = snList.Count;
            this.LicenseArr = new string[size, 8];
            int modeInt = 0;
            if (rdbMM.Checked)
            {
                modeInt = 1;  // 日付毎の時
            }
            else if (rdbDD.Checked)
            {
                modeInt = 2;  // 時間毎の時
            }
            else if (rdbHH.Checked)
            {
                modeInt = 3;  // 15分毎の時
            }

            // The state object gets the same mode number that CountPerTime later works out from
            // the radio buttons.
            this.dateTimeLicenseState = new DateTimeLicenseState(modeInt);

            // aryVal holds seven fields. User and machine, at 4 and 5, are also joined again as
            // user@machine for column 4, and the count moves from field 6 to column 7.
            for (int ix = 0; ix <= size - 1; ix++)
            {
                string[] aryVal = snList[ix].Split(',');
                LicenseArr[ix, 0] = aryVal[0];
                LicenseArr[ix, 1] = aryVal[1];
                LicenseArr[ix, 2] = aryVal[2];
                LicenseArr[ix, 3] = aryVal[3];
                LicenseArr[ix, 4] = aryVal[4] + "@" + aryVal[5];
                LicenseArr[ix, 5] = aryVal[4];
                LicenseArr[ix, 6] = aryVal[5];
                LicenseArr[ix, 7] = aryVal[6];
            }
            return true;
        }

        /// <summary>
        /// ログファイルの行パターンをチェックし、抜き出す
        /// </summary>
        /// <param name="line">ログファイル行</param>
        /// <param name="resultString">設定されたライン</param>
        /// <param name="InOutkbn">該当ラインの区分</param>
        private bool checkLinePattern(string line, ref string resultString, CountKbn InOutkbn)
        {
            // CSVライン化用
            StringBuilder sb = new StringBuilder();
            // Cleared first so that a false return never leaves an earlier value in the caller's
            // variable. When the method returns true, the result is
            // "time,IN:|OUT:|DENIED:,feature,user,machine," with a trailing comma.
            resultString = string.Empty;

            # region " 行末(@は除く)または当該行の最終カッコ以降の文字列を削除する "

            // A parenthesised note after the last '@' is cut off, so that the last space and the
            // last '@' searched below belong to user@machine. Example: '... user1@pc01 (2
            // licenses)' ends at '... user1@pc01 '. A line with no '@' is cut at its last '('.
            int lastIndex = line.LastIndexOf("@");
            if (line.LastIndexOf("(") > lastIndex)
            {
                lastIndex = line.LastIndexOf("(");
                line = line.Substring(0, lastIndex);
            }

            # endregion

            // The first eight characters must be a time of day, such as ' 9:05:12' or '09:05:12'.
            // Today's date is put in front only so that DateTime.TryParse can test the time.
            int minChars = 8;

            if (line.Length < minChars)
            {
                return false;
            }

            if (line.Length >= minChars)
            {
                DateTime tempDate = DateTime.Now;
                string timeOfDay = line.Substring(0, minChars);

                // 抜き出した日付文字列の先頭に空文字を連結して日付検索を行う
                if (!timeOfDay.StartsWith(" "))
                {
                    timeOfDay = " " + timeOfDay;
                }

                // 指定した文字列が日付に変換出来なければ、返却
                if (!DateTime.TryParse(tempDate.ToLongDateString() + timeOfDay, out tempDate))
                {
                    return false;
                }
                // Only the trimmed time is kept; the caller puts the date in front of the result.
                sb.Append(timeOfDay.Trim() + ",");
            }

            // 抜き出す行パターンによって、IN又はOUTが含まれているかチェック
            if (InOutkbn == CountKbn.InOut)
            {
                // IN: is tested before OUT:, so a line that contains both counts as IN.
                if (line.Contains(IN))
                {
                    sb.Append("IN:,");
                }
                else if (line.Contains(OUT))
                {
                    sb.Append("OUT:,");
                }
                else
                {
                    return false;
                }
            }
            else
            {
                if (line.Contains(DENIED))
                {
                    sb.Append("DENIED:,");
                }
                else
                {
                    return false;
                }
            }

            // 文字列項目リストにある文字列項目が含まれているかチェック
            bool checkKbn = false;
            string licenseName = string.Empty;
            // The feature is the first double-quoted text in the line. With a separator set, only
            // the text before its first occurrence is compared, so "feat:extra" matches feature
            // name "feat" when the separator is ':'. The first slot that matches, ignoring case,
            // wins, and its configured spelling is written rather than the log's.
            foreach (LicInfo info in LInfo)
            {
                string[] spLines = line.Split(new char[] { '"' });
                string nowLic = string.Empty;

                if (info.SeparateChar != string.Empty)
                {
                    // SeparateChar has to be exactly one character for Convert.ToChar; text of any
                    // other length throws FormatException.
                    spLines = spLines[1].Split(Convert.ToChar(info.SeparateChar));
                    nowLic = spLines[0];
                }
                else
                {
                    nowLic = spLines[1];
                }

                if (info.LicenseFeatureName.Equals(nowLic, StringComparison.CurrentCultureIgnoreCase))
                {
                    licenseName = info.LicenseFeatureName;
                    sb.Append(info.LicenseFeatureName + ",");
                    checkKbn = true;

                    break;
                }
            }

            if (!checkKbn)
            {
                return false;
            }

            // For IN/OUT lines the user starts after the last space. For denials it starts at the
            // first space after the last occurrence of the feature name. In both cases it ends
            // before the last '@'. Example: '... OUT: "feat" user1@pc01' gives user 'user1'.
            string userStr = string.Empty;
            int stUser = -1;
            int edUser = -1;
            // Trimming first stops a trailing space from being taken as the start of the user
            // name.
            line = line.Trim();

            if (InOutkbn == CountKbn.InOut)
            {
                stUser = line.LastIndexOf(" ");
                if (stUser == -1)
                {
                    return false;
                }
            }
            else
            {
                stUser = line.LastIndexOf(licenseName);
                if (stUser == -1)
                {
                    return false;
                }

                stUser = line.IndexOf(" ", stUser);
            }

            edUser = line.LastIndexOf("@");
            if (edUser == -1)
            {
                return false;
            }

            // An '@' before the start point means that no user@machine pair follows it.
            if (stUser > edUser)
            {
                return false;
            }

            userStr = line.Substring(stUser + 1, edUser - stUser - 1);
            sb.Append(userStr + ",");

            // The machine name runs from after the last '@' up to the next space, with any '@'
            // skipped; an empty name rejects the line. Example: '@pc01 extra' gives 'pc01'.
            string machName = line.Substring(edUser);
            StringBuilder sb2 = new StringBuilder();

            foreach (char machineNameStr in machName)
            {
                if (machineNameStr.Equals(' '))
                {
                    break;
                }
                else if (machineNameStr.Equals('@'))
                {
                    continue;
                }

                sb2.Append(machineNameStr.ToString());
            }
            machName = sb2.ToString();

            if (string.IsNullOrEmpty(machName))
            {
                return false;
            }

            sb.Append(machName + ",");

            // Example result: '09:05:12,OUT:,feat,user1,pc01,'. LCounter later completes it by
            // appending the count.
            resultString = sb.ToString();
            return true;
        }
        //------------------------------------------------
        //  概要     ： 集計結果最新版ex
        //             自動でExcel作成
        //------------------------------------------------
        private bool SaveNewExcel()
        {
            // The file name is the outPath1 resource followed by yyyyMMdd and hhmm from the
            // current time, where hh is the 12-hour clock. Example: at 10:07:45 this gives
            // <prefix><yyyyMMdd>1007.xlsx, or <prefix><yyyyMMdd>100745.xlsx when the shorter name
            // already exists.
            string dtStr1 = DateTime.Now.ToString("yyyy/MM/dd hh:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            string dtStr2 = dtStr1.Substring(dtStr1.IndexOf(" ") + 1);
            dtStr2 = dtStr2.Replace(":", "");
            outPath = dtStr1.Substring(0, dtStr1.IndexOf(" "));
            outPath = outPath.Replace("/", "");
            outPath = Path.Combine(tbxOutputPath.Text, Properties.Resources.outPath1 + outPath + dtStr2.Substring(0, 4));

            if (!File.Exists(outPath + ".xlsx"))
            {
                outPath = outPath + ".xlsx";
            }
            else
            {
                outPath = outPath + dtStr2.Substring(4) + ".xlsx";
            }

            // COM references are kept in locals so that the finally block can release each one
            // that was obtained.
            Excel.Application xApp = null;
            Excel.Workbooks oBooks = null;
            Excel.Workbook oBook = null;
            Excel.Worksheet oSheet = null;

            try
            {
                try
                {
                    // If Excel cannot be started, its error is shown and false is returned; the
                    // finally block then has nothing to release.
                    xApp = new Excel.Application();
                    xApp.DisplayAlerts = false; // Excel Fileの上書き警告を表示しない
                }
                catch (Exception exApp)
                {
                    MessageBox.Show(exApp.Message, Program.APP_NAME);
                    xApp = null;
                    return false;
                }

                if (xApp != null)
                {
                    oBooks = xApp.Workbooks;
                    // A new workbook comes with the default number of sheets. The active sheet is
                    // deleted until a single sheet is left, so the later steps start from one
                    // sheet.
                    oBook = oBooks.Add(Type.Missing);                      	      				// ワークブックを作成する。
                    oSheet = (Excel.Worksheet)oBook.ActiveSheet;
                    int wsCnt = oBook.Sheets.Count;

                    while (wsCnt > 1)
                    {
                        oSheet = (Excel.Worksheet)oBook.ActiveSheet;
                        oSheet.Delete();
                        wsCnt = oBook.Sheets.Count;
                    }
                    // Saved as .xlsx. With DisplayAlerts off, SaveAs replaces an existing file
                    // without asking.
                    oBook.SaveAs(outPath, Excel.XlFileFormat.xlOpenXMLWorkbook, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                }
            }
            finally
            {
                // Excel is quit first, then each wrapper this method obtained is released, from
                // the sheet out to the application.
                if (xApp != null)
                {
                    xApp.Quit();
                }
                if (oSheet != null)
                {
                    Marshal.ReleaseComObject(oSheet);
                }
                if (oBook != null)
                {
                    Marshal.ReleaseComObject(oBook);
                }
                if (oBooks != null)
                {
                    Marshal.ReleaseComObject(oBooks);
                }
                if (xApp != null)
                {
                    Marshal.ReleaseComObject(xApp);
                }
            }

            // Success is judged only by whether the file now exists.
            return File.Exists(outPath);
        }
        /// <summary>
        /// Creates the workbook and writes LicenseArr to its first sheet, with headers in row 1 and
        /// data from row 2. Returns false when there is no data, when the workbook cannot be
        /// created, or when Excel cannot be started.
        /// </summary>
        private bool outExcelMain()
        {
            // snList only decides whether there is any data; the cell values come from LicenseArr,
            // which has the same number of rows.
            List<string> sBuf = this.snList;

            if (sBuf.Count == 0)
            {
                MessageBox.Show(Properties.Resources.MSG_015, Program.APP_NAME);
                return false;
            }

            // 現在日付のファイルを作成
            if (!SaveNewExcel())
            {
                MessageBox.Show(Properties.Resources.MSG_016, Program.APP_NAME);
                return false;
            }

            // コピー用配列の設定
            string[,] copyArray = new string[sBuf.Count, 8];
            // Both arrays have snList.Count rows and eight columns, so Array.Copy moves every cell
            // in row order.
            Array.Copy(this.LicenseArr, copyArray, this.LicenseArr.Length);

            //Excelオブジェクトを作成
            Excel.Application xApp = null;
            Excel.Workbooks oBooks = null;
            Excel.Workbook oBook = null;
            Excel.Worksheet oSheet = null;
            Excel.Range oCells = null;

            try
            {
                try
                {
                    xApp = new Excel.Application();
                    xApp.DisplayAlerts = false; // Excel Fileの上書き警告を表示しない
                }
                catch (Exception exApp)
                {
                    MessageBox.Show(exApp.Message, Program.APP_NAME);
                    xApp = null;
                    return false;
                }

                if (xApp != null)
                {
                    oBooks = xApp.Workbooks;
                    oBook = oBooks.Open(outPath, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                    // Sheet1を元データにする
                    oSheet = (Excel.Worksheet)oBook.ActiveSheet;
                    oSheet.Name = Properties.Resources.sheetName1;

                    int rCnt = copyArray.GetLength(0);

                    oCells = oSheet.get_Range("A2", Type.Missing);
                    // With more rows than EXCEL_MAX_ROW the range is capped, and the rows beyond
                    // it are not written.
                    if (rCnt <= EXCEL_MAX_ROW)
                    {
                        oCells = oCells.get_Resize(copyArray.GetLength(0), 8);
                    }
                    else
                    {
                        oCells = oCells.get_Resize(EXCEL_MAX_ROW, 8);
                    }

                    oCells.Value = copyArray;

                    // A 1 in A1 is copied and pasted over column H with the multiply operation.
                    // The counts, written as text, become numbers (x × 1), and A1 then gets its
                    // header.
                    oSheet.Cells[1, 1] = 1;
                    oCells = oSheet.get_Range("A1", Type.Missing);
                    oCells = oCells.get_Resize(1, 1);
                    oCells.Copy(Type.Missing);

                    oCells = oSheet.get_Range("H2", Type.Missing);
                    if (rCnt < EXCEL_MAX_ROW)
                    {
                        oCells = oCells.get_Resize(copyArray.GetLength(0), 1);
                    }
                    else
                    {
                        oCells = oCells.get_Resize(EXCEL_MAX_ROW, 1);
                    }

                    oCells.PasteSpecial(Excel.XlPasteType.xlPasteAll, Excel.XlPasteSpecialOperation.xlPasteSpecialOperationMultiply, Type.Missing, Type.Missing);

                    // Header texts come from resources, so they follow the UI language.
                    oSheet.Cells[1, 1] = Properties.Resources.sheet1_Cell1;
                    oSheet.Cells[1, 2] = Properties.Resources.sheet1_Cell2;
                    oSheet.Cells[1, 3] = Properties.Resources.sheet1_Cell3;
                    oSheet.Cells[1, 4] = Properties.Resources.sheet1_Cell4;
                    oSheet.Cells[1, 5] = Properties.Resources.sheet1_Cell5;
                    oSheet.Cells[1, 6] = Properties.Resources.sheet1_Cell6;
                    oSheet.Cells[1, 7] = Properties.Resources.sheet1_Cell7;
                    oSheet.Cells[1, 8] = Properties.Resources.sheet1_Cell8;

                    oSheet.Columns.AutoFit();
                    oCells = oSheet.get_Range("A1", Type.Missing);
                    // The sheet is saved with A1 selected.
                    oCells.Select();

                    oBook.SaveAs(outPath, Excel.XlFileFormat.xlOpenXMLWorkbook, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                }
            }
            finally
            {
                // Same order as SaveNewExcel: quit Excel, then release each wrapper from the range
                // out to the application.
                if (xApp != null)
                {
                    xApp.Quit();
                }
                if (oCells != null)
                {
                    Marshal.ReleaseComObject(oCells);
                }
                if (oSheet != null)
                {
                    Marshal.ReleaseComObject(oSheet);
                }
                if (oBook != null)
                {
                    Marshal.ReleaseComObject(oBook);
                }
                if (oBooks != null)
                {
                    Marshal.ReleaseComObject(oBooks);
                }
                if (xApp != null)
                {
                    Marshal.ReleaseComObject(xApp);
                }
            }
            return true;
        }
        /// <summary>
        /// Builds the period table on sheetName2, with its line chart. There is one row per period
        /// on the chosen weekdays between the dates, and each row holds, for every kind, the
        /// highest count in use during that period. Returns false only when no period exists; a
        /// table that is too large, or an Excel start failure, shows a message and returns true.
        /// </summary>
        private bool CountPerTime()
        {
            int modeInt = 0;
            if (rdbMM.Checked)
            {
                modeInt = 1;  // 日付毎の時
            }
            else if (rdbDD.Checked)
            {
                modeInt = 2;  // 時間毎の時
            }
            else if (rdbHH.Checked)
            {
                modeInt = 3;  // 15分毎の時
            }

            // The pickers' text carries no time, so both dates parse to midnight.
            DateTime dtFrom = DateTime.Parse(startDate.Text);
            DateTime dtTo = DateTime.Parse(EndDate.Text);
            // toWeekString joins English day names, and DayOfWeek.ToString() gives the same names,
            // so Contains picks out the chosen weekdays.
            string strWeek = toWeekString();
            List<string> lst_list = new List<string>();
            string w_day = string.Empty;
            DateTime dt_time1 = DateTime.Now;
            DateTime dt_time2 = DateTime.Now;
            double c_strH, c_strM, c_endH, c_endM;
            c_strH = double.Parse(cmbstrH.Text);
            c_endH = double.Parse(cmbendH.Text);
            c_strM = double.Parse(cmbstrM.Text);
            c_endM = double.Parse(cmbendM.Text);

            // Periods for each chosen day. Mode 1 adds one entry per day. Mode 2 adds the start
            // hour and then every hour before the end hour, ignoring minutes. Mode 3 adds every 15
            // minutes from the start h:m while before the end h:m. Example: 9:00–11:00 gives 9:00
            // and 10:00 in mode 2, and 9:30–10:30 gives 9:30, 9:45, 10:00 and 10:15 in mode 3. The
            // first period is added even when the end is not later.
            for (DateTime dt_date = dtFrom; dt_date <= dtTo; dt_date = dt_date.AddDays(1))
            {
                dt_time1 = dt_date;
                dt_time2 = dt_date;
                w_day = dt_date.DayOfWeek.ToString();

                if (strWeek.Contains(w_day))
                {
                    dt_time1 = dt_time1.AddHours(c_strH);
                    dt_time2 = dt_time2.AddHours(c_endH);

                    if (modeInt == 1)
                    {
                        //日付ごとの処理（時刻指定なし）
                        string sDate = dt_date.ToString("yyy/M/d");
                        // yyy prints the full year, and M and d have no leading zeros;
                        // DateTime.Parse reads this text back further down.
                        lst_list.Add(sDate);
                    }
                    else
                    {
                        if (modeInt == 2)
                        {
                            //時間ごとの処理
                            lst_list.Add(dt_time1.ToString("yyyy/M/d H:mm"));
                            dt_time1 = dt_time1.AddHours(1);

                            while (dt_time1 < dt_time2)
                            {
                                lst_list.Add(dt_time1.ToString("yyyy/M/d H:mm"));
                                dt_time1 = dt_time1.AddHours(1);
                            }
                        }
                        else if (modeInt == 3)
                        {
                            //15分ごとの処理
                            dt_time1 = dt_time1.AddMinutes(c_strM);
                            dt_time2 = dt_time2.AddMinutes(c_endM);
                            lst_list.Add(dt_time1.ToString("yyyy/M/d H:mm"));
                            dt_time1 = dt_time1.AddMinutes(15);

                            while (dt_time1 < dt_time2)
                            {
                                lst_list.Add(dt_time1.ToString("yyyy/M/d H:mm"));
                                dt_time1 = dt_time1.AddMinutes(15);
                            }
                        }
                    }
                }
            }

            // No period means that none of the chosen weekdays falls between the two dates.
            if (lst_list.Count <= 0)
            {
                MessageBox.Show(Properties.Resources.MSG_015, Program.APP_NAME);
                return false;
            }

            // 表タイトル
            string stp0;
            // Column 0 is the label, and columns 1–6 hold each kind's peak count as text, starting
            // at "0".
            string[,] dgDate_Time = new string[lst_list.Count, 7];
            // A sentinel that no label contains, so the first row shows its full date and time. In
            // modes 2 and 3, stp0 then takes each row's date, so the following rows of the same
            // day show only the time. Example: rows D 9:00, D 10:00, E 9:00 are labelled "D 9:00",
            // "10:00", "E 9:00".
            stp0 = "9999/99/99";

            for (int ix = 0; ix < lst_list.Count; ix++)
            {
                string strTemp = lst_list[ix];
                string spTime = string.Empty;

                if (strTemp.IndexOf(' ') >= 0)
                {
                    spTime = strTemp.Substring(strTemp.IndexOf(' ') + 1);
                }
                if (strTemp.IndexOf(stp0) >= 0)
                {
                    dgDate_Time[ix, 0] = spTime;
                }
                else
                {
                    dgDate_Time[ix, 0] = strTemp;
                }

                dgDate_Time[ix, 1] = "0";
                dgDate_Time[ix, 2] = "0";
                dgDate_Time[ix, 3] = "0";
                dgDate_Time[ix, 4] = "0";
                dgDate_Time[ix, 5] = "0";
                dgDate_Time[ix, 6] = "0";

                if (modeInt != 1)
                {
                    stp0 = lst_list[ix];
                    stp0 = stp0.Substring(0, stp0.IndexOf(' '));
                }
            }

            // カウンタクリア
            CounterClear();

            for (int ix = 0; ix < lst_list.Count; ix++)
            {
                // [dt1, dt2) is the period, and the mode sets its length.
                DateTime dt1 = DateTime.Parse(lst_list[ix]);
                DateTime dt2 = dt1;

                if (modeInt == 1)
                {
                    dt2 = dt2.AddDays(1);
                }
                else if (modeInt == 2)
                {
                    dt2 = dt2.AddHours(1);
                }
                else if (modeInt == 3)
                {
                    dt2 = dt2.AddMinutes(15);
                }

                // Each period rescans LicenseArr from the start in log order, with LCounter2
                // setting LC to each row's stored count. Rows before the period overwrite the
                // values, so the period starts with the count in effect when it opens. Rows inside
                // the period can only raise them, and the first row at or after dt2 ends the scan.
                // Example, hourly periods with kind 1 at 1 (9:10), 2 (9:20), 1 (9:50): the 9:00
                // period shows 2 and the 10:00 period shows 1.
                for (int jx = 0; jx < LicenseArr.GetLength(0); jx++)
                {
                    DateTime dt3 = DateTime.Parse(LicenseArr[jx, 0] + " " + LicenseArr[jx, 1]);
                    if (dt1 <= dt3 && dt3 < dt2)
                    {
                        LCounter2(LicenseArr[jx, 3], int.Parse(LicenseArr[jx, 7]));
                        // Only a higher count replaces the stored one, so each column ends holding
                        // the period's maximum.
                        if (int.Parse(dgDate_Time[ix, 1]) < LC.LisenceName_1)
                        {
                            dgDate_Time[ix, 1] = LC.LisenceName_1.ToString();
                        }

                        if (int.Parse(dgDate_Time[ix, 2]) < LC.LisenceName_2)
                        {
                            dgDate_Time[ix, 2] = LC.LisenceName_2.ToString();
                        }

                        if (int.Parse(dgDate_Time[ix, 3]) < LC.LisenceName_3)
                        {
                            dgDate_Time[ix, 3] = LC.LisenceName_3.ToString();
                        }

                        if (int.Parse(dgDate_Time[ix, 4]) < LC.LisenceName_4)
                        {
                            dgDate_Time[ix, 4] = LC.LisenceName_4.ToString();
                        }

                        if (int.Parse(dgDate_Time[ix, 5]) < LC.LisenceName_5)
                        {
                            dgDate_Time[ix, 5] = LC.LisenceName_5.ToString();
                        }

                        if (int.Parse(dgDate_Time[ix, 6]) < LC.LisenceName_6)
                        {
                            dgDate_Time[ix, 6] = LC.LisenceName_6.ToString();
                        }
                    }

                    // jxの時刻が集計対象時刻（dt1）より前の場合、その時点の利用数を引き継ぐ
                    else if (dt3 < dt2)
                    {
                        LCounter2(LicenseArr[jx, 3], int.Parse(LicenseArr[jx, 7]));
                        dgDate_Time[ix, 1] = LC.LisenceName_1.ToString();
                        dgDate_Time[ix, 2] = LC.LisenceName_2.ToString();
                        dgDate_Time[ix, 3] = LC.LisenceName_3.ToString();
                        dgDate_Time[ix, 4] = LC.LisenceName_4.ToString();
                        dgDate_Time[ix, 5] = LC.LisenceName_5.ToString();
                        dgDate_Time[ix, 6] = LC.LisenceName_6.ToString();
                    }
                    else
                    {
                        break;
                    }
                }
            }

            // A table of EXCEL_MAX_ROW rows or more is not written. The message is shown, and
            // returning true keeps the run going.
            if (dgDate_Time.GetLength(0) >= EXCEL_MAX_ROW)
            {
                MessageBox.Show(Properties.Resources.MSG_017, Program.APP_NAME);
                return true;
            }

            Excel.Application xApp = null;
            Excel.Workbooks oBooks = null;
            Excel.Workbook oBook = null;
            Excel.Worksheet oSheet = null;
            Excel.Sheets oSheets = null;
            Excel.Range oCells = null;
            Excel.ChartObjects oCharts = null;
            Excel.ChartObject oChart = null;
            Excel.Chart xChart = null;

            try
            {
                try
                {
                    xApp = new Excel.Application();
                    xApp.DisplayAlerts = false; // Excel Fileの上書き警告を表示しない
                }
                catch (Exception exApp)
                {
                    MessageBox.Show(exApp.Message, Program.APP_NAME);
                    xApp = null;
                    // An Excel start failure also returns true after its message, so the later
                    // reports still run.
                    return true;
                }

                if (xApp != null)
                {
                    oBooks = xApp.Workbooks;
                    oBook = oBooks.Open(outPath, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                    oSheet = (Excel.Worksheet)oBook.ActiveSheet;

                    // Adding a sheet after the active one makes the new sheet active, so
                    // ActiveSheet then refers to it.
                    oSheets = oBook.Worksheets;
                    oSheets.Add(Type.Missing, oSheet, Type.Missing, Type.Missing);
                    oSheet = (Excel.Worksheet)oBook.ActiveSheet;
                    oSheet.Name = Properties.Resources.sheetName2;

                    oCells = oSheet.get_Range("A2", Type.Missing);
                    oCells = oCells.get_Resize(dgDate_Time.GetLength(0), 7);
                    oCells.Value = dgDate_Time;

                    // Same multiply step as in outExcelMain: the count columns B–G become numbers,
                    // while the labels in column A stay text.
                    oSheet.Cells[1, 1] = 1;
                    oCells = oSheet.get_Range("A1", Type.Missing);
                    oCells = oCells.get_Resize(1, 1);
                    oCells.Copy(Type.Missing);
                    oCells = oSheet.get_Range("B2", Type.Missing);
                    oCells = oCells.get_Resize(dgDate_Time.GetLength(0), 6);
                    oCells.PasteSpecial(Excel.XlPasteType.xlPasteAll, Excel.XlPasteSpecialOperation.xlPasteSpecialOperationMultiply, Type.Missing, Type.Missing);

                    oSheet.Cells[1, 1] = Properties.Resources.sheet2_Cell1;
                    // Row 1 gets the kind names as column headers, and the chart takes its series
                    // names from these cells.
                    oSheet.Cells[1, 2] = LInfo[0].LicenseName;
                    oSheet.Cells[1, 3] = LInfo[1].LicenseName;
                    oSheet.Cells[1, 4] = LInfo[2].LicenseName;
                    oSheet.Cells[1, 5] = LInfo[3].LicenseName;
                    oSheet.Cells[1, 6] = LInfo[4].LicenseName;
                    oSheet.Cells[1, 7] = LInfo[5].LicenseName;
                    oSheet.Columns.AutoFit();

                    // 有効行削除関数により、有効な行の最終アルファベット文字を返却し、文字列変数へ格納
                    string delAlpha = DelNoneLicRecColumns(ref oSheet);

                    #region グラフを作成
                    // グラフ作成用の処理
                    oCharts = (Excel.ChartObjects)oSheet.ChartObjects(Type.Missing);
                    // delAlpha is the last column left after DelNoneLicRecColumns removed the
                    // kinds with zero licenses. The width and height of A1 through that column's
                    // row 1 become the chart's left and top, which places it to the right of the
                    // table, one row down.
                    oCells = oSheet.get_Range("A1", delAlpha + 1);
                    double width = double.Parse(oCells.Width.ToString());
                    double height = double.Parse(oCells.Height.ToString());

                    oChart = oCharts.Add(width, height, 1000, 500);
                    xChart = oChart.Chart;

                    // The data range runs from B2 to the last kept column in the last data row,
                    // one row per period below the header.
                    string lastCell = delAlpha + (dgDate_Time.GetLength(0) + 1);     // グラフ用のセルの範囲を削除済み列を考慮して指定する
                    oCells = oSheet.get_Range("B2", lastCell);

                    // Each kept kind column becomes one series. The 1 turns the legend on, and the
                    // titles come from resources.
                    xChart.ChartWizard(oCells, Type.Missing, Type.Missing, Excel.XlRowCol.xlColumns, Type.Missing,
                        Type.Missing, 1, Properties.Resources.chart_Title1, Properties.Resources.chart_categoryTitle1, Properties.Resources.chart_valueTitle1, Type.Missing);

                    //折れ線グラフ作成
                    xChart.ChartType = Excel.XlChartType.xlLine;

                    //値軸の単位を１に設定
                    Excel.Axis axisApp = (Excel.Axis)xChart.Axes(Excel.XlAxisType.xlValue, Excel.XlAxisGroup.xlPrimary);
                    // A major unit of 1 makes the value axis step by whole licenses.
                    axisApp.MajorUnit = 1.0;
                    if (axisApp != null)
                    {
                        Marshal.ReleaseComObject(axisApp);
                    }

                    //系列の設定
                    Excel.SeriesCollection seriesColl = (Excel.SeriesCollection)xChart.SeriesCollection(Type.Missing);
                    // Series 1 takes the period labels in column A as its categories and
                    // LInfo[0]'s name, since kind 1 is never deleted. Series 2 onward are named
                    // from the header cells C1 onward of the columns left, 6 minus the deleted
                    // kinds in all. Example: kinds 3 and 5 at zero leave series 2–4, named from
                    // C1, D1 and E1.
                    Excel.Series firstSeries = seriesColl.Item(1);

                    lastCell = "A" + (dgDate_Time.GetLength(0) + 1);
                    oCells = oSheet.get_Range("A2", lastCell);
                    firstSeries.XValues = oCells;
                    firstSeries.Name = LInfo[0].LicenseName;
                    int delCnt = GetDelLicenseNum();

                    for (int ix = 2; ix <= 6 - delCnt; ix++)
                    {
                        oCells = (Excel.Range)oSheet.Cells[1, ix + 1];
                        if (oCells.Value2 != null)
                        {
                            seriesColl.Item(ix).Name = oCells.Value2.ToString();
                        }
                    }
                    #endregion

                    oCells = oSheet.get_Range("A1", Type.Missing);
                    oCells.Select();

                    oBook.SaveAs(outPath, Excel.XlFileFormat.xlOpenXMLWorkbook, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                }
            }
            finally
            {
                if (xApp != null)
                {
                    xApp.Quit();
                }
                if (oCells != null)
                {
                    Marshal.ReleaseComObject(oCells);
                }
                if (xChart != null)
                {
                    Marshal.ReleaseComObject(xChart);
                }
                if (oChart != null)
                {
                    Marshal.ReleaseComObject(oChart);
                }
                if (oCharts != null)
                {
                    Marshal.ReleaseComObject(oCharts);
                }
                if (oSheet != null)
                {
                    Marshal.ReleaseComObject(oSheet);
                }
                if (oSheets != null)
                {
                    Marshal.ReleaseComObject(oSheets);
                }
                if (oBook != null)
                {
                    Marshal.ReleaseComObject(oBook);
                }
                if (oBooks != null)
                {
                    Marshal.ReleaseComObject(oBooks);
                }
                if (xApp != null)
                {
                    Marshal.ReleaseComObject(xApp);
                }
            }
            return true;
        }
        /// <summary>
        /// Builds three sheets from LicenseArr. sheetName3 holds the per-kind utilisation table
        /// with one pie per kind, sheetName4 the hours per user and kind with a column chart, and
        /// sheetName5 the per-kind ranking with a pie per block. Each OUT row is paired with the
        /// first later IN for the same user key and feature. The span is split by calendar day and
        /// clipped to the daily time window, and each day's part that falls inside the date range
        /// on a chosen weekday is added to that user's totals.
        /// </summary>
        private void TotalWorkTime()
        {
            // ライセンス別のユーザ利用時間
            List<LicTimeKeeper> usrLW = new List<LicTimeKeeper>();

            // 集計対象とする曜日の取得
            string strWeek = toWeekString();

            for (int ix = 0; ix < LicenseArr.GetLength(0); ix++)
            {
                //アウトのログ分ループ
                if (LicenseArr[ix, 2] == OUT)
                {
                    // 入力条件でユーザを指定する
                    int intUser = 0;

                    // The user key follows the radio choice: LicenseArr column 4 (user@machine)
                    // for radioFullName, 5 (user) for radioLogin and 6 (machine) for radioMachine.
                    // All totals are grouped by this key.
                    if (radioFullName.Checked)
                    {
                        intUser = 4;
                    }
                    else if (radioLogin.Checked)
                    {
                        intUser = 5;
                    }
                    else if (radioMachine.Checked)
                    {
                        intUser = 6;
                    }

                    // ログインユーザ情報の設定
                    string strUser = LicenseArr[ix, intUser];
                    string loginFt = LicenseArr[ix, 3];

                    // The search starts at ix, whose OUT row cannot match. The break after
                    // handling the first matching IN means each OUT is paired only once.
                    for (int jx = ix; jx < LicenseArr.GetLength(0); jx++)
                    {
                        // An IN closes this OUT only when both the user key and the feature match;
                        // the same key on another feature does not close it.
                        if (LicenseArr[jx, 2] == IN && LicenseArr[jx, intUser] == strUser && LicenseArr[jx, 3] == loginFt)
                        {
                            // 使用日時の算出
                            DateTime dtOut = DateTime.Parse(LicenseArr[ix, 0] + " " + LicenseArr[ix, 1]);
                            DateTime dtIn = DateTime.Parse(LicenseArr[jx, 0] + " " + LicenseArr[jx, 1]);

                            // 使用時間の日付整形
                            DateTime dateStartCheck = DateTime.Parse(LicenseArr[ix, 0]);
                            DateTime dateSrtoEndHour = DateTime.Parse(LicenseArr[jx, 0]);
                            // One LogonTime row per calendar day, from the OUT date to the IN date
                            // inclusive. Example: OUT on day D and IN on day D+2 gives three rows.
                            TimeSpan loopTime = dateSrtoEndHour.AddDays(1) - dateStartCheck; // 日付の差（終了日を含めるため、１日プラスしている）
                            DateTime[,] LogonTime = new DateTime[loopTime.Days, 2];         // [x,0]ログイン時間
                            // [x,1]ログアウト時間
                            DateTime formHour = dateStartCheck;                             // 範囲検索用ログイン（開始）
                            DateTime toHour = dateStartCheck;                               // 範囲検索用ログイン（終了）

                            // The daily window starts on the OUT date and moves forward by one day
                            // for each row.
                            formHour = dateStartCheck.AddHours(Double.Parse(cmbstrH.Text));
                            formHour = formHour.AddMinutes(Double.Parse(cmbstrM.Text));
                            toHour = dateStartCheck.AddHours(Double.Parse(cmbendH.Text));
                            toHour = toHour.AddMinutes(Double.Parse(cmbendM.Text));
                            // ログイン時間とログアウト時間をセットするためのループ
                            for (int clock = 0; clock <= LogonTime.GetUpperBound(0); clock++)
                            {
                                // 最初と最後だった場合
                                if (clock == 0 || clock == LogonTime.GetUpperBound(0))
                                {
                                    // The first and last days are clipped to the window, and the
                                    // days between them take the whole window. Example with a
                                    // 9:00–18:00 window: OUT D 17:00 and IN D+1 10:00 give
                                    // 17:00–18:00 on D and 9:00–10:00 on D+1, two hours in all.
                                    // With a single day, row 0 is both the first and the last.
                                    if (formHour <= dtOut && dtOut <= toHour)          // 検索開始時刻以降　＆＆　検索終了時刻以前に
                                    {
                                        LogonTime[clock, 0] = dtOut;
                                    }
                                    else if (dtOut < formHour)                          // ログインが検索開始時刻より前のため
                                    {
                                        LogonTime[clock, 0] = formHour;
                                    }
                                    else if (toHour < dtIn)                             // 終了時刻が検索終了時刻より後のため
                                    {
                                        LogonTime[clock, 0] = toHour;
                                        LogonTime[clock, 1] = toHour;               // 利用時間０として扱う
                                    }

                                    if (formHour <= dtIn && dtIn <= toHour)         // ログアウトが検索開始時刻以降　＆＆　検索終了時刻以前に
                                    {
                                        LogonTime[clock, 1] = dtIn;
                                    }
                                    else if (dtIn < formHour)                           // ログアウト時刻が検索開始時刻より前の為
                                    {
                                        LogonTime[clock, 0] = formHour;
                                        LogonTime[clock, 1] = formHour;         // 利用時間０として扱う
                                    }
                                    else if (toHour < dtIn)                             // ログアウト時刻が検索終了時刻より後の為
                                    {
                                        LogonTime[clock, 1] = toHour;
                                    }
                                }
                                else
                                {
                                    LogonTime[clock, 0] = formHour;
                                    LogonTime[clock, 1] = toHour;
                                }

                                // 次の日の検索範囲に進める
                                formHour = formHour.AddDays(1);
                                toHour = toHour.AddDays(1);
                            }

                            // 指定日付（開始日と終了日）を加工
                            for (int clock = 0; clock <= LogonTime.GetUpperBound(0); clock++)
                            {
                                // A day's part counts only when it starts on or after the start
                                // date, ends before midnight after the end date, and starts on a
                                // chosen weekday.
                                DateTime dtFm = DateTime.Parse(startDate.Text);
                                DateTime dtTo = DateTime.Parse(EndDate.Text);
                                dtTo = dtTo.AddDays(1);

                                // ログイン時刻とログアウト時刻が指定期間内であれば動作
                                if (dtFm <= LogonTime[clock, 0] && LogonTime[clock, 1] < dtTo)
                                {
                                    // ログイン時刻が集計対象となっていたら以下を実行
                                    if (strWeek.IndexOf(LogonTime[clock, 0].DayOfWeek.ToString()) >= 0)
                                    {
                                        // ログイン利用者が過去の利用状況に登録されているか確認する
                                        bool isExist = false;
                                        // Zero-length parts left by the clipping still pass
                                        // through here but add nothing.
                                        TimeSpan getWorkTime = LogonTime[clock, 1] - LogonTime[clock, 0];

                                        // 新規登録済みの利用者分ループ
                                        for (int kx = 0; kx < usrLW.Count; kx++)
                                        {
                                            // ログイン者発見
                                            if (strUser == usrLW[kx].stUser)
                                            {
                                                // LicTimeKeeper is a struct, so the element is
                                                // copied out, updated by LTimeCounter and stored
                                                // back. Changing a field through usrLW[kx] directly
                                                // would not compile.
                                                LicTimeKeeper tmpKpr = usrLW[kx];

                                                tmpKpr = LTimeCounter(tmpKpr, getWorkTime, loginFt);
                                                usrLW[kx] = tmpKpr;
                                                isExist = true;
                                                break;
                                            }
                                        }

                                        // ログイン者が未発見だったとき
                                        if (!isExist)
                                        {
                                            // First time this user key is seen: a new keeper
                                            // starts at zero for every kind.
                                            LicTimeKeeper tmpKpr = new LicTimeKeeper
                                            {
                                                stUser = strUser
                                            };
                                            tmpKpr = LTimeCounter(tmpKpr, getWorkTime, loginFt);
                                            usrLW.Add(tmpKpr);
                                        }
                                    }
                                }
                            }
                            break;
                        }
                    }
                }
            }

            // ユーザ別利用時間の属性ごとの配列処理と、グラフ化
            string[,] getWorkLog = new string[usrLW.Count, 7];
            // 表作成
            for (int ix = 0; ix < usrLW.Count; ix++)
            {
                // ユーザ名を格納
                getWorkLog[ix, 0] = usrLW[ix].stUser;

                // 小数点第２位で四捨五入
                int intH;
                // Hours are Days × 24 + Hours + Minutes / 60, rounded to one decimal, with seconds
                // dropped. Example: 1 day 2 h 45 min gives 26.75, stored as 26.8.
                decimal decM, decT;

                intH = usrLW[ix].SpanLisenceName_1.Days;
                int g1 = usrLW[ix].SpanLisenceName_1.Hours;
                decM = usrLW[ix].SpanLisenceName_1.Minutes;
                decT = g1 + intH * 24 + decM / 60;
                decT = Math.Round(decT, 1, MidpointRounding.AwayFromZero);
                getWorkLog[ix, 1] = decT.ToString();

                intH = usrLW[ix].SpanLisenceName_2.Days;
                int g2 = usrLW[ix].SpanLisenceName_2.Hours;
                decM = usrLW[ix].SpanLisenceName_2.Minutes;
                decT = g2 + intH * 24 + decM / 60;
                decT = Math.Round(decT, 1, MidpointRounding.AwayFromZero);
                getWorkLog[ix, 2] = decT.ToString();

                intH = usrLW[ix].SpanLisenceName_3.Days;
                int g3 = usrLW[ix].SpanLisenceName_3.Hours;
                decM = usrLW[ix].SpanLisenceName_3.Minutes;
                decT = g3 + intH * 24 + decM / 60;
                decT = Math.Round(decT, 1, MidpointRounding.AwayFromZero);
                getWorkLog[ix, 3] = decT.ToString();

                intH = usrLW[ix].SpanLisenceName_4.Days;
                int g4 = usrLW[ix].SpanLisenceName_4.Hours;
                decM = usrLW[ix].SpanLisenceName_4.Minutes;
                decT = g4 + intH * 24 + decM / 60;
                decT = Math.Round(decT, 1, MidpointRounding.AwayFromZero);
                getWorkLog[ix, 4] = decT.ToString();

                intH = usrLW[ix].SpanLisenceName_5.Days;
                int g5 = usrLW[ix].SpanLisenceName_5.Hours;
                decM = usrLW[ix].SpanLisenceName_5.Minutes;
                decT = g5 + intH * 24 + decM / 60;
                decT = Math.Round(decT, 1, MidpointRounding.AwayFromZero);
                getWorkLog[ix, 5] = decT.ToString();

                intH = usrLW[ix].SpanLisenceName_6.Days;
                int g6 = usrLW[ix].SpanLisenceName_6.Hours;
                decM = usrLW[ix].SpanLisenceName_6.Minutes;
                decT = g6 + intH * 24 + decM / 60;
                decT = Math.Round(decT, 1, MidpointRounding.AwayFromZero);
                getWorkLog[ix, 6] = decT.ToString();
            }

            // [1]総数分（表示時間 × 対象日）
            DateTime wkStart = DateTime.Parse(startDate.Text);
            // Both ends use the start date, so the window length is measured within a single day.
            DateTime wkEnd = DateTime.Parse(startDate.Text);

            wkStart = wkStart.AddHours(Double.Parse(cmbstrH.Text));
            wkStart = wkStart.AddMinutes(Double.Parse(cmbstrM.Text));
            wkEnd = wkEnd.AddHours(Double.Parse(cmbendH.Text));
            wkEnd = wkEnd.AddMinutes(Double.Parse(cmbendM.Text));

            // Available hours per kind = window hours × chosen weekdays in the date range × that
            // kind's license count. Example: 9:00–17:30 gives 8.5 h, and 20 weekdays with 3
            // licenses give 510 h.
            TimeSpan tmSpan = wkEnd - wkStart;
            int getSpan = 0;

            // 集計対象日数を取得
            for (DateTime dx = DateTime.Parse(startDate.Text); dx <= DateTime.Parse(EndDate.Text); dx = dx.AddDays(1))
            {
                if (strWeek.IndexOf(dx.DayOfWeek.ToString()) >= 0)
                {
                    getSpan++;
                }
            }
            decimal decTemp = tmSpan.Hours;
            decimal decMi = tmSpan.Minutes;
            decMi = decMi / 60;
            decimal Count_int = (decTemp + decMi) * getSpan;

            // For each kind: column 0 holds available hours, 1 used hours, 2 the used percent and
            // 3 the unused percent.
            decimal[,] Count_array = new decimal[6, 4];
            Count_array[0, 0] = Count_int * numLicName_1.Value;
            Count_array[1, 0] = Count_int * numLicName_2.Value;
            Count_array[2, 0] = Count_int * numLicName_3.Value;
            Count_array[3, 0] = Count_int * numLicName_4.Value;
            Count_array[4, 0] = Count_int * numLicName_5.Value;
            Count_array[5, 0] = Count_int * numLicName_6.Value;

            // Used hours are summed over all users, rounding to one decimal after each addition;
            // the ToString and Parse round trip leaves the value unchanged.
            for (int cnt = 0; cnt <= getWorkLog.GetUpperBound(0); cnt++)
            {
                // 該当属性に作業時間を加算
                decimal decT_DIV = 0;
                string stT_tmh = null;

                decT_DIV = Count_array[0, 1] + decimal.Parse(getWorkLog[cnt, 1]);
                decT_DIV = Math.Round(decT_DIV, 1, MidpointRounding.AwayFromZero);
                stT_tmh = decT_DIV.ToString();
                Count_array[0, 1] = decimal.Parse(stT_tmh);

                decT_DIV = Count_array[1, 1] + decimal.Parse(getWorkLog[cnt, 2]);
                decT_DIV = Math.Round(decT_DIV, 1, MidpointRounding.AwayFromZero);
                stT_tmh = decT_DIV.ToString();
                Count_array[1, 1] = decimal.Parse(stT_tmh);

                decT_DIV = Count_array[2, 1] + decimal.Parse(getWorkLog[cnt, 3]);
                decT_DIV = Math.Round(decT_DIV, 1, MidpointRounding.AwayFromZero);
                stT_tmh = decT_DIV.ToString();
                Count_array[2, 1] = decimal.Parse(stT_tmh);

                decT_DIV = Count_array[3, 1] + decimal.Parse(getWorkLog[cnt, 4]);
                decT_DIV = Math.Round(decT_DIV, 1, MidpointRounding.AwayFromZero);
                stT_tmh = decT_DIV.ToString();
                Count_array[3, 1] = decimal.Parse(stT_tmh);

                decT_DIV = Count_array[4, 1] + decimal.Parse(getWorkLog[cnt, 5]);
                decT_DIV = Math.Round(decT_DIV, 1, MidpointRounding.AwayFromZero);
                stT_tmh = decT_DIV.ToString();
                Count_array[4, 1] = decimal.Parse(stT_tmh);

                decT_DIV = Count_array[5, 1] + decimal.Parse(getWorkLog[cnt, 6]);
                decT_DIV = Math.Round(decT_DIV, 1, MidpointRounding.AwayFromZero);
                stT_tmh = decT_DIV.ToString();
                Count_array[5, 1] = decimal.Parse(stT_tmh);
            }

            for (int intk = 0; intk <= Count_array.GetUpperBound(0); intk++)
            {
                // Percentages are computed only for kinds with available hours; the others keep 0
                // and 0. Example: 127.5 h used of 510 h gives 25 and 75.
                if (Count_array[intk, 0] > 0)
                {
                    decimal decT;
                    string getStr = null;
                    decT = Count_array[intk, 1] / Count_array[intk, 0] * 100;
                    decT = Math.Round(decT, 2, MidpointRounding.AwayFromZero);

                    getStr = decT.ToString();
                    Count_array[intk, 2] = decimal.Parse(getStr);
                    Count_array[intk, 3] = 100 - Count_array[intk, 2];
                }
            }

            //---------------------------------------------------------------------------------
            //利用状況表作成
            int intCnt = getWorkLog.GetUpperBound(0) + 1;
            // StrArr1–6 each pair the user key with one kind's hours. SortLicTime puts the largest
            // first, ready for the ranking blocks.
            string[,] StrArr1 = new string[intCnt, 2];
            // ユーザを格納
            intCnt = 0;
            while ((intCnt <= StrArr1.GetUpperBound(0)))
            {
                StrArr1[intCnt, 0] = getWorkLog[intCnt, 0];
                StrArr1[intCnt, 1] = getWorkLog[intCnt, 1];
                intCnt++;
            }

            SortLicTime(ref StrArr1);

            intCnt = getWorkLog.GetUpperBound(0) + 1;
            string[,] StrArr2 = new string[intCnt, 2];
            intCnt = 0;
            while ((intCnt <= StrArr1.GetUpperBound(0)))
            {
                StrArr2[intCnt, 0] = getWorkLog[intCnt, 0];
                StrArr2[intCnt, 1] = getWorkLog[intCnt, 2];
                intCnt++;
            }
            SortLicTime(ref StrArr2);

            intCnt = getWorkLog.GetUpperBound(0) + 1;
            string[,] StrArr3 = new string[intCnt, 2];
            intCnt = 0;
            while ((intCnt <= StrArr1.GetUpperBound(0)))
            {
                StrArr3[intCnt, 0] = getWorkLog[intCnt, 0];
                StrArr3[intCnt, 1] = getWorkLog[intCnt, 3];
                intCnt++;
            }
            SortLicTime(ref StrArr3);

            intCnt = getWorkLog.GetUpperBound(0) + 1;
            string[,] StrArr4 = new string[intCnt, 2];
            intCnt = 0;
            while ((intCnt <= StrArr1.GetUpperBound(0)))
            {
                StrArr4[intCnt, 0] = getWorkLog[intCnt, 0];
                StrArr4[intCnt, 1] = getWorkLog[intCnt, 4];
                intCnt++;
            }
            SortLicTime(ref StrArr4);

            intCnt = getWorkLog.GetUpperBound(0) + 1;
            string[,] StrArr5 = new string[intCnt, 2];
            intCnt = 0;
            while ((intCnt <= StrArr1.GetUpperBound(0)))
            {
                StrArr5[intCnt, 0] = getWorkLog[intCnt, 0];
                StrArr5[intCnt, 1] = getWorkLog[intCnt, 5];
                intCnt++;
            }
            SortLicTime(ref StrArr5);

            intCnt = getWorkLog.GetUpperBound(0) + 1;
            string[,] StrArr6 = new string[intCnt, 2];
            intCnt = 0;
            while ((intCnt <= StrArr1.GetUpperBound(0)))
            {
                StrArr6[intCnt, 0] = getWorkLog[intCnt, 0];
                StrArr6[intCnt, 1] = getWorkLog[intCnt, 6];
                intCnt++;
            }
            SortLicTime(ref StrArr6);
            //---------------------------------------------------------------------------------

            Excel.Application xApp = new Excel.Application();
            // Excel stays open for all three sheets below and is quit only after the save at the
            // end; DisplayAlerts off lets that save replace the file.
            xApp.DisplayAlerts = false; // Excel Fileの上書き警告を表示しない
            Excel.Workbooks oBooks = xApp.Workbooks;
            Excel.Workbook oBook = oBooks.Open(outPath, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

            //Sheet1を元データにする
            Excel.Worksheet oSheet = (Excel.Worksheet)oBook.ActiveSheet;
            Excel.Sheets oSheets = oBook.Worksheets;
            oSheets.Add(Type.Missing, oSheet, Type.Missing, Type.Missing);
            oSheet = (Excel.Worksheet)oBook.ActiveSheet;
            oSheet.Name = Properties.Resources.sheetName3;

            // 第１利用状況表
            Excel.Range oCells = oSheet.get_Range("B2", Type.Missing);
            // Utilisation table in B2:E7, one row per kind in slot order; column A gets the kind
            // names further down.
            oCells = oCells.get_Resize(Count_array.GetLength(0), 4);

            string[,] sbTemp = new string[Count_array.GetLength(0), 4];

            for (int jx = 0; jx <= sbTemp.GetUpperBound(0); jx++)
            {
                sbTemp[jx, 0] = Count_array[jx, 0].ToString();
                sbTemp[jx, 1] = Count_array[jx, 1].ToString();
                sbTemp[jx, 2] = Count_array[jx, 2].ToString();
                sbTemp[jx, 3] = Count_array[jx, 3].ToString();
            }

            oCells.Value = sbTemp;

            // Multiply step again, so that B2:E7 hold numbers.
            oSheet.Cells[1, 1] = 1;
            oCells = oSheet.get_Range("A1", Type.Missing);
            oCells = oCells.get_Resize(1, 1);
            oCells.Copy(Type.Missing);
            oCells = oSheet.get_Range("B2", Type.Missing);
            oCells = oCells.get_Resize(sbTemp.GetLength(0), 4);
            oCells.PasteSpecial(Excel.XlPasteType.xlPasteAll, Excel.XlPasteSpecialOperation.xlPasteSpecialOperationMultiply, Type.Missing, Type.Missing);
            Marshal.ReleaseComObject(oCells);

            //---------------------------------------------------------------------------------
            // ワークシート上への表項目作成作業
            string[] strHDTop = new string[6];
            strHDTop[0] = LInfo[0].LicenseName;
            strHDTop[1] = LInfo[1].LicenseName;
            strHDTop[2] = LInfo[2].LicenseName;
            strHDTop[3] = LInfo[3].LicenseName;
            strHDTop[4] = LInfo[4].LicenseName;
            strHDTop[5] = LInfo[5].LicenseName;

            // Row 1 gets the column headers, and A2:A7 get the kind names.
            oSheet.Cells[1, 1] = Properties.Resources.sheet3_Cell1;
            oSheet.Cells[1, 2] = Properties.Resources.sheet3_Cell2;
            oSheet.Cells[1, 3] = Properties.Resources.sheet3_Cell3;
            oSheet.Cells[1, 4] = Properties.Resources.sheet3_Cell4;
            oSheet.Cells[1, 5] = Properties.Resources.sheet3_Cell5;
            oSheet.Cells[2, 1] = strHDTop[0];
            oSheet.Cells[3, 1] = strHDTop[1];
            oSheet.Cells[4, 1] = strHDTop[2];
            oSheet.Cells[5, 1] = strHDTop[3];
            oSheet.Cells[6, 1] = strHDTop[4];
            oSheet.Cells[7, 1] = strHDTop[5];
            oSheet.Columns.AutoFit();

            Excel.ChartObjects oCharts = (Excel.ChartObjects)oSheet.ChartObjects(Type.Missing);

            // 有効行算出**************************************************
            int iRow;
            // Rows of kinds with no licenses are deleted; iRow is the last kind row that remains.
            iRow = DelNoneLicRecRows(ref oSheet);

            // One pie per kept kind row, built from the used and unused percent in D and E, with
            // slices labelled from D1:E1 and named from column A. Charts sit to the right of
            // columns A–E and stack downward, with top = row height × (ix − 1) + 300 × (ix − 2),
            // so each 300-high chart follows the previous one. Example: row 2's chart starts one
            // row down, and row 3's two rows plus 300 down.
            for (int ix = 2; ix <= iRow; ix++)
            {
                oCells = oSheet.get_Range("A" + ix, "E" + ix);
                double width = double.Parse(oCells.Width.ToString());
                double height = double.Parse(oCells.Height.ToString()) * (ix - 1) + 300 * (ix - 2);
                Excel.ChartObject oChart = oCharts.Add(width, height, 400, 300);
                Excel.Chart xChart = oChart.Chart;

                // コンポーネント
                oCells = oSheet.get_Range("D" + ix, "E" + ix);
                xChart.ChartWizard(oCells, Type.Missing, Type.Missing, Excel.XlRowCol.xlRows, Type.Missing,
                    Type.Missing, 1, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                xChart.ChartType = Excel.XlChartType.xlPie;          // 円グラフ

                // データラベルを表示
                xChart.ApplyDataLabels(Excel.XlDataLabelsType.xlDataLabelsShowPercent,
                Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                Type.Missing, Type.Missing, true, Type.Missing, Type.Missing);

                Excel.SeriesCollection xSc = (Excel.SeriesCollection)xChart.SeriesCollection(Type.Missing);
                Excel.Series xSeries = xSc.Item(1);

                xSeries.XValues = oSheet.get_Range("D1", "E1");

                oCells = oSheet.get_Range("A" + ix, Type.Missing);
                xSeries.Name = oCells.Value2.ToString();
            }
            //**********************************

            oCells = oSheet.get_Range("A1", Type.Missing);
            oCells.Select();
            // 第１利用状況ここまで

            // ----------------------第２集計シート作成処理------------------------
            oSheet = (Excel.Worksheet)oBook.ActiveSheet;
            oSheets = oBook.Worksheets;
            oSheets.Add(Type.Missing, oSheet, Type.Missing, Type.Missing);
            oSheet = (Excel.Worksheet)oBook.ActiveSheet;
            oSheet.Name = Properties.Resources.sheetName4;

            // 第２利用状況表
            if (usrLW.Count > 0)
            {
                // Without users, the data, the column deletion and the chart are all skipped,
                // leaving only the header row.
                oCells = oSheet.get_Range("A2", Type.Missing);
                oCells = oCells.get_Resize(getWorkLog.GetLength(0), 7);
                // getWorkLog holds a user key and six hour values per row; the multiply step turns
                // columns B to G into numbers.
                oCells.Value = getWorkLog;
                oSheet.Cells[1, 1] = 1;
                oCells = oSheet.get_Range("A1", Type.Missing);
                oCells = oCells.get_Resize(1, 1);
                oCells.Copy(Type.Missing);
                oCells = oSheet.get_Range("B2", Type.Missing);
                oCells = oCells.get_Resize(getWorkLog.GetLength(0), 6);
                oCells.PasteSpecial(Excel.XlPasteType.xlPasteAll, Excel.XlPasteSpecialOperation.xlPasteSpecialOperationMultiply, Type.Missing, Type.Missing);
                Marshal.ReleaseComObject(oCells);
            }

            //---------------------------------------------------------------------------------
            // ワークシート上への表項目作成作業2
            oSheet.Cells[1, 1] = Properties.Resources.sheet4_Cell1;
            // Headers are written in every case, while kind columns with zero licenses are deleted
            // further down only when there are users.
            oSheet.Cells[1, 2] = LInfo[0].LicenseName;
            oSheet.Cells[1, 3] = LInfo[1].LicenseName;
            oSheet.Cells[1, 4] = LInfo[2].LicenseName;
            oSheet.Cells[1, 5] = LInfo[3].LicenseName;
            oSheet.Cells[1, 6] = LInfo[4].LicenseName;
            oSheet.Cells[1, 7] = LInfo[5].LicenseName;
            oSheet.Columns.AutoFit();
            //---------------------------------------------------------------------------------
            if (usrLW.Count > 0)
            {
                // 有効行削除関数により、有効な行の最終アルファベット文字を返却し、文字列変数へ格納
                string delAlpha = DelNoneLicRecColumns(ref oSheet);

                #region " グラフを作成 "
                // グラフ作成用の処理
                oCharts = (Excel.ChartObjects)oSheet.ChartObjects(Type.Missing);
                // The chart is placed to the right of the kept columns, as in CountPerTime, here
                // as clustered columns per user.
                oCells = oSheet.get_Range("A1", delAlpha + 1);
                double width = double.Parse(oCells.Width.ToString());
                double height = double.Parse(oCells.Height.ToString());
                Excel.ChartObject oChart = oCharts.Add(width, height, 1000, 500);
                Excel.Chart xChart = oChart.Chart;

                string lastCell = delAlpha + (usrLW.Count + 1);     // グラフ用のセルの範囲を削除済み列を考慮して指定する
                oCells = oSheet.get_Range("B2", lastCell);

                xChart.ChartWizard(oCells, Type.Missing, Type.Missing, Excel.XlRowCol.xlColumns, Type.Missing,
                    Type.Missing, 1, Properties.Resources.chart_Title2, Properties.Resources.chart_categoryTitle2, Properties.Resources.chart_valueTitle2, Type.Missing);

                // 棒グラフ作成
                xChart.ChartType = Excel.XlChartType.xlColumnClustered;

                // 系列の設定
                Excel.SeriesCollection seriesColl = (Excel.SeriesCollection)xChart.SeriesCollection(Type.Missing);
                Excel.Series firstSeries = seriesColl.Item(1);

                // 行座標の有効行は、変数をインクリメントし、目視行数を固定するため、セルの座標を加算している。
                // 配列数は目視行数を足すことで、有効行が一つである場合に対応させている
                lastCell = "A" + (usrLW.Count + 1);
                oCells = oSheet.get_Range("A2", lastCell);
                firstSeries.XValues = oCells;
                firstSeries.Name = LInfo[0].LicenseName;
                int delCnt = GetDelLicenseNum();

                for (int ix = 2; ix <= 6 - delCnt; ix++)
                {
                    oCells = (Excel.Range)oSheet.Cells[1, ix + 1];
                    if (oCells.Value2 != null)
                    {
                        seriesColl.Item(ix).Name = oCells.Value2.ToString();
                    }
                }
                #endregion
            }
            oCells = oSheet.get_Range("A1", Type.Missing);
            oCells.Select();
            // 第２利用状況ここまで

            // 第３利用状況表
            oSheet = (Excel.Worksheet)oBook.ActiveSheet;
            oSheets = oBook.Worksheets;
            oSheets.Add(Type.Missing, oSheet, Type.Missing, Type.Missing);
            oSheet = (Excel.Worksheet)oBook.ActiveSheet;
            // Ranking sheet, added after the per-user sheet.
            oSheet.Name = Properties.Resources.sheetName5;

            int chRow = 0;
            int lastRow = 0;
            int lastCol = 0;

            // Kind 1 always gets a block, since its input has a minimum of 1; kinds 2–6 get one
            // only when their count is above zero. Each block starts two rows after the previous
            // WriteRank result, leaving one blank row between blocks, and lastCol counts the
            // blocks.
            chRow = WriteRank(ref oSheet, StrArr1, chRow, LInfo[0].LicenseName);

            lastCol++;

            if (numLicName_2.Value > 0)
            {
                chRow = WriteRank(ref oSheet, StrArr2, chRow + 2, LInfo[1].LicenseName);

                lastCol++;
            }

            if (numLicName_3.Value > 0)
            {
                chRow = WriteRank(ref oSheet, StrArr3, chRow + 2, LInfo[2].LicenseName);

                lastCol++;
            }

            if (numLicName_4.Value > 0)
            {
                chRow = WriteRank(ref oSheet, StrArr4, chRow + 2, LInfo[3].LicenseName);

                lastCol++;
            }
            if (numLicName_5.Value > 0)
            {
                chRow = WriteRank(ref oSheet, StrArr5, chRow + 2, LInfo[4].LicenseName);

                lastCol++;
            }

            if (numLicName_6.Value > 0)
            {
                chRow = WriteRank(ref oSheet, StrArr6, chRow + 2, LInfo[5].LicenseName);

                lastCol++;
            }

            oSheet.Columns.AutoFit();

            lastRow = 1;
            // One pie per block, in block order, built from the percent column D of the block's
            // data rows. Slices are labelled from the user keys in column B, and the chart is
            // named from the block's header cell in column D.
            oCharts = (Excel.ChartObjects)oSheet.ChartObjects(Type.Missing);

            if (lastCol > 0)
            {
                for (int ix = 1; ix <= lastCol; ix++)
                {
                    oCells = oSheet.get_Range("A1", "D1");
                    double width = double.Parse(oCells.Width.ToString());
                    // Charts stack downward to the right of columns A–D, each 300 high, in the
                    // same way as on the utilisation sheet.
                    double height = double.Parse(oCells.Height.ToString()) * ix + 300 * (ix - 1);
                    Excel.ChartObject oChart = oCharts.Add(width, height, 400, 300);
                    Excel.Chart xChart = oChart.Chart;
                    // filledRows counts the data rows below the header at lastRow, including the
                    // 'etc' row.
                    int filledRows = GetNullRows(ref oSheet, lastRow, "A");

                    // コンポーネント
                    oCells = oSheet.get_Range("D" + (lastRow + 1), "D" + (lastRow + filledRows));

                    xChart.ChartWizard(oCells, Type.Missing, Type.Missing, Excel.XlRowCol.xlColumns, Type.Missing,
                        Type.Missing, 1, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                    xChart.ChartType = Excel.XlChartType.xlPie;          // 円グラフ

                    xChart.ApplyDataLabels(Excel.XlDataLabelsType.xlDataLabelsShowPercent,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing, true, Type.Missing, Type.Missing);

                    Excel.SeriesCollection xSc = (Excel.SeriesCollection)xChart.SeriesCollection(Type.Missing);
                    Excel.Series xSeries = xSc.Item(1);
                    xSeries.XValues = oSheet.get_Range("B" + (lastRow + 1), "B" + (lastRow + filledRows));

                    oCells = (Excel.Range)oSheet.Cells[lastRow, 4];
                    xSeries.Name = oCells.Value2.ToString();
                    // Moves past this block and the blank row to reach the next header. Example: a
                    // header in row 1 with six data rows puts the next header in row 9.
                    lastRow = lastRow + filledRows + 2;
                }
            }
            oCells = oSheet.get_Range("A1", Type.Missing);
            oCells.Select();
            // 第３利用状況ここまで

            oBook.SaveAs(outPath, Excel.XlFileFormat.xlOpenXMLWorkbook, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            // All three sheets are saved together before Excel is quit and the wrappers are
            // released.
            xApp.Quit();

            Marshal.ReleaseComObject(oSheet);
            Marshal.ReleaseComObject(oSheets);
            Marshal.ReleaseComObject(oBook);
            Marshal.ReleaseComObject(oBooks);
            Marshal.ReleaseComObject(xApp);
        }

        /// <summary>
        /// Reads the log copy again for DENIED: lines, dates them the same way as BaseTask, and
        /// writes them on the denial sheet, sheetName6. LicenseArr is replaced by six columns:
        /// date, time, feature, user@machine, user and machine.
        /// </summary>
        private void LicOverCounter(string log)
        {
            List<string> Hit_List = new List<string>();
            StreamReader reader;
            reader = new StreamReader(log, Encoding.Default);
            if (reader == null)
            {
                MessageBox.Show(Properties.Resources.MSG_014, Program.APP_NAME);
                return;
            }

            string sBuf = string.Empty;
            // Start lines and TIMESTAMP lines set the date as in BaseTask, so denials before the
            // first date are skipped.
            string strTIMESTAMP = "Start";

            while (sBuf != null)
            {
                sBuf = reader.ReadLine();
                if (sBuf != null)
                {
                    if (Regex.IsMatch(sBuf, @"\(lmgrd\) FLEXnet Licensing \(v\d+(\.\d+){3} build \d+ [a-z]\d+_[a-z]\d+\) started on " + @"[^ ]+" + @" \(IBM PC\)", RegexOptions.IgnoreCase))
                    {
                        //行末文字ごと削除する
                        int length = sBuf.LastIndexOf(")");
                        //empty~）の文字列の開始位置を取得
                        int start = sBuf.LastIndexOf("(") + 1;
                        //空白文字列～）を取得
                        strTIMESTAMP = sBuf.Substring(start, length - start);
                    }

                    //作成日付の取得
                    if (sBuf.IndexOf(TIMESTAMP) >= 0)
                    {
                        //先頭にTIMESTAMPを含む文字列を削除する
                        strTIMESTAMP = sBuf.Substring(sBuf.LastIndexOf(TIMESTAMP)).Replace(TIMESTAMP, "").Trim();
                    }

                    //Denied
                    if (sBuf.Contains(DENIED))
                    {
                        string timeBook = ChangeDateGraph(strTIMESTAMP);
                        if (!string.IsNullOrEmpty(timeBook))
                        {
                            string resultString = string.Empty;
                            if (checkLinePattern(sBuf, ref resultString, CountKbn.Denied))
                            {
                                // A denial identical to the one just kept, date and time included,
                                // is kept only once; identical lines further apart are all kept.
                                if (Hit_List.Count == 0)
                                {
                                    Hit_List.Add(timeBook + "," + resultString);
                                }
                                else if (Hit_List[Hit_List.Count - 1] != timeBook + "," + resultString)
                                {
                                    Hit_List.Add(timeBook + "," + resultString);
                                }
                            }
                        }
                    }
                }
            }
            reader.Close();

            // With no denials no sheet is written, and the workbook stays as TotalWorkTime saved
            // it.
            if (Hit_List.Count > 0)
            {
                int size = Hit_List.Count;
                this.LicenseArr = new string[size, 6];

                for (int ix = 0; ix <= size - 1; ix++)
                {
                    // Field 2, the DENIED: marker, is not copied into the table.
                    string[] aryVal = Hit_List[ix].Split(',');
                    LicenseArr[ix, 0] = aryVal[0];
                    LicenseArr[ix, 1] = aryVal[1];
                    LicenseArr[ix, 2] = aryVal[3];
                    LicenseArr[ix, 3] = aryVal[4] + "@" + aryVal[5];
                    LicenseArr[ix, 4] = aryVal[4];
                    LicenseArr[ix, 5] = aryVal[5];
                }

                Excel.Application xApp = new Excel.Application();
                xApp.DisplayAlerts = false; // Excel Fileの上書き警告を表示しない
                Excel.Workbooks oBooks = xApp.Workbooks;
                Excel.Workbook oBook = oBooks.Open(outPath, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                // Sheet1を元データにする
                Excel.Worksheet oSheet = (Excel.Worksheet)oBook.ActiveSheet;

                Excel.Sheets oSheets = oBook.Worksheets;
                oSheets.Add(Type.Missing, oSheet, Type.Missing, Type.Missing);
                oSheet = (Excel.Worksheet)oBook.ActiveSheet;
                oSheet.Name = Properties.Resources.sheetName6;

                Excel.Range oCells = oSheet.get_Range("A2", Type.Missing);
                oCells = oCells.get_Resize(LicenseArr.GetLength(0), 6);
                oCells.Value = LicenseArr;

                oSheet.Cells[1, 1] = Properties.Resources.sheet6_Cell1;
                oSheet.Cells[1, 2] = Properties.Resources.sheet6_Cell2;
                oSheet.Cells[1, 3] = Properties.Resources.sheet6_Cell3;
                oSheet.Cells[1, 4] = Properties.Resources.sheet6_Cell4;
                oSheet.Cells[1, 5] = Properties.Resources.sheet6_Cell5;
                oSheet.Cells[1, 6] = Properties.Resources.sheet6_Cell6;
                oSheet.Columns.AutoFit();
                oCells = oSheet.get_Range("A1", Type.Missing);
                oCells.Select();
                // The workbook is saved with its second sheet active, so it opens on the sheet
                // that follows the raw data.
                Excel.Worksheet secondSheet = (Excel.Worksheet)oBook.Sheets[2];
                secondSheet.Activate();
                oBook.SaveAs(outPath, Excel.XlFileFormat.xlOpenXMLWorkbook, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                xApp.Quit();
                Marshal.ReleaseComObject(oCells);
                Marshal.ReleaseComObject(oSheet);
                Marshal.ReleaseComObject(oSheets);
                Marshal.ReleaseComObject(oBook);
                Marshal.ReleaseComObject(oBooks);
                Marshal.ReleaseComObject(xApp);
            }
        }
        /// <summary>
        /// Adds ct to the first slot whose feature name equals field 3 of the entry, ignoring case,
        /// and appends the new total to the entry. Example: "d,09:05:12,OUT:,feat,u,m," with ct 1
        /// and kind 1 at 2 leaves kind 1 at 3 and the entry ending in ",3". When no slot matches,
        /// "ERROR" is returned.
        /// </summary>
        private string LCounter(string line, int ct)
        {
            string strLicense = line.Split(',')[3];
            if (strLicense.Equals(LInfo[0].LicenseFeatureName, StringComparison.CurrentCultureIgnoreCase))
            {
                LC.LisenceName_1 = LC.LisenceName_1 + ct;
                line = line + LC.LisenceName_1;
            }
            else if (strLicense.Equals(LInfo[1].LicenseFeatureName, StringComparison.CurrentCultureIgnoreCase))
            {
                LC.LisenceName_2 = LC.LisenceName_2 + ct;
                line = line + LC.LisenceName_2;
            }
            else if (strLicense.Equals(LInfo[2].LicenseFeatureName, StringComparison.CurrentCultureIgnoreCase))
            {
                LC.LisenceName_3 = LC.LisenceName_3 + ct;
                line = line + LC.LisenceName_3;
            }
            else if (strLicense.Equals(LInfo[3].LicenseFeatureName, StringComparison.CurrentCultureIgnoreCase))
            {
                LC.LisenceName_4 = LC.LisenceName_4 + ct;
                line = line + LC.LisenceName_4;
            }
            else if (strLicense.Equals(LInfo[4].LicenseFeatureName, StringComparison.CurrentCultureIgnoreCase))
            {
                LC.LisenceName_5 = LC.LisenceName_5 + ct;
                line = line + LC.LisenceName_5;
            }
            else if (strLicense.Equals(LInfo[5].LicenseFeatureName, StringComparison.CurrentCultureIgnoreCase))
            {
                LC.LisenceName_6 = LC.LisenceName_6 + ct;
                line = line + LC.LisenceName_6;
            }
            else
            {
                line = "ERROR";
            }
            return line;
        }
        /// <summary>
        /// Sets the count rather than adding to it, for every kind whose feature name matches. The
        /// feature is returned unchanged.
        /// </summary>
        private string LCounter2(string feature, int ct)
        {
            // CountPerTime calls this with a row's stored count, so the matching field of LC ends
            // up as it was after that row in BaseTask.
            if (feature.Equals(LInfo[0].LicenseFeatureName, StringComparison.CurrentCultureIgnoreCase))
            {
                LC.LisenceName_1 = ct;
            }
            if (feature.Equals(LInfo[1].LicenseFeatureName, StringComparison.CurrentCultureIgnoreCase))
            {
                LC.LisenceName_2 = ct;
            }
            if (feature.Equals(LInfo[2].LicenseFeatureName, StringComparison.CurrentCultureIgnoreCase))
            {
                LC.LisenceName_3 = ct;
            }
            if (feature.Equals(LInfo[3].LicenseFeatureName, StringComparison.CurrentCultureIgnoreCase))
            {
                LC.LisenceName_4 = ct;
            }
            if (feature.Equals(LInfo[4].LicenseFeatureName, StringComparison.CurrentCultureIgnoreCase))
            {
                LC.LisenceName_5 = ct;
            }
            if (feature.Equals(LInfo[5].LicenseFeatureName, StringComparison.CurrentCultureIgnoreCase))
            {
                LC.LisenceName_6 = ct;
            }

            return feature;
        }
        // ユーザ別利用時間の加算処理
        private LicTimeKeeper LTimeCounter(LicTimeKeeper tmpKeeper, TimeSpan tmpSpan, string LicType)
        {
            // The span is added to every slot whose feature name matches. The struct is passed by
            // value, so the caller gets the updated copy back and has to store it.
            if (LicType.Equals(LInfo[0].LicenseFeatureName, StringComparison.CurrentCultureIgnoreCase))
            {
                tmpKeeper.SpanLisenceName_1 = tmpKeeper.SpanLisenceName_1 + tmpSpan;
            }
            if (LicType.Equals(LInfo[1].LicenseFeatureName, StringComparison.CurrentCultureIgnoreCase))
            {
                tmpKeeper.SpanLisenceName_2 = tmpKeeper.SpanLisenceName_2 + tmpSpan;
            }
            if (LicType.Equals(LInfo[2].LicenseFeatureName, StringComparison.CurrentCultureIgnoreCase))
            {
                tmpKeeper.SpanLisenceName_3 = tmpKeeper.SpanLisenceName_3 + tmpSpan;
            }
            if (LicType.Equals(LInfo[3].LicenseFeatureName, StringComparison.CurrentCultureIgnoreCase))
            {
                tmpKeeper.SpanLisenceName_4 = tmpKeeper.SpanLisenceName_4 + tmpSpan;
            }
            if (LicType.Equals(LInfo[4].LicenseFeatureName, StringComparison.CurrentCultureIgnoreCase))
            {
                tmpKeeper.SpanLisenceName_5 = tmpKeeper.SpanLisenceName_5 + tmpSpan;
            }
            if (LicType.Equals(LInfo[5].LicenseFeatureName, StringComparison.CurrentCultureIgnoreCase))
            {
                tmpKeeper.SpanLisenceName_6 = tmpKeeper.SpanLisenceName_6 + tmpSpan;
            }
            return tmpKeeper;
        }
        //------------------------------------------------
        //  概要     ： 削除有効フラグの取得（何行貼り付けていないか出す
        //------------------------------------------------
        private int GetDelLicenseNum()
        {
            // Counts the kinds with no licenses, which gives the number of chart series to leave
            // unnamed. Kind 1 is tested with == 0 and kinds 2–6 with < 1; the inputs hold whole
            // numbers, so both tests mean zero.
            int cnt = 0;
            if (numLicName_1.Value == 0)
            {
                cnt++;
            }

            if (numLicName_2.Value < 1)
            {
                cnt++;
            }

            if (numLicName_3.Value < 1)
            {
                cnt++;
            }

            if (numLicName_4.Value < 1)
            {
                cnt++;
            }

            if (numLicName_5.Value < 1)
            {
                cnt++;
            }

            if (numLicName_6.Value < 1)
            {
                cnt++;
            }

            return cnt;
        }
        /// <summary>
        /// 指定行の最終行を返却する
        /// </summary>
        /// <param name="sheet">対象Sheet</param>
        /// <returns>指定行の最終行</returns>
        private int DelNoneLicRecRows(ref Excel.Worksheet sheet)
        {
            // Deletes rows 7 down to 3 for kinds 6 down to 2 when their count is zero. Working
            // bottom-up keeps each row number pointing at its own kind. Returns 7 minus the rows
            // deleted, which is the last kind row left. Example: kinds 3 and 5 at zero delete rows
            // 6 and 4 and return 5.
            Excel.Range range = sheet.get_Range("A1", Type.Missing);
            int cnt = 0;
            if (numLicName_6.Value == 0)
            {
                range = sheet.get_Range("A" + 7, Type.Missing);
                range.EntireRow.Delete(1);
                cnt++;
            }

            if (numLicName_5.Value == 0)
            {
                range = sheet.get_Range("A" + 6, Type.Missing);
                range.EntireRow.Delete(1);
                cnt++;
            }

            if (numLicName_4.Value == 0)
            {
                range = sheet.get_Range("A" + 5, Type.Missing);
                range.EntireRow.Delete(1);
                cnt++;
            }

            if (numLicName_3.Value == 0)
            {
                range = sheet.get_Range("A" + 4, Type.Missing);
                range.EntireRow.Delete(1);
                cnt++;
            }

            if (numLicName_2.Value == 0)
            {
                range = sheet.get_Range("A" + 3, Type.Missing);
                range.EntireRow.Delete(1);
                cnt++;
            }

            int vCnt = 0;

            switch (cnt)
            {
                case 5:
                    vCnt = 2;
                    break;
                case 4:
                    vCnt = 3;
                    break;
                case 3:
                    vCnt = 4;
                    break;
                case 2:
                    vCnt = 5;
                    break;
                case 1:
                    vCnt = 6;
                    break;
                case 0:
                    vCnt = 7;
                    break;
            }
            return vCnt;
        }

        private string DelNoneLicRecColumns(ref Excel.Worksheet sheet)
        {
            // Same as DelNoneLicRecRows but for columns: G down to C for kinds 6 down to 2.
            // Returns the letter of the last kind column left. Example: kinds 3 and 5 at zero
            // delete F and D and return E.
            Excel.Range range = sheet.get_Range("A1", Type.Missing);
            int cnt = 0;
            if (numLicName_6.Value == 0)
            {
                range = sheet.get_Range("G" + 1, Type.Missing);
                range.EntireColumn.Delete(1);
                cnt++;
            }

            if (numLicName_5.Value == 0)
            {
                range = sheet.get_Range("F" + 1, Type.Missing);
                range.EntireColumn.Delete(1);
                cnt++;
            }

            if (numLicName_4.Value == 0)
            {
                range = sheet.get_Range("E" + 1, Type.Missing);
                range.EntireColumn.Delete(1);
                cnt++;
            }

            if (numLicName_3.Value == 0)
            {
                range = sheet.get_Range("D" + 1, Type.Missing);
                range.EntireColumn.Delete(1);
                cnt++;
            }

            if (numLicName_2.Value == 0)
            {
                range = sheet.get_Range("C" + 1, Type.Missing);
                range.EntireColumn.Delete(1);
                cnt++;
            }

            string delNo = null;
            switch (cnt)
            {
                case 0:
                    delNo = "G";
                    break;
                case 1:
                    delNo = "F";
                    break;
                case 2:
                    delNo = "E";
                    break;
                case 3:
                    delNo = "D";
                    break;
                case 4:
                    delNo = "C";
                    break;
                case 5:
                    delNo = "B";
                    break;
            }
            return delNo;
        }

        private int GetNullRows(ref Excel.Worksheet sheet, int i, string clm)
        {
            // Counts the non-empty cells directly below row i in column clm, stopping at the first
            // empty one; row i itself must be filled. Example: rows 9–13 filled and row 14 empty,
            // with i = 9, gives 4. An empty row i gives −1.
            Excel.Range range = sheet.get_Range(clm + i, Type.Missing);
            int val = i;
            while (range.Value2 != null)
            {
                val = val + 1;
                range = sheet.get_Range(clm + val, Type.Missing);
            }
            return val - i - 1;
        }
        //------------------------------------------------
        //  概要     ： ブレークごとのカウンタクリア
        //------------------------------------------------
        private void CounterClear()
        {
            LC.LisenceName_1 = 0;
            LC.LisenceName_2 = 0;
            LC.LisenceName_3 = 0;
            LC.LisenceName_4 = 0;
            LC.LisenceName_5 = 0;
            LC.LisenceName_6 = 0;
        }

        #endregion

        #region " イベント "
        #region - ボタン押下でのチェック系処理 -

        #region - OKボタン押下でのチェック -
        /// <summary>入力チェック</summary>
        private bool checkStartSet()
        {
            // The checks run in this order and stop at the first failure, each showing its own
            // message: input path set, output folder set, both existing, date order, all four
            // times set, time order, and at least one weekday.
            if (tbxInputPath.Text == "")
            {
                MessageBox.Show(Properties.Resources.MSG_018, Program.APP_NAME);
                return false;
            }
            if (tbxOutputPath.Text == "")
            {
                MessageBox.Show(Properties.Resources.MSG_019, Program.APP_NAME);
                return false;
            }
            if (!File.Exists(tbxInputPath.Text))
            {
                MessageBox.Show(Properties.Resources.MSG_020, Program.APP_NAME);
                return false;
            }
            if (!Directory.Exists(tbxOutputPath.Text))
            {
                MessageBox.Show(Properties.Resources.MSG_021, Program.APP_NAME);
                return false;
            }
            //開始・限界期間のチェック
            if (!checkDateTerm(startDate))
            {
                return false;
            }

            //開始時間の設定が無い場合
            if (string.IsNullOrEmpty(this.cmbstrH.Text.Trim()) || string.IsNullOrEmpty(this.cmbstrM.Text.Trim()) ||
                string.IsNullOrEmpty(this.cmbendH.Text.Trim()) || string.IsNullOrEmpty(this.cmbendM.Text.Trim()))
            {
                MessageBox.Show(Properties.Resources.MSG_022, Program.APP_NAME);
                return false;
            }

            // Passing cmbstrH means a reversed range is fixed by setting the end time to the start
            // time, with the message shown.
            if (!checkTimeTerm(cmbstrH, true))
            {
                return false;
            }

            // At least one weekday is needed, because toWeekString builds the day filter from
            // these boxes.
            if (!checkSun.Checked && !checkMon.Checked && !checkTue.Checked && !checkWed.Checked &&
                !checkThu.Checked && !checkFri.Checked && !checkSat.Checked)
            {
                MessageBox.Show(Properties.Resources.MSG_023, Program.APP_NAME);
                return false;
            }
            return true;
        }
        /// <summary>週日</summary>
        /// <returns>文字化した週日</returns>
        private string toWeekString()
        {
            // Day names are joined without separators; for example Monday and Friday give
            // "MondayFriday". Callers test a day with Contains or IndexOf on DayOfWeek.ToString().
            string wk_str = string.Empty;
            if (checkSun.Checked)
            {
                wk_str = wk_str + "Sunday";
            }

            if (checkMon.Checked)
            {
                wk_str = wk_str + "Monday";
            }

            if (checkTue.Checked)
            {
                wk_str = wk_str + "Tuesday";
            }

            if (checkWed.Checked)
            {
                wk_str = wk_str + "Wednesday";
            }

            if (checkThu.Checked)
            {
                wk_str = wk_str + "Thursday";
            }

            if (checkFri.Checked)
            {
                wk_str = wk_str + "Friday";
            }

            if (checkSat.Checked)
            {
                wk_str = wk_str + "Saturday";
            }

            return wk_str;
        }
        /// <summary>日付文字列を整形して返却</summary>
        private string ChangeDateGraph(string sDate)
        {
            // Parses the date text with the current culture and writes it as yyyy/MM/dd, where '/'
            // stands for the culture's date separator. Text that does not parse returns "", which
            // the callers treat as having no date.
            DateTime dtBuf = DateTime.Now;
            if (DateTime.TryParse(sDate, out dtBuf))
            {
                return dtBuf.ToString("yyyy/MM/dd");
            }
            return "";
        }
        #endregion
        #endregion

        #region - INIファイル読み込み -
        /// <summary>INIファイルから読込を行う</summary>
        /// <param name="iniPath">INIファイルのパス</param>
        private void ReadIniInf(string iniPath)
        {
            // Restores the form from section InputValue. The log path is restored only into an
            // empty box and never from the module folder. Times outside 0–23 or 0–59 are ignored,
            // and a minute of 0 is shown as "00".
            string strBuf = string.Empty;
            // The buffer size cuts any value longer than 255 characters.
            StringBuilder sb = new StringBuilder(256);

            if (tbxInputPath.Text == "")
            {
                // A saved path that points into the module folder is dropped, the same rule that
                // btnInput_Click applies.
                GetPrivateProfileString("InputValue", "LogFilePath", "", sb, (uint)sb.Capacity, iniPath);
                strBuf = sb.ToString();
                if (!string.IsNullOrEmpty(strBuf) && Path.GetDirectoryName(strBuf).Equals(this.modulePath))
                {
                    strBuf = string.Empty;
                }

                tbxInputPath.Text = strBuf;
            }
            GetPrivateProfileString("InputValue", "OutputFolder", "", sb, (uint)sb.Capacity, iniPath);
            strBuf = sb.ToString();
            tbxOutputPath.Text = strBuf;
            GetPrivateProfileString("InputValue", "DateStart", "", sb, (uint)sb.Capacity, iniPath);
            strBuf = sb.ToString();
            // ConvertDate falls back to the current date when the text is missing or does not
            // parse.
            startDate.Value = ConvertDate(strBuf);
            GetPrivateProfileString("InputValue", "DateEnd", "", sb, (uint)sb.Capacity, iniPath);
            strBuf = sb.ToString();
            EndDate.Value = ConvertDate(strBuf);
            GetPrivateProfileString("InputValue", "Sun", "", sb, (uint)sb.Capacity, iniPath);
            strBuf = sb.ToString();
            // Only "1" checks a box. Nothing here unchecks one, so any other value leaves the box
            // as it is.
            if (strBuf == "1")
            {
                checkSun.Checked = true;
            }
            GetPrivateProfileString("InputValue", "Mon", "", sb, (uint)sb.Capacity, iniPath);
            strBuf = sb.ToString();
            if (strBuf == "1")
            {
                checkMon.Checked = true;
            }
            GetPrivateProfileString("InputValue", "Tue", "", sb, (uint)sb.Capacity, iniPath);
            strBuf = sb.ToString();
            if (strBuf == "1")
            {
                checkTue.Checked = true;
            }
            GetPrivateProfileString("InputValue", "Wed", "", sb, (uint)sb.Capacity, iniPath);
            strBuf = sb.ToString();
            if (strBuf == "1")
            {
                checkWed.Checked = true;
            }
            GetPrivateProfileString("InputValue", "Thu", "", sb, (uint)sb.Capacity, iniPath);
            strBuf = sb.ToString();
            if (strBuf == "1")
            {
                checkThu.Checked = true;
            }
            GetPrivateProfileString("InputValue", "Fri", "", sb, (uint)sb.Capacity, iniPath);
            strBuf = sb.ToString();
            if (strBuf == "1")
            {
                checkFri.Checked = true;
            }
            GetPrivateProfileString("InputValue", "Sat", "", sb, (uint)sb.Capacity, iniPath);
            strBuf = sb.ToString();
            if (strBuf == "1")
            {
                checkSat.Checked = true;
            }
            GetPrivateProfileString("InputValue", "StartHour", "", sb, (uint)sb.Capacity, iniPath);
            strBuf = sb.ToString();
            if (!string.IsNullOrEmpty(strBuf) && IsTimeByKind(TimeKind.Hour, strBuf, false))
            {
                // Int32.Parse followed by ToString strips leading zeros, so "09" becomes "9".
                cmbstrH.Text = Int32.Parse(strBuf).ToString();
            }
            GetPrivateProfileString("InputValue", "StartMin", "", sb, (uint)sb.Capacity, iniPath);
            strBuf = sb.ToString();
            if (!string.IsNullOrEmpty(strBuf) && IsTimeByKind(TimeKind.Minutes, strBuf, false))
            {
                string wkStr = Int32.Parse(strBuf).ToString();
                cmbstrM.Text = (wkStr.Equals("0") ? "00" : wkStr);
            }
            GetPrivateProfileString("InputValue", "FinishHour", "", sb, (uint)sb.Capacity, iniPath);
            strBuf = sb.ToString();
            if (!string.IsNullOrEmpty(strBuf) && IsTimeByKind(TimeKind.Hour, strBuf, false))
            {
                cmbendH.Text = Int32.Parse(strBuf).ToString();
            }
            GetPrivateProfileString("InputValue", "FinishMin", "", sb, (uint)sb.Capacity, iniPath);
            strBuf = sb.ToString();
            if (!string.IsNullOrEmpty(strBuf) && IsTimeByKind(TimeKind.Minutes, strBuf, false))
            {
                string wkStr = Int32.Parse(strBuf).ToString();
                cmbendM.Text = (wkStr.Equals("0") ? "00" : wkStr);
            }
            GetPrivateProfileString("InputValue", "Ranking", "", sb, (uint)sb.Capacity, iniPath);
            strBuf = sb.ToString();
            numRank.Text = (string.IsNullOrEmpty(strBuf) ? "0" : strBuf);
            GetPrivateProfileString("InputValue", "Lic_LicenseName_1", "", sb, (uint)sb.Capacity, iniPath);
            strBuf = sb.ToString();
            // Kind 1 falls back to 1 when the value is missing or 0, matching its input's minimum
            // of 1.
            numLicName_1.Text = (string.IsNullOrEmpty(strBuf) || strBuf.Equals("0") ? "1" : strBuf);
            GetPrivateProfileString("InputValue", "Lic_LicenseName_2", "", sb, (uint)sb.Capacity, iniPath);
            strBuf = sb.ToString();
            // Kinds 2-6 are set through Value: under Mono the first Text set on a NumericUpDown
            // still at its initial 0 is not taken into Value.
            numLicName_2.Value = decimal.Parse(string.IsNullOrEmpty(strBuf) ? "0" : strBuf);
            GetPrivateProfileString("InputValue", "Lic_LicenseName_3", "", sb, (uint)sb.Capacity, iniPath);
            strBuf = sb.ToString();
            numLicName_3.Value = decimal.Parse(string.IsNullOrEmpty(strBuf) ? "0" : strBuf);
            GetPrivateProfileString("InputValue", "Lic_LicenseName_4", "", sb, (uint)sb.Capacity, iniPath);
            strBuf = sb.ToString();
            numLicName_4.Value = decimal.Parse(string.IsNullOrEmpty(strBuf) ? "0" : strBuf);
            GetPrivateProfileString("InputValue", "Lic_LicenseName_5", "", sb, (uint)sb.Capacity, iniPath);
            strBuf = sb.ToString();
            numLicName_5.Value = decimal.Parse(string.IsNullOrEmpty(strBuf) ? "0" : strBuf);
            GetPrivateProfileString("InputValue", "Lic_LicenseName_6", "", sb, (uint)sb.Capacity, iniPath);
            strBuf = sb.ToString();
            numLicName_6.Value = decimal.Parse(string.IsNullOrEmpty(strBuf) ? "0" : strBuf);
        }

        /// <summary>INIファイルからライセンス情報の読込みを行う。</summary>
        /// <param name="iniPath">INIファイルのパス</param>
        private void ReadLicenseInf(string iniPath)
        {
            // Reads each slot's display name, feature name and separator from section
            // SettingLicenseInfo. Missing keys give empty strings, so after this call SeparateChar
            // is never null, and an unset slot takes the no-separator path in checkLinePattern.
            string strBuf = string.Empty;
            StringBuilder sb = new StringBuilder(256);

            //ライセンス名称１の取得
            GetPrivateProfileString(@"SettingLicenseInfo", @"LicenseName_1", "", sb, (uint)sb.Capacity, iniPath);
            strBuf = sb.ToString();
            lbl_LicenseName_1.Text = strBuf;
            // The display name goes both to the form label and into the slot.
            LInfo[0].LicenseName = strBuf;

            //ライセンス名称２の取得
            GetPrivateProfileString(@"SettingLicenseInfo", @"LicenseName_2", "", sb, (uint)sb.Capacity, iniPath);
            strBuf = sb.ToString();
            lbl_LicenseName_2.Text = strBuf;
            LInfo[1].LicenseName = strBuf;

            //ライセンス名称３の取得
            GetPrivateProfileString(@"SettingLicenseInfo", @"LicenseName_3", "", sb, (uint)sb.Capacity, iniPath);
            strBuf = sb.ToString();
            lbl_LicenseName_3.Text = strBuf;
            LInfo[2].LicenseName = strBuf;

            //ライセンス名称４の取得
            GetPrivateProfileString(@"SettingLicenseInfo", @"LicenseName_4", "", sb, (uint)sb.Capacity, iniPath);
            strBuf = sb.ToString();
            lbl_LicenseName_4.Text = strBuf;
            LInfo[3].LicenseName = strBuf;

            //ライセンス名称５の取得
            GetPrivateProfileString(@"SettingLicenseInfo", @"LicenseName_5", "", sb, (uint)sb.Capacity, iniPath);
            strBuf = sb.ToString();
            lbl_LicenseName_5.Text = strBuf;
            LInfo[4].LicenseName = strBuf;

            //ライセンス名称６の取得
            GetPrivateProfileString(@"SettingLicenseInfo", @"LicenseName_6", "", sb, (uint)sb.Capacity, iniPath);
            strBuf = sb.ToString();
            lbl_LicenseName_6.Text = strBuf;
            LInfo[5].LicenseName = strBuf;

            //ライセンス名称１の特徴名の取得
            GetPrivateProfileString(@"SettingLicenseInfo", @"FeatureName_1", "", sb, (uint)sb.Capacity, iniPath);
            strBuf = sb.ToString();
            LInfo[0].LicenseFeatureName = strBuf;
            //ライセンス名称２の特徴名の取得
            GetPrivateProfileString(@"SettingLicenseInfo", @"FeatureName_2", "", sb, (uint)sb.Capacity, iniPath);
            strBuf = sb.ToString();
            LInfo[1].LicenseFeatureName = strBuf;
            //ライセンス名称３の特徴名の取得
            GetPrivateProfileString(@"SettingLicenseInfo", @"FeatureName_3", "", sb, (uint)sb.Capacity, iniPath);
            strBuf = sb.ToString();
            LInfo[2].LicenseFeatureName = strBuf;
            //ライセンス名称４の特徴名の取得
            GetPrivateProfileString(@"SettingLicenseInfo", @"FeatureName_4", "", sb, (uint)sb.Capacity, iniPath);
            strBuf = sb.ToString();
            LInfo[3].LicenseFeatureName = strBuf;
            //ライセンス名称５の特徴名の取得
            GetPrivateProfileString(@"SettingLicenseInfo", @"FeatureName_5", "", sb, (uint)sb.Capacity, iniPath);
            strBuf = sb.ToString();
            LInfo[4].LicenseFeatureName = strBuf;
            //ライセンス名称６の特徴名の取得
            GetPrivateProfileString(@"SettingLicenseInfo", @"FeatureName_6", "", sb, (uint)sb.Capacity, iniPath);
            strBuf = sb.ToString();
            LInfo[5].LicenseFeatureName = strBuf;

            //ライセンス名称１の特徴分類子の取得
            GetPrivateProfileString(@"SettingLicenseInfo", @"SeparateChar_1", "", sb, (uint)sb.Capacity, iniPath);
            strBuf = sb.ToString();
            LInfo[0].SeparateChar = strBuf;
            //ライセンス名称２の特徴分類子の取得
            GetPrivateProfileString(@"SettingLicenseInfo", @"SeparateChar_2", "", sb, (uint)sb.Capacity, iniPath);
            strBuf = sb.ToString();
            LInfo[1].SeparateChar = strBuf;
            //ライセンス名称３の特徴分類子の取得
            GetPrivateProfileString(@"SettingLicenseInfo", @"SeparateChar_3", "", sb, (uint)sb.Capacity, iniPath);
            strBuf = sb.ToString();
            LInfo[2].SeparateChar = strBuf;
            //ライセンス名称４の特徴分類子の取得
            GetPrivateProfileString(@"SettingLicenseInfo", @"SeparateChar_4", "", sb, (uint)sb.Capacity, iniPath);
            strBuf = sb.ToString();
            LInfo[3].SeparateChar = strBuf;
            //ライセンス名称５の特徴分類子の取得
            GetPrivateProfileString(@"SettingLicenseInfo", @"SeparateChar_5", "", sb, (uint)sb.Capacity, iniPath);
            strBuf = sb.ToString();
            LInfo[4].SeparateChar = strBuf;
            //ライセンス名称６の特徴分類子の取得
            GetPrivateProfileString(@"SettingLicenseInfo", @"SeparateChar_6", "", sb, (uint)sb.Capacity, iniPath);
            strBuf = sb.ToString();
            LInfo[5].SeparateChar = strBuf;
        }

        private DateTime ConvertDate(string sValue)
        {
            // Empty or unparseable text gives the current date and time.
            DateTime dtTmp = DateTime.Now;
            if (string.IsNullOrEmpty(sValue))
            {
                return dtTmp;
            }
            if (DateTime.TryParse(sValue, out dtTmp))
            {
                return dtTmp;
            }
            return DateTime.Now;
        }
        #endregion

        #region - INIファイル書込み -
        /// <summary>INIファイルへの書込みを行う</summary>
        /// <param name="iniPath">INIファイルのパス</param>
        private void WriteIniInf(string iniPath)
        {
            string strBuf = null;

            // Writes back the keys that ReadIniInf reads. Dates are written as the pickers'
            // short-format text and read back with DateTime.TryParse under the same culture.
            strBuf = tbxInputPath.Text;
            WritePrivateProfileString("InputValue", "LogFilePath", strBuf, iniPath);
            strBuf = tbxOutputPath.Text;
            WritePrivateProfileString("InputValue", "OutputFolder", strBuf, iniPath);
            strBuf = startDate.Text;
            WritePrivateProfileString("InputValue", "DateStart", strBuf, iniPath);
            strBuf = EndDate.Text;
            WritePrivateProfileString("InputValue", "DateEnd", strBuf, iniPath);
            // Weekdays are stored as "1" or "0".
            if (checkSun.Checked)
            {
                strBuf = "1";
                WritePrivateProfileString("InputValue", "Sun", strBuf, iniPath);
            }
            else
            {
                strBuf = "0";
                WritePrivateProfileString("InputValue", "Sun", strBuf, iniPath);
            }
            if (checkMon.Checked)
            {
                strBuf = "1";
                WritePrivateProfileString("InputValue", "Mon", strBuf, iniPath);
            }
            else
            {
                strBuf = "0";
                WritePrivateProfileString("InputValue", "Mon", strBuf, iniPath);
            }
            if (checkTue.Checked)
            {
                strBuf = "1";
                WritePrivateProfileString("InputValue", "Tue", strBuf, iniPath);
            }
            else
            {
                strBuf = "0";
                WritePrivateProfileString("InputValue", "Tue", strBuf, iniPath);
            }
            if (checkWed.Checked)
            {
                strBuf = "1";
                WritePrivateProfileString("InputValue", "Wed", strBuf, iniPath);
            }
            else
            {
                strBuf = "0";
                WritePrivateProfileString("InputValue", "Wed", strBuf, iniPath);
            }
            if (checkThu.Checked)
            {
                strBuf = "1";
                WritePrivateProfileString("InputValue", "Thu", strBuf, iniPath);
            }
            else
            {
                strBuf = "0";
                WritePrivateProfileString("InputValue", "Thu", strBuf, iniPath);
            }
            if (checkFri.Checked)
            {
                strBuf = "1";
                WritePrivateProfileString("InputValue", "Fri", strBuf, iniPath);
            }
            else
            {
                strBuf = "0";
                WritePrivateProfileString("InputValue", "Fri", strBuf, iniPath);
            }
            if (checkSat.Checked)
            {
                strBuf = "1";
                WritePrivateProfileString("InputValue", "Sat", strBuf, iniPath);
            }
            else
            {
                strBuf = "0";
                WritePrivateProfileString("InputValue", "Sat", strBuf, iniPath);
            }
            strBuf = cmbstrH.Text;
            WritePrivateProfileString("InputValue", "StartHour", strBuf, iniPath);
            strBuf = cmbstrM.Text;
            WritePrivateProfileString("InputValue", "StartMin", strBuf, iniPath);
            strBuf = cmbendH.Text;
            WritePrivateProfileString("InputValue", "FinishHour", strBuf, iniPath);
            strBuf = cmbendM.Text;
            WritePrivateProfileString("InputValue", "FinishMin", strBuf, iniPath);
            // numRank and the license counts are written as the inputs' text.
            strBuf = numRank.Text;
            WritePrivateProfileString("InputValue", "Ranking", strBuf, iniPath);
            strBuf = numLicName_1.Text;
            WritePrivateProfileString("InputValue", "Lic_LicenseName_1", strBuf, iniPath);
            strBuf = numLicName_2.Text;
            WritePrivateProfileString("InputValue", "Lic_LicenseName_2", strBuf, iniPath);
            strBuf = numLicName_3.Text;
            WritePrivateProfileString("InputValue", "Lic_LicenseName_3", strBuf, iniPath);
            strBuf = numLicName_4.Text;
            WritePrivateProfileString("InputValue", "Lic_LicenseName_4", strBuf, iniPath);
            strBuf = numLicName_5.Text;
            WritePrivateProfileString("InputValue", "Lic_LicenseName_5", strBuf, iniPath);
            strBuf = numLicName_6.Text;
            WritePrivateProfileString("InputValue", "Lic_LicenseName_6", strBuf, iniPath);
        }
        #endregion

        private void SortLicTime(ref string[,] LicArr)
        {
            // Sorts rows by column 1, parsed as decimal, largest first. Each swap of an
            // out-of-order neighbouring pair resets the index to −1, so the scan restarts at the
            // top until a full pass swaps nothing; equal values keep their order. Example: 2, 5, 3
            // → 5, 2, 3 → 5, 3, 2.
            for (int intLy = 0; intLy < LicArr.GetUpperBound(0); intLy++)
            {
                string wB = LicArr[intLy, 0];
                decimal wB2 = decimal.Parse(LicArr[intLy, 1]);
                string wA = LicArr[intLy + 1, 0];
                decimal wA2 = decimal.Parse(LicArr[intLy + 1, 1]);

                if (wB2 < wA2)
                {
                    LicArr[intLy, 0] = wA;
                    // Swapped values are written back through decimal.ToString.
                    LicArr[intLy, 1] = wA2.ToString();
                    LicArr[intLy + 1, 0] = wB;
                    LicArr[intLy + 1, 1] = wB2.ToString();
                    intLy = -1;
                }
            }
        }

        private int WriteRank(ref Excel.Worksheet sheet, string[,] LicList, int nRow, string Name)
        {
            // Writes one ranking block: a header at nRow + 1 with rank rows below it. After
            // numRank rows it writes an "etc" row with the remaining hours and 100 minus the
            // listed percentages, then stops. It also stops once the listed percentages reach 100
            // and every hour is listed. It returns one less than the last row written, so the
            // caller's + 2 leaves one blank row. Example: nRow 0, numRank 5, 7 users gives the
            // header in row 1, ranks in rows 2–6, "etc" in row 7, and returns 6.
            int fx = 0;
            // numRank sets how many users are listed before the 'etc' row.
            int iRank = (int)numRank.Value;
            decimal total = 0;
            sheet.Cells[nRow + 1, 1] = Properties.Resources.sheet5_Cell1;
            sheet.Cells[nRow + 1, 2] = Properties.Resources.sheet5_Cell2;
            sheet.Cells[nRow + 1, 3] = Name + Properties.Resources.sheet5_Cell3;
            sheet.Cells[nRow + 1, 4] = Name + Properties.Resources.sheet5_Cell4;

            fx = 0;
            // total is the sum of every user's hours for this kind and the base for each share.
            while (fx <= LicList.GetUpperBound(0))
            {
                total = decimal.Parse(LicList[fx, 1]) + total;
                fx++;
            }

            // ライセンス名称別の利用人数表作成処理
            decimal prev_total = 0;
            decimal w_total = 0;

            fx = 0;
            while (fx <= LicList.GetUpperBound(0))
            {
                // Example: 40 h in total, with five users listed holding 30 h and shares that sum
                // to 75. The 'etc' row then shows 10 and 25. If no share above 0 was listed, it
                // shows 0.
                if (fx >= iRank)
                {
                    sheet.Cells[nRow + fx + 2, 1] = Properties.Resources.sheet5_Cell5;
                    sheet.Cells[nRow + fx + 2, 2] = "etc";
                    sheet.Cells[nRow + fx + 2, 3] = total - prev_total;
                    if (w_total > 0)
                    {
                        sheet.Cells[nRow + fx + 2, 4] = 100 - w_total;
                    }
                    else
                    {
                        sheet.Cells[nRow + fx + 2, 4] = 0;
                    }
                    // Together with fx, nRow++ makes the return value one row above the 'etc' row.
                    nRow++;
                    break;
                }

                sheet.Cells[nRow + fx + 2, 1] = (fx + 1).ToString() + Properties.Resources.sheet5_Cell6;
                sheet.Cells[nRow + fx + 2, 2] = LicList[fx, 0];
                sheet.Cells[nRow + fx + 2, 3] = LicList[fx, 1];

                prev_total += decimal.Parse(LicList[fx, 1]);
                decimal per_tmp = decimal.Parse(LicList[fx, 1]);
                // With total 0 the share stays at the user's raw hours, which are then 0.
                if (total > 0)
                {
                    per_tmp = per_tmp / total * 100;
                    per_tmp = Math.Round(per_tmp, 1, MidpointRounding.AwayFromZero);
                }

                sheet.Cells[nRow + fx + 2, 4] = per_tmp.ToString();
                w_total += per_tmp;

                // Once the rounded shares reach 100 and every hour is listed, the users left have
                // none, and the block ends without an "etc" row.
                if (w_total >= 100 && prev_total >= total)
                {
                    // Here nRow++ makes the return value one row above the last rank row.
                    nRow++;
                    break;
                }

                fx++;
            }
            // Without a break, fx equals the number of users listed, and the result still points
            // one row above the last row written.
            nRow = nRow + fx;

            return nRow;
        }

        #region " チェック処理 "

        //------------------------------------------------
        //  概要     ： ログファイルパスの取得
        //------------------------------------------------
        private string GetSnlLog()
        {
            String rt = "";
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(LOG_REG_SUBKEY_NAME);
            if (regKey != null)
            {
                rt = (string)regKey.GetValue(LOG_REG_KEY_NAME, "");
                regKey.Close();
            }
            return rt;
        }
        #endregion

        #region " イベント操作処理 "

        #region - 押下関係処理 -
        //------------------------------------------------
        //  概要     ： Inputボタン押下処理
        //             ログパスを取得
        //------------------------------------------------
        private void btnInput_Click(object sender, EventArgs e)
        {
            // Accepts one existing .log file outside the module folder into tbxInputPath.
            using (OpenFileDialog ofDialog = new OpenFileDialog())
            {
                ofDialog.Filter = Properties.Resources.filter1 + "(*.log)|*.log";
                ofDialog.Multiselect = false;
                ofDialog.RestoreDirectory = true;
                ofDialog.CheckFileExists = true;
                ofDialog.CheckPathExists = true;

                if (ofDialog.ShowDialog() == DialogResult.OK)
                {
                    string fileNameBuf = ofDialog.FileName;

                    //アプリケーションフォルダに格納されているファイルは選択できないようにする
                    if (Path.GetDirectoryName(fileNameBuf).Equals(this.modulePath))
                    {
                        // That folder holds the working copy that btnOK_Click writes, so a log
                        // there would be copied onto itself.
                        MessageBox.Show(Properties.Resources.MSG_024, Program.APP_NAME);
                        return;
                    }
                    else if (Path.GetExtension(fileNameBuf).ToLower().Equals(".log"))
                    {
                        // The extension is checked again because a name typed into the dialog is
                        // not held to the filter.
                        tbxInputPath.Text = fileNameBuf;
                    }
                    else
                    {
                        MessageBox.Show(Properties.Resources.MSG_025, Program.APP_NAME);
                    }
                }
            }
        }
        //------------------------------------------------
        //  概要     ： Outputボタン押下処理
        //             出力ファイルパス取得
        //------------------------------------------------
        private void btnOutput_Click(object sender, EventArgs e)
        {
            // The chosen folder is only shown here; checkStartSet checks that it exists when OK is
            // pressed.
            using (FolderBrowserDialog folderDialog = new FolderBrowserDialog())
            {
                if (folderDialog.ShowDialog() == DialogResult.OK)
                {
                    string dirNameBuf = folderDialog.SelectedPath;
                    tbxOutputPath.Text = dirNameBuf;
                }
            }
        }
        //------------------------------------------------
        //  概要     ： Cancelボタン押下処理
        //             終了
        //------------------------------------------------
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>日付選択時の期間チェック</summary>
        private void dateTimePicker_CloseUp(object sender, EventArgs e)
        {
            // Runs when a picker's calendar closes. A date changed without opening the calendar is
            // checked only by checkStartSet.
            this.checkDateTerm((DateTimePicker)sender);
        }
        /// <summary>コンボボックス変更時の時刻チェック</summary>
        private void cmbHM_SelectedValueChanged(object sender, EventArgs e)
        {
            // Until the constructor finishes, the check runs silently so that loading saved times
            // never shows a message; it still corrects a reversed range.
            if (this.initFlg)
            {
                this.checkTimeTerm((ComboBox)sender, true);
            }
            else
            {
                this.checkTimeTerm((ComboBox)sender, false);
            }
        }
        /// <summary>ボタン押下処理 バージョン情報表示</summary>
        private void btnVersion_Click(object sender, EventArgs e)
        {
            // LicenseChecker runs again for the assembly's folder so that its LicensedFrom and
            // LicensedTo values can be shown.
            string asmblyDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            // 認証チェックを行う
            LicenseChecker authorization = new LicenseChecker(asmblyDir);
            authorization.Validate();

            VersionDispMenu verDispMenu = new VersionDispMenu(authorization.LicensedFrom, authorization.LicensedTo);
            verDispMenu.ShowDialog();
        }


        /// <summary>
        /// ボタン押下処理 言語設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLanguage_Click(object sender, EventArgs e)
        {
            // The language dialog is modal and is disposed as soon as it closes.
            frmLanguage lang = new frmLanguage();
            lang.ShowDialog();
            lang.Dispose();
        }
        /// <summary>時間項目検証イベント</summary>
        /// <param name="sender">対象の時間項目文字列項目</param>
        /// <param name="e">イベントパラメータ</param>
        private void cmbH_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string inputVal = ((ComboBox)sender).Text;

            if (!IsTimeByKind(TimeKind.Hour, inputVal, true))
            {
                // The form's AutoValidate is EnableAllowFocusChange, so focus may leave even when
                // Cancel is set; the combo is therefore made active again explicitly.
                e.Cancel = true;
                this.ActiveControl = (ComboBox)sender;
            }
            return;
        }
        /// <summary>時間項目検証イベント</summary>
        /// <param name="sender">対象の時間項目文字列項目</param>
        /// <param name="e">イベントパラメータ</param>
        private void cmbM_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string inputVal = ((ComboBox)sender).Text;

            if (!IsTimeByKind(TimeKind.Minutes, inputVal, true))
            {
                // As with the hour combos, focus is set back to the combo that holds the bad
                // value.
                e.Cancel = true;
                this.ActiveControl = (ComboBox)sender;
            }
            return;
        }
        /// <summary>時、分の入力チェック各項目挿入用</summary>
        /// <param name="timeKind">対象の時、分項目</param>
        /// <param name="inputVal">入力された文字列項目</param>
        /// <param name="showErrorMessage">エラーメッセージ表示のon off</param>
        /// <returns>検証結果がエラーならFalse</returns>
        private bool IsTimeByKind(TimeKind timeKind, string inputVal, bool showErrorMessage)
        {
            // Blank text counts as valid here, because checkStartSet and checkTimeTerm handle
            // missing times. Otherwise only integers 0–23 for hours or 0–59 for minutes pass, so
            // "07" passes while "7.5", or "60" as minutes, fails.
            int maxTime = 0;
            string errMessage = string.Empty;
            // 前後の空白を除外
            inputVal = inputVal.Trim();

            if (string.IsNullOrEmpty(inputVal))
            {
                return true;
            }

            // 検索期間時の入力値による最大時の取得
            if (timeKind == TimeKind.Hour)
            {
                // 23時間
                maxTime = 23;
                // 時間の許容範囲は0-23です。
                errMessage = Properties.Resources.MSG_026;
            }
            else
            {
                // 59分
                maxTime = 59;
                // 時間の許容範囲は0-59です。
                errMessage = Properties.Resources.MSG_027;
            }

            int resultNum;
            if (int.TryParse(inputVal, out resultNum))
            {
                // 入力結果のエラーチェック
                if (resultNum >= 0 && resultNum <= maxTime)
                {
                    return true;
                }
            }

            if (showErrorMessage)
            {
                MessageBox.Show(errMessage, Program.APP_NAME);
            }
            return false;
        }
        /// <summary>日付項目検証イベント</summary>
        /// <param name="picker"></param>
        /// <returns></returns>
        private bool checkDateTerm(DateTimePicker picker)
        {
            // Compares the full values of both pickers; equal dates pass.
            string message = string.Empty;
            if (picker == this.startDate)
            {
                // 開始日付が集計終了日付以降の値になっています。開始日付を集計終了日付より前にしてください。
                message = Properties.Resources.MSG_028;
            }
            else
            {
                // 集計終了日付が開始日付以前の値になっています。集計終了日付を開始日付より後にしてください。
                message = Properties.Resources.MSG_029;
            }

            // The ToString and Parse round trip drops fractions of a second before the comparison.
            DateTime stTime = DateTime.Parse(this.startDate.Value.ToString());
            DateTime edTime = DateTime.Parse(this.EndDate.Value.ToString());

            if (edTime < stTime)
            {
                MessageBox.Show(message, Program.APP_NAME);
                // The rejected picker takes the other picker's date, so start and end are equal.
                picker.Value = (picker == this.startDate) ? edTime : stTime;
                this.ActiveControl = picker;
                return false;
            }
            return true;
        }
        /// <summary>時刻項目検証イベント</summary>
        private bool checkTimeTerm(ComboBox cmbBox, bool showErrorMessage)
        {
            // A blank combo skips the check. Otherwise the start and end times are parsed as H:mm.
            // A reversed range is fixed by copying the changed side's time over the other side,
            // and equal times fail without any change.
            string message = string.Empty;
            bool isStart = false;

            if (string.IsNullOrEmpty(cmbstrH.Text.Trim()) || string.IsNullOrEmpty(cmbstrM.Text.Trim()) ||
                string.IsNullOrEmpty(cmbendH.Text.Trim()) || string.IsNullOrEmpty(cmbendM.Text.Trim()))
            {
                // 処理する値が無い場合はcheckをせずにreturn。
                return true;
            }

            if (cmbBox.Equals(this.cmbstrH) || cmbBox.Equals(this.cmbstrM))
            {
                isStart = true;
                // 開始時間が終了時刻以降の値になっています。開始時間を終了時時刻より前にしてください。
                message = Properties.Resources.MSG_030;
            }
            else
            {
                isStart = false;
                // 終了時刻が開始時間以前の値になっています。終了時刻を開始時時間より後にしてください。
                message = Properties.Resources.MSG_031;
            }

            DateTime stTime = DateTime.Parse(this.cmbstrH.Text.Trim() + ":" + this.cmbstrM.Text.Trim());
            DateTime edTime = DateTime.Parse(this.cmbendH.Text.Trim() + ":" + this.cmbendM.Text.Trim());

            if (edTime < stTime)
            {
                if (showErrorMessage)
                {
                    MessageBox.Show(message, Program.APP_NAME);
                    errChangeFlg = true;
                }
                if (isStart)
                {
                    // Setting the combo text can run this check again with equal times;
                    // errChangeFlg keeps that second run from showing its message.
                    this.cmbendH.Text = this.cmbstrH.Text.Trim();
                    this.cmbendM.Text = this.cmbstrM.Text.Trim();
                }
                else
                {
                    this.cmbstrH.Text = this.cmbendH.Text.Trim();
                    this.cmbstrM.Text = this.cmbendM.Text.Trim();
                }
                this.ActiveControl = cmbBox;
                return false;
            }
            else if (edTime == stTime)
            {
                if (showErrorMessage && !this.errChangeFlg)
                {
                    MessageBox.Show(Properties.Resources.MSG_045, Program.APP_NAME);
                }
                this.errChangeFlg = false;
                return false;
            }
            return true;
        }
        #endregion - 押下関係処理 -

        #region - ライセンス情報設定画面起動 -
        /// <summary>ライセンス情報設定画面起動イベント処理</summary>
        private void btnLisenceInfo_Click(object sender, EventArgs e)
        {
            //モジュールが格納されているパスの取得
            AppFolder appFolder = new AppFolder();
            // The folder is resolved again. Once the dialog closes, slot names, labels, feature
            // names and separators are reloaded from the ini file.
            this.modulePath = appFolder.CreateCommandFolder(AppFolder.SWATCommand.LicenseCounterforFNL);
            string modIniPath = this.modulePath + "\\FNLManager.ini";
            frm_SettingLisenceInfo settingLisenceInfoForm = new frm_SettingLisenceInfo();
            settingLisenceInfoForm.ShowDialog();

            if (File.Exists(modIniPath))
            {
                ReadLicenseInf(modIniPath);
            }
        }
        #endregion
        #endregion
        #endregion

        #region " 利用数管理クラス "
        /// <summary>日付毎のライセンス利用状況</summary>
        private class DateTimeLicenseState
        {
            /// <summary>
            /// Mode passed to every TimePart: 1 per day, 2 per hour, 3 per 15 minutes.
            /// </summary>
            private int _mode;
            /// <summary>
            /// One TimePart per date text, keyed by field 0 of a record.
            /// </summary>
            private Dictionary<string, TimePart> _dateList;

            /// <summary>
            /// Returns null for a date that has no records, rather than throwing.
            /// </summary>
            internal TimePart this[string dateString]
            {
                get
                {
                    if (_dateList.ContainsKey(dateString))
                    {
                        return _dateList[dateString];
                    }
                    return null;
                }
            }

            internal DateTimeLicenseState(int mode)
            {
                _mode = mode;
                _dateList = new Dictionary<string, TimePart>();
            }

            /// <summary>
            /// Hands a split record to its date's TimePart, creating that TimePart on first use.
            /// TimePart is a class, so the stored object is the one that gets updated.
            /// </summary>
            internal void SetLogData(string[] logData)
            {
                TimePart timePart = null;
                string dateKey = logData[0];
                if (_dateList.ContainsKey(dateKey))
                {
                    timePart = _dateList[dateKey];
                    timePart.SetLogData(logData);
                    _dateList[dateKey] = timePart;
                    return;
                }
                timePart = new TimePart(_mode);
                timePart.SetLogData(logData);
                _dateList.Add(dateKey, timePart);
            }
        }

        /// <summary>時刻毎のライセンス利用状況</summary>
        private class TimePart
        {
            private int _mode;
            private Dictionary<string, LicenseCount> _timeList;
            /// <summary>
            /// Last count seen for each license type on this date, carried into the bucket of the
            /// next record.
            /// </summary>
            private LicenseCount _preUseLicenseCount = new LicenseCount();

            internal TimePart(int mode)
            {
                _mode = mode;
                _timeList = new Dictionary<string, LicenseCount>();
            }

            internal LicenseCount this[string timeString]
            {
                get
                {
                    if (_timeList.ContainsKey(timeString))
                    {
                        return _timeList[timeString];
                    }
                    return null;
                }
            }

            /// <summary>
            /// Expects the seven-field record: date at 0, time at 1, type at 3 and count at 6. The
            /// bucket key is "00:00" per day, "HH:00" per hour, or the quarter's start "HH:mm";
            /// each bucket keeps the highest count per type.
            /// </summary>
            internal void SetLogData(string[] logData)
            {
                string timeStr = logData[1];
                string licType = logData[3];
                int licCount = int.Parse(logData[6]);
                int preCount = 0;
                string timeKey = string.Empty;
                DateTime logTime = DateTime.Parse(logData[0] + " " + timeStr);
                int minute = 0;

                if (_mode == 1)
                {
                    // 日付毎
                    timeKey = "00:00";
                }
                else if (_mode == 2)
                {
                    // 時間毎
                    timeKey = logTime.Hour.ToString().PadLeft(2, '0') + ":00";
                    // Off the full hour, the count left by the previous record was in effect from
                    // the start of the bucket, so the higher of the two counts is used. Example:
                    // the previous record left 3, and a record at 10:07 with count 2 gives bucket
                    // 10:00 the value 3.
                    if (logTime.Minute != 0 || logTime.Second != 0)
                    {
                        preCount = GetLCount(licType);
                        if (preCount > licCount)
                        {
                            licCount = preCount;
                        }
                    }
                }
                else if (_mode == 3)
                {
                    // 15分毎
                    minute = logTime.Minute;
                    // The minute is rounded down to its quarter: 37 gives 30, and 14 gives 0.
                    if (minute < 15)
                    {
                        minute = 0;
                    }
                    else if (minute < 30)
                    {
                        minute = 15;
                    }
                    else if (minute < 45)
                    {
                        minute = 30;
                    }
                    else
                    {
                        minute = 45;
                    }
                    timeKey = logTime.Hour.ToString().PadLeft(2, '0') + ":" + minute.ToString().PadLeft(2, '0');

                    // 区切り時刻ちょうどでない場合は直前の利用数も考慮する
                    if (logTime.Second != 0 || logTime.Minute % 15 != 0)
                    {
                        preCount = GetLCount(licType);
                        if (preCount > licCount)
                        {
                            licCount = preCount;
                        }
                    }
                }

                SetLicenseCount(timeKey, licType, licCount);
                // The record's raw count, not the raised one, becomes the previous count.
                SetPreLicenseCount(licType, int.Parse(logData[6]));
            }

            /// <summary>
            /// Type names are matched exactly, with case; any other type gives 0.
            /// </summary>
            private int GetLCount(string licType)
            {
                switch (licType)
                {
                    case "solidworks":
                        return _preUseLicenseCount.SolidWorksCount;
                    case "swofficepro":
                        return _preUseLicenseCount.SwOfficeCount;
                    case "swofficepremium":
                        return _preUseLicenseCount.SwPremCount;
                    case "cae_cwpro":
                        return _preUseLicenseCount.CosmosCount;
                    case "cae_cwadvpro":
                        return _preUseLicenseCount.CosmosProCount;
                    case "cae_cosmosfloworkspe":
                        return _preUseLicenseCount.FlowCount;
                    default:
                        return 0;
                }
            }

            /// <summary>
            /// Counts for other types are not stored.
            /// </summary>
            private void SetPreLicenseCount(string licType, int licCount)
            {
                switch (licType)
                {
                    case "solidworks":
                        _preUseLicenseCount.SolidWorksCount = licCount;
                        break;
                    case "swofficepro":
                        _preUseLicenseCount.SwOfficeCount = licCount;
                        break;
                    case "swofficepremium":
                        _preUseLicenseCount.SwPremCount = licCount;
                        break;
                    case "cae_cwpro":
                        _preUseLicenseCount.CosmosCount = licCount;
                        break;
                    case "cae_cwadvpro":
                        _preUseLicenseCount.CosmosProCount = licCount;
                        break;
                    case "cae_cosmosfloworkspe":
                        _preUseLicenseCount.FlowCount = licCount;
                        break;
                }
            }

            /// <summary>
            /// Keeps the highest count per type in the bucket. A new bucket is added even for an
            /// unknown type, with all its counts left at 0.
            /// </summary>
            private void SetLicenseCount(string key, string licType, int licCount)
            {
                bool isNew = false;
                LicenseCount count = null;
                if (_timeList.ContainsKey(key))
                {
                    count = _timeList[key];
                }
                else
                {
                    isNew = true;
                    count = new LicenseCount();
                }

                switch (licType)
                {
                    case "solidworks":
                        if (count.SolidWorksCount < licCount)
                        {
                            count.SolidWorksCount = licCount;
                        }
                        break;
                    case "swofficepro":
                        if (count.SwOfficeCount < licCount)
                        {
                            count.SwOfficeCount = licCount;
                        }
                        break;
                    case "swofficepremium":
                        if (count.SwPremCount < licCount)
                        {
                            count.SwPremCount = licCount;
                        }
                        break;
                    case "cae_cwpro":
                        if (count.CosmosCount < licCount)
                        {
                            count.CosmosCount = licCount;
                        }
                        break;
                    case "cae_cwadvpro":
                        if (count.CosmosProCount < licCount)
                        {
                            count.CosmosProCount = licCount;
                        }
                        break;
                    case "cae_cosmosfloworkspe":
                        if (count.FlowCount < licCount)
                        {
                            count.FlowCount = licCount;
                        }
                        break;
                }

                if (isNew)
                {
                    _timeList.Add(key, count);
                }
            }
        }

        /// <summary>ライセンス種別毎の利用数</summary>
        private class LicenseCount
        {
            /// <summary>
            /// Per-type counts, 0 until set.
            /// </summary>
            public int SolidWorksCount;
            public int SwOfficeCount;
            public int SwPremCount;
            public int CosmosCount;
            public int CosmosProCount;
            public int FlowCount;
        }
        #endregion
    }
}
