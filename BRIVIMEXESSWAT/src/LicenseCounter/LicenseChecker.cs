/*
 * Decides whether this program may run by finding one of four license files in a base folder and
 * validating the first one present, in a fixed priority order. It then reports the result through
 * IsLicensed, IsTrialLicense, LicensedFrom, LicensedTo and IsAllow. Encrypted files are decrypted
 * to XML, loaded into a DataTable and matched against a registry serial number, a machine GUID,
 * the installed versions or the MAC addresses, depending on the file kind and its column count.
 * Validate must run before the properties or IsAllow mean anything; it fills the instance fields
 * and shows each error dialog itself instead of throwing. MachineRestrictions and
 * FunctionRestrictions parse XML fragments stored in license rows, and static methods separately
 * test installed spreadsheet executables for a minimum build.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using BRIVIMEX.ES.SWAT.Common;
using BRIVIMEX.ES.SWAT.License;
using Microsoft.Win32;
using System.Xml;
using Message = BRIVIMEX.ES.SWAT.Common.Message;

namespace BRIVIMEX.ES.SWAT.LicenseCounter
{
    /// <summary>
    /// LicenseChecker
    /// </summary>
    internal class LicenseChecker
    {
        /// <summary>
        /// ライセンス認証ファイル名（ライセンス）
        /// </summary>
        private const string LICENSE_FILE_NAME = "License.txt";

        /// <summary>
        /// ライセンス認証ファイル名（体験版ライセンス）
        /// </summary>
        private const string TEMPORARY_LICENSE_FILE_NAME = "TemporaryLicense.txt";

        /// <summary>
        /// ライセンス認証ファイル名（試験版ライセンス）
        /// </summary>
        private const string TRIAL_LICENSE_FILE_NAME = "TrialLicense.txt";

        /// <summary>
        /// SOLIDWORKSシリアルナンバー取得先（レジストリサブキー）
        /// </summary>
        private const string SERIAL_REG_SUBKEY_NAME = "SOFTWARE\\SolidWorks\\Security";

        /// <summary>
        /// SOLIDWORKSシリアルナンバー取得先（レジストリキー）
        /// </summary>
        private const string SERIAL_REG_KEY_NAME = "Serial Number";

        /// <summary>
        /// SOLIDWORKSシリアルナンバー取得先（バージョン２０２０以降）
        /// </summary>
        private const string SERIAL_REG_SUBKEY_NAME2 = "SOFTWARE\\SolidWorks\\Licenses\\Serial Numbers";
        /// <summary>
        /// Value name read under SERIAL_REG_SUBKEY_NAME2; GetSerialNo cuts what it finds there to
        /// its first 19 characters.
        /// </summary>
        private const string SERIAL_REG_KEY_NAME2 = "SolidWorks";

        /// <summary>
        /// SOLIDWORKSシリアルナンバー取得先（バージョン２０２０以降 Network License Manager）
        /// </summary>
        private const string SERIAL_REG_SUBKEY_NAME3 = "SOFTWARE\\Wow6432Node\\SolidWorks\\Licenses\\Serial Numbers";
        /// <summary>
        /// Value name read under SERIAL_REG_SUBKEY_NAME3, consulted only when neither earlier
        /// subkey exists; it is also cut to 19 characters.
        /// </summary>
        private const string SERIAL_REG_KEY_NAME3 = "SolidNetWork License";

        /// <summary>
        /// ライセンス有効期限マージン（有効）
        /// </summary>
        private const int MARGIN_DAYS = 60;

        /// <summary>
        /// ライセンス認証ファイル名（統合版ライセンス）
        /// </summary>
        private const string SWAT_LICENSE_FILE_NAME = "SWATLicense.txt";

        /// <summary>
        /// ライセンス認証済みフラグ（ライセンス認証後に True ）
        /// </summary>
        private bool isLicensed = false;
        
        /// <summary>
        /// ライセンス認証済みフラグ（試験版ライセンス認証後に True ）
        /// </summary>
        private bool isTrialLicense = false;

        /// <summary>
        /// ライセンス認証の有効期限（年月日）
        /// </summary>
        private string licensedFrom = "";

        /// <summary>
        /// ライセンス認証の有効期限（年月日）
        /// </summary>
        private string licensedTo = "";

        /// <summary>
        /// ライセンス認証ファイルパス
        /// </summary>
        private string basePath = "";

        /// <summary>
        /// 機能単位リストィクション用
        /// </summary>
        private Dictionary<string, FunctionItem> allowFuncDic;

        /// <summary>
        /// 未認証メッセージ
        /// </summary>
        private static string NOT_LICENSED_MESSAGE = BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_005;


        /// <summary>
        /// LicenceChecker() コンストラクタ（認証ファイルへのパスを設定）
        /// </summary>
        /// <param name="_basePath">認証ファイルへのパス</param>
        public LicenseChecker( string _basePath )
        {
            // Every check appends a backslash and a file name to this value, so it is expected to
            // be a folder path without a trailing separator.
            basePath = _basePath;

            // Read again from resources at each construction, so the static field holds the text
            // current when the latest checker was created.
            NOT_LICENSED_MESSAGE = BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_005;
        }

        /// <summary>
        /// Validate() 認証を行う
        /// </summary>
        public void Validate()
        {
            // These are filled only when the trial file passes its check, and are copied into
            // licensedFrom and licensedTo by the final block of this method.
            string fromTrial = "";
            string toTrial = "";

            // 認証ファイルが存在しない場合は何もしない
            if (System.IO.File.Exists(basePath + "\\" + LICENSE_FILE_NAME) == false &&
                System.IO.File.Exists(basePath + "\\" + TEMPORARY_LICENSE_FILE_NAME) == false &&
                System.IO.File.Exists(basePath + "\\" + TRIAL_LICENSE_FILE_NAME) == false &&
                System.IO.File.Exists(basePath + "\\" + SWAT_LICENSE_FILE_NAME) == false)
            {
                // With none of the four files present, an error is shown and isLicensed keeps its
                // current value, which is false on a first call.
                Message.ShowErrorMessage(Program.APP_NAME, NOT_LICENSED_MESSAGE + Environment.NewLine + BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_006);
                return;    // 特に何も行わない。
            }

            #region 暗号化されたライセンスの認証を行う
            // The else-if chain fixes the priority License.txt, TrialLicense.txt,
            // TemporaryLicense.txt, SWATLicense.txt; only the first file present is examined, so a
            // present but invalid License.txt stops the others from being tried.
            if (System.IO.File.Exists(basePath + "\\" + LICENSE_FILE_NAME))
            {
                // GetLicenseXML reads the whole file and returns the output of Cipher.Decrypt,
                // which is parsed as XML below.
                string licString = GetLicenseXML(basePath + "\\" + LICENSE_FILE_NAME);

                DataTable dt = null;
                DataSet ds = new DataSet();
                StringReader sr = new StringReader(licString);
                try
                {
                    // InferSchema builds the columns from the element names in the XML, and only
                    // the first table is used; malformed XML, or XML yielding no table at all,
                    // raises an exception and leaves dt null.
                    ds.ReadXml(sr, XmlReadMode.InferSchema);
                    dt = ds.Tables[0];
                }
                catch
                {
                    dt = null;
                }
                finally
                {
                    // Runs on both the success and the failure path, so the reader is closed
                    // before any dialog appears.
                    sr.Close();
                }
                
                // Six columns mean the machine and version form (Machines, Serial, Version,
                // Functions, LicensedFrom and LicensedTo are read later); three mean the serial
                // form (Serial, LicensedFrom, LicensedTo). Any other count is rejected.
                if (dt == null || (dt.Columns.Count != 3 && dt.Columns.Count != 6) )
                {
                    // ライセンス情報は不正です。
                    if(!isLicensed)
                    {
                        // The error appears only while not yet licensed; on a repeated call after
                        // a success, an unreadable file is passed over silently and the earlier
                        // state is kept.
                        Message.ShowErrorMessage(Program.APP_NAME, NOT_LICENSED_MESSAGE + Environment.NewLine + BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_007);
                        return;
                    }
                }
                else
                {
                    DataRow[] rows = null;
                    if( dt.Columns.Count == 6 )
                    {
                        // Returns the single matching row, or null after showing its own message
                        // for a missing machine, serial, version or function permission.
                        rows = CheckMachineAndVersion( dt );
                    }
                    else
                    {
                        // The serial form matches only on the serial number taken from the
                        // registry, with no machine, version or function check.
                        rows = CheckSerial( dt );
                    }

                    // Every null path has already shown its message, so Validate just stops here.
                    if (rows == null)
                    {
                        return;
                    }

                    // Only the first matched row is used. DateTime.Parse uses the current culture,
                    // so the date strings in the file must parse under it, and the string cast
                    // throws if the column holds no value.
                    DateTime fromDatetime = DateTime.Parse((string)rows[0]["LicensedFrom"]);
                    DateTime toDatetime = DateTime.Parse((string)rows[0]["LicensedTo"]);

                    // 有効期限をチェックする
                    if (toDatetime.AddDays(MARGIN_DAYS).Date < DateTime.Now.Date)
                    {
                        // The license stays accepted until MARGIN_DAYS after LicensedTo. With
                        // LicensedTo ten days ago, the sum is fifty days ahead and the license is
                        // accepted; with LicensedTo seventy days ago, it is ten days behind and
                        // MSG_009 is shown.
                        if (!isLicensed)
                        {
                            Message.ShowErrorMessage(Program.APP_NAME, NOT_LICENSED_MESSAGE + Environment.NewLine + BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_009);
                            return;
                        }
                    }
                    else
                    {
                        // Success clears isTrialLicense, so the trial block at the end of Validate
                        // does not replace these dates; both are stored as yyyy/MM/dd strings for
                        // the properties.
                        isLicensed = true;      // ライセンス認証する
                        isTrialLicense = false;
                        licensedFrom = fromDatetime.ToString("yyyy/MM/dd");
                        licensedTo = toDatetime.ToString("yyyy/MM/dd");

                        // Created on both branches: one shows it, the other only writes its
                        // display setting to the registry.
                        LicenseInfomation licInfoDlg = new LicenseInfomation();

                        // True only inside the grace margin. An end date already before today also
                        // meets the five-day test below, so the dialog opens with IsShowSelectable
                        // cleared; while still inside the licensed period, the setting is reset to
                        // Show instead.
                        if (toDatetime < DateTime.Now.Date)
                        {
                            if(licInfoDlg.ShowInformation || toDatetime.AddDays(-5).Date <= DateTime.Now.Date)
                            {
                                if (toDatetime.AddDays(-5).Date <= DateTime.Now.Date)
                                    licInfoDlg.IsShowSelectable = false;

                                licInfoDlg.ShowDialog();
                            }
                        }
                        else
                            licInfoDlg.SetShowInformation2Registry( LicenseInfomation.DispalySetting.Show );
                    }
                }
            }
            #endregion

            #region 試験版ライセンスの認証を行う（試験版ライセンスの認証を行う）
            else if (System.IO.File.Exists(basePath + "\\" + TRIAL_LICENSE_FILE_NAME))
            {
                // Set before the validity check, so IsTrialLicense reads true even when the trial
                // has failed; the final block then reports MSG_010.
                isTrialLicense = true;  // 試験版ライセンス対象

                // 有効期限チェック
                if(IsTrialLicensed(basePath + "\\" + TRIAL_LICENSE_FILE_NAME))
                {
                    // The first line of the trial file gives the start and the second gives the
                    // end, as parsed by FromTrialLicense and ToTrialLicense.
                    isLicensed = true;
                    fromTrial = FromTrialLicense(basePath + "\\" + TRIAL_LICENSE_FILE_NAME);
                    toTrial =  ToTrialLicense( basePath +  "\\"+ TRIAL_LICENSE_FILE_NAME );
                }
            }
            #endregion

            #region 体験版ライセンスの認証を行う
            else if (System.IO.File.Exists(basePath + "\\" + TEMPORARY_LICENSE_FILE_NAME))
            {
                // A temporary license file never grants a license. It only offers, on Yes, to save
                // this machine's ID so that a real license can be issued for it.
                if (Message.ShowYesNoMessage(Program.APP_NAME,
                        NOT_LICENSED_MESSAGE + Environment.NewLine + 
                        BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_037 + Environment.NewLine +
                        BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_038) == DialogResult.Yes)
                {
                    SaveFileDialog sfd = new SaveFileDialog();
                    // The machine GUID is passed through Hash.GenerateString; its first six
                    // characters name the suggested file, so "a1b2c3d4…" becomes
                    // MachineID_a1b2c3.txt, and a result shorter than six characters would throw
                    // in Substring.
                    var guidStr = Hash.GenerateString(MachineGuid.Retrieve());
                    sfd.FileName = string.Format("MachineID_{0}.txt", guidStr.Substring(0, 6));
                    sfd.Filter = BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MACHINE_GUID_FILE_FILTER;
                    sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        // StreamWriter replaces any existing file of that name, and the using
                        // block closes it before the method returns.
                        using (var sw = new StreamWriter(sfd.FileName))
                        {
                            sw.WriteLine(guidStr);
                        }
                    }
                }
                // Returns whatever the user answered, leaving isLicensed as it was.
                return;     // 特に何も行わない。
            }
            #endregion

            #region 統合版ライセンスの認証を行う
            else if (System.IO.File.Exists(basePath + "\\" + SWAT_LICENSE_FILE_NAME))
            {
                // Decrypted and loaded exactly as License.txt above, but this form must have
                // exactly two columns, Serial and MacAddress.
                string licString = GetLicenseXML(basePath + "\\" + SWAT_LICENSE_FILE_NAME);

                DataTable dt = null;
                DataSet ds = new DataSet();
                StringReader sr = new StringReader(licString);
                try
                {
                    ds.ReadXml(sr, XmlReadMode.InferSchema);
                    dt = ds.Tables[0];
                }
                catch
                {
                    dt = null;
                }
                finally
                {
                    sr.Close();
                }

                if (dt == null || dt.Columns.Count != 2 )
                {
                    // ライセンス情報は不正です。
                    if (!isLicensed)
                    {
                        // Same rule as above: an unreadable file is reported only while not yet
                        // licensed.
                        Message.ShowErrorMessage(Program.APP_NAME, NOT_LICENSED_MESSAGE + Environment.NewLine + BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_007);
                        return;
                    }
                }
                else
                {
                    // The serial from the registry is passed through Hash.GenerateString and
                    // matched by a DataTable filter expression, with the value placed between
                    // single quotes.
                    string serial = Hash.GenerateString( GetSerialNo() );
                    DataRow[] rows = dt.Select( "Serial = '" + serial + "'" );
                    if (rows.Length == 0 )
                    {
                        if (!isLicensed)
                        {
                            Message.ShowErrorMessage(Program.APP_NAME, NOT_LICENSED_MESSAGE + Environment.NewLine + BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_008);
                            return;
                        }
                    }
                    else
                    {
                        // 実MACアドレスとライセンスチェック 
                        string regMacAdress = rows[0]["MacAddress"].ToString().Replace("-", string.Empty);
                        bool flagm = false;

                        // Hyphens are removed from the stored address to match
                        // PhysicalAddress.ToString, which prints bare hex digits, so
                        // "00-1A-2B-3C-4D-5E" becomes "001A2B3C4D5E". The comparison is ordinal
                        // and case-sensitive, only the first matching row's address is tried, and
                        // any interface on the machine may match.
                        NetworkInterface[] ifs = NetworkInterface.GetAllNetworkInterfaces();
                        foreach (NetworkInterface i in ifs)
                        {
                            PhysicalAddress j = i.GetPhysicalAddress();
                            if (regMacAdress == j.ToString())
                            {
                                flagm = true;
                                break;
                            }
                        }
                        if (flagm)
                        {
                            isLicensed = true;      // ライセンス認証する
                            isTrialLicense = false;
                        }
                        else
                        {
                            // Unlike the other failures, this message is shown even when an
                            // earlier call already licensed the checker.
                            Message.ShowErrorMessage(Program.APP_NAME, BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_033 + NOT_LICENSED_MESSAGE);
                            return;
                        }
                    }
                }
            }
            #endregion

            // Only the trial branch leaves isTrialLicense true, because the other success paths
            // clear it; here the trial dates are published, or the failed trial is reported.
            if (isTrialLicense)
            {
                if (isLicensed)
                {
                    licensedFrom = fromTrial;
                    licensedTo = toTrial;
                }
                else
                {
                    Message.ShowErrorMessage(Program.APP_NAME, NOT_LICENSED_MESSAGE + Environment.NewLine + BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_010);
                    return;
                }
            }
        }

        /// <summary>
        /// GetLicenseXML() ライセンスファイルからライセンス情報（XML）を取得
        /// </summary>
        /// <param name="filePath">ライセンスファイルへのパス</param>
        /// <returns>ライセンス情報（XML）</returns>
        private string GetLicenseXML(string filePath)
        {
            byte[] buf;
            // The buffer is sized to the file length and filled by one Read call; Validate only
            // calls this after File.Exists has returned true for the path.
            using (var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {    
                buf = new byte[fs.Length];
                fs.Read(buf, 0, buf.Length);

                fs.Close();
            }

            // The decrypted text is returned unchanged and parsed as XML by Validate.
            Cipher dec = new Cipher();
            return dec.Decrypt(buf);
        }

        /// <summary>
        /// GetSerialNo() SOLIDWORKSシリアルナンバーの取得
        /// </summary>
        /// <returns>SOLIDWORKSシリアルナンバー</returns>
        private string GetSerialNo()
        {
            string serial = "";

            // Three locations under HKLM are tried in order. The first subkey that exists wins
            // even when its value is empty or missing, and the later ones are then not consulted.
            RegistryKey rsk1 = Registry.LocalMachine.OpenSubKey(SERIAL_REG_SUBKEY_NAME);
            if (rsk1 != null)
            {
                // GetValue returns the default "" when the value is absent; this first location is
                // used without truncation.
                serial = (string)rsk1.GetValue(SERIAL_REG_KEY_NAME, "");
                rsk1.Close();
            }
            else
            {
                RegistryKey rsk2 = Registry.LocalMachine.OpenSubKey(SERIAL_REG_SUBKEY_NAME2);
                if (rsk2 != null)
                {
                    serial = (string)rsk2.GetValue(SERIAL_REG_KEY_NAME2, "");
                    // Values longer than 19 characters are cut to their first 19, so a
                    // 24-character entry keeps characters 0 to 18; shorter ones are kept as they
                    // are.
                    if (serial != null && serial.Length > 19)
                        serial = serial.Substring(0, 19);
                    rsk2.Close();
                }
                else
                {
                    RegistryKey rsk3 = Registry.LocalMachine.OpenSubKey(SERIAL_REG_SUBKEY_NAME3);
                    if (rsk3 != null)
                    {
                        serial = (string)rsk3.GetValue(SERIAL_REG_KEY_NAME3, "");
                        if (serial != null && serial.Length > 19)
                            serial = serial.Substring(0, 19);
                        rsk3.Close();
                    }
                }
            }

            // When none of the three subkeys exists, the empty string is returned and then hashed
            // like any other serial.
            return serial;
        }

        /// <summary>
        /// FromTrialLicense() 試験版ライセンス利用開始日取得
        /// </summary>
        /// <param name="filePath">試験版ライセンスファイルへのパス</param>
        /// <returns>試験版ライセンス利用開始日</returns>
        private string FromTrialLicense( string filePath )
        {
            string fromStr = "";
            string formMonthStr = "";
            string fromLine="";

            using (var sr = new StreamReader(filePath))
            {
                // Only the first line carries the start; the second line is read and discarded.
                fromLine = sr.ReadLine();
                sr.ReadLine();
                sr.Close();
            }

            // Characters 4 to 7 are taken as the year and 8 to 9 as the month, so a line
            // "xxxxYYYYMM…" yields "YYYY/MM/01". A line shorter than ten characters throws, and an
            // empty file gives a null line.
            fromStr = fromLine.Substring(4, 4);
            formMonthStr = fromLine.Substring(8, 2);

            // The start is always the first day of the stated month.
            return fromStr + "/" + formMonthStr + "/" + "01";
        }

        /// <summary>
        /// ToTrialLicense() 試験版ライセンス利用終了日取得
        /// </summary>
        /// <param name="filePath">試験版ライセンスファイルへのパス</param>
        /// <returns>試験版ライセンス利用終了日</returns>
        private string ToTrialLicense( string filePath )
        {
            string toStr = "";
            string toMonthStr = "";
            string toLine = "";

            using (var sr = new StreamReader(filePath))
            {
                sr.ReadLine();
                // The end is taken from the second line, in the same layout as the first.
                toLine = sr.ReadLine();
                sr.Close();
            }

            toStr = toLine.Substring(4, 4);
            toMonthStr = toLine.Substring(8, 2);

            // DaysInMonth gives the last day of the month: month 04 ends on 30, and month 02 ends
            // on 29 in a leap year. Non-numeric parts throw FormatException, and a month outside 1
            // to 12 throws.
            return toStr + "/" + toMonthStr + "/" + DateTime.DaysInMonth(int.Parse(toStr), int.Parse(toMonthStr));
        }

        /// <summary>
        /// IsTrialLicensed() 試験版ライセンスが動作中か否かのチェック
        /// </summary>
        /// <param name="filePath">試験版ライセンスファイルへのパス</param>
        /// <returns>動作中の場合は True: 動作していない場合は False</returns>
        private bool IsTrialLicensed( string filePath )
        {
            bool fromTmp = false;
            bool toTmp = false;
            bool retTmp = false;

            string fromLine = "";
            string toLine = "";

            using (var sr = new StreamReader(filePath))
            {
                // ReadLine returns null when a line is missing, and that null is passed on to the
                // TrialLicense checks unchanged.
                fromLine = sr.ReadLine();
                toLine = sr.ReadLine();
                sr.Close();
            }

            // Both checks always run; the trial counts as running only when both the start line
            // and the end line pass.
            var tl = new License.TrialLicense();
            fromTmp = tl.IsFrmLicensed(fromLine);
            toTmp = tl.IsToLicensed(toLine);
                      
            if (fromTmp && toTmp)
                retTmp = true;

            return retTmp;
        }

        /// <summary>
        /// LicensedFrom プロパティ（ライセンスの開始日）
        /// </summary>
        public string LicensedFrom
        {
            // Empty until Validate accepts a license; it holds yyyy/MM/dd text, or the trial
            // start, which is always on day 01.
            get { return licensedFrom; }
        }

        /// <summary>
        /// LicensedTo プロパティ（ライセンスの終了日）
        /// </summary>
        public string LicensedTo
        {
            // Empty until Validate accepts a license; for a trial, it is the last day of the end
            // month.
            get { return licensedTo; }
        }

        /// <summary>
        /// IsLicensed プロパティ（認証済みフラグ）
        /// </summary>
        /// <remarks>認証が終了していれば True を返す</remarks>
        public bool IsLicensed
        {
            // Stays false until some branch of Validate succeeds; a failing later call does not
            // reset it.
            get { return isLicensed; }
        }

        /// <summary>
        /// IsTrialLicense プロパティ（試験版対象／対象外フラグ）
        /// </summary>
        public bool IsTrialLicense
        {
            // Also true after a failed trial check, because Validate sets it before checking
            // validity.
            get { return isTrialLicense; }
        }

        #region ライブラリの環境設定を認証する（Excel）

        /// <summary>
        /// IsInstalledExcel2003SP3() Excel2003 SP3 のインストールを確認する
        /// </summary>
        /// <returns>指定バージョンのインストールが確認された場合は True: 確認されなかった場合は False</returns>
        public static bool IsInstalledExcel2003SP3()
        {
            // Uses no instance state: it reads the install path from the registry, then compares
            // the third part of the executable's file version with a threshold.
            bool resTmp = false;

            #region 定数
            const string EXCEL_2003_KEY_NAME32 = @"Software\Microsoft\Office\11.0\Excel\InstallRoot";
            const string EXCEL_2003_KEY_NAME64 = @"Software\Wow6432Node\Microsoft\Office\11.0\Excel\InstallRoot";
            const string REG_PROPATY_NAME = @"Path";
            const string EXCEL_COMMAND = @"Excel.exe";
            const int VALID_BUILD_PART = 8169;  // SP3
            #endregion

            // 32 bit OSの場合のチェック
            RegistryKey rk32 = Registry.LocalMachine.OpenSubKey(EXCEL_2003_KEY_NAME32, false);
            // The plain key is tried first; the Wow6432Node key is only tried when the plain one
            // gives no qualifying executable.
            if (rk32 != null)
            {
                // The Path value is joined directly to the executable name, so it must end with a
                // path separator for File.Exists to find the file.
                var pathTmp = (string)rk32.GetValue(REG_PROPATY_NAME);
                if (File.Exists(pathTmp + EXCEL_COMMAND))
                {
                    FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(pathTmp + EXCEL_COMMAND);
                    if (fvi != null)
                    {
                        // FileBuildPart is the third number of the file version, so x.y.8169.z or
                        // higher passes and x.y.8168.z fails.
                        if (fvi.FileBuildPart >= VALID_BUILD_PART)
                            resTmp = true;
                    }
                }

                // Closed whether or not the executable was found; the key is only opened for
                // reading.
                rk32.Close();
            }

            // 64 bit OSの場合のチェック
            if (!resTmp)
            {
                RegistryKey rk64 = Registry.LocalMachine.OpenSubKey(EXCEL_2003_KEY_NAME64, false);
                if (rk64 != null)
                {
                    var pathTmp = (string)rk64.GetValue(REG_PROPATY_NAME);
                    if (File.Exists(pathTmp + EXCEL_COMMAND))
                    {
                        FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(pathTmp + EXCEL_COMMAND);
                        if (fvi != null)
                        {
                            if (fvi.FileBuildPart >= VALID_BUILD_PART)
                                resTmp = true;
                        }
                    }

                    rk64.Close();
                }
            }

            return resTmp;
        }

        /// <summary>
        /// IsInstalledExcel2007SP2() Excel2007 SP2 のインストールを確認する
        /// </summary>
        /// <returns>指定バージョンのインストールが確認された場合は True: 確認されなかった場合は False</returns>
        public static bool IsInstalledExcel2007SP2()
        {
            // Same two-key pattern and rule as the method above, under the 12.0 InstallRoot with
            // build threshold 6425.
            bool resTmp = false;

            #region 定数
            const string EXCEL_2007_KEY_NAME32 = @"Software\Microsoft\Office\12.0\Excel\InstallRoot";
            const string EXCEL_2007_KEY_NAME64 = @"Software\Wow6432Node\Microsoft\Office\12.0\Excel\InstallRoot";
            const string REG_PROPATY_NAME = @"Path";
            const string EXCEL_COMMAND = @"Excel.exe";
            const int VALID_BUILD_PART = 6425;  // SP2
            #endregion

            // 32 bit OSの場合のチェック
            RegistryKey rk32 = Registry.LocalMachine.OpenSubKey(EXCEL_2007_KEY_NAME32, false);
            if (rk32 != null)
            {
                var pathTmp = (string)rk32.GetValue(REG_PROPATY_NAME);
                if (File.Exists(pathTmp + EXCEL_COMMAND))
                {
                    FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(pathTmp + EXCEL_COMMAND);
                    if (fvi != null)
                    {
                        // The build part alone decides; the major and minor parts of the file
                        // version are not compared.
                        if (fvi.FileBuildPart >= VALID_BUILD_PART)
                            resTmp = true;
                    }    
                }

                rk32.Close();
            }

            // 64 bit OSの場合のチェック
            if (!resTmp)
            {
                RegistryKey rk64 = Registry.LocalMachine.OpenSubKey(EXCEL_2007_KEY_NAME64, false);
                if (rk64 != null)
                {
                    var pathTmp = (string)rk64.GetValue(REG_PROPATY_NAME);
                    if (File.Exists(pathTmp + EXCEL_COMMAND))
                    {
                        FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(pathTmp + EXCEL_COMMAND);
                        if (fvi != null)
                        {
                            if (fvi.FileBuildPart >= VALID_BUILD_PART)
                                resTmp = true;
                        }
                    }

                    rk64.Close();
                }
            }

            return resTmp;
        }

        /// <summary>
        /// IsInstalledExcel2010SP1() Excel2010 SP1 のインストールを確認する
        /// </summary>
        /// <returns>指定バージョンのインストールが確認された場合は True: 確認されなかった場合は False</returns>
        public static bool IsInstalledExcel2010SP1()
        {
            // Same pattern under the 14.0 InstallRoot; the build part must be at least 6024.
            bool resTmp = false;

            #region 定数
            const string EXCEL_2010_KEY_NAME32 = @"Software\Microsoft\Office\14.0\Excel\InstallRoot";
            const string EXCEL_2010_KEY_NAME64 = @"Software\Wow6432Node\Microsoft\Office\14.0\Excel\InstallRoot";
            const string REG_PROPATY_NAME = @"Path";
            const string EXCEL_COMMAND = @"Excel.exe";
            const int VALID_BUILD_PART = 6024;  // SP1
            #endregion

            // 32 bit OSの場合のチェック
            RegistryKey rk32 = Registry.LocalMachine.OpenSubKey(EXCEL_2010_KEY_NAME32, false);
            if (rk32 != null)
            {
                var pathTmp = (string)rk32.GetValue(REG_PROPATY_NAME);
                if (File.Exists(pathTmp + EXCEL_COMMAND))
                {
                    FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(pathTmp + EXCEL_COMMAND);
                    if (fvi != null)
                    {
                        if (fvi.FileBuildPart >= VALID_BUILD_PART)
                            resTmp = true;
                    }
                }

                rk32.Close();
            }

            // 64 bit OSの場合のチェック
            if (!resTmp)
            {
                RegistryKey rk64 = Registry.LocalMachine.OpenSubKey(EXCEL_2010_KEY_NAME64, false);
                if (rk64 != null)
                {
                    var pathTmp = (string)rk64.GetValue(REG_PROPATY_NAME);
                    if (File.Exists(pathTmp + EXCEL_COMMAND))
                    {
                        FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(pathTmp + EXCEL_COMMAND);
                        if (fvi != null)
                        {
                            if (fvi.FileBuildPart >= VALID_BUILD_PART)
                                resTmp = true;
                        }
                    }

                    rk64.Close();
                }
            }

            return resTmp;
        }

        /// <summary>
        /// IsInstalledExcel2013SP1() Excel2013 SP1 のインストールを確認する
        /// </summary>
        /// <returns>指定バージョンのインストールが確認された場合は True: 確認されなかった場合は False</returns>
        public static bool IsInstalledExcel2013SP1()
        {
            // Same pattern under the 15.0 InstallRoot; the build part must be at least 4569.
            bool resTmp = false;

            #region 定数
            const string EXCEL_2013_KEY_NAME32 = @"Software\Microsoft\Office\15.0\Excel\InstallRoot";
            const string EXCEL_2013_KEY_NAME64 = @"Software\Wow6432Node\Microsoft\Office\15.0\Excel\InstallRoot";
            const string REG_PROPATY_NAME = @"Path";
            const string EXCEL_COMMAND = @"Excel.exe";
            const int VALID_BUILD_PART = 4569;  // SP1
            #endregion

            // 32 bit OSの場合のチェック
            RegistryKey rk32 = Registry.LocalMachine.OpenSubKey(EXCEL_2013_KEY_NAME32, false);
            if (rk32 != null)
            {
                var pathTmp = (string)rk32.GetValue(REG_PROPATY_NAME);
                if (File.Exists(pathTmp + EXCEL_COMMAND))
                {
                    FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(pathTmp + EXCEL_COMMAND);
                    if (fvi != null)
                    {
                        if (fvi.FileBuildPart >= VALID_BUILD_PART)
                            resTmp = true;
                    }
                }

                rk32.Close();
            }

            // 64 bit OSの場合のチェック
            if (!resTmp)
            {
                RegistryKey rk64 = Registry.LocalMachine.OpenSubKey(EXCEL_2013_KEY_NAME64, false);
                if (rk64 != null)
                {
                    var pathTmp = (string)rk64.GetValue(REG_PROPATY_NAME);
                    if (File.Exists(pathTmp + EXCEL_COMMAND))
                    {
                        FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(pathTmp + EXCEL_COMMAND);
                        if (fvi != null)
                        {
                            if (fvi.FileBuildPart >= VALID_BUILD_PART)
                                resTmp = true;
                        }
                    }

                    rk64.Close();
                }
            }

            return resTmp;
        }

        /// <summary>
        /// IsInstalledExcel2016SP1() Excel2016 SP1 のインストールを確認する
        /// </summary>
        /// <returns>指定バージョンのインストールが確認された場合は True: 確認されなかった場合は False</returns>
        public static bool IsInstalledExcel2016SP1()
        {
            // Same pattern under the 16.0 InstallRoot; the build part must be at least 4266.
            bool resTmp = false;

            #region 定数
            const string EXCEL_2016_KEY_NAME32 = @"Software\Microsoft\Office\16.0\Excel\InstallRoot";
            const string EXCEL_2016_KEY_NAME64 = @"Software\Wow6432Node\Microsoft\Office\16.0\Excel\InstallRoot";
            const string REG_PROPATY_NAME = @"Path";
            const string EXCEL_COMMAND = @"Excel.exe";
            const int VALID_BUILD_PART = 4266;  // SP1
            #endregion

            // 32 bit OSの場合のチェック
            RegistryKey rk32 = Registry.LocalMachine.OpenSubKey(EXCEL_2016_KEY_NAME32, false);
            if (rk32 != null)
            {
                var pathTmp = (string)rk32.GetValue(REG_PROPATY_NAME);
                if (File.Exists(pathTmp + EXCEL_COMMAND))
                {
                    FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(pathTmp + EXCEL_COMMAND);
                    if (fvi != null)
                    {
                        if (fvi.FileBuildPart >= VALID_BUILD_PART)
                            resTmp = true;
                    }
                }

                rk32.Close();
            }

            // 64 bit OSの場合のチェック
            if (!resTmp)
            {
                RegistryKey rk64 = Registry.LocalMachine.OpenSubKey(EXCEL_2016_KEY_NAME64, false);
                if (rk64 != null)
                {
                    var pathTmp = (string)rk64.GetValue(REG_PROPATY_NAME);
                    if (File.Exists(pathTmp + EXCEL_COMMAND))
                    {
                        FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(pathTmp + EXCEL_COMMAND);
                        if (fvi != null)
                        {
                            if (fvi.FileBuildPart >= VALID_BUILD_PART)
                                resTmp = true;
                        }
                    }

                    rk64.Close();
                }
            }

            return resTmp;
        }
        #endregion


        /// <summary>
        /// Used for the three-column License.txt form: the serial from the registry is passed
        /// through Hash.GenerateString and matched against the Serial column.
        /// </summary>
        private DataRow[] CheckSerial( DataTable dt )
        {
            string serial = Hash.GenerateString(GetSerialNo());
            DataRow[] rows = dt.Select("Serial = '" + serial + "'");
            if (rows.Length == 0 )
            {
                // While not yet licensed, an unmatched serial shows MSG_008 and returns null,
                // which makes Validate stop.
                if(!isLicensed)
                {
                    Message.ShowErrorMessage(Program.APP_NAME, NOT_LICENSED_MESSAGE + Environment.NewLine + BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_008);
                    return null;
                }
            }
            return rows;
        }

        /// <summary>
        /// Used for the six-column form. It finds the row for this machine, then requires a
        /// matching installed major version and, when function restrictions are on, at least one
        /// allowed LicenseCounter function. It returns that single row, or null after its own
        /// message.
        /// </summary>
        private DataRow[] CheckMachineAndVersion( DataTable dt )
        {
            DataRow row = null;

            string serial = Hash.GenerateString(GetSerialNo());
            var guidStr = Hash.GenerateString(MachineGuid.Retrieve());
            var isMachineRestricted = false;
            // Rows are scanned in table order and the first match wins.
            foreach (DataRow r in dt.Rows)
            {
                // The Machines column holds an XML fragment; malformed text throws XmlException,
                // which is not caught anywhere in Validate.
                var obj = MachineRestrictions.FromXml((string)r["Machines"]);
                if (obj.Enable)
                {
                    isMachineRestricted = true;
                    // A row with machine restriction enabled matches only on the hashed machine
                    // GUID, and its serial is never compared.
                    if (!obj.Items.Contains(guidStr))
                        continue;

                    row = r;
                    break;
                }

                // Rows without machine restriction match on the hashed serial by ordinal string
                // equality.
                if ((string)r["Serial"]==serial)
                {
                    row = r;
                    break;
                }
            }

            if (row == null)
            {
                // If any row was machine-restricted, the user is offered the same machine ID
                // export as for a temporary license; otherwise, a serial mismatch is reported.
                if (isMachineRestricted)
                {
                    if (Message.ShowYesNoMessage(Program.APP_NAME,
                        NOT_LICENSED_MESSAGE + Environment.NewLine + 
                        BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_037 + Environment.NewLine +
                        BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_038) == DialogResult.Yes)
                    {
                        SaveFileDialog sfd = new SaveFileDialog();
                        sfd.FileName = string.Format("MachineID_{0}.txt", guidStr.Substring(0, 6));
                        sfd.Filter = BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MACHINE_GUID_FILE_FILTER;
                        sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                        if (sfd.ShowDialog() == DialogResult.OK)
                        {
                            using (var sw = new StreamWriter(sfd.FileName))
                            {
                                sw.WriteLine(guidStr);
                            }
                        }
                    }
                }
                else
                {
                    Message.ShowErrorMessage(Program.APP_NAME, NOT_LICENSED_MESSAGE + Environment.NewLine + BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_008);
                }
                // Both failure paths return null, so Validate stops without granting a license.
                return null;
            }

            // The Version column is compared with each installed version that SwVersion.Retrieve
            // reports.
            string ver = (string)row["Version"];
            string[] swVersions = SwVersion.Retrieve();
            bool isCorrectVersion = false;
            foreach (var v in swVersions)
            {
                // Only the text before the first dot is compared, so "28.1.0" matches "28.3" but
                // not "29.0"; an empty list of installed versions never matches.
                if (GetMajorPart(ver) == GetMajorPart(v))
                {
                    isCorrectVersion = true;
                    break;
                }
            }

            if (!isCorrectVersion)
            {
                // The error lists every installed version found, joined with commas.
                Message.ShowErrorMessage(Program.APP_NAME,
                    NOT_LICENSED_MESSAGE + Environment.NewLine + 
                    BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_034 + Environment.NewLine + 
                    BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_035 + 
                    string.Join( ", ", swVersions )  );
                return null;
            }

            //機能単位リストィクション
            string funcItems = row["Functions"].ToString();

            // When the Functions fragment is not enabled, allowFuncDic keeps its current value,
            // which is null on a first run, so IsAllow then permits every function.
            if (FunctionRestrictions.ToEnable(funcItems))
            {
                allowFuncDic = FunctionRestrictions.ToDictionary(funcItems);
            }

            // With restrictions on, the license must allow at least one function of type
            // LicenseCounter.
            if (!CheckAllowCount(allowFuncDic))
                return null;

            // Wrapped in a one-element array so that Validate can read rows[0] for both license
            // forms.
            return new DataRow[] { row };
        }

        /// <summary>
        /// Permits every name when no restriction dictionary was built; otherwise the name must be
        /// present with Allow true.
        /// </summary>
        public bool IsAllow( string funcName )
        {
            if (allowFuncDic == null)
                return true;

            // Names missing from the dictionary are denied, and lookup uses the dictionary's
            // default case-sensitive comparer.
            if (allowFuncDic.ContainsKey(funcName) && allowFuncDic[funcName].Allow)
                return true;
            else
                return false;
        }

        /// <summary>
        /// A null dictionary passes. Otherwise it counts the items that are both allowed and of
        /// type LicenseCounter; two allowed items of other types give a count of 0, which shows
        /// MSG_036 and returns false.
        /// </summary>
        private bool CheckAllowCount( Dictionary<string, FunctionItem> dic )
        {
            if (dic == null)
                return true;

            int count = 0;

            foreach (var item in dic.Values)
            {
                if (item.Allow && item.Type == FuncType.LicenseCounter)
                    count++;
            }

            if (count <= 0)
            {
                Message.ShowErrorMessage(Program.APP_NAME, NOT_LICENSED_MESSAGE + Environment.NewLine + BRIVIMEX.ES.SWAT.LicenseCounter.Properties.Resources.MSG_036);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the text before the first dot: "29.5.1" gives "29", "30" gives "30", and null or
        /// empty gives the empty string.
        /// </summary>
        private string GetMajorPart( string revisionNumber )
        {
            if (string.IsNullOrEmpty(revisionNumber))
                return string.Empty;

            string[] splits = revisionNumber.Split('.');
            if (splits.Length <= 0)
                return string.Empty;

            return splits[0];
        }
    }

    /// <summary>
    /// Holds the parsed Machines fragment of a license row: whether machine restriction is on, and
    /// the listed machine IDs that CheckMachineAndVersion compares with the hashed GUID.
    /// </summary>
    internal class MachineRestrictions
    {
        public bool Enable
        {
            get;
            set;
        }

        public List<string> Items
        {
            get;
            set;
        }
        
        /// <summary>
        /// Each helper parses the same fragment separately, so malformed XML throws from the first
        /// helper.
        /// </summary>
        public static MachineRestrictions FromXml(string innerXML)
        {
            return new MachineRestrictions()
            {
                Enable = ToEnable(innerXML),
                Items = ToItems(innerXML),
            };
        }

        private static bool ToEnable(string innerXML)
        {
            bool result = false;

            var doc = new XmlDocument();
            // Wrapping the fragment in a temporary element lets a text with several top-level
            // elements, such as a restriction element followed by item elements, be parsed.
            var tmp = doc.CreateElement("any");
            tmp.InnerXml = innerXML;
            // Only a direct child named restriction is found, and only the first one is used.
            var restrictionNode = tmp.SelectSingleNode("restriction");
            if (restrictionNode != null)
            {
                var enabledAttribute = restrictionNode.Attributes["Enabled"];
                bool enabledTmp;
                // bool.TryParse accepts true or false in any letter case; an absent or unparsable
                // attribute leaves restriction off.
                if (enabledAttribute != null && bool.TryParse(enabledAttribute.InnerText, out enabledTmp))
                {
                    result = enabledTmp;
                }
            }
            return result;
        }

        private static List<string> ToItems(string innerXML)
        {
            var result = new List<string>();

            var doc = new XmlDocument();
            var tmp = doc.CreateElement("any");
            tmp.InnerXml = innerXML;
            // Only direct item children are read. Items without a Machine attribute are skipped,
            // and duplicate IDs are kept.
            var itemNodes = tmp.SelectNodes("item");
            foreach (XmlNode node in itemNodes)
            {
                var machineAttribute = node.Attributes["Machine"];
                if (machineAttribute != null)
                {
                    result.Add(machineAttribute.InnerText);
                }
            }
            return result;
        }

    }

    /// <summary>
    /// 機能単位リストィクション設定情報（モードレスフォーム用）
    /// </summary>
    internal class FunctionItem
    {
        /// <summary>
        /// 機能名
        /// </summary>
        public string FuncName;

        /// <summary>
        /// 標準フォーム/モードレスフォーム
        /// </summary>
        public FuncType Type;

        /// <summary>
        /// 任意の機能が適用対象か否か
        /// </summary>
        public bool Allow;

        /// <summary>
        /// 備考
        /// </summary>
        public string Description;
    }

    /// <summary>
    /// 機能単位リストィクション
    /// </summary>
    internal class FunctionRestrictions
    {
        /// <summary>
        /// 機能を有効化する
        /// </summary>
        public static bool ToEnable(string innerXML)
        {
            // Same parsing rule as MachineRestrictions.ToEnable, applied to the Functions column:
            // only a restriction element whose Enabled attribute parses as true turns restriction
            // on.
            bool result = false;

            var doc = new XmlDocument();
            XmlElement tmp = doc.CreateElement("any");
            tmp.InnerXml = innerXML;
            XmlNode restrictionNode = tmp.SelectSingleNode("restriction");
            if (restrictionNode != null)
            {
                XmlAttribute enabledAttribute = restrictionNode.Attributes["Enabled"];
                bool enabledTmp;
                if (enabledAttribute != null && bool.TryParse(enabledAttribute.InnerText, out enabledTmp))
                {
                    result = enabledTmp;
                }
            }
            return result;
        }

        public static Dictionary<string, FunctionItem> ToDictionary(string innerXML)
        {
            var result = new Dictionary<string, FunctionItem>();



            // The fragment is wrapped in a temporary element, and each direct item child becomes
            // one FunctionItem keyed by its FuncName.
            var doc = new XmlDocument();
            XmlElement tmp = doc.CreateElement("any");
            tmp.InnerXml = innerXML;
            XmlNodeList itemNodes = tmp.SelectNodes("item");
            foreach (XmlNode node in itemNodes)
            {
                var f = new FunctionItem();

                var funcNameAttribute = node.Attributes["FuncName"];
                if (funcNameAttribute != null)
                    f.FuncName = funcNameAttribute.InnerText;

                var funcTypeAttribute = node.Attributes["Type"];
                if (funcTypeAttribute != null)
                    f.Type = (FuncType)(Enum.Parse(typeof(FuncType), funcTypeAttribute.InnerText));

                var allowfuncAttribute = node.Attributes["Allow"];
                bool allowTmp;
                // Allow stays false unless the attribute parses as a boolean, so an item is denied
                // by default.
                if (allowfuncAttribute != null && bool.TryParse(allowfuncAttribute.InnerText, out allowTmp))
                    f.Allow = allowTmp;

                var descriptionFuncAttribute = node.Attributes["Description"];
                if (descriptionFuncAttribute != null)
                    f.Description = descriptionFuncAttribute.InnerText;

                // Add throws on a duplicate FuncName, and an item without FuncName gives a null
                // key, which also throws.
                result.Add(f.FuncName, f);

            }

            // Returns an empty dictionary when there are no item children; CheckAllowCount then
            // rejects it because no LicenseCounter function is allowed.
            return result;
        }
    }

}
