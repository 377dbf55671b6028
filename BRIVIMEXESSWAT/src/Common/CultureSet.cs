/*
 * Keeps the user interface language in an INI file and applies it to threads. A language is picked
 * as an enmCulture value and turned into a culture name by GetCulture and GetCultureName.
 * WriteIniCulture writes that name under section LicenseCounter, key language, of Lang.ini in the
 * folder that AppFolder returns for the LicenseCounterforFNL command. GetIniCulture reads the
 * value back through GetIniFileString and blanks it if no culture of that name can be built.
 * SetIniCulture puts the stored culture on the calling thread's CurrentUICulture and caches the
 * result in curCulture; SetCurrentCulture later copies that cache onto whatever thread calls it,
 * so SetIniCulture has to run first.
 */
namespace BRIVIMEX.ES.SWAT.Common
{
    using System;
    using System.Text;
    using System.Globalization;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// Static, with no state apart from curCulture, so every method can be called without setup
    /// except SetCurrentCulture, which needs the cache filled.
    /// </summary>
    public static class CultureSet
    {
        //Iniファイル名
        private const string LANGUAGE_INI = "Lang.ini";

        /// <summary>
        /// Culture cached by SetIniCulture and put back by SetCurrentCulture. Being static, it is
        /// shared by every thread, and it holds null until SetIniCulture has run, so
        /// SetCurrentCulture relies on that call having happened first.
        /// </summary>
        private static CultureInfo curCulture;

        /// <summary>
        /// Win32 INI reader used by GetIniFileString; with no CharSet given, strings are marshalled
        /// as ANSI. It copies the value of lpEntryName in section lpApplicationName into
        /// lpReturnedString, or lpDefault when the file, section or key is absent, and returns the
        /// number of characters copied, not counting the terminator.
        /// </summary>
        [DllImport("kernel32")]
        public static extern uint GetPrivateProfileString(string lpApplicationName, string lpEntryName, string lpDefault,
            StringBuilder lpReturnedString, uint nSize, string lpFileName);

        /// <summary>
        /// Win32 INI writer used by WriteIniCulture; it creates the file, section and key as needed
        /// and replaces an existing value, and it returns nonzero on success.
        /// </summary>
        [DllImport("kernel32")]
        private static extern uint WritePrivateProfileString(string lpApplicationName, string lpEntryName,
                                                            string lpEntryString, string lpFileName);

