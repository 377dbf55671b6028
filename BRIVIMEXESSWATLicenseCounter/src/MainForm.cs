/*
 * Reads a license manager log, turns its checkout (OUT:) and check-in (IN:) lines into usage
 * entries, splits them into four license families, and writes each family to its own Excel
 * workbook. Clicking OK saves the form settings to an ini file and copies the log into the module
 * folder, optionally with a dated backup beside the source. BaseTask then parses that copy, using
 * checkLinePattern to turn each line into "time,direction,feature,user,host,", and fills
 * per-family lists and 8-column arrays. After outExcelMain, and for each family that has entries
 * and a recorded workbook path, CountPerTime runs first, then TotalWorkTime, then LicOverCounter.
 * SaveNewExcel creates an empty workbook and records its path in the matching family field, and
 * the lists and arrays are form fields that BaseTask rebuilds on each run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Management;
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;

namespace BRIVIMEX.ES.SWAT.LicenseCounter
{
    /// <summary>
    /// メインフォームクラス
    /// </summary>
    public partial class MainForm : Form
    {
        #region "定数定義"

        private const MidpointRounding MidR = System.MidpointRounding.AwayFromZero;

        // 定数定義
        private const string LOG_REG_SUBKEY_NAME = @"SOFTWARE\FLEXlm License Manager\SolidWorks SolidNetWork License Manager";
        private const string LOG_REG_KEY_NAME = "lmgrd_log_file";

        /// <summary>
        /// Log markers. OUT and IN are also written back as the direction field of each entry, so
        /// the pairing code can search for "OUT:," or "IN:," text.
        /// </summary>
        private const string TIMESTAMP = "TIMESTAMP";
        private const string OUT = "OUT:";
        private const string IN = "IN:";
        private const string DENIED = "DENIED:";

        // Excel 作成最大行
        private const int EXCEL_MAX_ROW = 65535;

        #endregion

        #region "API定義"

        // iniファイル読書きはAPIで行う
        [DllImport("kernel32.dll")]
        private static extern uint GetPrivateProfileString(
            string lpAppName,
            string lpKeyName,
            string lpDefault,
            StringBuilder lpReturnedString,
            uint nSize,
            string lpFileName);

        [DllImport("kernel32.dll")]
        private static extern uint WritePrivateProfileString(
            string lpAppName,
            string lpKeyName,
            string lpString,
            string lpFileName);

        #endregion

        #region Private Fields

        /// <summary>
        /// One list per license family, holding the entries LCounter returned. BaseTask clears and
        /// refills them, and btnOK_Click uses their Count to decide which families to process.
        /// </summary>
        private List<string> snListSW = new List<string>();     //ライセンス呼出ログ
        private List<string> snListSWPDM = new List<string>();     //ライセンス呼出ログ
        private List<string> snListSWCOMP = new List<string>();     //ライセンス呼出ログ
        private List<string> snListSWSIM = new List<string>();     //ライセンス呼出ログ
        /// <summary>
        /// Array copies of the matching lists, one row per entry. Columns 0–3 are date, time,
        /// direction and feature. Column 4 is user@host, 5 is user, 6 is host, and 7 is the seventh
        /// comma field of the entry.
        /// </summary>
        private string[,] LicenseArrSW = new string[0, 8];                     //ライセンス呼出ログ二次配列
        private string[,] LicenseArrSWPDM = new string[0, 8];                     //ライセンス呼出ログ二次配列
        private string[,] LicenseArrSWCOMP = new string[0, 8];                     //ライセンス呼出ログ二次配列
        private string[,] LicenseArrSWSIM = new string[0, 8];                     //ライセンス呼出ログ二次配列
        /// <summary>
        /// Workbook path for each family, set by SaveNewExcel from the category name. While a field
        /// is empty, btnOK_Click skips that family.
        /// </summary>
        private string outPathSW = string.Empty;
        private string outPathSWPDM = string.Empty;
        private string outPathSWCOMP = string.Empty;
        private string outPathSWSIM = string.Empty;
        /// <summary>
        /// Folder returned by AppFolder for this command. It holds the ini file and the working
        /// copy of the log.
        /// </summary>
        private string modulePath = string.Empty;


        // Category:CAD
        private string[] licenseList = new string[] {
                                    "solidworks", 
                                    "swofficepro", "swofficepremium", "swofficepremium_cwpro", "swofficepremium_cwadvpro",       
                                    "swepdm_cadeditor" , "swepdm_cadeditorandweb" , "swepdm_contributor", "swepdm_contributorandweb" , "swepdm_viewer" ,
                                    "swpdmstd_cadeditor" , "swpdmstd_contributor" , "swpdmstd_viewer" ,
                                    "swcomposer", "swcomposer_check", "swcomposer_pathplanning", "swcomposer_sync" ,"swcomposer_syncenterprise" , "swcomposer_playerpro",
                                    "cae_cwstd" , "cae_cwpro" , "cae_cwadvpro" , "cae_cosmosfloworkspe"
                                    };

        private LicCounter LC;

        /// <summary>
        /// 日付・時間頃ライセンス数ステータス変数
        /// </summary>
        private DateTimeLicenseState dateTimeLicenseState;

        /// <summary>
        /// 出力ファイルパス
        /// </summary>
        private string outPath;

        /// <summary>
        /// 初期化フラグ
        /// </summary>
        private bool initFlg;

        /// <summary>
        /// エラーフラグ
        /// </summary>
        private bool errChangeFlg;

        private IContainer components;
        private System.Windows.Forms.TextBox tbxInputPath;
        private System.Windows.Forms.Button btnInput;
        private System.Windows.Forms.TextBox tbxOutputPath;
        private System.Windows.Forms.Button btnOutput;
        private System.Windows.Forms.CheckBox checkMon;
        private System.Windows.Forms.CheckBox checkTue;
        private System.Windows.Forms.CheckBox checkWed;
        private System.Windows.Forms.CheckBox checkThu;
        private System.Windows.Forms.CheckBox checkFri;
        private System.Windows.Forms.CheckBox checkSat;
        private System.Windows.Forms.CheckBox checkSun;
        private System.Windows.Forms.GroupBox groupBoxTanni;
        /// <summary>
        /// Only one of these three unit buttons is expected to be checked. BaseTask maps it to the
        /// DateTimeLicenseState index (Minute, Day, Hour), and uses 0 when none is checked.
        /// </summary>
        private System.Windows.Forms.RadioButton rdbHH;
        private System.Windows.Forms.RadioButton rdbDD;
        private System.Windows.Forms.RadioButton rdbMM;
        private System.Windows.Forms.GroupBox groupBoxKubunn;
        private System.Windows.Forms.RadioButton radioFullName;
        private System.Windows.Forms.RadioButton radioMachine;
        private System.Windows.Forms.RadioButton radioLogin;
        private System.Windows.Forms.GroupBox groupBoxShiborikomi;
        private System.Windows.Forms.GroupBox groupBoxLank;
        private System.Windows.Forms.NumericUpDown numRank;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// When checked, btnOK_Click makes a dated backup copy of the source log beside it.
        /// </summary>
        private System.Windows.Forms.CheckBox checkLog;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker EndDate;
        private System.Windows.Forms.DateTimePicker startDate;
        private System.Windows.Forms.ComboBox cmbstrH;
        private System.Windows.Forms.ComboBox cmbstrM;
        private System.Windows.Forms.ComboBox cmbendM;
        private System.Windows.Forms.ComboBox cmbendH;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.NumericUpDown numLicSt;
        private System.Windows.Forms.NumericUpDown numLicSimFlw;
        private System.Windows.Forms.NumericUpDown numLicSimPrm;
        private System.Windows.Forms.NumericUpDown numLicSimPro;
        private System.Windows.Forms.NumericUpDown numLicPrm;
        private System.Windows.Forms.NumericUpDown numLicPro;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnVersion;
        private System.Windows.Forms.Button btnLanguage;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.NumericUpDown numLicPrmWithSimPrm;
        private System.Windows.Forms.NumericUpDown numLicPrmWithSimPro;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.NumericUpDown numLicPDMStdCE;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.NumericUpDown numLicPDMProVW;
        private System.Windows.Forms.NumericUpDown numLicPDMProCBW;
        private System.Windows.Forms.NumericUpDown numLicPDMProCB;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.NumericUpDown numLicPDMProCEW;
        private System.Windows.Forms.NumericUpDown numLicPDMStdCB;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.NumericUpDown numLicPDMProCE;
        private System.Windows.Forms.NumericUpDown numLicPDMStdVW;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.NumericUpDown numLicCOMP;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.NumericUpDown numLicCOMPCK;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.NumericUpDown numLicCOMPEPSY;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.NumericUpDown numLicCOMPSY;
        private System.Windows.Forms.NumericUpDown numLicCOMPPT;
        private System.Windows.Forms.NumericUpDown numLicCOMPPY;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.NumericUpDown numLicSimStd;

        /// <summary>
        /// Order matters: the folder and ini path come first, controls are created next, and only
        /// then are they filled from the log path and ini file. Without an ini file, both date
        /// pickers start at the current time.
        /// </summary>
        public MainForm()
        {
            // Create CommonFolder
            AppFolder appFolder = new AppFolder();
            // Folder used for the ini file and for the copied log that every later step reads.
            modulePath = appFolder.CreateCommandFolder(AppFolder.SWATCommand.LicenseCounter);
            string iniPath = modulePath + @"\SNLManager.ini";

            // 初期化
            InitializeComponent();

            // ライセンスログファイル格納場所取得
            string logPath = GetSnlLog();
            // The input box is filled only when the returned log path points to an existing file,
            // and is otherwise left as the designer set it.
            if (File.Exists(logPath))
            {
                this.tbxInputPath.Text = logPath;
            }

            if (File.Exists(iniPath))
            {
                this.ReadIniInf(iniPath);
            }
            else
            {
                // 開始、終了日付初期値設定
                this.startDate.Value = DateTime.Now;
                this.EndDate.Value = DateTime.Now;
            }

            // Set last, after InitializeComponent and the ini read have assigned control values.
            this.initFlg = true;
        }

        /// <summary>
        /// Runs the whole job. The steps are: validate settings, save the ini, copy the log,
        /// optionally back it up, parse with BaseTask, create workbooks, then run the three
        /// per-family passes. Any failing step shows MSG_011 and stops, so later passes never run
        /// on stale data.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            bool ret = this.checkStartSet();
            if( !ret ) {
                MessageBox.Show( Properties.Resources.MSG_011, Program.APP_NAME);
                return;
            }

            // Save ini File
            string iniPath = modulePath + @"\SNLManager.ini";
            if (!File.Exists(iniPath))
            {
                // File.Create returns an open stream, and closing it at once leaves an empty file
                // that WriteIniInf can write to.
                File.Create(iniPath).Close();
            }
            WriteIniInf(iniPath);

            // ログファイルを内部ディレクトリへ移動
            string movePath = Path.GetFileName(this.tbxInputPath.Text);
            // The copy keeps the source file name and overwrites any earlier copy in the module
            // folder. All parsing and LicOverCounter work on this copy, not the live log.
            movePath = Path.Combine(modulePath, movePath);
            File.Copy(this.tbxInputPath.Text, movePath, true);

            if (this.checkLog.Checked)
            {
                string tmpFliePath = this.tbxInputPath.Text;
                string srcWithoutExt = Path.ChangeExtension(tmpFliePath, null);
                string addDate = DateTime.Today.ToString("yyyyMMdd");
                // Backup name is the source path with "_" and today's yyyyMMdd inserted before the
                // extension. For example, lmgrd.log becomes lmgrd_yyyyMMdd.log in the same folder.
                string backupFilePath = srcWithoutExt + "_" + addDate + Path.GetExtension(tmpFliePath);

                // A backup from the same day is overwritten only when the user answers Yes.
                // Otherwise the existing backup is kept and processing continues.
                if (File.Exists(backupFilePath))
                {
                    //既存のライセンスログファイルの上書きを確認する。
                    if (MessageBox.Show(Properties.Resources.MSG_012, Program.APP_NAME, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        File.Copy(tmpFliePath, backupFilePath, true);
                    }
                }
                else
                {
                    File.Copy(tmpFliePath, backupFilePath);
                }
            }

            ret = this.BaseTask(movePath);
            if (!ret)
            {
                MessageBox.Show(Properties.Resources.MSG_011, Program.APP_NAME);
                return;
            }

            // Workbooks must exist before the passes below, because each family is processed only
            // when its output path was set while creating them.
            // Excel出力
            ret = this.outExcelMain();
            if (!ret)
            {
                MessageBox.Show(Properties.Resources.MSG_011, Program.APP_NAME);
                return;
            }
            // ret ends up holding the result of the last family that ran. If no family has both
            // entries and a workbook path, ret stays false and MSG_011 is shown before
            // TotalWorkTime runs.
            ret = false;
            if (this.snListSW.Count > 0 && this.outPathSW != string.Empty)
            {
                // The last argument for each family equals the number of feature names BaseTask
                // routes to that family: 5 for SW, 8 for PDM, 6 for Composer and 4 for Simulation.
                ret = this.CountPerTime("SW", LicenseArrSW, outPathSW, 5);
            }
            if (this.snListSWPDM.Count > 0 && this.outPathSWPDM != string.Empty)
            {
                ret = this.CountPerTime("SWPDM", LicenseArrSWPDM, outPathSWPDM, 8);
            }
            if (this.snListSWCOMP.Count > 0 && this.outPathSWCOMP != string.Empty)
            {
                ret = this.CountPerTime("SWCOMP", LicenseArrSWCOMP, outPathSWCOMP, 6);
            }
            if (this.snListSWSIM.Count > 0 && this.outPathSWSIM != string.Empty)
            {
                ret = this.CountPerTime("SWSIM", LicenseArrSWSIM, outPathSWSIM, 4);
            }
            if (!ret)
            {
                MessageBox.Show(Properties.Resources.MSG_011, Program.APP_NAME);
                return;
            }

            if (this.snListSW.Count > 0 && this.outPathSW != string.Empty)
            {
                this.TotalWorkTime("SW", LicenseArrSW, outPathSW, 5);
            }
            if (this.snListSWPDM.Count > 0 && this.outPathSWPDM != string.Empty)
            {
                this.TotalWorkTime("SWPDM", LicenseArrSWPDM, outPathSWPDM, 8);
            }
            if (this.snListSWCOMP.Count > 0 && this.outPathSWCOMP != string.Empty)
            {
                this.TotalWorkTime("SWCOMP", LicenseArrSWCOMP, outPathSWCOMP, 6);
            }
            if (this.snListSWSIM.Count > 0 && this.outPathSWSIM != string.Empty)
            {
                this.TotalWorkTime("SWSIM", LicenseArrSWSIM, outPathSWSIM, 4);
            }

            if (this.snListSW.Count > 0 && this.outPathSW != string.Empty)
            {
                // Unlike the two passes above, this one receives the copied log path, not only the
                // parsed array.
                LicOverCounter(movePath, LicenseArrSW, outPathSW);
            }
            if (this.snListSWPDM.Count > 0 && this.outPathSWPDM != string.Empty)
            {
                LicOverCounter(movePath, LicenseArrSWPDM, outPathSWPDM);
            }
            if (this.snListSWCOMP.Count > 0 && this.outPathSWCOMP != string.Empty)
            {
                LicOverCounter(movePath, LicenseArrSWCOMP, outPathSWCOMP);
            }
            if (this.snListSWSIM.Count > 0 && this.outPathSWSIM != string.Empty)
            {
                LicOverCounter(movePath, LicenseArrSWSIM, outPathSWSIM);
            }

            MessageBox.Show(Properties.Resources.MSG_013, Program.APP_NAME);
        }

        /// <summary>
        /// Parses the log into entries, balances checkouts against check-ins, sorts the entries
        /// into family lists, and copies them into arrays. It returns false when no usable entry
        /// remains. Counters and lists are cleared first, so each run starts from scratch.
        /// </summary>
        private bool BaseTask(string log)
        {
            //カウンタ初期化
            this.CounterClear();
            //初期化
            this.snListSW.Clear();
            this.snListSWPDM.Clear();
            this.snListSWCOMP.Clear();
            this.snListSWSIM.Clear();
            // Current date text for the entries that follow. It is updated from server start lines
            // and TIMESTAMP lines, then converted by ChangeDateGraph for each entry.
            string sDate = "Start";
            List<string> outlist = new List<string>();
            StreamReader objSr = new StreamReader(log, Encoding.Default);
            if (objSr == null)
            {
                MessageBox.Show(Properties.Resources.MSG_014, Program.APP_NAME);
                return false;
            }

            string sBuf = string.Empty;

            // When ReadLine returns null, the continue goes back to the loop test, and that test
            // ends the loop.
            while (sBuf != null)
            {
                sBuf = objSr.ReadLine();
                if (sBuf == null) continue;

                // Start講読
                if (Regex.IsMatch(sBuf, @"\(lmgrd\) FLEXnet Licensing \(v\d+(\.\d+){3} build \d+ [a-z]\d+_[a-z]\d+\) started on [^ ]+ \(IBM PC\)", RegexOptions.IgnoreCase))
                {
                    // The date is taken from the text inside the last pair of parentheses on the
                    // start line.
                    int tailPoint = sBuf.LastIndexOf(')');
                    int topPoint = sBuf.LastIndexOf('(') + 1;
                    sDate = sBuf.Substring(topPoint, (tailPoint - topPoint));

                    // A start line is recorded, as "date,line", only after at least one entry
                    // exists. The pairing pass uses it as a point where all open checkouts end.
                    if (outlist.Count > 0)
                    {
                        string sDate2 = ChangeDateGraph(sDate);
                        sBuf = sBuf.Trim();
                        outlist.Add(sDate2 + "," + sBuf);
                    }
                }

                // Start後のTIMESTAMP講読
                if (sBuf.Contains(TIMESTAMP))
                {
                    // Everything after the last TIMESTAMP marker becomes the date for the lines
                    // that follow.
                    sDate = sBuf.Substring(sBuf.LastIndexOf(TIMESTAMP));
                    sDate = sDate.Replace(TIMESTAMP, "").Trim();
                }

                //in講読
                if (sBuf.Contains(OUT) || sBuf.Contains(IN))
                {
                    string sDate2 = ChangeDateGraph(sDate);
                    // Lines seen before any usable date, or that checkLinePattern rejects, are not
                    // added.
                    if (!string.IsNullOrEmpty(sDate2))
                    {
                        string resultString = string.Empty;
                        if (checkLinePattern(sBuf, ref resultString, CountKbn.InOut))
                        {
                            outlist.Add(sDate2 + "," + resultString);
                        }
                        else
                        {
                            continue;
                        }
                    }
                }

            }

            objSr.Close();

            //OUT->INにしてみる
            for (int i = 0; i < outlist.Count; i++)
            {
                // Pairs each OUT with the IN that balances it. For a key such as
                // "OUT:,solidworks,user,host,", Counter counts open checkouts of that key. Later
                // duplicate OUTs are removed and raise the count, and INs lower it. The IN that
                // brings the count to 0 is kept. Example: OUT, OUT, IN, IN keeps the first OUT and
                // the last IN, and removes the middle two.
                int Counter = 0;
                string line = string.Empty;
                string sWord = string.Empty;
                line = outlist[i];

                if (line.Contains(OUT))
                {
                    Counter = Counter + 1;
                    sWord = line.Substring(line.IndexOf(OUT));
                    string replaceWord = sWord.Replace(OUT, IN);
                    for (int j = i + 1; j < outlist.Count; j++)
                    {
                        line = outlist[j];
                        if (line.Contains(replaceWord))
                        {
                            Counter = Counter - 1;
                            if (Counter == 0)
                            {
                                break;
                            }
                            // An IN that only balances a merged duplicate OUT is removed. j--
                            // offsets the removal, so the next entry is not skipped.
                            outlist.RemoveAt(j);
                            j--;
                            continue;
                        }
                        if (line.Contains(sWord))
                        {
                            outlist.RemoveAt(j);
                            Counter = Counter + 1;
                            j--;
                            continue;
                        }

                        // A server start before the balancing IN ends the checkout. An IN is
                        // inserted just before the start line, using the start line's date and
                        // time text (everything before " (lmgrd) FLEXnet Licensing"), and the scan
                        // stops.
                        if (Regex.IsMatch(line, @"\(lmgrd\) FLEXnet Licensing \(v\d+(\.\d+){3} build \d+ [a-z]\d+_[a-z]\d+\) started on [^ ]+ \(IBM PC\)", RegexOptions.IgnoreCase))
                        {
                            string replaceWord2 = line.Substring(0, line.IndexOf(" (lmgrd) FLEXnet Licensing", StringComparison.CurrentCultureIgnoreCase));
                            replaceWord2 = replaceWord2 + "," + replaceWord;
                            outlist.Insert(j, replaceWord2);
                            break;
                        }
                    }
                }
            }

            //OUT->INにしてみたに足りないのをつける。
            for (int i = 0; i < outlist.Count; i++)
            {
                // Any OUT that still has no later IN is closed with the date and time fields of
                // the final entry, so every checkout has an end time.
                string line = string.Empty;
                string sWord = string.Empty;
                string lastline = string.Empty;

                line = outlist[i];
                // Read inside the loop, so lines appended by this loop are seen. Every appended IN
                // copies the first two fields of the entry that was last when the loop began, so
                // those fields stay the same. The appended lines are INs, so the loop passes over
                // them without adding more.
                lastline = outlist[outlist.Count - 1];
                if (line.Contains(OUT))
                {
                    sWord = line.Substring(line.IndexOf(OUT));
                    sWord = sWord.Replace(OUT, IN);
                    bool flg = false;
                    for (int j = i + 1; j < outlist.Count; j++)
                    {
                        if (outlist[j].Contains(sWord))
                        {
                            flg = true;
                            break;
                        }
                    }
                    if (flg == false)
                    {
                        // Fields 0 and 1 are the date and time. The last entry supplies the new
                        // values.
                        string[] word = line.Split(',');
                        string[] lastword = lastline.Split(',');
                        // Replace changes every occurrence of the OUT line's date and time texts,
                        // not only the two fields.
                        line = line.Replace(word[0], lastword[0]);
                        line = line.Replace(word[1], lastword[1]);
                        line = line.Replace(OUT, IN);
                        outlist.Add(line);
                    }
                }
            }

            //Startの省く
            for (int i = 0; i < outlist.Count; i++)
            {
                // Start lines were only needed as pairing boundaries. They are dropped here, and i
                // is stepped back after each removal so the following entry is still checked.
                if (Regex.IsMatch(outlist[i], @"\(lmgrd\) FLEXnet Licensing \(v\d+(\.\d+){3} build \d+ [a-z]\d+_[a-z]\d+\) started on [^ ]+ \(IBM PC\)", RegexOptions.IgnoreCase))
                {
                    outlist.RemoveAt(i);
                    i = i - 1;
                }
            }

            // Nothing usable was parsed, so the user is told (MSG_015) and the caller stops. The
            // arrays from any earlier run are left as they were.
            if (outlist.Count < 1)
            {
                MessageBox.Show(Properties.Resources.MSG_015, Program.APP_NAME);
                return false;
            }

            //Count増減

            for (int i = 0; i < outlist.Count; i++)
            {
                string line = outlist[i];
                if (line.Contains(OUT))
                {
                    // LCounter receives +1 for a checkout and −1 for a check-in, and returns the
                    // entry to keep. The IN test below is made on that returned string.
                    line = this.LCounter(line, 1);
                }
                if (line.Contains(IN))
                {
                    line = this.LCounter(line, -1);
                }

                if (line == "ERROR")
                {
                    continue;
                }

                // Field 3 is the feature name, and it chooses the family. Each name in licenseList
                // appears in exactly one of the four branches, and an entry with any other name is
                // not kept.
                string[] words = line.Split(',');

                //CAD Solidworks
                if (words[3].Equals("solidworks")
                    || words[3].Equals("swofficepro")
                    || words[3].Equals("swofficepremium")
                    || words[3].Equals("swofficepremium_cwpro")
                    || words[3].Equals("swofficepremium_cwadvpro"))
                {
                    this.snListSW.Add(line);
                }
                //CAD SWPDM
                else if (words[3].Equals("swpdmstd_cadeditor")
                    || words[3].Equals("swpdmstd_contributor")
                    || words[3].Equals("swpdmstd_viewer")
                    || words[3].Equals("swepdm_cadeditor")
                    || words[3].Equals("swepdm_cadeditorandweb")
                    || words[3].Equals("swepdm_contributor")
                    || words[3].Equals("swepdm_contributorandweb")
                    || words[3].Equals("swepdm_viewer"))
                {
                    this.snListSWPDM.Add(line);
                }
                //CAD SWComposer
                else if (words[3].Equals("swcomposer")
                    || words[3].Equals("swcomposer_check")
                    || words[3].Equals("swcomposer_pathplanning")
                    || words[3].Equals("swcomposer_sync")
                    || words[3].Equals("swcomposer_syncenterprise")
                    || words[3].Equals("swcomposer_playerpro"))
                {
                    this.snListSWCOMP.Add(line);
                }
                //SWSIM
                else if (words[3].Equals("cae_cwstd")
                    || words[3].Equals("cae_cwpro")
                    || words[3].Equals("cae_cwadvpro")
                    || words[3].Equals("cae_cosmosfloworkspe"))
                {
                    this.snListSWSIM.Add(line);
                }
            }

            //静的配列化
            int LicenseCounSW = this.snListSW.Count;
            int LicenseCounSWPDM = this.snListSWPDM.Count;
            int LicenseCounSWCOMP = this.snListSWCOMP.Count;
            int LicenseCounSWSIM = this.snListSWSIM.Count;
            LicenseArrSW = new string[LicenseCounSW, 8];
            LicenseArrSWPDM = new string[LicenseCounSWPDM, 8];
            LicenseArrSWCOMP = new string[LicenseCounSWCOMP, 8];
            LicenseArrSWSIM = new string[LicenseCounSWSIM, 8];
            // The time unit is taken from the unit radio buttons, in the order minute, day, hour.
            // The default of 0 is used when none is checked.
            int daytimeIndex = 0;
            if (this.rdbMM.Checked)
                daytimeIndex = (int)DateTimeLicenseState.DateTimeState.Minute;
            else if (this.rdbDD.Checked)
                daytimeIndex = (int)DateTimeLicenseState.DateTimeState.Day;
            else if (this.rdbHH.Checked)
                daytimeIndex = (int)DateTimeLicenseState.DateTimeState.Hour;
            this.dateTimeLicenseState = new DateTimeLicenseState(daytimeIndex);
            // Copies each list into its array in the same order. A line with fewer than seven
            // comma fields would throw here.
            for (int i = 0; i <= LicenseCounSW - 1; i++)
            {
                string[] licenseword = this.snListSW[i].Split(',');
                LicenseArrSW[i, 0] = licenseword[0];
                LicenseArrSW[i, 1] = licenseword[1];
                LicenseArrSW[i, 2] = licenseword[2];
                LicenseArrSW[i, 3] = licenseword[3];
                LicenseArrSW[i, 4] = licenseword[4] + "@" + licenseword[5];
                LicenseArrSW[i, 5] = licenseword[4];
                LicenseArrSW[i, 6] = licenseword[5];
                LicenseArrSW[i, 7] = licenseword[6];
            }
            for (int i = 0; i <= LicenseCounSWPDM - 1; i++)
            {
                string[] licenseword = this.snListSWPDM[i].Split(',');
                LicenseArrSWPDM[i, 0] = licenseword[0];
                LicenseArrSWPDM[i, 1] = licenseword[1];
                LicenseArrSWPDM[i, 2] = licenseword[2];
                LicenseArrSWPDM[i, 3] = licenseword[3];
                LicenseArrSWPDM[i, 4] = licenseword[4] + "@" + licenseword[5];
                LicenseArrSWPDM[i, 5] = licenseword[4];
                LicenseArrSWPDM[i, 6] = licenseword[5];
                LicenseArrSWPDM[i, 7] = licenseword[6];
            }
            for (int i = 0; i <= LicenseCounSWCOMP - 1; i++)
            {
                string[] licenseword = this.snListSWCOMP[i].Split(',');
                LicenseArrSWCOMP[i, 0] = licenseword[0];
                LicenseArrSWCOMP[i, 1] = licenseword[1];
                LicenseArrSWCOMP[i, 2] = licenseword[2];
                LicenseArrSWCOMP[i, 3] = licenseword[3];
                LicenseArrSWCOMP[i, 4] = licenseword[4] + "@" + licenseword[5];
                LicenseArrSWCOMP[i, 5] = licenseword[4];
                LicenseArrSWCOMP[i, 6] = licenseword[5];
                LicenseArrSWCOMP[i, 7] = licenseword[6];
            }
            for (int i = 0; i <= LicenseCounSWSIM - 1; i++)
            {
                string[] licenseword = this.snListSWSIM[i].Split(',');
                LicenseArrSWSIM[i, 0] = licenseword[0];
                LicenseArrSWSIM[i, 1] = licenseword[1];
                LicenseArrSWSIM[i, 2] = licenseword[2];
                LicenseArrSWSIM[i, 3] = licenseword[3];
                LicenseArrSWSIM[i, 4] = licenseword[4] + "@" + licenseword[5];
                LicenseArrSWSIM[i, 5] = licenseword[4];
                LicenseArrSWSIM[i, 6] = licenseword[5];
                LicenseArrSWSIM[i, 7] = licenseword[6];
            }

            return true;
        }

        /// <summary>
        /// Turns one log line into "time,direction,feature,user,host," and returns false when any
        /// part is missing. InOutkbn chooses between OUT/IN lines and DENIED lines. Example:
        /// "12:34:56 (X) OUT: \"solidworks\" alice@PC01 (extra)" gives
        /// "12:34:56,OUT:,solidworks,alice,PC01,".
        /// </summary>
        private bool checkLinePattern(string line, ref string resultString, CountKbn InOutkbn)
        {
            StringBuilder sbresultString = new StringBuilder();
            resultString = string.Empty;

            // PC名と利用者名は"@"より後ろにあるので、"@"の最後の出現場所を基準にする。
            int pos = line.LastIndexOf("@");
            // A parenthesized part after the last '@' is cut off, so it can't be read as part of
            // the host. A '(' before the '@' leaves the line unchanged.
            if (line.LastIndexOf("(") > pos)
            {
                pos = line.LastIndexOf("(");
                line = line.Substring(0, pos);
            }

            //日付と時間を常時出力に追加
            if (line.Length < 8)
            {
                return false;
            }
            else if (line.Length >= 8)
            {
                DateTime dt = DateTime.Now;
                // The first 8 characters must be a time. They are checked by parsing them after
                // today's long date, using the current culture, and the trimmed text becomes the
                // time field.
                string datestr = line.Substring(0, 8);
                if (!datestr.StartsWith(" "))
                    datestr = " " + datestr;
                if (!DateTime.TryParse(dt.ToLongDateString() + datestr, out dt))
                {
                    return false;
                }
                sbresultString.Append(datestr.Trim() + ",");
            }

            // INかOUTを判定
            if (InOutkbn == CountKbn.InOut)
            {
                // IN is tested before OUT, so a line containing both markers counts as a check-in.
                if (line.Contains(IN))
                {
                    sbresultString.Append("IN:,");
                }
                else if (line.Contains(OUT))
                {
                    sbresultString.Append("OUT:,");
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
                    sbresultString.Append("DENIED:,");
                }
                else
                {
                    return false;
                }
            }

            // ライセンス情報取得
            bool flg = false;
            string feature = string.Empty;
            // The feature is the one the line quotes, so a longer name is not taken for a
            // shorter one it starts with.
            foreach (string s in this.licenseList)
            {
                if (line.Contains("\"" + s + "\""))
                {
                    feature = s;
                    sbresultString.Append(s + ",");
                    flg = true;
                    break;
                }
            }
            if (!flg)
            {
                return false;
            }

            // PC名( inの場合は使用者名 )取得
            string sWord = string.Empty;
            int start = -1;
            int last = -1;

            // 左右の空白を削除
            line = line.Trim();

            if (InOutkbn == CountKbn.InOut)
            {
                // For OUT/IN lines, the user name starts after the last space, so the text between
                // that space and the last '@' is the user.
                start = line.LastIndexOf(" ");
                if (start == -1)
                {
                    return false;
                }
            }
            else
            {
                start = line.LastIndexOf(feature);
                if (start == -1)
                {
                    return false;
                }
                // For DENIED lines, start lands on the space after the closing quote of the
                // feature, so the user begins one character later.
                start = start + feature.Length + 1;
            }

            last = line.LastIndexOf("@");
            if (last == -1)
            {
                return false;
            }
            // A space after the '@' would put start past last, and such a line is rejected rather
            // than giving a negative length.
            if (start > last)
            {
                return false;
            }

            sWord = line.Substring(start + 1, (last - start - 1));
            sbresultString.Append(sWord + ",");

            // "@"より右側の" "以降も排除する。
            string sWord2 = line.Substring(last);
            StringBuilder sb = new StringBuilder();
            // The host is the text after the last '@', up to the first space, with the '@' itself
            // skipped. An empty host rejects the line.
            foreach (char c in sWord2)
            {
                if (c.Equals(' '))
                {
                    break;
                }
                if (c.Equals('@'))
                {
                    continue;
                }
                sb.Append(c.ToString());
            }
            sWord2 = sb.ToString();

            if (string.IsNullOrEmpty(sWord2))
            {
                return false;
            }
            else
            {
                sbresultString.Append(sWord2 + ",");
            }
            resultString = sbresultString.ToString();
            return true;
        }


        /// <summary>
        /// Creates an empty one-sheet .xlsx workbook for one family in the output folder and
        /// records its path. Returns whether the file exists afterwards. The category name is
        /// matched without case to pick which family path field to set.
        /// </summary>
        private bool SaveNewExcel(string categoryName)
        {
            // The format uses "hh", a 12-hour clock, with invariant culture. sdate becomes hhmmss,
            // and the file name gets the yyyyMMdd date plus hhmm. For 14:05:09 the suffix is
            // yyyyMMdd0205.
            string currentDate = System.DateTime.Now.ToString("yyyy/MM/dd hh:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            string sdate = currentDate.Substring(currentDate.IndexOf(" ") + 1);
            sdate = sdate.Replace(":", "");

            //取得した時間を、全て出力ファイル名にする
            this.outPath = currentDate.Substring(0, currentDate.IndexOf(" "));
            this.outPath = this.outPath.Replace("/", "");
            this.outPath = Path.Combine(this.tbxOutputPath.Text, Properties.Resources.outPath1 + categoryName + "_" + this.outPath + sdate.Substring(0, 4));
            // If that name is already taken, the seconds are appended, giving yyyyMMdd020509.xlsx,
            // so a second run in the same minute does not overwrite the first workbook.
            if (!File.Exists(this.outPath + ".xlsx"))
            {
                this.outPath = this.outPath + ".xlsx";
            }
            else
            {
                this.outPath = this.outPath + sdate.Substring(4) + ".xlsx";
            }

            if (categoryName.Equals("SOLIDWORKS", StringComparison.CurrentCultureIgnoreCase))
            {
                this.outPathSW = this.outPath;
            }
            else if (categoryName.Equals("SWPDM", StringComparison.CurrentCultureIgnoreCase))
            {
                this.outPathSWPDM = this.outPath;
            }
            else if (categoryName.Equals("SWComposer", StringComparison.CurrentCultureIgnoreCase))
            {
                this.outPathSWCOMP = this.outPath;
            }
            else if (categoryName.Equals("SWSimulation", StringComparison.CurrentCultureIgnoreCase))
            {
                this.outPathSWSIM = this.outPath;
            }

            //Excel起動
            Microsoft.Office.Interop.Excel.Application objExcel = null;
            Workbooks objBooks = null;
            Workbook objBook = null;
            Sheets objSheets = null;
            try
            {
                try
                {
                    objExcel = new Microsoft.Office.Interop.Excel.ApplicationClass();
                    // With alerts off, SaveAs does not stop to ask the user anything.
                    objExcel.DisplayAlerts = false; // 上書き確認とかを表示しない。
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.Message, Program.APP_NAME);
                    objExcel = null;
                    return false;
                }

                if (objExcel != null)
                {
                    objBooks = objExcel.Workbooks;
                    objBook = objBooks.Add(System.Reflection.Missing.Value);
                    objSheets = objBook.Sheets;
                    int sheetCount;
                    sheetCount = objSheets.Count;
                    // The new workbook keeps only one sheet. The active sheet is deleted until one
                    // remains, and the count is read again after each delete.
                    while (sheetCount > 1)
                    {
                        Worksheet eraseSheet = (Worksheet)objBook.ActiveSheet;
                        eraseSheet.Delete();
                        sheetCount = objSheets.Count;
                        if (eraseSheet != null)
                        {
                            Marshal.ReleaseComObject(eraseSheet);
                        }
                    }
                    objBook.SaveAs(this.outPath,
                        XlFileFormat.xlOpenXMLWorkbook
                        , System.Reflection.Missing.Value
                        , System.Reflection.Missing.Value
                        , System.Reflection.Missing.Value
                        , System.Reflection.Missing.Value
                        , XlSaveAsAccessMode.xlExclusive
                        , System.Reflection.Missing.Value
                        , System.Reflection.Missing.Value
                        , System.Reflection.Missing.Value
                        , System.Reflection.Missing.Value
                        , System.Reflection.Missing.Value
                        );
                }
            }
            finally
            {
                // Excel is quit before the COM references are released. The references are
                // released in reverse order of creation (sheets, book, books, application), so no
                // Excel process is left holding the file.
                if (objExcel != null)
                {
                    objExcel.Quit();
                }

                if (objSheets != null)
                {
                    Marshal.ReleaseComObject(objSheets);
                }
                if (objBook != null)
                {
                    Marshal.ReleaseComObject(objBook);
                }
                if (objBooks != null)
                {
                    Marshal.ReleaseComObject(objBooks);
                }
                if (objExcel != null)
                {
                    Marshal.ReleaseComObject(objExcel);
                }
            }

            // Success is judged by the file on disk, not by whether SaveAs threw.
            return File.Exists(this.outPath);
        }


        #endregion
    }
}
