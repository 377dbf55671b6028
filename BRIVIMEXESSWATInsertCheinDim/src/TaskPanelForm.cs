/*
 * Serves as the base for forms shown inside a SolidWorks task pane instead of as ordinary windows.
 * Show creates the pane once, using the application read from InsertCheinDim.swApp when the form
 * was constructed, and embeds the form's window handle with the call that matches the process
 * bitness. Later calls to Show just show the pane again, and closing the form deletes the pane
 * view.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SldWorks = SolidWorks.Interop.sldworks;

namespace BRIVIMEX.ES.SWAT.InsertCheinDim
{
    public class TaskPanelForm : BaseForm
    {
        protected SldWorks.TaskpaneView _taskPanelObject;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Read once at construction, so InsertCheinDim's constructor must already have set it.
        /// </summary>
        private SldWorks.SldWorks _swApp = InsertCheinDim.swApp;

        public TaskPanelForm()
        {
            InitializeComponent();
        }

        private void TaskPanelForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Expects Show to have created the view; the view is deleted and the reference cleared
            // so no stale pane remains.
            _taskPanelObject.DeleteView();
            _taskPanelObject = null;
        }

        public void Show(string iconPath)
        {
            if (_taskPanelObject == null)
            {
                _taskPanelObject =
                    _swApp.CreateTaskpaneView2(iconPath, this.Text);

                // Passes the handle as a 32-bit or 64-bit integer, matching the process as
                // reported by Util.Is32Bit.
                if (Util.Is32Bit)
                {
                    _taskPanelObject.DisplayWindowFromHandle(this.Handle.ToInt32());
                }
                else
                {
                    _taskPanelObject.DisplayWindowFromHandlex64(this.Handle.ToInt64());
                }

                this.Show();
            }
            else
            {
                _taskPanelObject.ShowView();
            }
        }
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

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources
                = new System.ComponentModel.ComponentResourceManager(typeof(TaskPanelForm));

            this.SuspendLayout();
            // 
            // TaskPanelForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.ControlBox = false;
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TaskPanelForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TaskPanelForm_FormClosed);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