        /// <summary>
        /// Languages the program can select. NONE is 0 and the rest take implicit values in
        /// declaration order, so inserting or moving a member renumbers every member after it. Each
        /// name is a culture name with a leading underscore and underscores in place of hyphens, as
        /// GetCulture maps _az_Cyrl_AZ to az-Cyrl-AZ; a member added here without a case there
        /// falls to the default branch and yields the invariant culture.
        /// </summary>
        public enum enmCulture
        {
            /// <summary>
            /// No language chosen; GetCulture maps it to the invariant culture, whose Name is
            /// empty, so writing NONE stores an empty language value.
            /// </summary>
            NONE = 0,
            _af,
            _af_ZA,
            _sq,
            _sq_AL,
            _ar,
            _ar_DZ,
            _ar_BH,
            _ar_EG,
            _ar_IQ,
            _ar_JO,
            _ar_KW,
            _ar_LB,
            _ar_LY,
            _ar_MA,
            _ar_OM,
            _ar_QA,
            _ar_SA,
            _ar_SY,
            _ar_TN,
            _ar_AE,
            _ar_YE,
            _hy,
            _hy_AM,
            _az,
            _az_Cyrl_AZ,
            _az_Latn_AZ,
            _eu,
            _eu_ES,
            _be,
            _be_BY,
            _bg,
            _bg_BG,
            _ca,
            _ca_ES,
            _zh_HK,
            _zh_MO,
            _zh_CN,
            _zh_Hans,
            _zh_SG,
            _zh_TW,
            _zh_Hant,
            _hr,
            _hr_HR,
            _cs,
            _cs_CZ,
            _da,
            _da_DK,
            _dv,
            _dv_MV,
            _nl,
            _nl_BE,
            _nl_NL,
            _en,
            _en_AU,
            _en_BZ,
            _en_CA,
            _en_029,
            _en_IE,
            _en_JM,
            _en_NZ,
            _en_PH,
            _en_ZA,
            _en_TT,
            _en_GB,
            _en_US,
            _en_ZW,
            _et,
            _et_EE,
            _fo,
            _fo_FO,
            _fa,
            _fa_IR,
            _fi,
            _fi_FI,
            _fr,
            _fr_BE,
            _fr_CA,
            _fr_FR,
            _fr_LU,
            _fr_MC,
            _fr_CH,
            _gl,
            _gl_ES,
            _ka,
            _ka_GE,
            _de,
            _de_AT,
            _de_DE,
            _de_LI,
            _de_LU,
            _de_CH,
            _el,
            _el_GR,
            _gu,
            _gu_IN,
            _he,
            _he_IL,
            _hi,
            _hi_IN,
            _hu,
            _hu_HU,
            _is,
            _is_IS,
            _id,
            _id_ID,
            _it,
            _it_IT,
            _it_CH,
            _ja,
            _ja_JP,
            _kn,
            _kn_IN,
            _kk,
            _kk_KZ,
            _kok,
            _kok_IN,
            _ko,
            _ko_KR,
            _ky,
            _ky_KG,
            _lv,
            _lv_LV,
            _lt,
            _lt_LT,
            _mk,
            _mk_MK,
            _ms,
            _ms_BN,
            _ms_MY,
            _mr,
            _mr_IN,
            _mn,
            _mn_MN,
            _no,
            _nb_NO,
            _nn_NO,
            _pl,
            _pl_PL,
            _pt,
            _pt_BR,
            _pt_PT,
            _pa,
            _pa_IN,
            _ro,
            _ro_RO,
            _ru,
            _ru_RU,
            _sa,
            _sa_IN,
            _sr_Cyrl_CS,
            _sr_Latn_CS,
            _sk,
            _sk_SK,
            _sl,
            _sl_SI,
            _es,
            _es_AR,
            _es_BO,
            _es_CL,
            _es_CO,
            _es_CR,
            _es_DO,
            _es_EC,
            _es_SV,
            _es_GT,
            _es_HN,
            _es_MX,
            _es_NI,
            _es_PA,
            _es_PY,
            _es_PE,
            _es_PR,
            _es_ES,
            _es_ES_tradnl,
            _es_UY,
            _es_VE,
            _sw,
            _sw_KE,
            _sv,
            _sv_FI,
            _sv_SE,
            _syr,
            _syr_SY,
            _ta,
            _ta_IN,
            _tt,
            _tt_RU,
            _te,
            _te_IN,
            _th,
            _th_TH,
            _tr,
            _tr_TR,
            _uk,
            _uk_UA,
            _ur,
            _ur_PK,
            _uz,
            _uz_Cyrl_UZ,
            _uz_Latn_UZ,
            _vi,
            _vi_VN
        };

        public static void Initialize()
        {
        }

        /// <summary>
        /// Stores the chosen language so GetIniCulture can read it back. For example _de_CH goes
        /// through GetCulture to a de-CH culture, and its Name is written as language=de-CH. NONE
        /// writes an empty value, which GetIniCulture returns as empty, so SetIniCulture then
        /// leaves the thread culture alone.
        /// </summary>
        public static void WriteIniCulture(enmCulture eCul)
        {
            // GetCulture builds the culture directly, so a name the platform does not support
            // throws here and the method leaves before anything is written.
            string culName = GetCultureName(eCul);
            AppFolder appFolder = new AppFolder();
            // Same folder and file as in GetIniCulture, so a value written here is the one read
            // there; the returned path is joined to the file name with a backslash.
            string CmdFolder = appFolder.CreateCommandFolder(AppFolder.SWATCommand.LicenseCounterforFNL);
            // Section and key names must match those used in GetIniCulture exactly, or the stored
            // value is never found.
            WritePrivateProfileString("LicenseCounter", "language", culName, CmdFolder + "\\" + LANGUAGE_INI);
        }

