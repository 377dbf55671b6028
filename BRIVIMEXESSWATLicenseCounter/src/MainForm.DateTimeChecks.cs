/*
 * Validates the main form's date and time range inputs and releases the form's components on
 * dispose. IsTimeByKind checks one hour or minute entry against its range. checkDateTerm and
 * checkTimeTerm compare the start and end pickers, or the hour and minute combo boxes. When the
 * end comes before the start, they show a resource message, set the edited side equal to the other
 * side and return focus to it. checkTimeTerm shares errChangeFlg between calls so that the
 * equal-time message is skipped once, right after an end-before-start message.
 */
using System;
using System.Windows.Forms;
using System.Management;

namespace BRIVIMEX.ES.SWAT.LicenseCounter
{
	public partial class MainForm : System.Windows.Forms.Form
    {
        private bool IsTimeByKind(TimeKind timeKind, string inputVal, bool showErrorMessage)
        {
            int maxValue = 0;
            string errStr = string.Empty;

            inputVal = inputVal.Trim();
            // Blank input counts as valid, so an empty box is not flagged; only entered text is
            // range-checked.
            if (string.IsNullOrEmpty(inputVal))
            {
                return true;
            }

            // Any kind other than Hour uses the minute range 0–59; for example, "24" fails as an
            // hour but passes as a minute.
            if (timeKind == TimeKind.Hour)
            {
                maxValue = 23;
                errStr = Properties.Resources.MSG_026;
            }
            else
            {
                maxValue = 59;
                errStr = Properties.Resources.MSG_027;
            }

            int tmpVal;

            // Text that is not an integer, such as "7a", falls through to the same failure as an
            // out-of-range number.
            if (Int32.TryParse(inputVal, out tmpVal))
            {
                if ((tmpVal >= 0) && (tmpVal <= maxValue))
                {
                    return true;
                }
            }

            if (showErrorMessage) MessageBox.Show(errStr, Program.APP_NAME);
            return false;
        }

        private bool checkDateTerm(DateTimePicker picker)
        {
            string msg = string.Empty;

            if (picker == startDate)
            {
                msg = Properties.Resources.MSG_028;
            }
            else
            {
                msg = Properties.Resources.MSG_029;
            }

            // Parsing the default ToString text drops fractions of a second, so the comparison
            // works to whole seconds.
            DateTime dateStart = DateTime.Parse(startDate.Value.ToString());
            DateTime dateEnd = DateTime.Parse(EndDate.Value.ToString());
            if (dateEnd < dateStart)
            {
                MessageBox.Show(msg, Program.APP_NAME);
                // The edited picker is set to the other end, so after the message the range is
                // empty rather than inverted.
                picker.Value = (picker == startDate) ? dateEnd : dateStart;
                ActiveControl = picker;
                return false;
            }

            return true;
        }

        private bool checkTimeTerm(ComboBox cmbBox, bool showErrorMessage)
        {
            string msg = string.Empty;
            bool judgeFlg = false;

            //入力値が取得していない場合は、処理をしない。
            if ((string.IsNullOrEmpty(cmbstrH.Text.Trim())) ||
                (string.IsNullOrEmpty(cmbstrM.Text.Trim())) ||
                (string.IsNullOrEmpty(cmbendH.Text.Trim())) ||
                (string.IsNullOrEmpty(cmbendM.Text.Trim())))
            {
                return true;
            }

            // judgeFlg records whether a start box was edited, which decides which side is
            // overwritten below.
            if (cmbBox.Equals(cmbstrH) || cmbBox.Equals(cmbstrM))
            {
                judgeFlg = true;
                msg = Properties.Resources.MSG_030;
            }
            else
            {
                judgeFlg = false;
                msg = Properties.Resources.MSG_031;
            }

            // Hour and minute are joined as "H:M" and parsed as a time of today; for example, 9
            // and 5 give 09:05.
            DateTime timeStart = DateTime.Parse(this.cmbstrH.Text.Trim() + ":" + this.cmbstrM.Text.Trim());
            DateTime timeEnd = DateTime.Parse(this.cmbendH.Text.Trim() + ":" + this.cmbendM.Text.Trim());
            if (timeEnd < timeStart)
            {
                if (showErrorMessage)
                {
                    MessageBox.Show(msg, Program.APP_NAME);
                    // The flag is set only when the message is shown. After the reset below, start
                    // equals end, so the next check takes the equal branch and skips MSG_041 once.
                    errChangeFlg = true;
                }
                if (judgeFlg)
                {
                    cmbendH.Text = cmbstrH.Text.Trim();
                    cmbendM.Text = cmbstrM.Text.Trim();
                }
                else
                {
                    cmbstrH.Text = cmbendH.Text.Trim();
                    cmbstrM.Text = cmbendM.Text.Trim();
                }

                ActiveControl = cmbBox;
                return false;
            }
            else if (timeEnd == timeStart)
            {
                if (showErrorMessage)
                {
                    if (!errChangeFlg) MessageBox.Show(Properties.Resources.MSG_041, Program.APP_NAME);
                }
                // Clearing the flag here means only one equal case is silenced; later equal times
                // show MSG_041 again.
                errChangeFlg = false;
                return false;
            }

            return true;
        }

		/// <summary>
		///Disposeメソッド　リソースが使用中であれば解放する
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is disposed only on an explicit dispose, while base.Dispose runs in both
			// cases.
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
