/*
 * Starts the chain-dimension command. The constructor stores the SolidWorks application and icon
 * path in static fields; TaskPanelForm reads the application field when a form is constructed, so
 * this constructor must run before Run. Run stops unless the active document is a drawing, then
 * creates FrmInsertCheinDim and shows it in a task pane. When that form closes, this class's
 * handler detaches itself and raises CommandFinished for the caller.
 */
using System;

using SldWorks = SolidWorks.Interop.sldworks;
using SwConst = SolidWorks.Interop.swconst;

using WF = System.Windows.Forms;

using SwCau = BRIVIMEX.ES.SWAT.Common;

namespace BRIVIMEX.ES.SWAT.InsertCheinDim
{
    /// <summary>
    /// 連寸寸法挿入クラス
    /// </summary>
    public class InsertCheinDim
    {
        /// <summary>
        /// 本プログラムのタイトル
        /// </summary>
        public static string APP_NAME = Properties.Resources.APP_NAME;

        /// <summary>
        /// SolidWorksをコントロールするオブジェクト
        /// </summary>
        internal static SldWorks.SldWorks swApp;

        /// <summary>
        /// 背景画像のパス
        /// </summary>
        internal static string iconPath;

        #region == イベントハンドラー(外部公開) ================
        /// <summary>
        /// コマンド終了イベント
        /// </summary>
        public event CommandFinishedEventHandler CommandFinished;
        #endregion

        /// <summary>
        /// Set by Run to the most recent form; Dispose clears it and detaches
        /// frmMain_CommandFinished from it.
        /// </summary>
        private FrmInsertCheinDim frmMain;

        #region メソッド

        #region == コンストラクタ ==============================
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="_swApp">Solid Worksアプリケーション</param>
        /// <param name="_iconPath">アイコン画像のパス</param>
        public InsertCheinDim(SldWorks.SldWorks _swApp, String _iconPath)
        {
            swApp = _swApp;

            // A null path is stored as an empty string, so later uses always get a string.
            if (_iconPath == null)
            {
                _iconPath = String.Empty;
            }
            iconPath = _iconPath;
        }
        #endregion

        #region == Dispose ======================================
        /// <summary>
        /// リソースの解放後の処理を定義します。
        /// </summary>
        public void Dispose()
        {
            if (this.frmMain != null)
            {
                this.frmMain.CommandFinished -= new CommandFinishedEventHandler(this.frmMain_CommandFinished);
                this.frmMain = null;
            }
        }
        #endregion
        #region == イベントハンドラー(内部定義) ================
        private void frmMain_CommandFinished(object sender, EventArgs e)
        {
            this.OnCommandFinished(e);
        }
        #endregion
        #region == イベント発行 =================================
        /// <summary>
        /// コマンド終了イベント発行
        /// </summary>
        /// <param name="e"></param>
        protected void OnCommandFinished(EventArgs e)
        {
            if (CommandFinished != null)
                CommandFinished(this, e);
        }
        #endregion

        /// <summary>
        /// Returns false without creating a form when the check fails; otherwise it returns true as
        /// soon as the form is shown, not when the command ends.
        /// </summary>
        public bool Run()
        {
            // SolidWorks起動の確認
            if (ChkSwEnv() == false)
            {
                return false;
            }

            FrmInsertCheinDim frm = new FrmInsertCheinDim(swApp, iconPath);
            this.frmMain = frm;


            frm.FormClosed += new WF.FormClosedEventHandler(frm_FormClosed);

            frm.Show(iconPath);

            return true;

        }


        /// <summary>
        /// SolidWorks起動チェック
        /// </summary>
        private bool ChkSwEnv()
        {
            // ドキュメントがアクティブでない場合、エラー
            SldWorks.ModelDoc2 swModel = (SldWorks.ModelDoc2)swApp.ActiveDoc;
            // When no document is open, or the open document is of another type, an error is shown
            // and Run stops.
            if (swModel == null || !swModel.GetType().Equals((int)SwConst.swDocumentTypes_e.swDocDRAWING))
            {
                SwCau.Message.ShowErrorMessage(APP_NAME, SwCau.Message.NOT_DRAW_DOCUMENT);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Removes itself so the closed form keeps no reference to this object, then forwards the
        /// close to this class's CommandFinished.
        /// </summary>
        private void frm_FormClosed(object sender, WF.FormClosedEventArgs e)
        {
            ((FrmInsertCheinDim)sender).FormClosed -= new WF.FormClosedEventHandler(this.frm_FormClosed);

            // 親にCloseを通知
            this.OnCommandFinished(e);
        }

        #endregion

    }
}
