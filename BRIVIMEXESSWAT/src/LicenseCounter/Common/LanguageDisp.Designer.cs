namespace BRIVIMEX.ES.SWAT.LicenseCounter.Common
{
    partial class LanguageDisp
    {
        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// 基底クラス (frmLanguage) のコントロールのうち、文言の異なる lblMessage と画面自体だけを設定する。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LanguageDisp));
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            // 
            // LanguageDisp
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "LanguageDisp";
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
