/*
 * Provides the base window for the command's forms: a fixed-size, topmost dialog with no icon and
 * no minimize or maximize box, laid out by InitializeComponent from the constructor. The Load and
 * FormClosed handlers return early in the designer, and Load attaches a Disposed handler.
 * BootEnvironmentCheck is a virtual check that passes by default.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BRIVIMEX.ES.SWAT.InsertCheinDim
{
    public class BaseForm : Form
    {
        #region 定数定義(ローカル)
        #endregion

        #region ローカル変数定義
        private System.ComponentModel.IContainer components;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BaseForm()
        {
            this.InitializeComponent();

            if (this.DesignMode)
            {
                return;
            }
        }
        #endregion

        #region プロパティ定義(ローカル)
        #endregion

        #region インタフェース定義(ローカル)
        #endregion

        #region パブリックメソッド定義

        /// <summary>
        /// Returns true unconditionally here; a derived form can override it to report that its
        /// environment cannot be used.
        /// </summary>
        public virtual bool BootEnvironmentCheck()
        {
            return true;
        }

        #endregion

        #region ローカルメソッド定義

        #region フォーム操作系

        private void BaseForm_Load(object sender, EventArgs e)
        {
            if (this.DesignMode)
            {
                return;
            }

            // Attached on Load rather than in the constructor, so it is added only for forms
            // loaded at run time; the handler itself does nothing.
            this.Disposed += new EventHandler(BaseForm_Disposed);
        }

        private void BaseForm_Disposed(object sender, EventArgs e)
        {
            return;
        }

        private void BaseForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.DesignMode)
            {
                return;
            }
        }
        #endregion

        #endregion

        #region コントロールのイベント系メソッド

        #endregion

        #region その他メソッド

        # region Dispose メソッド
        /// <summary>
        /// 使用されているリソースに、後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows フォーム デザイナで生成されたコード
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BaseForm";
            this.ShowIcon = false;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.BaseForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BaseForm_FormClosed);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
