/*
 * Declares the nested helper types of MainForm: two small enums, fixed column indexes for an event
 * row, a struct of per-feature integer counts, a struct of per-user per-feature durations, and a
 * class that stores a reporting mode. Both structs are value types. A default instance therefore
 * starts with every count at 0, every TimeSpan at TimeSpan.Zero and stUser null. None of these
 * types holds logic; they only give names and shape to data.
 */
using System;

namespace BRIVIMEX.ES.SWAT.LicenseCounter
{
    public partial class MainForm
    {
        /// <summary>
        /// The values are explicit and skip 1, so (CountKbn)1 is a legal but unnamed value that
        /// matches neither member in a switch or comparison.
        /// </summary>
        private enum CountKbn
        {
            InOut = 0,
            Denied = 2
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
        /// Column positions of an event row in the LicenseArr arrays built by BaseTask.
        /// </summary>
        private static class RECC
        {
            /// <summary>日付項目</summary>
            public const int RECC_DATE = 0;
            /// <summary>時刻項目</summary>
            public const int RECC_TIME = 1;
            /// <summary>アウト又はイン</summary>
            public const int RECC_INOUT = 2;
            /// <summary>ライセンス項目（フィーチャー名）</summary>
            public const int RECC_PRODCODE = 3;
            /// <summary>ログイン名@コンピュータ名</summary>
            public const int RECC_NAME = 4;
            /// <summary>ログイン名</summary>
            public const int RECC_LOGIN = 5;
            /// <summary>コンピュータ名</summary>
            public const int RECC_MACHINE = 6;
        }

        /// <summary>
        /// Running counts, one field per feature, named after the feature.
        /// </summary>
        public struct LicCounter
        {
            /// <summary>
            /// Each field starts at 0. Assigning a LicCounter copies every field, so incrementing a
            /// copy leaves the original unchanged.
            /// </summary>
            public int solidworks;
            public int swofficepro;
            public int swofficepremium;
            public int swofficepremium_cwpro;
            public int swofficepremium_cwadvpro;
            public int swpdmstd_cadeditor;
            public int swpdmstd_contributor;
            public int swpdmstd_viewer;
            public int swepdm_cadeditor;
            public int swepdm_cadeditorandweb;
            public int swepdm_contributor;
            public int swepdm_contributorandweb;
            public int swepdm_viewer;
            public int swcomposer;
            public int swcomposer_check;
            public int swcomposer_pathplanning;
            public int swcomposer_playerpro;
            public int swcomposer_sync;
            public int swcomposer_syncenterprise;
            public int cae_cwstd;
            public int cae_cwpro;
            public int cae_cwadvpro;
            public int cae_cosmosfloworkspe;
        }

        /// <summary>
        /// One user's time per feature. A struct, so copies are taken out of lists and updates
        /// must be stored back.
        /// </summary>
        public struct LicTimeKeeper
        {
            /// <summary>
            /// This field is null until assigned, because a default struct holds no user name.
            /// </summary>
            public string stUser;
            /// <summary>
            /// Each span starts at TimeSpan.Zero, so durations can be added to it without any prior
            /// initialisation.
            /// </summary>
            public TimeSpan SpanSW;
            public TimeSpan SpanOffice;
            public TimeSpan SpanPrem;
            public TimeSpan SpanPremWithCPro;
            public TimeSpan SpanPremWithCAdvPro;
            public TimeSpan SpanPDMStdCE;
            public TimeSpan SpanPDMStdCB;
            public TimeSpan SpanPDMStdVW;
            public TimeSpan SpanPDMProCE;
            public TimeSpan SpanPDMProCEAW;
            public TimeSpan SpanPDMProCB;
            public TimeSpan SpanPDMProCBAW;
            public TimeSpan SpanPDMProVW;
            public TimeSpan SpanSWCOMP;
            public TimeSpan SpanSWCOMPCK;
            public TimeSpan SpanSWCOMPPT;
            public TimeSpan SpanSWCOMPPYPro;
            public TimeSpan SpanSWCOMPSN;
            public TimeSpan SpanSWCOMPSNEP;
            public TimeSpan SpanCaeStd;
            public TimeSpan SpanCaeAdv;
            public TimeSpan SpanCaePrem;
            public TimeSpan SpanCaeFlw;
        }

        /// <summary>日付毎のライセンス利用状況</summary>
        private class DateTimeLicenseState
        {
            /// <summary>集計単位（ラジオボタンの順: 1, 2, 3）</summary>
            internal enum DateTimeState
            {
                /// <summary>
                /// The members start at 1, so default(DateTimeState), which is 0, matches none of
                /// them.
                /// </summary>
                Minute = 1,
                Day = 2,
                Hour = 3
            }

            /// <summary>
            /// This is kept as a plain int rather than DateTimeState, so any integer, including
            /// values outside 1 to 3, is stored as it is.
            /// </summary>
            private int _mode;

            /// <summary>
            /// The constructor stores mode without checking it against the DateTimeState members.
            /// </summary>
            internal DateTimeLicenseState(int mode)
            {
                _mode = mode;
            }
        }
    }
}