        /// <summary>
        /// Returns the stored culture name, or an empty string when the file or key is missing or
        /// the stored text is not a name that CultureInfo accepts. For example language=fr-CA comes
        /// back as fr-CA, while an unrecognized value makes the constructor throw and comes back
        /// empty. Reading changes no thread's culture.
        /// </summary>
        public static string GetIniCulture()
        {
            AppFolder appFolder = new AppFolder();
            string CmdFolder = appFolder.CreateCommandFolder(AppFolder.SWATCommand.LicenseCounterforFNL);
            // At most 255 characters come back, because of the 256-character buffer in
            // GetIniFileString.
            string culName = GetIniFileString("LicenseCounter", "language", CmdFolder + "\\" + LANGUAGE_INI);
            // The culture is built only to test the name and the object is discarded; any
            // exception from the constructor counts as an invalid name.
            try
            {
                // An empty name yields the invariant culture without throwing, so a missing key
                // passes through unchanged as an empty string.
                CultureInfo culture = new CultureInfo(culName);
            }
            catch
            {
                culName = string.Empty;
            }
            return culName;
        }

        /// <summary>
        /// Applies the stored language, if any, to the calling thread's CurrentUICulture, which
        /// drives resource lookup; CurrentCulture, used for number and date formatting, is left as
        /// it is. Only the calling thread changes, and other threads take the cached value through
        /// SetCurrentCulture.
        /// </summary>
        public static void SetIniCulture()
        {
            string iniCul = GetIniCulture();
            // An empty result means no usable stored language, and the thread keeps the UI culture
            // it already has.
            if (iniCul != string.Empty)
            {
                try
                {
                    // If this assignment throws, the empty catch keeps the previous culture and
                    // the method still reaches the caching step below.
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(iniCul);
                }
                catch { }
            }
            // Caches the thread's UI culture after the attempt rather than the stored name, so
            // when nothing was applied the cache holds whatever culture the thread already had.
            curCulture = GetCulture();
        }

        /// <summary>
        /// Puts the cached culture on the calling thread, for example on a thread other than the
        /// one that ran SetIniCulture, or after other code has changed the UI culture. It expects
        /// SetIniCulture to have run, since curCulture is null before that.
        /// </summary>
        public static void SetCurrentCulture()
        {
            // CultureInfo.Equals compares the culture name and comparison settings, so an equal
            // culture is not assigned again.
            if (!System.Threading.Thread.CurrentThread.CurrentUICulture.Equals(curCulture))
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = curCulture;
            }
        }

        /// <summary>
        /// CultureInfo.CurrentUICulture is the UI culture of the calling thread, so the result can
        /// differ from one thread to another.
        /// </summary>
        public static CultureInfo GetCulture()
        {
            return CultureInfo.CurrentUICulture;
        }

