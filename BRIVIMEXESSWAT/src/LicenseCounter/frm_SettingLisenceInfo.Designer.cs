namespace BRIVIMEX.ES.SWAT.LicenseCounter
{
    partial class frm_SettingLisenceInfo
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_SettingLisenceInfo));
            this.label11 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.txt_LicenseName_1 = new System.Windows.Forms.TextBox();
            this.txt_LicenseName_2 = new System.Windows.Forms.TextBox();
            this.txt_LicenseName_3 = new System.Windows.Forms.TextBox();
            this.txt_LicenseName_4 = new System.Windows.Forms.TextBox();
            this.txt_LicenseName_5 = new System.Windows.Forms.TextBox();
            this.txt_LicenseName_6 = new System.Windows.Forms.TextBox();
            this.txt_FeatureName_1 = new System.Windows.Forms.TextBox();
            this.txt_FeatureName_2 = new System.Windows.Forms.TextBox();
            this.txt_FeatureName_3 = new System.Windows.Forms.TextBox();
            this.txt_FeatureName_4 = new System.Windows.Forms.TextBox();
            this.txt_FeatureName_5 = new System.Windows.Forms.TextBox();
            this.txt_FeatureName_6 = new System.Windows.Forms.TextBox();
            this.txt_SepChar_1 = new System.Windows.Forms.TextBox();
            this.txt_SepChar_2 = new System.Windows.Forms.TextBox();
            this.txt_SepChar_3 = new System.Windows.Forms.TextBox();
            this.txt_SepChar_4 = new System.Windows.Forms.TextBox();
            this.txt_SepChar_5 = new System.Windows.Forms.TextBox();
            this.txt_SepChar_6 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.SystemColors.GrayText;
            this.label11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.SystemColors.GrayText;
            this.label9.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.GrayText;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btn_OK
            // 
            resources.ApplyResources(this.btn_OK, "btn_OK");
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            resources.ApplyResources(this.btn_Cancel, "btn_Cancel");
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // txt_LicenseName_1
            // 
            resources.ApplyResources(this.txt_LicenseName_1, "txt_LicenseName_1");
            this.txt_LicenseName_1.Name = "txt_LicenseName_1";
            // 
            // txt_LicenseName_2
            // 
            resources.ApplyResources(this.txt_LicenseName_2, "txt_LicenseName_2");
            this.txt_LicenseName_2.Name = "txt_LicenseName_2";
            // 
            // txt_LicenseName_3
            // 
            resources.ApplyResources(this.txt_LicenseName_3, "txt_LicenseName_3");
            this.txt_LicenseName_3.Name = "txt_LicenseName_3";
            // 
            // txt_LicenseName_4
            // 
            resources.ApplyResources(this.txt_LicenseName_4, "txt_LicenseName_4");
            this.txt_LicenseName_4.Name = "txt_LicenseName_4";
            // 
            // txt_LicenseName_5
            // 
            resources.ApplyResources(this.txt_LicenseName_5, "txt_LicenseName_5");
            this.txt_LicenseName_5.Name = "txt_LicenseName_5";
            // 
            // txt_LicenseName_6
            // 
            resources.ApplyResources(this.txt_LicenseName_6, "txt_LicenseName_6");
            this.txt_LicenseName_6.Name = "txt_LicenseName_6";
            // 
            // txt_FeatureName_1
            // 
            resources.ApplyResources(this.txt_FeatureName_1, "txt_FeatureName_1");
            this.txt_FeatureName_1.Name = "txt_FeatureName_1";
            // 
            // txt_FeatureName_2
            // 
            resources.ApplyResources(this.txt_FeatureName_2, "txt_FeatureName_2");
            this.txt_FeatureName_2.Name = "txt_FeatureName_2";
            // 
            // txt_FeatureName_3
            // 
            resources.ApplyResources(this.txt_FeatureName_3, "txt_FeatureName_3");
            this.txt_FeatureName_3.Name = "txt_FeatureName_3";
            // 
            // txt_FeatureName_4
            // 
            resources.ApplyResources(this.txt_FeatureName_4, "txt_FeatureName_4");
            this.txt_FeatureName_4.Name = "txt_FeatureName_4";
            // 
            // txt_FeatureName_5
            // 
            resources.ApplyResources(this.txt_FeatureName_5, "txt_FeatureName_5");
            this.txt_FeatureName_5.Name = "txt_FeatureName_5";
            // 
            // txt_FeatureName_6
            // 
            resources.ApplyResources(this.txt_FeatureName_6, "txt_FeatureName_6");
            this.txt_FeatureName_6.Name = "txt_FeatureName_6";
            // 
            // txt_SepChar_1
            // 
            resources.ApplyResources(this.txt_SepChar_1, "txt_SepChar_1");
            this.txt_SepChar_1.Name = "txt_SepChar_1";
            // 
            // txt_SepChar_2
            // 
            resources.ApplyResources(this.txt_SepChar_2, "txt_SepChar_2");
            this.txt_SepChar_2.Name = "txt_SepChar_2";
            // 
            // txt_SepChar_3
            // 
            resources.ApplyResources(this.txt_SepChar_3, "txt_SepChar_3");
            this.txt_SepChar_3.Name = "txt_SepChar_3";
            // 
            // txt_SepChar_4
            // 
            resources.ApplyResources(this.txt_SepChar_4, "txt_SepChar_4");
            this.txt_SepChar_4.Name = "txt_SepChar_4";
            // 
            // txt_SepChar_5
            // 
            resources.ApplyResources(this.txt_SepChar_5, "txt_SepChar_5");
            this.txt_SepChar_5.Name = "txt_SepChar_5";
            // 
            // txt_SepChar_6
            // 
            resources.ApplyResources(this.txt_SepChar_6, "txt_SepChar_6");
            this.txt_SepChar_6.Name = "txt_SepChar_6";
            // 
            // frm_SettingLisenceInfo
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txt_LicenseName_6);
            this.Controls.Add(this.txt_LicenseName_5);
            this.Controls.Add(this.txt_LicenseName_4);
            this.Controls.Add(this.txt_LicenseName_3);
            this.Controls.Add(this.txt_LicenseName_2);
            this.Controls.Add(this.txt_FeatureName_6);
            this.Controls.Add(this.txt_FeatureName_5);
            this.Controls.Add(this.txt_FeatureName_4);
            this.Controls.Add(this.txt_FeatureName_3);
            this.Controls.Add(this.txt_FeatureName_2);
            this.Controls.Add(this.txt_SepChar_6);
            this.Controls.Add(this.txt_SepChar_5);
            this.Controls.Add(this.txt_SepChar_4);
            this.Controls.Add(this.txt_SepChar_3);
            this.Controls.Add(this.txt_SepChar_2);
            this.Controls.Add(this.txt_SepChar_1);
            this.Controls.Add(this.txt_FeatureName_1);
            this.Controls.Add(this.txt_LicenseName_1);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label9);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_SettingLisenceInfo";
            this.Load += new System.EventHandler(this.frm_SettingLisenceInfo_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.TextBox txt_LicenseName_1;
        private System.Windows.Forms.TextBox txt_LicenseName_2;
        private System.Windows.Forms.TextBox txt_LicenseName_3;
        private System.Windows.Forms.TextBox txt_LicenseName_4;
        private System.Windows.Forms.TextBox txt_LicenseName_5;
        private System.Windows.Forms.TextBox txt_LicenseName_6;
        private System.Windows.Forms.TextBox txt_FeatureName_1;
        private System.Windows.Forms.TextBox txt_FeatureName_2;
        private System.Windows.Forms.TextBox txt_FeatureName_3;
        private System.Windows.Forms.TextBox txt_FeatureName_4;
        private System.Windows.Forms.TextBox txt_FeatureName_5;
        private System.Windows.Forms.TextBox txt_FeatureName_6;
        private System.Windows.Forms.TextBox txt_SepChar_1;
        private System.Windows.Forms.TextBox txt_SepChar_2;
        private System.Windows.Forms.TextBox txt_SepChar_3;
        private System.Windows.Forms.TextBox txt_SepChar_4;
        private System.Windows.Forms.TextBox txt_SepChar_5;
        private System.Windows.Forms.TextBox txt_SepChar_6;
    }
}
