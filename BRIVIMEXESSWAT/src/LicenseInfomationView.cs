/*
 * Designer half of the license notice form: it creates a check box, an OK button, a picture and a
 * label, loads their text, layout and image from the form's resources, and wires the Load and OK
 * click handlers.
 */
using System;
using System.Windows.Forms;
namespace BRIVIMEX.ES.SWAT
{
    public partial class LicenseInfomation : Form
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows フォーム デザイナで生成されたコード

        private CheckBox chkNoDisplay;
        private Button btnOK;
        private PictureBox pictureBox1;
        private Label label1;

        /// <summary>
        /// Windows フォーム デザイナのサポートに必要なメソッドです。このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenseInfomation));
            this.chkNoDisplay = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // chkNoDisplay
            // 
            resources.ApplyResources(this.chkNoDisplay, "chkNoDisplay");
            this.chkNoDisplay.Name = "chkNoDisplay";
            this.chkNoDisplay.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // LicenseInfomation
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkNoDisplay);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicenseInfomation";
            this.Load += new System.EventHandler(this.LicenseInfomation_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