        /// <summary>
        /// Maps an enmCulture member to a CultureInfo built from its culture name, e.g. _pt_BR
        /// gives new CultureInfo("pt-BR"). Each call builds a new object, except for NONE and
        /// unmatched values, which return the shared CultureInfo.InvariantCulture. Nothing is
        /// caught here, so a name the platform does not support throws from the constructor to the
        /// caller.
        /// </summary>
        public static CultureInfo GetCulture(enmCulture value)
        {
            switch (value)
            {
                case enmCulture.NONE:
                    return CultureInfo.InvariantCulture;
                case enmCulture._af:
                    return new CultureInfo("af");
                case enmCulture._af_ZA:
                    return new CultureInfo("af-ZA");
                case enmCulture._sq:
                    return new CultureInfo("sq");
                case enmCulture._sq_AL:
                    return new CultureInfo("sq-AL");
                case enmCulture._ar:
                    return new CultureInfo("ar");
                case enmCulture._ar_DZ:
                    return new CultureInfo("ar-DZ");
                case enmCulture._ar_BH:
                    return new CultureInfo("ar-BH");
                case enmCulture._ar_EG:
                    return new CultureInfo("ar-EG");
                case enmCulture._ar_IQ:
                    return new CultureInfo("ar-IQ");
                case enmCulture._ar_JO:
                    return new CultureInfo("ar-JO");
                case enmCulture._ar_KW:
                    return new CultureInfo("ar-KW");
                case enmCulture._ar_LB:
                    return new CultureInfo("ar-LB");
                case enmCulture._ar_LY:
                    return new CultureInfo("ar-LY");
                case enmCulture._ar_MA:
                    return new CultureInfo("ar-MA");
                case enmCulture._ar_OM:
                    return new CultureInfo("ar-OM");
                case enmCulture._ar_QA:
                    return new CultureInfo("ar-QA");
                case enmCulture._ar_SA:
                    return new CultureInfo("ar-SA");
                case enmCulture._ar_SY:
                    return new CultureInfo("ar-SY");
                case enmCulture._ar_TN:
                    return new CultureInfo("ar-TN");
                case enmCulture._ar_AE:
                    return new CultureInfo("ar-AE");
                case enmCulture._ar_YE:
                    return new CultureInfo("ar-YE");
                case enmCulture._hy:
                    return new CultureInfo("hy");
                case enmCulture._hy_AM:
                    return new CultureInfo("hy-AM");
                case enmCulture._az:
                    return new CultureInfo("az");
                case enmCulture._az_Cyrl_AZ:
                    return new CultureInfo("az-Cyrl-AZ");
                case enmCulture._az_Latn_AZ:
                    return new CultureInfo("az-Latn-AZ");
                case enmCulture._eu:
                    return new CultureInfo("eu");
                case enmCulture._eu_ES:
                    return new CultureInfo("eu-ES");
                case enmCulture._be:
                    return new CultureInfo("be");
                case enmCulture._be_BY:
                    return new CultureInfo("be-BY");
                case enmCulture._bg:
                    return new CultureInfo("bg");
                case enmCulture._bg_BG:
                    return new CultureInfo("bg-BG");
                case enmCulture._ca:
                    return new CultureInfo("ca");
                case enmCulture._ca_ES:
                    return new CultureInfo("ca-ES");
                case enmCulture._zh_HK:
                    return new CultureInfo("zh-HK");
                case enmCulture._zh_MO:
                    return new CultureInfo("zh-MO");
                case enmCulture._zh_CN:
                    return new CultureInfo("zh-CN");
                case enmCulture._zh_Hans:
                    return new CultureInfo("zh-Hans");
                case enmCulture._zh_SG:
                    return new CultureInfo("zh-SG");
                case enmCulture._zh_TW:
                    return new CultureInfo("zh-TW");
                case enmCulture._zh_Hant:
                    return new CultureInfo("zh-Hant");
                case enmCulture._hr:
                    return new CultureInfo("hr");
                case enmCulture._hr_HR:
                    return new CultureInfo("hr-HR");
                case enmCulture._cs:
                    return new CultureInfo("cs");
                case enmCulture._cs_CZ:
                    return new CultureInfo("cs-CZ");
                case enmCulture._da:
                    return new CultureInfo("da");
                case enmCulture._da_DK:
                    return new CultureInfo("da-DK");
                case enmCulture._dv:
                    return new CultureInfo("dv");
                case enmCulture._dv_MV:
                    return new CultureInfo("dv-MV");
                case enmCulture._nl:
                    return new CultureInfo("nl");
                case enmCulture._nl_BE:
                    return new CultureInfo("nl-BE");
                case enmCulture._nl_NL:
                    return new CultureInfo("nl-NL");
                case enmCulture._en:
                    return new CultureInfo("en");
                case enmCulture._en_AU:
                    return new CultureInfo("en-AU");
                case enmCulture._en_BZ:
                    return new CultureInfo("en-BZ");
                case enmCulture._en_CA:
                    return new CultureInfo("en-CA");
                case enmCulture._en_029:
                    return new CultureInfo("en-029");
                case enmCulture._en_IE:
                    return new CultureInfo("en-IE");
                case enmCulture._en_JM:
                    return new CultureInfo("en-JM");
                case enmCulture._en_NZ:
                    return new CultureInfo("en-NZ");
                case enmCulture._en_PH:
                    return new CultureInfo("en-PH");
                case enmCulture._en_ZA:
                    return new CultureInfo("en-ZA");
                case enmCulture._en_TT:
                    return new CultureInfo("en-TT");
                case enmCulture._en_GB:
                    return new CultureInfo("en-GB");
                case enmCulture._en_US:
                    return new CultureInfo("en-US");
                case enmCulture._en_ZW:
                    return new CultureInfo("en-ZW");
                case enmCulture._et:
                    return new CultureInfo("et");
                case enmCulture._et_EE:
                    return new CultureInfo("et-EE");
                case enmCulture._fo:
                    return new CultureInfo("fo");
                case enmCulture._fo_FO:
                    return new CultureInfo("fo-FO");
                case enmCulture._fa:
                    return new CultureInfo("fa");
                case enmCulture._fa_IR:
                    return new CultureInfo("fa-IR");
                case enmCulture._fi:
                    return new CultureInfo("fi");
                case enmCulture._fi_FI:
                    return new CultureInfo("fi-FI");
                case enmCulture._fr:
                    return new CultureInfo("fr");
                case enmCulture._fr_BE:
                    return new CultureInfo("fr-BE");
                case enmCulture._fr_CA:
                    return new CultureInfo("fr-CA");
                case enmCulture._fr_FR:
                    return new CultureInfo("fr-FR");
                case enmCulture._fr_LU:
                    return new CultureInfo("fr-LU");
                case enmCulture._fr_MC:
                    return new CultureInfo("fr-MC");
                case enmCulture._fr_CH:
                    return new CultureInfo("fr-CH");
                case enmCulture._gl:
                    return new CultureInfo("gl");
                case enmCulture._gl_ES:
                    return new CultureInfo("gl-ES");
                case enmCulture._ka:
                    return new CultureInfo("ka");
                case enmCulture._ka_GE:
                    return new CultureInfo("ka-GE");
                case enmCulture._de:
                    return new CultureInfo("de");
                case enmCulture._de_AT:
                    return new CultureInfo("de-AT");
                case enmCulture._de_DE:
                    return new CultureInfo("de-DE");
                case enmCulture._de_LI:
                    return new CultureInfo("de-LI");
                case enmCulture._de_LU:
                    return new CultureInfo("de-LU");
                case enmCulture._de_CH:
                    return new CultureInfo("de-CH");
                case enmCulture._el:
                    return new CultureInfo("el");
                case enmCulture._el_GR:
                    return new CultureInfo("el-GR");
                case enmCulture._gu:
                    return new CultureInfo("gu");
                case enmCulture._gu_IN:
                    return new CultureInfo("gu-IN");
                case enmCulture._he:
                    return new CultureInfo("he");
                case enmCulture._he_IL:
                    return new CultureInfo("he-IL");
                case enmCulture._hi:
                    return new CultureInfo("hi");
                case enmCulture._hi_IN:
                    return new CultureInfo("hi-IN");
                case enmCulture._hu:
                    return new CultureInfo("hu");
                case enmCulture._hu_HU:
                    return new CultureInfo("hu-HU");
                case enmCulture._is:
                    return new CultureInfo("is");
                case enmCulture._is_IS:
                    return new CultureInfo("is-IS");
                case enmCulture._id:
                    return new CultureInfo("id");
                case enmCulture._id_ID:
                    return new CultureInfo("id-ID");
                case enmCulture._it:
                    return new CultureInfo("it");
                case enmCulture._it_IT:
                    return new CultureInfo("it-IT");
                case enmCulture._it_CH:
                    return new CultureInfo("it-CH");
                case enmCulture._ja:
                    return new CultureInfo("ja");
                case enmCulture._ja_JP:
                    return new CultureInfo("ja-JP");
                case enmCulture._kn:
                    return new CultureInfo("kn");
                case enmCulture._kn_IN:
                    return new CultureInfo("kn-IN");
                case enmCulture._kk:
                    return new CultureInfo("kk");
                case enmCulture._kk_KZ:
                    return new CultureInfo("kk-KZ");
                case enmCulture._kok:
                    return new CultureInfo("kok");
                case enmCulture._kok_IN:
                    return new CultureInfo("kok-IN");
                case enmCulture._ko:
                    return new CultureInfo("ko");
                case enmCulture._ko_KR:
                    return new CultureInfo("ko-KR");
                case enmCulture._ky:
                    return new CultureInfo("ky");
                case enmCulture._ky_KG:
                    return new CultureInfo("ky-KG");
                case enmCulture._lv:
                    return new CultureInfo("lv");
                case enmCulture._lv_LV:
                    return new CultureInfo("lv-LV");
                case enmCulture._lt:
                    return new CultureInfo("lt");
                case enmCulture._lt_LT:
                    return new CultureInfo("lt-LT");
                case enmCulture._mk:
                    return new CultureInfo("mk");
                case enmCulture._mk_MK:
                    return new CultureInfo("mk-MK");
                case enmCulture._ms:
                    return new CultureInfo("ms");
                case enmCulture._ms_BN:
                    return new CultureInfo("ms-BN");
                case enmCulture._ms_MY:
                    return new CultureInfo("ms-MY");
                case enmCulture._mr:
                    return new CultureInfo("mr");
                case enmCulture._mr_IN:
                    return new CultureInfo("mr-IN");
                case enmCulture._mn:
                    return new CultureInfo("mn");
                case enmCulture._mn_MN:
                    return new CultureInfo("mn-MN");
                case enmCulture._no:
                    return new CultureInfo("no");
                case enmCulture._nb_NO:
                    return new CultureInfo("nb-NO");
                case enmCulture._nn_NO:
                    return new CultureInfo("nn-NO");
                case enmCulture._pl:
                    return new CultureInfo("pl");
                case enmCulture._pl_PL:
                    return new CultureInfo("pl-PL");
                case enmCulture._pt:
                    return new CultureInfo("pt");
                case enmCulture._pt_BR:
                    return new CultureInfo("pt-BR");
                case enmCulture._pt_PT:
                    return new CultureInfo("pt-PT");
                case enmCulture._pa:
                    return new CultureInfo("pa");
                case enmCulture._pa_IN:
                    return new CultureInfo("pa-IN");
                case enmCulture._ro:
                    return new CultureInfo("ro");
                case enmCulture._ro_RO:
                    return new CultureInfo("ro-RO");
                case enmCulture._ru:
                    return new CultureInfo("ru");
                case enmCulture._ru_RU:
                    return new CultureInfo("ru-RU");
                case enmCulture._sa:
                    return new CultureInfo("sa");
                case enmCulture._sa_IN:
                    return new CultureInfo("sa-IN");
                case enmCulture._sr_Cyrl_CS:
                    return new CultureInfo("sr-Cyrl-CS");
                case enmCulture._sr_Latn_CS:
                    return new CultureInfo("sr-Latn-CS");
                case enmCulture._sk:
                    return new CultureInfo("sk");
                case enmCulture._sk_SK:
                    return new CultureInfo("sk-SK");
                case enmCulture._sl:
                    return new CultureInfo("sl");
                case enmCulture._sl_SI:
                    return new CultureInfo("sl-SI");
                case enmCulture._es:
                    return new CultureInfo("es");
                case enmCulture._es_AR:
                    return new CultureInfo("es-AR");
                case enmCulture._es_BO:
                    return new CultureInfo("es-BO");
                case enmCulture._es_CL:
                    return new CultureInfo("es-CL");
                case enmCulture._es_CO:
                    return new CultureInfo("es-CO");
                case enmCulture._es_CR:
                    return new CultureInfo("es-CR");
                case enmCulture._es_DO:
                    return new CultureInfo("es-DO");
                case enmCulture._es_EC:
                    return new CultureInfo("es-EC");
                case enmCulture._es_SV:
                    return new CultureInfo("es-SV");
                case enmCulture._es_GT:
                    return new CultureInfo("es-GT");
                case enmCulture._es_HN:
                    return new CultureInfo("es-HN");
                case enmCulture._es_MX:
                    return new CultureInfo("es-MX");
                case enmCulture._es_NI:
                    return new CultureInfo("es-NI");
                case enmCulture._es_PA:
                    return new CultureInfo("es-PA");
                case enmCulture._es_PY:
                    return new CultureInfo("es-PY");
                case enmCulture._es_PE:
                    return new CultureInfo("es-PE");
                case enmCulture._es_PR:
                    return new CultureInfo("es-PR");
                case enmCulture._es_ES:
                    return new CultureInfo("es-ES");
                // The only name in this switch that keeps an underscore after the region, matching
                // the enum member instead of turning it into a hyphen.
                case enmCulture._es_ES_tradnl:
                    return new CultureInfo("es-ES_tradnl");
                case enmCulture._es_UY:
                    return new CultureInfo("es-UY");
                case enmCulture._es_VE:
                    return new CultureInfo("es-VE");
                case enmCulture._sw:
                    return new CultureInfo("sw");
                case enmCulture._sw_KE:
                    return new CultureInfo("sw-KE");
                case enmCulture._sv:
                    return new CultureInfo("sv");
                case enmCulture._sv_FI:
                    return new CultureInfo("sv-FI");
                case enmCulture._sv_SE:
                    return new CultureInfo("sv-SE");
                case enmCulture._syr:
                    return new CultureInfo("syr");
                case enmCulture._syr_SY:
                    return new CultureInfo("syr-SY");
                case enmCulture._ta:
                    return new CultureInfo("ta");
                case enmCulture._ta_IN:
                    return new CultureInfo("ta-IN");
                case enmCulture._tt:
                    return new CultureInfo("tt");
                case enmCulture._tt_RU:
                    return new CultureInfo("tt-RU");
                case enmCulture._te:
                    return new CultureInfo("te");
                case enmCulture._te_IN:
                    return new CultureInfo("te-IN");
                case enmCulture._th:
                    return new CultureInfo("th");
                case enmCulture._th_TH:
                    return new CultureInfo("th-TH");
                case enmCulture._tr:
                    return new CultureInfo("tr");
                case enmCulture._tr_TR:
                    return new CultureInfo("tr-TR");
                case enmCulture._uk:
                    return new CultureInfo("uk");
                case enmCulture._uk_UA:
                    return new CultureInfo("uk-UA");
                case enmCulture._ur:
                    return new CultureInfo("ur");
                case enmCulture._ur_PK:
                    return new CultureInfo("ur-PK");
                case enmCulture._uz:
                    return new CultureInfo("uz");
                case enmCulture._uz_Cyrl_UZ:
                    return new CultureInfo("uz-Cyrl-UZ");
                case enmCulture._uz_Latn_UZ:
                    return new CultureInfo("uz-Latn-UZ");
                case enmCulture._vi:
                    return new CultureInfo("vi");
                case enmCulture._vi_VN:
                    return new CultureInfo("vi-VN");
                // Reached by integers cast to enmCulture that match no member and by members added
                // without a case; both give the invariant culture, as NONE does.
                default:
                    return CultureInfo.InvariantCulture;
            }
        }

        /// <summary>
        /// Returns the culture's Name, e.g. _en_GB gives en-GB and NONE gives an empty string; this
        /// is the form WriteIniCulture stores and GetIniCulture checks.
        /// </summary>
        public static string GetCultureName(enmCulture value)
        {
            return GetCulture(value).Name;
        }

        /// <summary>
        /// Reads one INI value by section and key, returning an empty string when the file, section
        /// or key is missing, because empty is passed as the default. Longer values are cut to 255
        /// characters, since the API writes at most nSize characters including the terminating
        /// null.
        /// </summary>
        public static string GetIniFileString(string sSecName, string sMsgID, string fileName)
        {
            // The capacity is passed as nSize below, so the buffer size and the read limit stay in
            // step if this number changes.
            StringBuilder sb = new StringBuilder(256);
            // The returned length is ignored; the null-terminated text left in the buffer is the
            // result.
            GetPrivateProfileString(sSecName, sMsgID, string.Empty, sb, (uint)sb.Capacity, fileName);
            return sb.ToString();
        }
    }
}
