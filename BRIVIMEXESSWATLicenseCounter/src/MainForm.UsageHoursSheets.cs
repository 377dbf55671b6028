/*
 * Pairs each OUT row of LicenseArr with the next matching IN row, clips the held time to the
 * form's working-hours window on every day it spans, and sums the in-period hours on allowed
 * weekdays per holder and license kind. The sums become decimal hours and are set against a
 * capacity of seat count times window length times counted days. They are also copied into
 * per-kind arrays for SortLicTime. Excel interop then opens the workbook at outPath, appends three
 * sheets after the active one (utilization, per-holder hours and ranking blocks, each with charts)
 * and saves it over the same path.
 */
using System;
using System.Management;
using System.Windows.Forms;
using System.IO;
using Excel = Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;

namespace BRIVIMEX.ES.SWAT.LicenseCounter
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// CategoryType is compared ignoring case in the current culture against four fixed codes.
        /// A value matching none of them leaves the hour table's value cells null, and once any
        /// holder exists the capacity summation fails when decimal.Parse meets a null. Every date,
        /// time and window field is parsed with the current culture. A row whose date or time text
        /// does not parse throws FormatException before Excel is started.
        /// </summary>
        private void TotalWorkTime(string CategoryType,string[,] LicenseArr, string outPath, int categoryNum)
        {
            // Holds one keeper per distinct value of the chosen holder column, in first-seen
            // order. That order becomes the row order of the hour table and of the per-holder
            // sheet.
            System.Collections.Generic.List<LicTimeKeeper> licTimeList = new System.Collections.Generic.List<LicTimeKeeper>();
            // Days are filtered by a substring test: a day counts when its English DayOfWeek name,
            // such as "Monday", occurs anywhere in this string. The same test gates both the used
            // hours and the counted capacity days, so both sides of the utilization ratio see the
            // same weekdays.
            string tWeek = toWeekString();
            // Rows are visited in array order and pairing only looks forward, so LicenseArr is
            // expected in time order. An IN row placed before its OUT row is never matched.
            for (int row = 0; row < LicenseArr.GetLength(0); row++)
            {
                // Only OUT rows open an interval; IN rows are reached only through the forward
                // search below. IN rows are not marked as used, so two OUT rows for the same
                // holder and product that come before one IN row both close on it.
                if (LicenseArr[row, RECC.RECC_INOUT] == OUT)
                {
                    int nameIndex = 0;
                    // The radio buttons pick which column identifies the holder. The same column
                    // is used both to match the IN row and as the key in licTimeList, so switching
                    // it regroups every total. With no radio button checked, nameIndex stays 0 and
                    // column 0 is used.
                    if (radioFullName.Checked == true)
                    {
                        nameIndex = RECC.RECC_NAME;
                    }
                    else if (radioLogin.Checked == true)
                    {
                        nameIndex = RECC.RECC_LOGIN;
                    }
                    else if (radioMachine.Checked == true)
                    {
                        nameIndex = RECC.RECC_MACHINE;
                    }
                    // userName and prodCode must both match the IN row exactly. The string
                    // comparison is ordinal and case-sensitive.
                    string userName = LicenseArr[row, nameIndex];
                    string prodCode = LicenseArr[row, RECC.RECC_PRODCODE];
                    // Scans forward from the OUT row itself for the first IN row with the same
                    // holder and product code. An OUT row that never finds one adds nothing. The
                    // break after the tally stops the scan at the first match.
                    for (int row2 = row; row2 < LicenseArr.GetLength(0); row2++)
                    {
                        if (LicenseArr[row2, RECC.RECC_INOUT] == IN && LicenseArr[row2, nameIndex] == userName && LicenseArr[row2, RECC.RECC_PRODCODE] == prodCode)
                        {
                            // 累積を計算しやすくするため分を分割して24時間を超える時間を差分計算し更新する,次の時刻取得まで時間差を持たない
                            System.DateTime outTime = System.DateTime.Parse(LicenseArr[row, RECC.RECC_DATE] + " " + LicenseArr[row, RECC.RECC_TIME]);
                            // The full timestamps are built by joining the DATE and TIME text with
                            // a space. Only the first and last day rows use them for clipping.
                            System.DateTime inTime = System.DateTime.Parse(LicenseArr[row2, RECC.RECC_DATE] + " " + LicenseArr[row2, RECC.RECC_TIME]);
                            // 差分計算のため日付のみの比較を行う
                            System.DateTime outDay = System.DateTime.Parse(LicenseArr[row, RECC.RECC_DATE]);
                            System.DateTime inDay = System.DateTime.Parse(LicenseArr[row2, RECC.RECC_DATE]);
                            System.DateTime cSpanTime = inDay.AddDays(1); // +1だけ最終日は1日に満たなくても計算が実行されるように繰り上げる
                            System.TimeSpan cSpan = cSpanTime - (System.DateTime.Parse(LicenseArr[row, RECC.RECC_DATE]));
                            // Holds one row per calendar day from the OUT date through the IN date
                            // inclusive: column 0 is the clipped start and column 1 the clipped
                            // end. Example: out on day 1 and in on day 3 gives (day 3 + 1) − day 1
                            // = 3 days, so three rows. An IN date one day before the OUT date
                            // gives zero rows and nothing is counted. An earlier IN date makes the
                            // size negative and the allocation throws.
                            System.DateTime[,] reserveTime = new System.DateTime[cSpan.Days, 2];
                            // 作業時間を日付更新
                            System.DateTime stWorkTime = System.DateTime.Parse(outDay.ToString());
                            System.DateTime endWorkTime = System.DateTime.Parse(outDay.ToString());
                            // The window for the OUT date is that date plus the start combo's
                            // hours and minutes, and likewise for the end; the combo texts must
                            // parse as numbers. Example: start 9 and 0 with end 18 and 0 gives
                            // 09:00 to 18:00 on the OUT date.
                            stWorkTime = outDay.AddHours(double.Parse(cmbstrH.Text));
                            stWorkTime = stWorkTime.AddMinutes(double.Parse(cmbstrM.Text));
                            endWorkTime = outDay.AddHours(double.Parse(cmbendH.Text));
                            endWorkTime = endWorkTime.AddMinutes(double.Parse(cmbendM.Text));
                            // Worked example with a 09:00 to 18:00 window, out on day 1 at 10:30
                            // and in on day 3 at 11:00. Row 0 is 10:30 to 18:00, because the IN
                            // time lies past day 1's window. Row 1 is the full 09:00 to 18:00. Row
                            // 2 is 09:00 to 11:00, because the OUT time lies before day 3's
                            // window. The tally adds 7.5 + 9 + 2 = 18.5 hours.
                            for (int rangeDay = 0; rangeDay <= reserveTime.GetUpperBound(0); rangeDay++)
                            {
                                // Only the first and last rows are clipped against the real OUT
                                // and IN times. For a same-day pair both indexes are 0, so both
                                // clip steps apply to the single row. On a multi-day pair,
                                // comparing against this pass's window leaves the OUT time before
                                // the last day's window and the IN time after the first day's
                                // window.
                                if (rangeDay == 0 || rangeDay == (reserveTime.GetUpperBound(0)))
                                {
                                    // 開始日,終了日を計算
                                    // 時間外予約に時間かかった場合を条件判定
                                    if (stWorkTime <= outTime && outTime <= endWorkTime)
                                    {
                                        // 実作業中
                                        reserveTime[rangeDay, 0] = outTime;// 予約開始時間更新
                                    }
                                    else if (outTime < stWorkTime)
                                    {
                                        // 作業時間前
                                        reserveTime[rangeDay, 0] = stWorkTime;
                                    }
                                    else if(endWorkTime < inTime)
                                    {
                                        // 時間外
                                        reserveTime[rangeDay, 0] = endWorkTime;
                                        // Reached when the OUT time is past the window's end and
                                        // the IN time is too, which pins both ends at the window's
                                        // end so the day adds zero. Example: out at 19:00 and in
                                        // at 20:00 the same day gives 18:00 to 18:00. Out at 19:00
                                        // and in at 10:00 the next day adds zero for day 1 and
                                        // 09:00 to 10:00 for day 2.
                                        reserveTime[rangeDay, 1] = endWorkTime;
                                    }
                                    // 作業時間を考慮して計算
                                    if (stWorkTime <= inTime && inTime <= endWorkTime)
                                    {
                                        // 実作業中
                                        reserveTime[rangeDay, 1] = inTime;// 予約終了時間更新
                                    }
                                    else if(inTime < stWorkTime)
                                    {
                                        // 作業時間前
                                        reserveTime[rangeDay, 0] = stWorkTime;// 開始予定時刻変更
                                        // An IN time before the window start makes the day
                                        // zero-length by setting both ends to the start,
                                        // overriding the OUT step's choice. Example: out at 07:00
                                        // and in at 08:00 with a 09:00 start gives 09:00 to 09:00.
                                        reserveTime[rangeDay, 1] = stWorkTime;
                                    }
                                    else if (endWorkTime < inTime)
                                    {
                                        // 充実作業後
                                        reserveTime[rangeDay, 1] = endWorkTime;
                                    }
                                }
                                else
                                {
                                    // 開始日,終了日以外は固定計算
                                    reserveTime[rangeDay, 0] = stWorkTime;
                                    // Days strictly between the OUT and IN dates count as the
                                    // whole window, whatever the actual times.
                                    reserveTime[rangeDay, 1] = endWorkTime;
                                }
                                // 1日足す
                                stWorkTime = stWorkTime.AddDays(1);
                                // Advancing both ends by one day keeps row rangeDay aligned with
                                // the window of its own calendar day. Without this step every row
                                // would be clipped against the OUT date's window.
                                endWorkTime = endWorkTime.AddDays(1);
                            }
                            // 算出された日付ごとに集計
                            for (int dayIndex = 0; dayIndex <= reserveTime.GetUpperBound(0); dayIndex++)
                            {
                                System.DateTime periodStart = System.DateTime.Parse(startDate.Text);
                                System.DateTime periodEnd = System.DateTime.Parse(EndDate.Text);
                                // Both date boxes are re-parsed for each day row and must hold
                                // parseable dates. Adding one day makes EndDate inclusive: with
                                // EndDate on day N, an interval ending at 18:00 on day N is before
                                // midnight of day N + 1 and counts.
                                periodEnd = periodEnd.AddDays(1);
                                // A day row counts only when both its clipped start and clipped
                                // end fall inside the period. The weekday test below uses the
                                // start's day.
                                if (periodStart <= reserveTime[dayIndex, 0] &&
                                    reserveTime[dayIndex, 1] < periodEnd)
                                {
                                    // 日付チェック
                                    if (tWeek.IndexOf(reserveTime[dayIndex, 0].DayOfWeek.ToString()) >= 0)
                                    {
                                        // 曜日チェック
                                        bool bUserFaund = false;
                                        // The span is end minus start and can be zero. A zero span
                                        // still creates the holder's keeper, so a holder whose
                                        // in-period time all fell outside the window still gets a
                                        // row of zero hours.
                                        System.TimeSpan workSpan = reserveTime[dayIndex, 1] - reserveTime[dayIndex, 0];
                                        // A linear search on the holder key only. The product code
                                        // does not split holders; it is handed to LTimeCounter
                                        // together with the span.
                                        for (int userNameID = 0; userNameID < licTimeList.Count; userNameID++)
                                        {
                                            if (userName == licTimeList[userNameID].stUser)
                                            {
                                                LicTimeKeeper tempTimer = licTimeList[userNameID];
                                                // The stored keeper is read out and passed to
                                                // LTimeCounter with the span and product code, and
                                                // the keeper it returns replaces the stored one. The
                                                // write-back keeps the update whatever LTimeCounter
                                                // returns.
                                                tempTimer = LTimeCounter(tempTimer, workSpan, prodCode);
                                                licTimeList[userNameID] = tempTimer;
                                                bUserFaund = true;
                                                break;
                                            }
                                        }
                                        if (bUserFaund == false)
                                        {
                                            // ライセンスユーザーがいない場合新規作成
                                            LicTimeKeeper tempTimer = new LicTimeKeeper();
                                            tempTimer.stUser = userName;
                                            tempTimer = LTimeCounter(tempTimer, workSpan, prodCode);
                                            licTimeList.Add(tempTimer);
                                        }
                                    }
                                }
                            }
                            // Stops the forward scan after the first matching IN row, so each OUT
                            // row is tallied at most once.
                            break;
                        }
                    }
                }
            }
            // ユーザーのライセンス利用合計時間取得
            string[,] licTime = new string[licTimeList.Count, categoryNum + 1];
            // The column order each branch uses here is reused everywhere after: it sets the
            // capacity rows, the column A labels on the utilization sheet, the per-holder headers
            // and the ranking arrays.
            if(CategoryType.Equals("SW", StringComparison.CurrentCultureIgnoreCase))
            {
                // Solid Works
                for (int userNameID = 0; userNameID < licTimeList.Count; userNameID++)
                {
                    // This layout has five value columns, so categoryNum must be 5.
                    licTime[userNameID, 0] = licTimeList[userNameID].stUser;
                    // Hours are Days × 24 + Hours + Minutes / 60 in decimal, rounded to one place
                    // away from zero; seconds are dropped. Example: 1 day 2 h 45 min gives 24 + 2
                    // + 0.75 = 26.75, stored as 26.8. The text uses the current culture, which
                    // matches the decimal.Parse that reads it back. Every column below repeats
                    // this conversion.
                    int ct = licTimeList[userNameID].SpanSW.Days;
                    int ht = licTimeList[userNameID].SpanSW.Hours;
                    decimal mt = licTimeList[userNameID].SpanSW.Minutes;
                    decimal time = ht + ct * 24 + mt / 60;
                    time = Math.Round(time, 1, MidpointRounding.AwayFromZero);
                    licTime[userNameID, 1] = time.ToString();
                    ct = licTimeList[userNameID].SpanOffice.Days;
                    ht = licTimeList[userNameID].SpanOffice.Hours;
                    mt = licTimeList[userNameID].SpanOffice.Minutes;
                    time = ht + ct * 24 + mt / 60;
                    time = Math.Round(time, 1, MidpointRounding.AwayFromZero);
                    licTime[userNameID, 2] = time.ToString();
                    ct = licTimeList[userNameID].SpanPrem.Days;
                    ht = licTimeList[userNameID].SpanPrem.Hours;
                    mt = licTimeList[userNameID].SpanPrem.Minutes;
                    time = ht + ct * 24 + mt / 60;
                    time = Math.Round(time, 1, MidpointRounding.AwayFromZero);
                    licTime[userNameID, 3] = time.ToString();
                    ct = licTimeList[userNameID].SpanPremWithCPro.Days;
                    ht = licTimeList[userNameID].SpanPremWithCPro.Hours;
                    mt = licTimeList[userNameID].SpanPremWithCPro.Minutes;
                    time = ht + ct * 24 + mt / 60;
                    time = Math.Round(time, 1, MidpointRounding.AwayFromZero);
                    licTime[userNameID, 4] = time.ToString();
                    ct = licTimeList[userNameID].SpanPremWithCAdvPro.Days;
                    ht = licTimeList[userNameID].SpanPremWithCAdvPro.Hours;
                    mt = licTimeList[userNameID].SpanPremWithCAdvPro.Minutes;
                    time = ht + ct * 24 + mt / 60;
                    time = Math.Round(time, 1, MidpointRounding.AwayFromZero);
                    licTime[userNameID, 5] = time.ToString();
                }
            }
            else if (CategoryType.Equals("SWPDM", StringComparison.CurrentCultureIgnoreCase))
            {
                // Solid Works PDM
                for (int userNameID = 0; userNameID < licTimeList.Count; userNameID++)
                {
                    // This layout has eight value columns, in the same order as the headers later
                    // written to the per-holder sheet, so categoryNum must be 8.
                    licTime[userNameID, 0] = licTimeList[userNameID].stUser;
                    int ct = licTimeList[userNameID].SpanPDMStdCE.Days;
                    int ht = licTimeList[userNameID].SpanPDMStdCE.Hours;
                    decimal mt = licTimeList[userNameID].SpanPDMStdCE.Minutes;
                    decimal time = ht + ct * 24 + mt / 60;
                    time = Math.Round(time, 1, MidpointRounding.AwayFromZero);
                    licTime[userNameID, 1] = time.ToString();
                    ct = licTimeList[userNameID].SpanPDMStdCB.Days;
                    ht = licTimeList[userNameID].SpanPDMStdCB.Hours;
                    mt = licTimeList[userNameID].SpanPDMStdCB.Minutes;
                    time = ht + ct * 24 + mt / 60;
                    time = Math.Round(time, 1, MidpointRounding.AwayFromZero);
                    licTime[userNameID, 2] = time.ToString();
                    ct = licTimeList[userNameID].SpanPDMStdVW.Days;
                    ht = licTimeList[userNameID].SpanPDMStdVW.Hours;
                    mt = licTimeList[userNameID].SpanPDMStdVW.Minutes;
                    time = ht + ct * 24 + mt / 60;
                    time = Math.Round(time, 1, MidpointRounding.AwayFromZero);
                    licTime[userNameID, 3] = time.ToString();
                    ct = licTimeList[userNameID].SpanPDMProCE.Days;
                    ht = licTimeList[userNameID].SpanPDMProCE.Hours;
                    mt = licTimeList[userNameID].SpanPDMProCE.Minutes;
                    time = ht + ct * 24 + mt / 60;
                    time = Math.Round(time, 1, MidpointRounding.AwayFromZero);
                    licTime[userNameID, 4] = time.ToString();
                    ct = licTimeList[userNameID].SpanPDMProCEAW.Days;
                    ht = licTimeList[userNameID].SpanPDMProCEAW.Hours;
                    mt = licTimeList[userNameID].SpanPDMProCEAW.Minutes;
                    time = ht + ct * 24 + mt / 60;
                    time = Math.Round(time, 1, MidpointRounding.AwayFromZero);
                    licTime[userNameID, 5] = time.ToString();
                    ct = licTimeList[userNameID].SpanPDMProCB.Days;
                    ht = licTimeList[userNameID].SpanPDMProCB.Hours;
                    mt = licTimeList[userNameID].SpanPDMProCB.Minutes;
                    time = ht + ct * 24 + mt / 60;
                    time = Math.Round(time, 1, MidpointRounding.AwayFromZero);
                    licTime[userNameID, 6] = time.ToString();
                    ct = licTimeList[userNameID].SpanPDMProCBAW.Days;
                    ht = licTimeList[userNameID].SpanPDMProCBAW.Hours;
                    mt = licTimeList[userNameID].SpanPDMProCBAW.Minutes;
                    time = ht + ct * 24 + mt / 60;
                    time = Math.Round(time, 1, MidpointRounding.AwayFromZero);
                    licTime[userNameID, 7] = time.ToString();
                    ct = licTimeList[userNameID].SpanPDMProVW.Days;
                    ht = licTimeList[userNameID].SpanPDMProVW.Hours;
                    mt = licTimeList[userNameID].SpanPDMProVW.Minutes;
                    time = ht + ct * 24 + mt / 60;
                    time = Math.Round(time, 1, MidpointRounding.AwayFromZero);
                    licTime[userNameID, 8] = time.ToString();
                }
            }
            else if (CategoryType.Equals("SWCOMP", StringComparison.CurrentCultureIgnoreCase))
            {
                // Solid Works Composer
                for (int userNameID = 0; userNameID < licTimeList.Count; userNameID++)
                {
                    // This layout has six value columns, so categoryNum must be 6.
                    licTime[userNameID, 0] = licTimeList[userNameID].stUser;
                    int ct = licTimeList[userNameID].SpanSWCOMP.Days;
                    int ht = licTimeList[userNameID].SpanSWCOMP.Hours;
                    decimal mt = licTimeList[userNameID].SpanSWCOMP.Minutes;
                    decimal time = ht + ct * 24 + mt / 60;
                    time = Math.Round(time, 1, MidpointRounding.AwayFromZero);
                    licTime[userNameID, 1] = time.ToString();
                    ct = licTimeList[userNameID].SpanSWCOMPCK.Days;
                    ht = licTimeList[userNameID].SpanSWCOMPCK.Hours;
                    mt = licTimeList[userNameID].SpanSWCOMPCK.Minutes;
                    time = ht + ct * 24 + mt / 60;
                    time = Math.Round(time, 1, MidpointRounding.AwayFromZero);
                    licTime[userNameID, 2] = time.ToString();
                    ct = licTimeList[userNameID].SpanSWCOMPPT.Days;
                    ht = licTimeList[userNameID].SpanSWCOMPPT.Hours;
                    mt = licTimeList[userNameID].SpanSWCOMPPT.Minutes;
                    time = ht + ct * 24 + mt / 60;
                    time = Math.Round(time, 1, MidpointRounding.AwayFromZero);
                    licTime[userNameID, 3] = time.ToString();
                    ct = licTimeList[userNameID].SpanSWCOMPPYPro.Days;
                    ht = licTimeList[userNameID].SpanSWCOMPPYPro.Hours;
                    mt = licTimeList[userNameID].SpanSWCOMPPYPro.Minutes;
                    time = ht + ct * 24 + mt / 60;
                    time = Math.Round(time, 1, MidpointRounding.AwayFromZero);
                    licTime[userNameID, 4] = time.ToString();
                    ct = licTimeList[userNameID].SpanSWCOMPSN.Days;
                    ht = licTimeList[userNameID].SpanSWCOMPSN.Hours;
                    mt = licTimeList[userNameID].SpanSWCOMPSN.Minutes;
                    time = ht + ct * 24 + mt / 60;
                    time = Math.Round(time, 1, MidpointRounding.AwayFromZero);
                    licTime[userNameID, 5] = time.ToString();
                    ct = licTimeList[userNameID].SpanSWCOMPSNEP.Days;
                    ht = licTimeList[userNameID].SpanSWCOMPSNEP.Hours;
                    mt = licTimeList[userNameID].SpanSWCOMPSNEP.Minutes;
                    time = ht + ct * 24 + mt / 60;
                    time = Math.Round(time, 1, MidpointRounding.AwayFromZero);
                    licTime[userNameID, 6] = time.ToString();
                }
            }
            else if (CategoryType.Equals("SWSIM", StringComparison.CurrentCultureIgnoreCase))
            {
                // Solid Works Simulation
                for (int userNameID = 0; userNameID < licTimeList.Count; userNameID++)
                {
                    // This layout has four value columns, so categoryNum must be 4.
                    licTime[userNameID, 0] = licTimeList[userNameID].stUser;
                    int ct = licTimeList[userNameID].SpanCaeStd.Days;
                    int ht = licTimeList[userNameID].SpanCaeStd.Hours;
                    decimal mt = licTimeList[userNameID].SpanCaeStd.Minutes;
                    decimal time = ht + ct * 24 + mt / 60;
                    time = Math.Round(time, 1, MidpointRounding.AwayFromZero);
                    licTime[userNameID, 1] = time.ToString();
                    ct = licTimeList[userNameID].SpanCaeAdv.Days;
                    ht = licTimeList[userNameID].SpanCaeAdv.Hours;
                    mt = licTimeList[userNameID].SpanCaeAdv.Minutes;
                    time = ht + ct * 24 + mt / 60;
                    time = Math.Round(time, 1, MidpointRounding.AwayFromZero);
                    licTime[userNameID, 2] = time.ToString();
                    ct = licTimeList[userNameID].SpanCaePrem.Days;
                    ht = licTimeList[userNameID].SpanCaePrem.Hours;
                    mt = licTimeList[userNameID].SpanCaePrem.Minutes;
                    time = ht + ct * 24 + mt / 60;
                    time = Math.Round(time, 1, MidpointRounding.AwayFromZero);
                    licTime[userNameID, 3] = time.ToString();
                    ct = licTimeList[userNameID].SpanCaeFlw.Days;
                    ht = licTimeList[userNameID].SpanCaeFlw.Hours;
                    mt = licTimeList[userNameID].SpanCaeFlw.Minutes;
                    time = ht + ct * 24 + mt / 60;
                    time = Math.Round(time, 1, MidpointRounding.AwayFromZero);
                    licTime[userNameID, 4] = time.ToString();
                }
            }
            // 利用系列毎のライセンス総数を取得
            System.DateTime sWorkTime = System.DateTime.Parse(startDate.Text);
            // The window is rebuilt on the start date only to get its length; the date cancels out
            // in the subtraction.
            System.DateTime eWorkTime = System.DateTime.Parse(startDate.Text);
            sWorkTime = sWorkTime.AddHours(double.Parse(cmbstrH.Text));
            sWorkTime = sWorkTime.AddMinutes(double.Parse(cmbstrM.Text));
            eWorkTime = eWorkTime.AddHours(double.Parse(cmbendH.Text));
            eWorkTime = eWorkTime.AddMinutes(double.Parse(cmbendM.Text));
            // Only the Hours and Minutes parts of this difference are read below; its Days part is
            // not used.
            System.TimeSpan workTime = eWorkTime - sWorkTime;
            int countedDays = 0;
            // Counts the dates from startDate through EndDate inclusive whose weekday passes the
            // tWeek test. Example: a four-week period with tWeek naming the five weekdays counts
            // 20 days. An EndDate before startDate counts zero, which makes every capacity zero.
            for (System.DateTime searchTime = System.DateTime.Parse(startDate.Text); searchTime <= System.DateTime.Parse(EndDate.Text); searchTime = searchTime.AddDays(1))
            {
                if (tWeek.IndexOf(searchTime.DayOfWeek.ToString()) >= 0)
                {
                    countedDays++;
                }
            }
            decimal hTime, mmTime;
            hTime = workTime.Hours;
            mmTime = workTime.Minutes;
            mmTime = mmTime / 60;
            decimal ttWorkTime;
            // 作業時間
            ttWorkTime = (hTime + mmTime) * countedDays;
            // Holds one row per license kind: column 0 capacity, column 1 used hours, column 2
            // used percent, column 3 remaining percent. The row order follows the hour table's
            // columns 1 to categoryNum.
            decimal[,] sumTotalLicWorkTime = new decimal[categoryNum, 4];
            // Each kind's capacity is seat hours times the seat count in its numeric control. A
            // count of 0 gives capacity 0, which leaves that kind's percentages at 0.
            if(CategoryType.Equals("SW", StringComparison.CurrentCultureIgnoreCase))
            {
                // Solid Works
                sumTotalLicWorkTime[0, 0] = ttWorkTime * numLicSt.Value;
                sumTotalLicWorkTime[1, 0] = ttWorkTime * numLicPro.Value;
                sumTotalLicWorkTime[2, 0] = ttWorkTime * numLicPrm.Value;
                sumTotalLicWorkTime[3, 0] = ttWorkTime * numLicPrmWithSimPro.Value;
                sumTotalLicWorkTime[4, 0] = ttWorkTime * numLicPrmWithSimPrm.Value;
            }
            else if (CategoryType.Equals("SWPDM", StringComparison.CurrentCultureIgnoreCase))
            {
                // Solid Works PDM
                sumTotalLicWorkTime[0, 0] = ttWorkTime * numLicPDMStdCE.Value;
                sumTotalLicWorkTime[1, 0] = ttWorkTime * numLicPDMStdCB.Value;
                sumTotalLicWorkTime[2, 0] = ttWorkTime * numLicPDMStdVW.Value;
                sumTotalLicWorkTime[3, 0] = ttWorkTime * numLicPDMProCE.Value;
                sumTotalLicWorkTime[4, 0] = ttWorkTime * numLicPDMProCEW.Value;
                sumTotalLicWorkTime[5, 0] = ttWorkTime * numLicPDMProCB.Value;
                sumTotalLicWorkTime[6, 0] = ttWorkTime * numLicPDMProCBW.Value;
                sumTotalLicWorkTime[7, 0] = ttWorkTime * numLicPDMProVW.Value;
            }
            else if (CategoryType.Equals("SWCOMP", StringComparison.CurrentCultureIgnoreCase))
            {
                // Solid Works Composer
                sumTotalLicWorkTime[0, 0] = ttWorkTime * numLicCOMP.Value;
                sumTotalLicWorkTime[1, 0] = ttWorkTime * numLicCOMPCK.Value;
                sumTotalLicWorkTime[2, 0] = ttWorkTime * numLicCOMPPT.Value;
                sumTotalLicWorkTime[3, 0] = ttWorkTime * numLicCOMPPY.Value;
                sumTotalLicWorkTime[4, 0] = ttWorkTime * numLicCOMPSY.Value;
                sumTotalLicWorkTime[5, 0] = ttWorkTime * numLicCOMPEPSY.Value;
            }
            else if (CategoryType.Equals("SWSIM", StringComparison.CurrentCultureIgnoreCase))
            {
                // Solid Works Simulation
                sumTotalLicWorkTime[0, 0] = ttWorkTime * numLicSimStd.Value;
                sumTotalLicWorkTime[1, 0] = ttWorkTime * numLicSimPro.Value;
                sumTotalLicWorkTime[2, 0] = ttWorkTime * numLicSimPrm.Value;
                sumTotalLicWorkTime[3, 0] = ttWorkTime * numLicSimFlw.Value;
            }

            // ライセンス利用総数を取得する
            for (int userNameID = 0; userNameID <= licTime.GetUpperBound(0); userNameID++)
            {
                for (int licCulunm = 1; licCulunm <= categoryNum; licCulunm++)
                {
                    decimal temp = new decimal();
                    string temp2 = null;
                    // Adds each holder's hours into column 1 of the matching kind row, rounding to
                    // one place after each addition. The text round trip stores the same value.
                    // Example: holders with 26.8 and 104.5 hours for one kind give 131.3.
                    temp = sumTotalLicWorkTime[licCulunm - 1, 1] + decimal.Parse(licTime[userNameID, licCulunm]);
                    temp = Math.Round(temp, 1, MidpointRounding.AwayFromZero);
                    temp2 = temp.ToString();
                    sumTotalLicWorkTime[licCulunm - 1, 1] = decimal.Parse(temp2);
                }
            }
            // 総予定数=パーセント取得
            for (int licCulunm = 0; licCulunm <= sumTotalLicWorkTime.GetUpperBound(0); licCulunm++)
            {
                // Kinds with zero capacity are skipped. This avoids a decimal division by zero and
                // leaves their percent columns at 0.
                if (sumTotalLicWorkTime[licCulunm, 0] > 0)
                {
                    decimal decPart = new decimal();
                    string strPart = null;
                    // Used hours over capacity times 100, rounded to two places. Example: 131.3 /
                    // 175 × 100 = 75.0286, stored as 75.03, which leaves 24.97 in column 3. Use
                    // above capacity gives a percent over 100 and a negative remainder.
                    decPart = sumTotalLicWorkTime[licCulunm, 1] / sumTotalLicWorkTime[licCulunm, 0] * 100;
                    decPart = Math.Round(decPart, 2, MidpointRounding.AwayFromZero);
                    strPart = decPart.ToString();
                    sumTotalLicWorkTime[licCulunm, 2] = decimal.Parse(strPart);
                    sumTotalLicWorkTime[licCulunm, 3] = new decimal(100) - sumTotalLicWorkTime[licCulunm, 2];
                }
            }

            // ライセンス利用順を降順にする
            int arrayMax = licTime.GetUpperBound(0);
            // arrayMax becomes the holder count (upper bound + 1, so 0 with no holders) and sizes
            // every ranking array. It is then reused as a loop index and no longer holds the count
            // after this block.
            arrayMax++;
            // All 23 ranking arrays are allocated with one row per holder and two columns (name,
            // hours text). Only those of the selected layout are filled and later written; the
            // rest stay all-null.
            string[,] useRank_St = new string[arrayMax, 2];
            string[,] useRank_Pro = new string[arrayMax, 2];
            string[,] useRank_Prm = new string[arrayMax, 2];
            string[,] useRank_PST = new string[arrayMax, 2];
            string[,] useRank_PSP = new string[arrayMax, 2];
            string[,] useRank_PDMStdCE = new string[arrayMax, 2];
            string[,] useRank_PDMStdCB = new string[arrayMax, 2];
            string[,] useRank_PDMStdVW = new string[arrayMax, 2];
            string[,] useRank_PDMProCE = new string[arrayMax, 2];
            string[,] useRank_PDMProCEW = new string[arrayMax, 2];
            string[,] useRank_PDMProCB = new string[arrayMax, 2];
            string[,] useRank_PDMProCBW = new string[arrayMax, 2];
            string[,] useRank_PDMProVW = new string[arrayMax, 2];
            string[,] useRank_COMP = new string[arrayMax, 2];
            string[,] useRank_COMPCK = new string[arrayMax, 2];
            string[,] useRank_COMPPT = new string[arrayMax, 2];
            string[,] useRank_COMPPY = new string[arrayMax, 2];
            string[,] useRank_COMPSY = new string[arrayMax, 2];
            string[,] useRank_COMPEPSY = new string[arrayMax, 2];
            string[,] useRank_SimStd = new string[arrayMax, 2];
            string[,] useRank_SimPro = new string[arrayMax, 2];
            string[,] useRank_SimPrm = new string[arrayMax, 2];
            string[,] useRank_SimFlw = new string[arrayMax, 2];
            if(CategoryType.Equals("SW", StringComparison.CurrentCultureIgnoreCase))
            {
                // Each kind gets its own copy of the name column and one hours column, which
                // SortLicTime then receives by reference. The hour table itself keeps holder order
                // for the per-holder sheet.
                for (arrayMax = 0; arrayMax <= licTime.GetUpperBound(0); arrayMax++)
                {
                    useRank_St[arrayMax, 0] = licTime[arrayMax, 0];
                    useRank_St[arrayMax, 1] = licTime[arrayMax, 1];
                }
                SortLicTime(ref useRank_St);
                for (arrayMax = 0; arrayMax <= licTime.GetUpperBound(0); arrayMax++)
                {
                    useRank_Pro[arrayMax, 0] = licTime[arrayMax, 0];
                    useRank_Pro[arrayMax, 1] = licTime[arrayMax, 2];
                }
                SortLicTime(ref useRank_Pro);
                for (arrayMax = 0; arrayMax <= licTime.GetUpperBound(0); arrayMax++)
                {
                    useRank_Prm[arrayMax, 0] = licTime[arrayMax, 0];
                    useRank_Prm[arrayMax, 1] = licTime[arrayMax, 3];
                }
                SortLicTime(ref useRank_Prm);
                for (arrayMax = 0; arrayMax <= licTime.GetUpperBound(0); arrayMax++)
                {
                    useRank_PST[arrayMax, 0] = licTime[arrayMax, 0];
                    useRank_PST[arrayMax, 1] = licTime[arrayMax, 4];
                }
                SortLicTime(ref useRank_PST);
                for (arrayMax = 0; arrayMax <= licTime.GetUpperBound(0); arrayMax++)
                {
                    useRank_PSP[arrayMax, 0] = licTime[arrayMax, 0];
                    useRank_PSP[arrayMax, 1] = licTime[arrayMax, 5];
                }
                SortLicTime(ref useRank_PSP);
            }
            else if (CategoryType.Equals("SWPDM", StringComparison.CurrentCultureIgnoreCase))
            {
                // The same copy-then-sort is applied per kind, for hour columns 1 through 8.
                for (arrayMax = 0; arrayMax <= licTime.GetUpperBound(0); arrayMax++)
                {
                    useRank_PDMStdCE[arrayMax, 0] = licTime[arrayMax, 0];
                    useRank_PDMStdCE[arrayMax, 1] = licTime[arrayMax, 1];
                }
                SortLicTime(ref useRank_PDMStdCE);
                for (arrayMax = 0; arrayMax <= licTime.GetUpperBound(0); arrayMax++)
                {
                    useRank_PDMStdCB[arrayMax, 0] = licTime[arrayMax, 0];
                    useRank_PDMStdCB[arrayMax, 1] = licTime[arrayMax, 2];
                }
                SortLicTime(ref useRank_PDMStdCB);
                for (arrayMax = 0; arrayMax <= licTime.GetUpperBound(0); arrayMax++)
                {
                    useRank_PDMStdVW[arrayMax, 0] = licTime[arrayMax, 0];
                    useRank_PDMStdVW[arrayMax, 1] = licTime[arrayMax, 3];
                }
                SortLicTime(ref useRank_PDMStdVW);
                for (arrayMax = 0; arrayMax <= licTime.GetUpperBound(0); arrayMax++)
                {
                    useRank_PDMProCE[arrayMax, 0] = licTime[arrayMax, 0];
                    useRank_PDMProCE[arrayMax, 1] = licTime[arrayMax, 4];
                }
                SortLicTime(ref useRank_PDMProCE);
                for (arrayMax = 0; arrayMax <= licTime.GetUpperBound(0); arrayMax++)
                {
                    useRank_PDMProCEW[arrayMax, 0] = licTime[arrayMax, 0];
                    useRank_PDMProCEW[arrayMax, 1] = licTime[arrayMax, 5];
                }
                SortLicTime(ref useRank_PDMProCEW);
                for (arrayMax = 0; arrayMax <= licTime.GetUpperBound(0); arrayMax++)
                {
                    useRank_PDMProCB[arrayMax, 0] = licTime[arrayMax, 0];
                    useRank_PDMProCB[arrayMax, 1] = licTime[arrayMax, 6];
                }
                SortLicTime(ref useRank_PDMProCB);
                for (arrayMax = 0; arrayMax <= licTime.GetUpperBound(0); arrayMax++)
                {
                    useRank_PDMProCBW[arrayMax, 0] = licTime[arrayMax, 0];
                    useRank_PDMProCBW[arrayMax, 1] = licTime[arrayMax, 7];
                }
                SortLicTime(ref useRank_PDMProCBW);
                for (arrayMax = 0; arrayMax <= licTime.GetUpperBound(0); arrayMax++)
                {
                    useRank_PDMProVW[arrayMax, 0] = licTime[arrayMax, 0];
                    useRank_PDMProVW[arrayMax, 1] = licTime[arrayMax, 8];
                }
                SortLicTime(ref useRank_PDMProVW);
            }
            else if (CategoryType.Equals("SWCOMP", StringComparison.CurrentCultureIgnoreCase))
            {
                // The same copy-then-sort is applied per kind, for hour columns 1 through 6.
                for (arrayMax = 0; arrayMax <= licTime.GetUpperBound(0); arrayMax++)
                {
                    useRank_COMP[arrayMax, 0] = licTime[arrayMax, 0];
                    useRank_COMP[arrayMax, 1] = licTime[arrayMax, 1];
                }
                SortLicTime(ref useRank_COMP);
                for (arrayMax = 0; arrayMax <= licTime.GetUpperBound(0); arrayMax++)
                {
                    useRank_COMPCK[arrayMax, 0] = licTime[arrayMax, 0];
                    useRank_COMPCK[arrayMax, 1] = licTime[arrayMax, 2];
                }
                SortLicTime(ref useRank_COMPCK);
                for (arrayMax = 0; arrayMax <= licTime.GetUpperBound(0); arrayMax++)
                {
                    useRank_COMPPT[arrayMax, 0] = licTime[arrayMax, 0];
                    useRank_COMPPT[arrayMax, 1] = licTime[arrayMax, 3];
                }
                SortLicTime(ref useRank_COMPPT);
                for (arrayMax = 0; arrayMax <= licTime.GetUpperBound(0); arrayMax++)
                {
                    useRank_COMPPY[arrayMax, 0] = licTime[arrayMax, 0];
                    useRank_COMPPY[arrayMax, 1] = licTime[arrayMax, 4];
                }
                SortLicTime(ref useRank_COMPPY);
                for (arrayMax = 0; arrayMax <= licTime.GetUpperBound(0); arrayMax++)
                {
                    useRank_COMPSY[arrayMax, 0] = licTime[arrayMax, 0];
                    useRank_COMPSY[arrayMax, 1] = licTime[arrayMax, 5];
                }
                SortLicTime(ref useRank_COMPSY);
                for (arrayMax = 0; arrayMax <= licTime.GetUpperBound(0); arrayMax++)
                {
                    useRank_COMPEPSY[arrayMax, 0] = licTime[arrayMax, 0];
                    useRank_COMPEPSY[arrayMax, 1] = licTime[arrayMax, 6];
                }
                SortLicTime(ref useRank_COMPEPSY);
            }
            else if (CategoryType.Equals("SWSIM", StringComparison.CurrentCultureIgnoreCase))
            {
                // The same copy-then-sort is applied per kind, for hour columns 1 through 4.
                for (arrayMax = 0; arrayMax <= licTime.GetUpperBound(0); arrayMax++)
                {
                    useRank_SimStd[arrayMax, 0] = licTime[arrayMax, 0];
                    useRank_SimStd[arrayMax, 1] = licTime[arrayMax, 1];
                }
                SortLicTime(ref useRank_SimStd);
                for (arrayMax = 0; arrayMax <= licTime.GetUpperBound(0); arrayMax++)
                {
                    useRank_SimPro[arrayMax, 0] = licTime[arrayMax, 0];
                    useRank_SimPro[arrayMax, 1] = licTime[arrayMax, 2];
                }
                SortLicTime(ref useRank_SimPro);
                for (arrayMax = 0; arrayMax <= licTime.GetUpperBound(0); arrayMax++)
                {
                    useRank_SimPrm[arrayMax, 0] = licTime[arrayMax, 0];
                    useRank_SimPrm[arrayMax, 1] = licTime[arrayMax, 3];
                }
                SortLicTime(ref useRank_SimPrm);
                for (arrayMax = 0; arrayMax <= licTime.GetUpperBound(0); arrayMax++)
                {
                    useRank_SimFlw[arrayMax, 0] = licTime[arrayMax, 0];
                    useRank_SimFlw[arrayMax, 1] = licTime[arrayMax, 4];
                }
                SortLicTime(ref useRank_SimFlw);
            }
            // Excel操作Application
            Excel.Application xlsApp = new Microsoft.Office.Interop.Excel.Application();
            // With alerts off Excel shows no dialogs, including the overwrite prompt when SaveAs
            // writes back to outPath.
            xlsApp.DisplayAlerts = false;
            // WorkBooks
            Excel.Workbooks xlsWorkbooks = xlsApp.Workbooks;
            // 出力先の WorkBook を開く
            Excel.Workbook xlsWorkbook = xlsWorkbooks.Open(outPath, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                                                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                                                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            // Sheet1は残しておく
            Excel.Worksheet xlsWorkSheet = (Excel.Worksheet)xlsWorkbook.ActiveSheet;
            Excel.Sheets xlsWorkSheets = xlsWorkbook.Worksheets;
            // The workbook at outPath must already exist. Worksheets.Add with only the After
            // argument inserts the new sheet right after the active one and makes it active. That
            // is why the active sheet is fetched again and renamed next, after the old reference
            // is released.
            Excel.Worksheet newWorkSheet3 = (Excel.Worksheet)xlsWorkSheets.Add(Type.Missing, xlsWorkSheet,
                                            Type.Missing, Type.Missing); //末尾に追加する.
            Marshal.ReleaseComObject(xlsWorkSheet);
            // Sheet3目的は累計時間なしライセンスデータから算出した利用率
            xlsWorkSheet = (Excel.Worksheet)xlsWorkbook.ActiveSheet;
            xlsWorkSheet.Name = Properties.Resources.sheetName3;
            // 累計時間が入った総ライセンス数の利用率テーブルを転記する
            Excel.Range wsRange, newRange;
            wsRange = xlsWorkSheet.get_Range("B2", Type.Missing);
            // The block starts at B2 and spans categoryNum rows by 4 columns, one row per kind in
            // sumTotalLicWorkTime order. Column A of the same rows later receives the kind labels.
            newRange = wsRange.get_Resize(sumTotalLicWorkTime.GetLength(0), 4);
            string[,] writeLicUseTimeTable = new string[sumTotalLicWorkTime.GetLength(0), 4];
            for (arrayMax = 0; arrayMax <= writeLicUseTimeTable.GetUpperBound(0); arrayMax++)
            {
                writeLicUseTimeTable[arrayMax, 0] = sumTotalLicWorkTime[arrayMax, 0].ToString();
                writeLicUseTimeTable[arrayMax, 1] = sumTotalLicWorkTime[arrayMax, 1].ToString();
                writeLicUseTimeTable[arrayMax, 2] = sumTotalLicWorkTime[arrayMax, 2].ToString();
                writeLicUseTimeTable[arrayMax, 3] = sumTotalLicWorkTime[arrayMax, 3].ToString();
            }
            // The values go in as strings, so Excel stores them as text.
            newRange.set_Value(Type.Missing, writeLicUseTimeTable);
            Marshal.ReleaseComObject(wsRange);
            Marshal.ReleaseComObject(newRange);
            Excel.Range writeTopCell = xlsWorkSheet.Cells;
            // A1 is a scratch cell. Writing 1 there, copying it and paste-special multiplying it
            // onto the B2 block turns the text cells into numbers of the same value, so the pies
            // can plot them. A1 is overwritten by the first header afterwards, so the header
            // writes must stay after this paste.
            writeTopCell[1, 1] = 1;
            Marshal.ReleaseComObject(writeTopCell);
            wsRange = xlsWorkSheet.get_Range("A1", Type.Missing);
            newRange = wsRange.get_Resize(1, 1);
            newRange.Copy();
            Marshal.ReleaseComObject(wsRange);
            Marshal.ReleaseComObject(newRange);
            wsRange = xlsWorkSheet.get_Range("B2", Type.Missing);
            newRange = wsRange.get_Resize(writeLicUseTimeTable.GetLength(0), 4);
            newRange.PasteSpecial(Excel.XlPasteType.xlPasteAll, Excel.XlPasteSpecialOperation.xlPasteSpecialOperationMultiply, Type.Missing, Type.Missing);
            Marshal.ReleaseComObject(wsRange);
            Marshal.ReleaseComObject(newRange);
            // Holds the kind labels for column A. Each branch resizes it to categoryNum and fills
            // its fixed count, so a categoryNum below that count throws here.
            string[] catType = new string[1];
            if(CategoryType.Equals("SW", StringComparison.CurrentCultureIgnoreCase))
            {
                // Solid Works
                Array.Resize(ref catType, categoryNum);
                catType[0] = "Standard";
                catType[1] = "Professional";
                catType[2] = "Premium";
                catType[3] = "Premium with Simulation Professional";
                catType[4] = "Premium with Simulation Premiun";
            }
            else if (CategoryType.Equals("SWPDM", StringComparison.CurrentCultureIgnoreCase))
            {
                // Solid Works PDM
                Array.Resize(ref catType, categoryNum);
                catType[0] = "Standard CAD Editor";
                catType[1] = "Standard Contributor";
                catType[2] = "Standard Viewer";
                catType[3] = "Professional CAD Editor";
                catType[4] = "Professional CAD Editor & Web";
                catType[5] = "Professional Contributor";
                catType[6] = "Professional Contributor & Web";
                catType[7] = "Professional Viewer";
            }
            else if (CategoryType.Equals("SWCOMP", StringComparison.CurrentCultureIgnoreCase))
            {
                // Solid Works Composer
                Array.Resize(ref catType, categoryNum);
                catType[0] = "Composer";
                catType[1] = "Composer Check";
                catType[2] = "Composer Path Planning";
                catType[3] = "Composer Player Pro";
                catType[4] = "Composer Sync";
                catType[5] = "Composer Enterprise Sync";
            }
            else if (CategoryType.Equals("SWSIM", StringComparison.CurrentCultureIgnoreCase))
            {
                // Solid Works Simulation
                Array.Resize(ref catType, categoryNum);
                catType[0] = "Simulation Standard";
                catType[1] = "Simulation Professional";
                catType[2] = "Simulation Premium";
                catType[3] = "Flow Simulation";
            }
            // 見出し出力
            Excel.Range A1 = xlsWorkSheet.Cells;
            Excel.Range B1 = xlsWorkSheet.Cells;
            Excel.Range C1 = xlsWorkSheet.Cells;
            Excel.Range D1 = xlsWorkSheet.Cells;
            Excel.Range E1 = xlsWorkSheet.Cells;
            // Row 1 headers A to E come from resources. D1 and E1 also serve as the slice names of
            // every pie on this sheet.
            A1[1, 1] = Properties.Resources.sheet3_Cell1;
            B1[1, 2] = Properties.Resources.sheet3_Cell2;
            C1[1, 3] = Properties.Resources.sheet3_Cell3;
            D1[1, 4] = Properties.Resources.sheet3_Cell4;
            E1[1, 5] = Properties.Resources.sheet3_Cell5;
            // Each Cells range fetched above is released right after use. A COM reference left
            // unreleased can keep the Excel process running after Quit.
            Marshal.ReleaseComObject(A1);
            Marshal.ReleaseComObject(B1);
            Marshal.ReleaseComObject(C1);
            Marshal.ReleaseComObject(D1);
            Marshal.ReleaseComObject(E1);
            if(CategoryType.Equals("SW", StringComparison.CurrentCultureIgnoreCase))
            {
                // Solid Works
                Excel.Range cell0 = xlsWorkSheet.Cells;
                Excel.Range cell1 = xlsWorkSheet.Cells;
                Excel.Range cell2 = xlsWorkSheet.Cells;
                Excel.Range cell3 = xlsWorkSheet.Cells;
                Excel.Range cell4 = xlsWorkSheet.Cells;
                // Labels go in A2 downward, so each sits beside its B to E row. The pie loop names
                // each chart from this column.
                cell0[2, 1] = catType[0];
                cell1[3, 1] = catType[1];
                cell2[4, 1] = catType[2];
                cell3[5, 1] = catType[3];
                cell4[6, 1] = catType[4];
                Marshal.ReleaseComObject(cell0);
                Marshal.ReleaseComObject(cell1);
                Marshal.ReleaseComObject(cell2);
                Marshal.ReleaseComObject(cell3);
                Marshal.ReleaseComObject(cell4);
            }
            else if (CategoryType.Equals("SWPDM", StringComparison.CurrentCultureIgnoreCase))
            {
                // Solid Works PDM
                Excel.Range cell0 = xlsWorkSheet.Cells;
                Excel.Range cell1 = xlsWorkSheet.Cells;
                Excel.Range cell2 = xlsWorkSheet.Cells;
                Excel.Range cell3 = xlsWorkSheet.Cells;
                Excel.Range cell4 = xlsWorkSheet.Cells;
                Excel.Range cell5 = xlsWorkSheet.Cells;
                Excel.Range cell6 = xlsWorkSheet.Cells;
                Excel.Range cell7 = xlsWorkSheet.Cells;
                cell0[2, 1] = catType[0];
                cell1[3, 1] = catType[1];
                cell2[4, 1] = catType[2];
                cell3[5, 1] = catType[3];
                cell4[6, 1] = catType[4];
                cell5[7, 1] = catType[5];
                cell6[8, 1] = catType[6];
                cell7[9, 1] = catType[7];
                Marshal.ReleaseComObject(cell0);
                Marshal.ReleaseComObject(cell1);
                Marshal.ReleaseComObject(cell2);
                Marshal.ReleaseComObject(cell3);
                Marshal.ReleaseComObject(cell4);
                Marshal.ReleaseComObject(cell5);
                Marshal.ReleaseComObject(cell6);
                Marshal.ReleaseComObject(cell7);
            }
            else if (CategoryType.Equals("SWCOMP", StringComparison.CurrentCultureIgnoreCase))
            {
                // Solid Works Composer
                Excel.Range cell0 = xlsWorkSheet.Cells;
                Excel.Range cell1 = xlsWorkSheet.Cells;
                Excel.Range cell2 = xlsWorkSheet.Cells;
                Excel.Range cell3 = xlsWorkSheet.Cells;
                Excel.Range cell4 = xlsWorkSheet.Cells;
                Excel.Range cell5 = xlsWorkSheet.Cells;
                cell0[2, 1] = catType[0];
                cell1[3, 1] = catType[1];
                cell2[4, 1] = catType[2];
                cell3[5, 1] = catType[3];
                cell4[6, 1] = catType[4];
                cell5[7, 1] = catType[5];
                Marshal.ReleaseComObject(cell0);
                Marshal.ReleaseComObject(cell1);
                Marshal.ReleaseComObject(cell2);
                Marshal.ReleaseComObject(cell3);
                Marshal.ReleaseComObject(cell4);
                Marshal.ReleaseComObject(cell5);
            }
            else if (CategoryType.Equals("SWSIM", StringComparison.CurrentCultureIgnoreCase))
            {
                // Solid Works Simulation
                Excel.Range cell0 = xlsWorkSheet.Cells;
                Excel.Range cell1 = xlsWorkSheet.Cells;
                Excel.Range cell2 = xlsWorkSheet.Cells;
                Excel.Range cell3 = xlsWorkSheet.Cells;
                cell0[2, 1] = catType[0];
                cell1[3, 1] = catType[1];
                cell2[4, 1] = catType[2];
                cell3[5, 1] = catType[3];
                Marshal.ReleaseComObject(cell0);
                Marshal.ReleaseComObject(cell1);
                Marshal.ReleaseComObject(cell2);
                Marshal.ReleaseComObject(cell3);
            }
            // 列見出しA～E 列幅を自動に整える
            Excel.Range columns22;
            // Columns are fitted before any chart is placed, because each chart's left edge is
            // taken from the fitted widths.
            columns22 = xlsWorkSheet.Columns;
            columns22.AutoFit();//フォーマット済み.
            Marshal.ReleaseComObject(columns22);
            // アクティブの使用率を集計し表示
            Excel.ChartObjects charts;
            charts = (Excel.ChartObjects)xlsWorkSheet.ChartObjects(Type.Missing);
            // The chart collection is fetched first. DelNoneLicRecRows then gets the sheet by
            // reference, after the table and labels are in place, and the row number it returns
            // bounds the pie loop: rows 2 up to it each get one chart.
            int lastRow = DelNoneLicRecRows(CategoryType, ref xlsWorkSheet);
            for (int rankNum = 2; rankNum <= lastRow; rankNum++)
            {
                wsRange = xlsWorkSheet.get_Range("A" + rankNum, "E" + rankNum);
                double left = double.Parse((wsRange.Width).ToString());
                // Each pie sits right of column E, since left is the width of A to E. Top is the
                // row height × (row − 1), plus 300 for each earlier chart, which matches the
                // 300-point chart height. Example: with 15-point rows, row 2's pie starts at 15
                // and row 3's at 30 + 300 = 330.
                double top = double.Parse((wsRange.Height).ToString()) * (rankNum - 1) + 300 * (rankNum - 2);
                Excel.ChartObject myChart;
                Excel.Chart chart = null;
                myChart = charts.Add(left, top, 400, 300);
                chart = myChart.Chart;
                Marshal.ReleaseComObject(wsRange);
                newRange = xlsWorkSheet.get_Range("D" + rankNum, "E" + rankNum);
                // The source is columns D and E of the row (used and remaining percent), plotted
                // by row so they form one two-slice series.
                chart.ChartWizard(Source: newRange,
                    PlotBy: Excel.XlRowCol.xlRows,
                    HasLegend: 1);
                Marshal.ReleaseComObject(newRange);
                chart.ChartType = Excel.XlChartType.xlPie;
                // Turns on percent labels on the slices; the eighth argument is the percentage
                // flag.
                chart.ApplyDataLabels(Excel.XlDataLabelsType.xlDataLabelsShowPercent,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing, true, Type.Missing, Type.Missing);
                Excel.SeriesCollection oSeriesColl
                    = (Excel.SeriesCollection)chart.SeriesCollection(Type.Missing);
                Excel.Series oSeries = oSeriesColl.Item(1);
                Excel.Range xvalues = xlsWorkSheet.get_Range("D1", "E1");
                // Slice names come from the D1 and E1 headers and the series name from column A of
                // the row. An empty A cell makes Value2 null, and ToString throws.
                oSeries.XValues = xvalues;
                wsRange = xlsWorkSheet.get_Range("A" + rankNum, Type.Missing);
                oSeries.Name = wsRange.Value2.ToString();
                Marshal.ReleaseComObject(wsRange);
                Marshal.ReleaseComObject(oSeries);
                Marshal.ReleaseComObject(xvalues);
                Marshal.ReleaseComObject(chart);
                Marshal.ReleaseComObject(myChart);
                Marshal.ReleaseComObject(oSeriesColl);
            }
            wsRange = xlsWorkSheet.get_Range("A1", Type.Missing);
            wsRange.Select();
            Marshal.ReleaseComObject(wsRange);
            // References to this sheet, the sheet collection, the added sheet and its charts are
            // released before the next sheet is added; the next block fetches fresh ones.
            Marshal.ReleaseComObject(xlsWorkSheet);
            Marshal.ReleaseComObject(xlsWorkSheets);
            Marshal.ReleaseComObject(newWorkSheet3);
            Marshal.ReleaseComObject(charts);

            // Sheet4目的はライセンス利用時計回数一覧の表示
            xlsWorkSheet = (Excel.Worksheet)xlsWorkbook.ActiveSheet;
            // The per-holder sheet is added after the active sheet the same way, so it lands right
            // after the utilization sheet.
            xlsWorkSheets = xlsWorkbook.Worksheets;
            Excel.Worksheet newWorkSheet4 = (Excel.Worksheet)xlsWorkSheets.Add(Type.Missing, xlsWorkSheet,
                                            Type.Missing, Type.Missing); //末尾に追加する.
            Marshal.ReleaseComObject(xlsWorkSheet);
            xlsWorkSheet = (Excel.Worksheet)xlsWorkbook.ActiveSheet;
            xlsWorkSheet.Name = Properties.Resources.sheetName4;
            // ライセンス利用時計を転記
            if (licTimeList.Count > 0)
            {
                // Runs only when there are holders; otherwise the sheet gets headers but no data
                // or chart. The table goes to A2 as holder rows × (categoryNum + 1) columns, with
                // the names in A.
                wsRange = xlsWorkSheet.get_Range("A2", Type.Missing);
                newRange = wsRange.get_Resize(licTime.GetLength(0), categoryNum + 1);
                newRange.set_Value(Type.Missing, licTime);
                Marshal.ReleaseComObject(wsRange);
                Marshal.ReleaseComObject(newRange);
                writeTopCell = xlsWorkSheet.Cells;
                // Uses the same scratch-cell multiply, applied only from B2 onward, so the names
                // in column A stay text.
                writeTopCell[1, 1] = 1;
                wsRange = xlsWorkSheet.get_Range("A1", Type.Missing);
                newRange = wsRange.get_Resize(1, 1);
                Marshal.ReleaseComObject(writeTopCell);
                newRange.Copy();
                Marshal.ReleaseComObject(wsRange);
                Marshal.ReleaseComObject(newRange);
                wsRange = xlsWorkSheet.get_Range("B2", Type.Missing);
                newRange = wsRange.get_Resize(licTime.GetLength(0), categoryNum);
                newRange.PasteSpecial(Excel.XlPasteType.xlPasteAll, Excel.XlPasteSpecialOperation.xlPasteSpecialOperationMultiply, Type.Missing, Type.Missing);
                Marshal.ReleaseComObject(wsRange);
                Marshal.ReleaseComObject(newRange);
            }
            Excel.Range fileTopC = xlsWorkSheet.Cells;
            // The title is written into A1 after the paste, so it replaces the scratch 1.
            fileTopC[1, 1] = Properties.Resources.sheet4_Cell1;
            Marshal.ReleaseComObject(fileTopC);
            if(CategoryType.Equals("SW", StringComparison.CurrentCultureIgnoreCase))
            {
                // Solid Works
                Excel.Range E1Cell = xlsWorkSheet.Cells;
                Excel.Range F1Cell = xlsWorkSheet.Cells;
                Excel.Range G1Cell = xlsWorkSheet.Cells;
                Excel.Range H1Cell = xlsWorkSheet.Cells;
                Excel.Range I1Cell = xlsWorkSheet.Cells;
                // Kind headers go in row 1 from column 2 onward, over the hour columns in the hour
                // table's order. The chart block later reads them back as series names.
                E1Cell[1, 2] = "Standard";
                F1Cell[1, 3] = "Professional";
                G1Cell[1, 4] = "Premium";
                H1Cell[1, 5] = "Premium with Simulation Professional";
                I1Cell[1, 6] = "Premium with Simulation Premiun";
                Marshal.ReleaseComObject(E1Cell);
                Marshal.ReleaseComObject(F1Cell);
                Marshal.ReleaseComObject(G1Cell);
                Marshal.ReleaseComObject(H1Cell);
                Marshal.ReleaseComObject(I1Cell);
            }
            else if (CategoryType.Equals("SWPDM", StringComparison.CurrentCultureIgnoreCase))
            {
                // Solid Works PDM
                Excel.Range B1Cell = xlsWorkSheet.Cells;
                Excel.Range C1Cell = xlsWorkSheet.Cells;
                Excel.Range D1Cell = xlsWorkSheet.Cells;
                Excel.Range E1Cell = xlsWorkSheet.Cells;
                Excel.Range F1Cell = xlsWorkSheet.Cells;
                Excel.Range G1Cell = xlsWorkSheet.Cells;
                Excel.Range H1Cell = xlsWorkSheet.Cells;
                Excel.Range I1Cell = xlsWorkSheet.Cells;
                B1Cell[1, 2] = "Standard CAD Editor";
                C1Cell[1, 3] = "Standard Contributor";
                D1Cell[1, 4] = "Standard Viewer";
                E1Cell[1, 5] = "Professional CAD Editor";
                F1Cell[1, 6] = "Professional CAD Editor & Web";
                G1Cell[1, 7] = "Professional Contributor";
                H1Cell[1, 8] = "Professional Contributor & Web";
                I1Cell[1, 9] = "Professional Viewer";
                Marshal.ReleaseComObject(B1Cell);
                Marshal.ReleaseComObject(C1Cell);
                Marshal.ReleaseComObject(D1Cell);
                Marshal.ReleaseComObject(E1Cell);
                Marshal.ReleaseComObject(F1Cell);
                Marshal.ReleaseComObject(G1Cell);
                Marshal.ReleaseComObject(H1Cell);
                Marshal.ReleaseComObject(I1Cell);
            }
            else if (CategoryType.Equals("SWCOMP", StringComparison.CurrentCultureIgnoreCase))
            {
                // Solid Works Composer
                Excel.Range E1Cell = xlsWorkSheet.Cells;
                Excel.Range F1Cell = xlsWorkSheet.Cells;
                Excel.Range G1Cell = xlsWorkSheet.Cells;
                Excel.Range H1Cell = xlsWorkSheet.Cells;
                Excel.Range I1Cell = xlsWorkSheet.Cells;
                Excel.Range J1Cell = xlsWorkSheet.Cells;
                E1Cell[1, 2] = "Composer";
                F1Cell[1, 3] = "Composer Check";
                G1Cell[1, 4] = "Composer Path Planning";
                H1Cell[1, 5] = "Composer Player Pro";
                I1Cell[1, 6] = "Composer Sync";
                J1Cell[1, 7] = "Composer Enterprise Sync";
                Marshal.ReleaseComObject(E1Cell);
                Marshal.ReleaseComObject(F1Cell);
                Marshal.ReleaseComObject(G1Cell);
                Marshal.ReleaseComObject(H1Cell);
                Marshal.ReleaseComObject(I1Cell);
                Marshal.ReleaseComObject(J1Cell);
            }
            else if (CategoryType.Equals("SWSIM", StringComparison.CurrentCultureIgnoreCase))
            {
                // Solid Works Simulation
                Excel.Range E1Cell = xlsWorkSheet.Cells;
                Excel.Range F1Cell = xlsWorkSheet.Cells;
                Excel.Range G1Cell = xlsWorkSheet.Cells;
                Excel.Range H1Cell = xlsWorkSheet.Cells;
                E1Cell[1, 2] = "Simulation Standard";
                F1Cell[1, 3] = "Simulation Professional";
                G1Cell[1, 4] = "Simulation Premium";
                H1Cell[1, 5] = "Flow Simulation";
                Marshal.ReleaseComObject(E1Cell);
                Marshal.ReleaseComObject(F1Cell);
                Marshal.ReleaseComObject(G1Cell);
                Marshal.ReleaseComObject(H1Cell);
            }
            // 列見出しA～E 列幅を自動に整える
            Excel.Range columns;
            // Widths are fitted first, because the chart's left edge below is measured from them.
            columns = xlsWorkSheet.Columns;
            columns.AutoFit();
            Marshal.ReleaseComObject(columns);
            if (licTimeList.Count > 0)
            {
                // アクティブ行 ライセンス利用グラフ作成のキー
                string lastColumn = DelNoneLicRecColumns(CategoryType, ref xlsWorkSheet);
                // DelNoneLicRecColumns receives the sheet by reference and returns the column
                // letter that ends the chart's source range.
                charts = (Excel.ChartObjects)xlsWorkSheet.ChartObjects(Type.Missing);
                wsRange = xlsWorkSheet.get_Range("A1", lastColumn + 1);
                // The chart sits right of lastColumn and just under row 1: left is the width of A1
                // through that column's row-1 cell, and top is the height of row 1. Example:
                // lastColumn "F" measures A1:F1.
                double left = double.Parse((wsRange.Width).ToString());
                double top = double.Parse((wsRange.Height).ToString());
                Excel.ChartObject myChart;
                Excel.Chart chart = null;
                myChart = charts.Add(left, top, 1000, 500);
                chart = myChart.Chart;
                Marshal.ReleaseComObject(wsRange);
                // lastColumn is the column letter that ends the chart range. The range runs from
                // B2 down to the last user row, which is the count of users plus 1.
                string lastCell = lastColumn + (licTimeList.Count + 1).ToString();
                wsRange = xlsWorkSheet.get_Range("B2", lastCell);
                // Plotted by columns, so each remaining kind column becomes one series with one
                // bar per holder.
                chart.ChartWizard(Source: wsRange,
                    PlotBy: Excel.XlRowCol.xlColumns,
                    HasLegend: 1,
                    Title: Properties.Resources.chart_Title2,
                    CategoryTitle: Properties.Resources.chart_categoryTitle2,
                    ValueTitle: Properties.Resources.chart_valueTitle2);
                Marshal.ReleaseComObject(wsRange);
                chart.ChartType = Excel.XlChartType.xlColumnClustered;

                Excel.SeriesCollection allseries
                    = (Excel.SeriesCollection)chart.SeriesCollection(Type.Missing);
                Excel.Series oSeries = allseries.Item(1);
                lastCell = "A" + (licTimeList.Count + 1).ToString();
                wsRange = xlsWorkSheet.get_Range("A2", lastCell);
                // Holder names in A2 down to the last holder row label the categories. Example:
                // three holders give A2:A4.
                oSeries.XValues = wsRange;
                Marshal.ReleaseComObject(wsRange);
                Marshal.ReleaseComObject(oSeries);
                Marshal.ReleaseComObject(chart);
                Marshal.ReleaseComObject(myChart);
                // GetDelLicenseNum's count is taken off categoryNum to bound the series naming.
                // Example: categoryNum 5 and a count of 2 walk header columns 2 to 4 and name
                // series 1 to 3. A header cell holding null is not used as a name.
                int ct = GetDelLicenseNum(CategoryType);
                for (int ctr = 2; ctr <= categoryNum + 1 - ct; ctr++)
                {
                    writeTopCell = xlsWorkSheet.Cells;
                    wsRange = (Excel.Range)writeTopCell[1, ctr];
                    if (wsRange.Value2 != null)
                    {
                        oSeries = allseries.Item(ctr - 1);
                        oSeries.Name = wsRange.Value2.ToString();
                    }
                    Marshal.ReleaseComObject(wsRange);
                    Marshal.ReleaseComObject(oSeries);
                    Marshal.ReleaseComObject(writeTopCell);
                }
                Marshal.ReleaseComObject(allseries);
                Marshal.ReleaseComObject(charts);
            }
            wsRange = xlsWorkSheet.get_Range("A1", Type.Missing);
            wsRange.Select();
            Marshal.ReleaseComObject(wsRange);
            Marshal.ReleaseComObject(xlsWorkSheet);
            Marshal.ReleaseComObject(xlsWorkSheets);
            Marshal.ReleaseComObject(newWorkSheet4);

            // Sheet5目的はライセンス利用時間の算出
            xlsWorkSheet = (Excel.Worksheet)xlsWorkbook.ActiveSheet;
            xlsWorkSheets = xlsWorkbook.Worksheets;
            // The ranking sheet is added after the per-holder sheet the same way; it becomes the
            // active sheet that WriteRank receives.
            Excel.Worksheet newWorkSheet5 = (Excel.Worksheet)xlsWorkSheets.Add(Type.Missing, xlsWorkSheet,
                                            Type.Missing, Type.Missing); //末尾に追加する.
            Marshal.ReleaseComObject(xlsWorkSheet);
            xlsWorkSheet = (Excel.Worksheet)xlsWorkbook.ActiveSheet;
            xlsWorkSheet.Name = Properties.Resources.sheetName5;
            // writeRow5 starts at −2 and is passed through every WriteRank call, each of which
            // returns the position for the next block. wCount counts the blocks written and sets
            // how many pies follow.
            int writeRow5 = -2, wCount = 0;
            if(CategoryType.Equals("SW", StringComparison.CurrentCultureIgnoreCase))
            {
                // Solid Works
                if (numLicSt.Value > 0)
                {
                    // A kind with a seat count of 0 gets no ranking block, so the block order
                    // follows the order of these checks.
                    writeRow5 = WriteRank(ref xlsWorkSheet, useRank_St, writeRow5, "Standard");
                    wCount++;
                }
                if (numLicPro.Value > 0)
                {
                    writeRow5 = WriteRank(ref xlsWorkSheet, useRank_Pro, writeRow5, "Professional");
                    wCount++;
                }
                if (numLicPrm.Value > 0)
                {
                    writeRow5 = WriteRank(ref xlsWorkSheet, useRank_Prm, writeRow5, "Premium");
                    wCount++;
                }
                if (numLicPrmWithSimPro.Value > 0)
                {
                    writeRow5 = WriteRank(ref xlsWorkSheet, useRank_PST, writeRow5, "Premium With Simulation Professional");
                    wCount++;
                }
                if (numLicPrmWithSimPrm.Value > 0)
                {
                    writeRow5 = WriteRank(ref xlsWorkSheet, useRank_PSP, writeRow5, "Premium With Simulation Premium");
                    wCount++;
                }
            }
            else if (CategoryType.Equals("SWPDM", StringComparison.CurrentCultureIgnoreCase))
            {
                // Solid Works PDM
                if (numLicPDMStdCE.Value > 0)
                {
                    writeRow5 = WriteRank(ref xlsWorkSheet, useRank_PDMStdCE, writeRow5, "PDM Standard CAD Editor");
                    wCount++;
                }
                if (numLicPDMStdCB.Value > 0)
                {
                    writeRow5 = WriteRank(ref xlsWorkSheet, useRank_PDMStdCB, writeRow5, "PDM Standard Contributor");
                    wCount++;
                }
                if (numLicPDMStdVW.Value > 0)
                {
                    writeRow5 = WriteRank(ref xlsWorkSheet, useRank_PDMStdVW, writeRow5, "PDM Standard Viewer");
                    wCount++;
                }
                if (numLicPDMProCE.Value > 0)
                {
                    writeRow5 = WriteRank(ref xlsWorkSheet, useRank_PDMProCE, writeRow5, "PDM Professional CAD Editor");
                    wCount++;
                }
                if (numLicPDMProCEW.Value > 0)
                {
                    writeRow5 = WriteRank(ref xlsWorkSheet, useRank_PDMProCEW, writeRow5, "PDM Professional CAD Editor & Web");
                    wCount++;
                }
                if (numLicPDMProCB.Value > 0)
                {
                    writeRow5 = WriteRank(ref xlsWorkSheet, useRank_PDMProCB, writeRow5, "PDM Professional Contributor");
                    wCount++;
                }
                if (numLicPDMProCBW.Value > 0)
                {
                    writeRow5 = WriteRank(ref xlsWorkSheet, useRank_PDMProCBW, writeRow5, "PDM Professional Contributor & Web");
                    wCount++;
                }
                if (numLicPDMProVW.Value > 0)
                {
                    writeRow5 = WriteRank(ref xlsWorkSheet, useRank_PDMProVW, writeRow5, "PDM Professional Viewer");
                    wCount++;
                }
            }
            else if (CategoryType.Equals("SWCOMP", StringComparison.CurrentCultureIgnoreCase))
            {
                // Solid Works Composer
                if (numLicCOMP.Value > 0)
                {
                    writeRow5 = WriteRank(ref xlsWorkSheet, useRank_COMP, writeRow5, "Composer");
                    wCount++;
                }
                if (numLicCOMPCK.Value > 0)
                {
                    writeRow5 = WriteRank(ref xlsWorkSheet, useRank_COMPCK, writeRow5, "Composer Check");
                    wCount++;
                }
                if (numLicCOMPPT.Value > 0)
                {
                    writeRow5 = WriteRank(ref xlsWorkSheet, useRank_COMPPT, writeRow5, "Composer PathPlanning");
                    wCount++;
                }
                if (numLicCOMPPY.Value > 0)
                {
                    writeRow5 = WriteRank(ref xlsWorkSheet, useRank_COMPPY, writeRow5, "Composer Player Pro");
                    wCount++;
                }
                if (numLicCOMPSY.Value > 0)
                {
                    writeRow5 = WriteRank(ref xlsWorkSheet, useRank_COMPSY, writeRow5, "Composer Sync");
                    wCount++;
                }
                if (numLicCOMPEPSY.Value > 0)
                {
                    writeRow5 = WriteRank(ref xlsWorkSheet, useRank_COMPEPSY, writeRow5, "Composer Enterprise Sync");
                    wCount++;
                }
            }
            else if (CategoryType.Equals("SWSIM", StringComparison.CurrentCultureIgnoreCase))
            {
                // Solid Works Simulation
                if (numLicSimStd.Value > 0)
                {
                    writeRow5 = WriteRank(ref xlsWorkSheet, useRank_SimStd, writeRow5, "Simulation Standard");
                    wCount++;
                }
                if (numLicSimPro.Value > 0)
                {
                    writeRow5 = WriteRank(ref xlsWorkSheet, useRank_SimPro, writeRow5, "Simulation Professional");
                    wCount++;
                }
                if (numLicSimPrm.Value > 0)
                {
                    writeRow5 = WriteRank(ref xlsWorkSheet, useRank_SimPrm, writeRow5, "Simulation Premium");
                    wCount++;
                }
                if (numLicSimFlw.Value > 0)
                {
                    writeRow5 = WriteRank(ref xlsWorkSheet, useRank_SimFlw, writeRow5, "Simulation Flow");
                    wCount++;
                }
            }
            // Widths are fitted after all blocks are written and before the pies, whose left edge
            // depends on the width of A to D.
            columns22 = xlsWorkSheet.Columns;
            columns22.AutoFit();//フォーマット済み.
            Marshal.ReleaseComObject(columns22);
            // headerRow walks the ranking blocks: the first header is expected in row 1, and each
            // next one filledRows + 2 rows further down, after the data rows and one spacer row.
            int headerRow = 1;
            charts = (Excel.ChartObjects)xlsWorkSheet.ChartObjects(Type.Missing);
            // With no blocks written no pies are added, but the chart collection is still released
            // at the end.
            if (wCount > 0)
            {
                for (int Count = 1; Count <= wCount; Count++)
                {
                    newRange = xlsWorkSheet.get_Range("A1", "D1");
                    double left = double.Parse((newRange.Width).ToString());
                    // Pies stack right of column D. Top is the row-1 height × Count, plus 300 for
                    // each earlier chart. Example: with a 15-point row 1, pie 1 starts at 15 and
                    // pie 2 at 30 + 300 = 330.
                    double top = double.Parse((newRange.Height).ToString()) * Count + 300 * (Count - 1);
                    Excel.ChartObject myChart;
                    Excel.Chart chart = null;
                    myChart = charts.Add(left, top, 400, 300);
                    chart = myChart.Chart;
                    Marshal.ReleaseComObject(newRange);
                    // headerRow is the current block's header row. The row count from GetNullRows
                    // sets the range of values in column D and names in column B. The header in
                    // column D of that row names the series.
                    int filledRows = GetNullRows(ref xlsWorkSheet, headerRow, "A");
                    newRange = xlsWorkSheet.get_Range("D" + (headerRow + 1), "D" + (headerRow + filledRows));
                    chart.ChartWizard(Source: newRange,
                        PlotBy: Excel.XlRowCol.xlColumns,
                        HasLegend: 1);
                    Marshal.ReleaseComObject(newRange);
                    chart.ChartType = Excel.XlChartType.xlPie;
                    chart.ApplyDataLabels(Excel.XlDataLabelsType.xlDataLabelsShowPercent,
                        Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                        Type.Missing, Type.Missing, true, Type.Missing, Type.Missing);
                    Excel.SeriesCollection oSeriesColl
                        = (Excel.SeriesCollection)chart.SeriesCollection(Type.Missing);
                    Excel.Series oSeries = oSeriesColl.Item(1);
                    Excel.Range xvalues = xlsWorkSheet.get_Range("B" + (headerRow + 1), "B" + (headerRow + filledRows));
                    oSeries.XValues = xvalues;
                    Marshal.ReleaseComObject(xvalues);
                    Excel.Range writeTopCell2 = xlsWorkSheet.Cells;
                    wsRange = (Excel.Range)writeTopCell2[headerRow, 4];
                    // A null header in column D of the block throws here.
                    oSeries.Name = wsRange.Value2.ToString();
                    Marshal.ReleaseComObject(writeTopCell2);
                    // Example: a block with its header in row 1 and 4 filled rows puts the next
                    // header in row 1 + 4 + 2 = 7.
                    headerRow = headerRow + filledRows + 2;
                    Marshal.ReleaseComObject(wsRange);
                    Marshal.ReleaseComObject(chart);
                    Marshal.ReleaseComObject(myChart);
                    Marshal.ReleaseComObject(oSeries);
                    Marshal.ReleaseComObject(oSeriesColl);
                }
            }
            // A1 is selected, then the workbook is saved over outPath in the Open XML workbook
            // format. Because alerts are off, the overwrite goes ahead without a prompt.
            wsRange = xlsWorkSheet.get_Range("A1", Type.Missing);
            wsRange.Select();
            // 作成したWorkBookに名前をつけて保存
            xlsWorkbook.SaveAs(outPath, Excel.XlFileFormat.xlOpenXMLWorkbook, Type.Missing, Type.Missing,
                                        Type.Missing, Type.Missing, Excel.XlSaveAsAccessMode.xlNoChange,
                                        Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            // 開放
            xlsApp.Quit();
            // Excel is told to quit before the remaining references are released. Releasing each
            // of them, down to the application object, lets the Excel process end.
            Marshal.ReleaseComObject(wsRange);
            Marshal.ReleaseComObject(charts);
            Marshal.ReleaseComObject(xlsWorkSheet);
            Marshal.ReleaseComObject(xlsWorkSheets);
            Marshal.ReleaseComObject(newWorkSheet5);
            Marshal.ReleaseComObject(xlsWorkbook);
            Marshal.ReleaseComObject(xlsWorkbooks);
            Marshal.ReleaseComObject(xlsApp);
        }
	}
}
