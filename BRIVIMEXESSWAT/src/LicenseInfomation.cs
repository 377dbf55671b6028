/*
 * Dialog that tells the user about licensing and lets them opt out of seeing it again, storing the
 * choice as a DWORD in the current user's registry hive. Load shows the stored choice in the check
 * box, OK writes the check box back before closing, and ShowInformation lets callers read the
 * choice without opening the form.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace BRIVIMEX.ES.SWAT
{
    public partial class LicenseInfomation : Form
    {
        /// <summary>
        /// NotShow is 0 and Show is 1; these integers are what the registry holds.
        /// </summary>
        public enum DispalySetting
        {
            NotShow,
            Show,
        }

        /// <summary>
        /// Read only on Load to hide the check box, so it must be set before the form is shown.
        /// </summary>
        private bool isShowSelectable = true;

        public LicenseInfomation()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DispalySetting val = DispalySetting.Show; ;
            
            if (chkNoDisplay.Checked)
            {
                val = DispalySetting.NotShow;
            }

            SetShowInformation2Registry(val);
            this.Close();
        }

        private void LicenseInfomation_Load(object sender, EventArgs e)
        {
            chkNoDisplay.Checked = !ShowInformation;
            chkNoDisplay.Visible = isShowSelectable;
        }

        public void SetShowInformation2Registry(DispalySetting val)
        {
            RegistryKey RKKey = Registry.CurrentUser.CreateSubKey(@"Software\BRIVIMEX\SWAT\License");
            if (RKKey != null)
            {
                RKKey.SetValue("ShowInformation", (int)val, RegistryValueKind.DWord);
                RKKey.Close();
            }
        }

        private int GetShowInformation2Registry()
        {
            // A missing key or value reads as 1, so the notice shows by default.
            int retVal = 1;
            RegistryKey RKKey = Registry.CurrentUser.OpenSubKey(@"Software\BRIVIMEX\SWAT\License");
            if (RKKey != null)
            {
                retVal = (int)RKKey.GetValue("ShowInformation", 1, RegistryValueOptions.None);
                RKKey.Close();
            }

            return retVal;
        }
        public bool IsShowSelectable
        {
            get { return isShowSelectable; }
            set { isShowSelectable = value; }
        }
        /// <summary>
        /// True unless the stored value is exactly 0, so a value such as 5 also counts as show.
        /// </summary>
        public bool ShowInformation
        {
            get {
                bool retVal = true;
                if (GetShowInformation2Registry() == 0)
                {
                    retVal = false;
                }
                return retVal;
            }
        }
    }
}
