/*
 * Edits the license, feature and separator-character settings in six numbered rows and stores them
 * in an INI file through the Win32 private-profile API. Load works out the INI path and fills the
 * text boxes from the file's SettingLicenseInfo section if the file exists. The OK handler runs a
 * fixed chain of checks and stops at the first failure with a message box. Only if every check
 * passes does it write all eighteen keys back to the same path and close the form. Cancel closes
 * without writing, and iniPath is shared state that Load must set before OK can save to the right
 * file.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
//
// 作  成  日 : 2013/09/17
// 概      要 : License Counter for SCMS正式リリース設定情報
// 戻  り  値 : なし
//
namespace BRIVIMEX.ES.SWAT.LicenseCounter
{
    public partial class frm_SettingLisenceInfo : Form
    {
        /// <summary>
        /// The designer-built controls exist only after InitializeComponent runs, so the Load
        /// handler and the OK checks depend on this constructor having completed.
        /// </summary>
        public frm_SettingLisenceInfo()
        {
            InitializeComponent();
        }
        /// <summary>
        /// GetPrivateProfileString copies one INI value into the caller's StringBuilder, or the
        /// default string if the key or section is missing, and returns the number of characters
        /// copied.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern uint GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, uint nSize, string lpFileName);
        /// <summary>
        /// WritePrivateProfileString sets one key in the named section of the INI file, adding the
        /// section and key if they are absent.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern uint WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);
        /// <summary>
        /// Holds the full INI path once Load has run. ReadLicenseInf and WriteIniInf receive it as
        /// an argument, and btn_OK_Click reads it from this field, so saving before Load has set it
        /// would use an empty path.
        /// </summary>
        string iniPath = string.Empty;
        /// <summary>
        /// Holds the folder returned by AppFolder for the LicenseCounterforFNL command; it is used
        /// only to build iniPath.
        /// </summary>
        string modulePath = string.Empty;
        //
        // 作  成  日： 2013/09/20
        // 概      要： ロード処理
        // 戻      値： なし
        //
        private void frm_SettingLisenceInfo_Load(object sender, EventArgs e)
        {

            //iniファイルパスの設定
            AppFolder app = new AppFolder();
            // The INI lives in the folder that AppFolder returns for this command, so the settings
            // follow that folder rather than the working directory.
            modulePath = app.CreateCommandFolder(AppFolder.SWATCommand.LicenseCounterforFNL);
            // The file name is joined with a backslash, so modulePath is expected to have no
            // trailing separator; a value such as C:\x gives C:\x\FNLManager.ini.
            iniPath = modulePath + @"\FNLManager.ini";
            
            // If there is no INI file yet, nothing is read and every text box keeps its empty
            // designer value; pressing OK later writes a new file at this path.
            if (File.Exists(iniPath) == true)
            {
                // Reading from a file that already exists fills all eighteen boxes, and a key
                // missing from the file shows up as an empty box.
                this.ReadLicenseInf(iniPath);
            }
        }
        /// <summary>
        /// The checks run in a fixed order and stop at the first failure, which leaves the form
        /// open with the user's input intact: row pairs, then separators without a license, then
        /// separator format, then gap-free license rows. For example, with row 1 full, row 2 empty
        /// and row 3 full, every check passes until the license-row test for row 3, which shows
        /// MSG_043 and MSG_044.
        /// </summary>
        private void btn_OK_Click(object sender, EventArgs e)
        {

            // Pair check for row 1: a license name needs a feature name, and the else branch below
            // rejects a feature name with no license name. A row with both boxes empty passes.
            if (this.txt_LicenseName_1.Text != string.Empty )
            {
                if (this.txt_FeatureName_1.Text == string.Empty )
                {
                    MessageBox.Show(BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_039 +"\n"+ BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_040, Program.APP_NAME);
                    return;
                }
            }
            else if(this.txt_FeatureName_1.Text != string.Empty && this.txt_LicenseName_1.Text == string.Empty)
            {
                MessageBox.Show(BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_039 + "\n" + BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_040, Program.APP_NAME);
                return;
            }

            // The same pair check repeats for rows 2 to 6, so any single half-filled row stops the
            // save with MSG_039 and MSG_040.
            if (this.txt_LicenseName_2.Text != string.Empty)
            {
                if (this.txt_FeatureName_2.Text == string.Empty)
                {
                    MessageBox.Show(BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_039 + "\n" + BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_040, Program.APP_NAME);
                    return;
                }
            }
            else if (this.txt_FeatureName_2.Text != string.Empty && this.txt_LicenseName_2.Text == string.Empty)
            {
                MessageBox.Show(BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_039 + "\n" + BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_040, Program.APP_NAME);
                return;
            }

            if (this.txt_LicenseName_3.Text != string.Empty)
            {
                if (this.txt_FeatureName_3.Text == string.Empty)
                {
                    MessageBox.Show(BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_039 + "\n" + BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_040, Program.APP_NAME);
                    return;
                }
            }
            else if (this.txt_FeatureName_3.Text != string.Empty && this.txt_LicenseName_3.Text == string.Empty)
            {
                MessageBox.Show(BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_039 + "\n" + BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_040, Program.APP_NAME);
                return;
            }

            if (this.txt_LicenseName_4.Text != string.Empty)
            {
                if (this.txt_FeatureName_4.Text == string.Empty)
                {
                    MessageBox.Show(BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_039 + "\n" + BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_040, Program.APP_NAME);
                    return;
                }
            }
            else if (this.txt_FeatureName_4.Text != string.Empty && this.txt_LicenseName_4.Text == string.Empty)
            {
                MessageBox.Show(BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_039 + "\n" + BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_040, Program.APP_NAME);
                return;
            }

            if (this.txt_LicenseName_5.Text != string.Empty)
            {
                if (this.txt_FeatureName_5.Text == string.Empty)
                {
                    MessageBox.Show(BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_039 + "\n" + BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_040, Program.APP_NAME);
                    return;
                }
            }
            else if (this.txt_FeatureName_5.Text != string.Empty && this.txt_LicenseName_5.Text == string.Empty)
            {
                MessageBox.Show(BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_039 + "\n" + BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_040, Program.APP_NAME);
                return;
            }

            if (this.txt_LicenseName_6.Text != string.Empty)
            {
                if (this.txt_FeatureName_6.Text == string.Empty)
                {
                    MessageBox.Show(BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_039 + "\n" + BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_040, Program.APP_NAME);
                    return;
                }
            }
            else if (this.txt_FeatureName_6.Text != string.Empty && this.txt_LicenseName_6.Text == string.Empty)
            {
                MessageBox.Show(BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_039 + "\n" + BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_040, Program.APP_NAME);
                return;
            }

            // A separator is allowed only in a row that has a license name. A row with both empty
            // passes this check.
            if (this.txt_SepChar_1.Text != string.Empty && this.txt_LicenseName_1.Text == string.Empty)
            {
                MessageBox.Show(BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_041, Program.APP_NAME);
                return;
            }
            if (this.txt_SepChar_2.Text != string.Empty && this.txt_LicenseName_2.Text == string.Empty)
            {
                MessageBox.Show(BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_041, Program.APP_NAME);
                return;
            }
            if (this.txt_SepChar_3.Text != string.Empty && this.txt_LicenseName_3.Text == string.Empty)
            {
                MessageBox.Show(BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_041, Program.APP_NAME);
                return;
            }
            if (this.txt_SepChar_4.Text != string.Empty && this.txt_LicenseName_4.Text == string.Empty)
            {
                MessageBox.Show(BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_041, Program.APP_NAME);
                return;
            }
            if (this.txt_SepChar_5.Text != string.Empty && this.txt_LicenseName_5.Text == string.Empty)
            {
                MessageBox.Show(BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_041, Program.APP_NAME);
                return;
            }
            if (this.txt_SepChar_6.Text != string.Empty && this.txt_LicenseName_6.Text == string.Empty)
            {
                MessageBox.Show(BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_041, Program.APP_NAME);
                return;
            }

            // Format check: a non-empty separator must be exactly one character, and isHankaku
            // must accept it. For example, "-" passes; "--" fails on length; a full-width
            // character fails because it is two bytes in Shift_JIS.
            if (this.txt_SepChar_1.Text != string.Empty)
            {
                // Both conditions are needed. Length alone accepts one full-width character, and
                // isHankaku alone accepts multi-character half-width text such as "ab".
                if (isHankaku(this.txt_SepChar_1.Text) == false || this.txt_SepChar_1.Text.Length != 1)
                {
                    MessageBox.Show(BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_042, Program.APP_NAME);
                    return;
                }
            }
            if (this.txt_SepChar_2.Text != string.Empty)
            {
                if (isHankaku(this.txt_SepChar_2.Text) == false || this.txt_SepChar_2.Text.Length != 1)
                {
                    MessageBox.Show(BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_042, Program.APP_NAME);
                    return;
                }
            }
            if (this.txt_SepChar_3.Text != string.Empty)
            {
                if (isHankaku(this.txt_SepChar_3.Text) == false || this.txt_SepChar_3.Text.Length != 1)
                {
                    MessageBox.Show(BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_042, Program.APP_NAME);
                    return;
                }
            }
            if (this.txt_SepChar_4.Text != string.Empty)
            {
                if (isHankaku(this.txt_SepChar_4.Text) == false || this.txt_SepChar_4.Text.Length != 1)
                {
                    MessageBox.Show(BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_042, Program.APP_NAME);
                    return;
                }
            }
            if (this.txt_SepChar_5.Text != string.Empty)
            {
                if (isHankaku(this.txt_SepChar_5.Text) == false || this.txt_SepChar_5.Text.Length != 1)
                {
                    MessageBox.Show(BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_042, Program.APP_NAME);
                    return;
                }
            }
            if (this.txt_SepChar_6.Text != string.Empty)
            {
                if (isHankaku(this.txt_SepChar_6.Text) == false || this.txt_SepChar_6.Text.Length != 1)
                {
                    MessageBox.Show(BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_042, Program.APP_NAME);
                    return;
                }
            }

            // Contiguity check: a filled license row requires every lower-numbered license row to
            // be filled too, so rows are used from 1 upward with no gaps. It starts at row 6 and
            // works down, so the first row that fails is reported.
            if (this.txt_LicenseName_6.Text != string.Empty)
            {
                if (this.txt_LicenseName_1.Text == string.Empty || this.txt_LicenseName_2.Text == string.Empty 
                    || this.txt_LicenseName_3.Text == string.Empty || this.txt_LicenseName_4.Text == string.Empty || this.txt_LicenseName_5.Text == string.Empty)
                {
                    MessageBox.Show(BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_043 +"\n"+ BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_044, Program.APP_NAME);
                    return;
                }
            }
            if (this.txt_LicenseName_5.Text != string.Empty)
            {
                if (this.txt_LicenseName_1.Text == string.Empty || this.txt_LicenseName_2.Text == string.Empty
                    || this.txt_LicenseName_3.Text == string.Empty || this.txt_LicenseName_4.Text == string.Empty)
                {
                    MessageBox.Show(BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_043 + "\n" + BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_044, Program.APP_NAME);
                    return;
                }
            }
            if (this.txt_LicenseName_4.Text != string.Empty)
            {
                if (this.txt_LicenseName_1.Text == string.Empty || this.txt_LicenseName_2.Text == string.Empty
                    || this.txt_LicenseName_3.Text == string.Empty )
                {
                    MessageBox.Show(BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_043 + "\n" + BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_044, Program.APP_NAME);
                    return;
                }
            }
            if (this.txt_LicenseName_3.Text != string.Empty)
            {
                if (this.txt_LicenseName_1.Text == string.Empty || this.txt_LicenseName_2.Text == string.Empty
                    )
                {
                    MessageBox.Show(BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_043 + "\n" + BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_044, Program.APP_NAME);
                    return;
                }
            }
            // Row 1 has no lower row, so a lone row 1 or an all-empty form passes every check.
            if (this.txt_LicenseName_2.Text != string.Empty)
            {
                if (this.txt_LicenseName_1.Text == string.Empty)
                {
                    MessageBox.Show(BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_043 + "\n" + BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_044, Program.APP_NAME);
                    return;
                }
            }


            // The file is written only after all checks pass. Each row's three keys are written
            // from the current box text, so cleared boxes are saved as empty values rather than
            // being removed.
            this.WriteIniInf(iniPath);
            // The form closes right after the write calls. Their return values are not checked, so
            // a failed write still closes the form without a message.
            this.Close();
        }

        /// <summary>
        /// Closes without writing, so any edits are lost and the INI file keeps the values it had
        /// when the form was loaded.
        /// </summary>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        //
        // 作  成  日 : 2013/09/20
        // 概      要 : iniファイルの読込
        // 戻  り  値 : なし
        //
        private void ReadLicenseInf(string iniPath)
        {
            // Holds each value read from the file for the moment before it goes into its text box.
            string strIniInf = string.Empty;
            // One 256-character buffer is reused for all eighteen reads. Each call overwrites the
            // contents and passes Capacity as the size, so a value too long for the buffer comes
            // back cut short.
            StringBuilder sb = new StringBuilder(256);

            // The empty default means a key missing from the file becomes an empty text box, which
            // the OK checks treat as an unused row.
            GetPrivateProfileString("SettingLicenseInfo", "LicenseName_1", "", sb, (uint)sb.Capacity, iniPath);
            strIniInf = sb.ToString();
            this.txt_LicenseName_1.Text = strIniInf;

            GetPrivateProfileString("SettingLicenseInfo", "LicenseName_2", "", sb, (uint)sb.Capacity, iniPath);
            strIniInf = sb.ToString();
            this.txt_LicenseName_2.Text = strIniInf;

            GetPrivateProfileString("SettingLicenseInfo", "LicenseName_3", "", sb, (uint)sb.Capacity, iniPath);
            strIniInf = sb.ToString();
            this.txt_LicenseName_3.Text = strIniInf;

            GetPrivateProfileString("SettingLicenseInfo", "LicenseName_4", "", sb, (uint)sb.Capacity, iniPath);
            strIniInf = sb.ToString();
            this.txt_LicenseName_4.Text = strIniInf;

            GetPrivateProfileString("SettingLicenseInfo", "LicenseName_5", "", sb, (uint)sb.Capacity, iniPath);
            strIniInf = sb.ToString();
            this.txt_LicenseName_5.Text = strIniInf;

            GetPrivateProfileString("SettingLicenseInfo", "LicenseName_6", "", sb, (uint)sb.Capacity, iniPath);
            strIniInf = sb.ToString();
            this.txt_LicenseName_6.Text = strIniInf;

            GetPrivateProfileString("SettingLicenseInfo", "FeatureName_1", "", sb, (uint)sb.Capacity, iniPath);
            strIniInf = sb.ToString();
            this.txt_FeatureName_1.Text = strIniInf;

            GetPrivateProfileString("SettingLicenseInfo", "FeatureName_2", "", sb, (uint)sb.Capacity, iniPath);
            strIniInf = sb.ToString();
            this.txt_FeatureName_2.Text = strIniInf;

            GetPrivateProfileString("SettingLicenseInfo", "FeatureName_3", "", sb, (uint)sb.Capacity, iniPath);
            strIniInf = sb.ToString();
            this.txt_FeatureName_3.Text = strIniInf;

            GetPrivateProfileString("SettingLicenseInfo", "FeatureName_4", "", sb, (uint)sb.Capacity, iniPath);
            strIniInf = sb.ToString();
            this.txt_FeatureName_4.Text = strIniInf;

            GetPrivateProfileString("SettingLicenseInfo", "FeatureName_5", "", sb, (uint)sb.Capacity, iniPath);
            strIniInf = sb.ToString();
            this.txt_FeatureName_5.Text = strIniInf;

            GetPrivateProfileString("SettingLicenseInfo", "FeatureName_6", "", sb, (uint)sb.Capacity, iniPath);
            strIniInf = sb.ToString();
            this.txt_FeatureName_6.Text = strIniInf;


            // The separator keys are named SeparateChar_n in the file but are shown in the
            // txt_SepChar_n boxes. The read here and the write in WriteIniInf must use the same
            // key names.
            GetPrivateProfileString("SettingLicenseInfo", "SeparateChar_1", "", sb, (uint)sb.Capacity, iniPath);
            strIniInf = sb.ToString();
            this.txt_SepChar_1.Text = strIniInf;

            GetPrivateProfileString("SettingLicenseInfo", "SeparateChar_2", "", sb, (uint)sb.Capacity, iniPath);
            strIniInf = sb.ToString();
            this.txt_SepChar_2.Text = strIniInf;

            GetPrivateProfileString("SettingLicenseInfo", "SeparateChar_3", "", sb, (uint)sb.Capacity, iniPath);
            strIniInf = sb.ToString();
            this.txt_SepChar_3.Text = strIniInf;

            GetPrivateProfileString("SettingLicenseInfo", "SeparateChar_4", "", sb, (uint)sb.Capacity, iniPath);
            strIniInf = sb.ToString();
            this.txt_SepChar_4.Text = strIniInf;

            GetPrivateProfileString("SettingLicenseInfo", "SeparateChar_5", "", sb, (uint)sb.Capacity, iniPath);
            strIniInf = sb.ToString();
            this.txt_SepChar_5.Text = strIniInf;

            GetPrivateProfileString("SettingLicenseInfo", "SeparateChar_6", "", sb, (uint)sb.Capacity, iniPath);
            strIniInf = sb.ToString();
            this.txt_SepChar_6.Text = strIniInf;
        }
        //
        // 作  成  日 : 2013/09/20
        // 概      要 : iniファイルの書込
        // 戻  り  値 : なし
        //
        private void WriteIniInf(string iniPath)
        {
            // Every key in SettingLicenseInfo is written on each save, so the file always ends up
            // with all eighteen LicenseName, FeatureName and SeparateChar entries.
            string writeIniInf = null;

            // Each text box value is written as it is, with no trimming, so leading or trailing
            // spaces that passed validation are stored in the file.
            writeIniInf = this.txt_LicenseName_1.Text;
            WritePrivateProfileString("SettingLicenseInfo", "LicenseName_1", writeIniInf, iniPath);
            

            writeIniInf = this.txt_LicenseName_2.Text;
            WritePrivateProfileString("SettingLicenseInfo", "LicenseName_2", writeIniInf, iniPath);


            writeIniInf = this.txt_LicenseName_3.Text;
            WritePrivateProfileString("SettingLicenseInfo", "LicenseName_3", writeIniInf, iniPath);


            writeIniInf = this.txt_LicenseName_4.Text;
            WritePrivateProfileString("SettingLicenseInfo", "LicenseName_4", writeIniInf, iniPath);


            writeIniInf = this.txt_LicenseName_5.Text;
            WritePrivateProfileString("SettingLicenseInfo", "LicenseName_5", writeIniInf, iniPath);


            writeIniInf = this.txt_LicenseName_6.Text;
            WritePrivateProfileString("SettingLicenseInfo", "LicenseName_6", writeIniInf, iniPath);
            

            writeIniInf = this.txt_FeatureName_1.Text;
            WritePrivateProfileString("SettingLicenseInfo", "FeatureName_1", writeIniInf, iniPath);
            

            writeIniInf = this.txt_FeatureName_2.Text;
            WritePrivateProfileString("SettingLicenseInfo", "FeatureName_2", writeIniInf, iniPath);
            

            writeIniInf = this.txt_FeatureName_3.Text;
            WritePrivateProfileString("SettingLicenseInfo", "FeatureName_3", writeIniInf, iniPath);
            

            writeIniInf = this.txt_FeatureName_4.Text;
            WritePrivateProfileString("SettingLicenseInfo", "FeatureName_4", writeIniInf, iniPath);


            writeIniInf = this.txt_FeatureName_5.Text;
            WritePrivateProfileString("SettingLicenseInfo", "FeatureName_5", writeIniInf, iniPath);


            writeIniInf = this.txt_FeatureName_6.Text;
            WritePrivateProfileString("SettingLicenseInfo", "FeatureName_6", writeIniInf, iniPath);


            writeIniInf = this.txt_SepChar_1.Text;
            WritePrivateProfileString("SettingLicenseInfo", "SeparateChar_1", writeIniInf, iniPath);


            writeIniInf = this.txt_SepChar_2.Text;
            WritePrivateProfileString("SettingLicenseInfo", "SeparateChar_2", writeIniInf, iniPath);


            writeIniInf = this.txt_SepChar_3.Text;
            WritePrivateProfileString("SettingLicenseInfo", "SeparateChar_3", writeIniInf, iniPath);


            writeIniInf = this.txt_SepChar_4.Text;
            WritePrivateProfileString("SettingLicenseInfo", "SeparateChar_4", writeIniInf, iniPath);


            writeIniInf = this.txt_SepChar_5.Text;
            WritePrivateProfileString("SettingLicenseInfo", "SeparateChar_5", writeIniInf, iniPath);


            writeIniInf = this.txt_SepChar_6.Text;
            WritePrivateProfileString("SettingLicenseInfo", "SeparateChar_6", writeIniInf, iniPath);

        }
        //
        // 作  成  日 : 2013/09/20
        // 概      要 : 半角文字列かどうかを判定する
        // 戻      値 : bool
        //
        public static bool isHankaku(string str)
        {
            // Counts bytes in Shift_JIS and compares that number with the character count.
            // Half-width characters take one byte and full-width ones take two, so the counts
            // match only when every character is half-width. For example, "a," gives two bytes for
            // two characters and returns true, while one full-width character gives two bytes for
            // one character and returns false. An empty string gives zero and zero, so it returns
            // true.
            return System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(str) == str.Length;
        }
    }
}
