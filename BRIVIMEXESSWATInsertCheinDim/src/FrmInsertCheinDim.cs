/*
 * Inserts a chain of horizontal or vertical dimensions into the active drawing from the user's
 * successive picks, inside a task pane form. BeginChoice saves the user's text-centering,
 * input-dialog and selection-filter settings, applies the command's own, and subscribes to the
 * drawing's selection notification. Each pick after the first adds a dimension from the previous
 * pick and is recorded in dimensionInfos. The back button deletes the newest dimension.
 * FinishChoice, which also runs on close, aligns the inserted dimensions and restores the saved
 * settings, and closing then detaches the drawing events and raises CommandFinished.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SwCau = BRIVIMEX.ES.SWAT.Common;

using SldWorks = SolidWorks.Interop.sldworks;
using SwConst = SolidWorks.Interop.swconst;
using BRIVIMEX.ES.SWAT.InsertCheinDim.Properties;

namespace BRIVIMEX.ES.SWAT.InsertCheinDim
{
    /// <summary>
    /// 連寸寸法挿入フォーム
    /// </summary>
    public partial class FrmInsertCheinDim : TaskPanelForm
    {
        #region 列挙型
        /// <summary>
        /// Indexes into coordinate arrays; this form reads only X and Y.
        /// </summary>
        private enum Axis
        {
            X,
            Y,
            Z
        }

        #endregion 列挙型

        #region 定数定義(ローカル)

        // 寸法文字センタリングのユーザー設定項目
        private const int PREF_TOGGLE_CENTER_TEXT = 50;
        // 寸法値入力ダイアログ表示のユーザー設定項目
        private const int PREF_TOGGLE_INPUT_DIM_VAL = 10;
        #endregion

        #region ローカル変数定義
        // SolidWorks オブジェクト
        // SldWorks オブジェクト
        private SldWorks.SldWorks swApp;
        // 開いている図面オブジェクト
        private SldWorks.ModelDoc2 swModel;
        // 開いている図面オブジェクト
        private SldWorks.DrawingDoc swDraw;
        // SolidWorks 選択管理オブジェクト
        private SldWorks.SelectionMgr swSelMgr = null;

        #region SelectionFilter
        /// <summary>
        /// True between BeginChoice and FinishChoice; it decides whether the choice button starts
        /// or ends a chain, and whether closing asks for confirmation and restores settings.
        /// </summary>
        private bool isChoicing = false;

        /// <summary>
        /// The user's text-centering setting, saved by BeginChoice and written back by
        /// FinishChoice.
        /// </summary>
        private bool restoreIsCenter;

        // 寸法値入力ダイアログ表示のユーザー設定（選択開始時に保存し、終了時に戻す）
        private bool restoreInputDialogEnable;

        /// <summary>
        /// The user's filter list and whether filtering was applied, saved by SetSelectionFilters
        /// and put back by UnsetSelectionFilters.
        /// </summary>
        private int[] restoreSelectionFilters;
        private bool restoreApplySelectionFilter;

        /// <summary>
        /// Set by the constructor; it is static, so every instance of this form shares it.
        /// </summary>
        internal static string iconPath;

        /// <summary>
        /// selectionFilters is the command's own list of pickable types; selectionFiltersNothing is
        /// an empty list stored when the user has no filters to save.
        /// </summary>
        private int[] selectionFilters;
        private int[] selectionFiltersNothing;

        #endregion SelectionFilter

        #region  情報管理用Class
        /// <summary>
        /// 寸法情報を取得するためのクラス
        /// </summary>
        class DimensionInfo
        {
            #region プロパティ設定

            /// <summary>
            /// 寸法元オブジェクトを設定。
            /// <p>【取得時】寸法元情報取得時に使用。要は呼出元。
            /// <p>【設定時】寸法元オブジェクトを情報管理用クラスに設定。
            /// </summary>
            public object SwObject { get; set; }
            /// <summary>
            /// 寸法元分類を設定。
            /// <p>【取得時】寸法元分類情報取得時に使用。
            /// <p>【設定時】寸法元分類を情報管理用クラスに設定。
            /// </summary>
            public int SwObjectType { get; set; }
            /// <summary>
            /// 寸法位置情報を設定。
            /// <p>【取得時】寸法位置情報取得時に使用。
            /// <p>【設定時】寸法位置情報を情報管理用クラスに設定。
            /// </summary>
            public double[] Coordinates { get; set; }
            /// <summary>
            /// モデルに出力した寸法情報を設定。
            /// <p>【取得時】出力した寸法情報取得時に使用。
            /// <p>【設定時】出力した寸法情報を情報管理用クラスに設定。
            /// </summary>
            public SolidWorks.Interop.sldworks.DisplayDimension SwDisplayDimension { get; set; }

            #endregion プロパティ設定

            #region constructor

            /// <summary>
            /// コンストラクタ。
            /// </summary>
            /// <param name="pSwObject">設定元オブジェクト</param>
            /// <param name="pSwObjectType">設定元オブジェクトの分類</param>
            /// <param name="pCoordinates">設定元オブジェクトの位置情報</param>
            /// <param name="pSwDisplayDimension">配置済みの寸法オブジェクト</param>
            public DimensionInfo(
                object pSwObject,
                int pSwObjectType,
                double[] pCoordinates,
                SolidWorks.Interop.sldworks.DisplayDimension pSwDisplayDimension)
            {
                this.SwObject = pSwObject;
                this.SwObjectType = pSwObjectType;
                this.Coordinates = pCoordinates;
                this.SwDisplayDimension = pSwDisplayDimension;
            }
            #endregion constructor
        }
        #endregion
        /// <summary>
        /// One entry per pick in the current chain, in pick order. The first entry is the chain's
        /// origin and has a null SwDisplayDimension; each later entry holds the dimension drawn
        /// from the previous entry to it, which BackProcess deletes and AlignmentDimension selects.
        /// </summary>
        private List<DimensionInfo> dimensionInfos
            = new List<DimensionInfo>();
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="_swApp">SolidWorksアプリケーション</param>
        /// <param name="_iconPath">アイコン画像のパス</param>
        public FrmInsertCheinDim(SldWorks.SldWorks _swApp, string _iconPath)
        {
            InitializeComponent();

            swApp = _swApp;
            iconPath = _iconPath;

            // 開いている図面とその選択管理オブジェクト
            swModel = (SldWorks.ModelDoc2)swApp.ActiveDoc;
            // The cast assumes the active document is a drawing, which InsertCheinDim.ChkSwEnv
            // checks before this form is created.
            swDraw = (SldWorks.DrawingDoc)swModel;
            swSelMgr = (SldWorks.SelectionMgr)swModel.SelectionManager;

            // 本コマンドで選択できる図面要素（GetCoordinatesSwObject が扱う種類）
            selectionFilters = new int[] {
                (int)SwConst.swSelectType_e.swSelEDGES,
                (int)SwConst.swSelectType_e.swSelVERTICES,
                (int)SwConst.swSelectType_e.swSelCENTERMARKSYMS,
                (int)SwConst.swSelectType_e.swSelSILHOUETTES,
                (int)SwConst.swSelectType_e.swSelSKETCHSEGS,
                (int)SwConst.swSelectType_e.swSelSKETCHPOINTS };
            selectionFiltersNothing = new int[0];

            // 戻す寸法がまだ無い
            btn1Back.Enabled = false;

            // 図面が閉じられたらフォームも閉じる
            swDraw.DestroyNotify += new SldWorks.DDrawingDocEvents_DestroyNotifyEventHandler(swDraw_DestroyNotify);
        }
        #endregion

        #region イベントハンドラ
        #region イベント発行
        /// <summary>
        /// Raised from FrmInsertCheinDim_FormClosed after cleanup, passing on the
        /// FormClosedEventArgs.
        /// </summary>
        public event CommandFinishedEventHandler CommandFinished;

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        protected void OnCommandFinished(System.EventArgs e)
        {
            if (CommandFinished != null)
                CommandFinished(this, e);
        }
        #endregion 
        #endregion

        #region プロパティ定義(ローカル)
        #endregion

        #region インタフェース定義(ローカル)
        #endregion

        #region ローカルメソッド

        #region GetCoordinatesSwObject
        /// <summary>
        /// 寸法元情報から取得情報を返します。
        /// <p>実体の寸法情報に座標情報がないため、モデルルート配置の際耐えるように補足的に取得する処理。
        /// </summary>
        /// <param name="index">選択情報</param>
        /// <param name="mark">選択情報</param>
        /// <param name="objectType">判断用対象図面要素</param>
        /// <returns>座標情報（X, Y）</returns>
        private double[] GetCoordinatesSwObject(int index, int mark, int objectType)
        {
            // Holds two entries, X and Y; an object type not covered by the cases below leaves
            // both at zero.
            double[] ret = new double[2];
            // 選択時の座標
            double[] selectPoint = (double[])this.swSelMgr.GetSelectionPoint2(index, mark);
            // 図面ビューの座標
            double[] viewPosition = this.GetViewPosition();
            // シートスケールの取得
            double sheetScale = this.GetSheetScale();

            // Edges, vertices, centre marks and silhouettes use the pick point unchanged, while
            // sketch segments and points are shifted by the active view's position. Example with
            // pick X 0.02, view X 0.1 and scale 0.5: a sketch segment gives (0.02 + 0.05) / 0.5 =
            // 0.14, and a sketch point gives 0.02 + 0.05 = 0.07.
            switch (objectType)
            {
                case (int)SwConst.swSelectType_e.swSelEDGES:
                case (int)SwConst.swSelectType_e.swSelVERTICES:
                case (int)SwConst.swSelectType_e.swSelCENTERMARKSYMS:
                    ret[(int)Axis.X] = selectPoint[(int)Axis.X];
                    ret[(int)Axis.Y] = selectPoint[(int)Axis.Y];
                    break;
                case (int)SwConst.swSelectType_e.swSelSILHOUETTES:
                    ret[(int)Axis.X] = selectPoint[(int)Axis.X];
                    ret[(int)Axis.Y] = selectPoint[(int)Axis.Y];
                    break;
                case (int)SwConst.swSelectType_e.swSelSKETCHSEGS:
                    ret[(int)Axis.X] = (selectPoint[(int)Axis.X] + viewPosition[(int)Axis.X] * sheetScale) / sheetScale;
                    ret[(int)Axis.Y] = (selectPoint[(int)Axis.Y] + viewPosition[(int)Axis.Y] * sheetScale) / sheetScale;
                    break;
                case (int)SwConst.swSelectType_e.swSelSKETCHPOINTS:
                    ret[(int)Axis.X] = selectPoint[(int)Axis.X] + viewPosition[(int)Axis.X] * sheetScale;
                    ret[(int)Axis.Y] = selectPoint[(int)Axis.Y] + viewPosition[(int)Axis.Y] * sheetScale;
                    break;
                default:
                    break;
            }

            return ret;
        }

        #region GetViewPosition
        /// <summary>
        /// 配置先ビュー上座標情報を取得するメソッド。<para />
        /// アクティブビューの座標情報を返します。アクティブビューがない場合は原点を返します。
        /// </summary>
        /// <returns>配置先ビュー上座標情報</returns>
        private double[] GetViewPosition()
        {
            // With no active view the origin is returned, so sketch items get no view offset.
            SldWorks.View activeView = swDraw.ActiveDrawingView;
            if (activeView != null)
                return (double[])(activeView.Position);
            else
                return new double[] { 0, 0 };
        }
        #endregion GetViewPosition

        #region GetSheetScale
        /// <summary>
        /// 現在のシートのスケール（スケールの1番目の値 / 2番目の値）を返します。
        /// </summary>
        /// <returns>シートスケール</returns>
        private double GetSheetScale()
        {
            // Entries 2 and 3 are the two parts of the sheet scale, so a 1:2 sheet gives 1 / 2 =
            // 0.5.
            double[] properties = (double[])swDraw.GetCurrentSheet().GetProperties2();
            return properties[2] / properties[3];
        }
        #endregion GetSheetScale
        #endregion GetCoordinatesSwObject

        /// <summary>
        /// SolidWorks選択状態の初期化
        /// SolidWorks上で選択されているオブジェクトを解除する
        /// </summary>
        private bool DeSelectAllObject()
        {
            // A mark of -1 makes the count and deselect calls act on selections of any mark.
            int selectMark = -1;

            int objCount = this.swSelMgr.GetSelectedObjectCount2(selectMark);

            // Selection indices are 1-based and close up after each deselect, so the loop runs from
            // the last. It stops at the first failed deselect and returns false, leaving the rest selected.
            for (int i = objCount; i >= 1; i--)
            {
                // 指定オブジェクトの選択解除

                if (this.swSelMgr.DeSelect2(i, selectMark) != 1)
                {
                    return false;
                }
            }
            return true;
        }

        #region WhiteSheet

        #region 寸法位置調整
        /// <summary>
        /// 挿入した寸法の位置調整を行う
        /// </summary>
        private void AlignmentDimension()
        {
            // Clears the user's picks first, so only the inserted dimensions are selected when
            // AlignDimensions runs.
            this.DeSelectAllObject();

            foreach (DimensionInfo d in dimensionInfos)
            {
                // Skips the chain's origin entry, which has no dimension.
                if (d.SwDisplayDimension != null)
                {
                    ((SldWorks.Annotation)d.SwDisplayDimension.GetAnnotation()).Select3(true, null);
                }
            }

            swModel.AlignDimensions();
        }
        #endregion

        #region 寸法文字センタリング

        /// <summary>
        /// 寸法文字センタリング処理
        /// </summary>
        private bool SetCenterText(bool isCenter)
        {
            // Writes the document's detailing toggle; BeginChoice turns it on and FinishChoice
            // writes back the value saved before.
            return swModel.Extension.SetUserPreferenceToggle(
                PREF_TOGGLE_CENTER_TEXT, 
                (int)SwConst.swUserPreferenceOption_e.swDetailingNoOptions, isCenter);
        }

        /// <summary>
        /// 現状の寸法文字センタリング状態を返却
        /// </summary>
        private bool GetCenterTextFlag()
        {
            return swModel.Extension.GetUserPreferenceToggle(
                PREF_TOGGLE_CENTER_TEXT, 
                (int)SwConst.swUserPreferenceOption_e.swDetailingNoOptions);
        }
        #endregion

        #region 入力ダイアログ設定
        /// <summary>
        /// パラメータ入力用の入力ダイヤログを表示設定を行う
        /// </summary>
        /// <param name="isEnable">入力ダイヤログを表示するかどうか</param>
        private void SetInputDialogEnable(bool isEnable)
        {
            // This is an application-level setting, whereas the centering toggle is set on the
            // document through swModel.Extension.
            swApp.SetUserPreferenceToggle(PREF_TOGGLE_INPUT_DIM_VAL, isEnable);
        }
        /// <summary>
        /// パラメータ入力用の入力ダイヤログの表示設定を返却
        /// </summary>
        /// <returns>入力ダイヤログの表示状態</returns>
        private bool GetInputDialogEnable()
        {
            return swApp.GetUserPreferenceToggle(PREF_TOGGLE_INPUT_DIM_VAL);
        }
        #endregion

        #region 選択フィルタ設定、解除

        private void SetSelectionFilters()
        {
            // Captures the user's state before anything is changed, so UnsetSelectionFilters can
            // restore it.
            restoreApplySelectionFilter = swApp.GetApplySelectionFilter();

            object filters = swApp.GetSelectionFilters();
            // When no filters are set the call yields DBNull; storing an empty array keeps the
            // later int[] uses valid.
            if (filters == DBNull.Value)
            {
                restoreSelectionFilters = selectionFiltersNothing;
            }
            else
            {
                restoreSelectionFilters = (int[])filters;
            }

            // If filtering was on, the user's filters are switched off first, so that after the
            // next two calls only the command's types are active.
            if (this.restoreApplySelectionFilter)
            {
                swApp.SetSelectionFilters(restoreSelectionFilters, false);
                swApp.SetApplySelectionFilter(false);
            }

            swApp.SetApplySelectionFilter(true);
            swApp.SetSelectionFilters(selectionFilters, true);
        }

        private void UnsetSelectionFilters()
        {
            // Undoes SetSelectionFilters in reverse order: the command's types are switched off
            // and filtering is disabled, and the user's filters and apply flag come back only if
            // filtering was on before.
            swApp.SetSelectionFilters(selectionFilters, false);
            swApp.SetApplySelectionFilter(false);

            if (restoreApplySelectionFilter)
            {
                swApp.SetApplySelectionFilter(true);
                swApp.SetSelectionFilters(restoreSelectionFilters, true);
            }
        }

        #endregion

        #region 直前操作取り消し
        /// <summary>
        /// 直前の寸法を削除する処理。
        /// 以降追加する処理が増えたら、それに伴い削除する処理も追加する。
        /// </summary>
        private void BackProcess()
        {
            // Needs at least two entries because the first is the origin with no dimension; with
            // one entry nothing happens. Example: an origin plus two dimensions (3 entries) drops
            // to 2 entries and the button stays enabled; one more press leaves 1 entry and
            // disables it.
            if (dimensionInfos.Count > 1)
            {
                DimensionInfo info = dimensionInfos[dimensionInfos.Count - 1];

                // Clearing the selection first makes EditDelete remove only the dimension selected
                // by name. It also leaves nothing selected, so the next pick arrives in
                // swDraw_NewSelectionNotify as index 1 and reselects the new last entry's object
                // as the start.
                DeSelectAllObject();
                swModel.Extension.SelectByID2(info.SwDisplayDimension.GetNameForSelection(), "DIMENSION", 0, 0, 0, false, 0, null, (int)SwConst.swSelectOption_e.swSelectOptionDefault);
                swModel.EditDelete();

                dimensionInfos.RemoveAt(dimensionInfos.Count - 1);

                if (dimensionInfos.Count <= 1)
                {
                    btn1Back.Enabled = false;
                }
            }
        }
        #endregion

        #region 選択開始、終了
        /// <summary>
        /// 寸法元の選択を開始する。
        /// ユーザーの設定（寸法文字センタリング、入力ダイアログ、選択フィルタ）を保存して本コマンドの設定にし、
        /// 選択を解除してから図面の選択通知を受け取る。
        /// </summary>
        private void BeginChoice()
        {
            // Saved before the command's own values are written, so FinishChoice can restore them.
            restoreIsCenter = GetCenterTextFlag();
            restoreInputDialogEnable = GetInputDialogEnable();

            SetCenterText(true);
            SetInputDialogEnable(false);
            SetSelectionFilters();

            // Clears any earlier selection so the first notification sees the first pick at index
            // 1.
            DeSelectAllObject();

            // 新しい連寸を始める
            dimensionInfos.Clear();
            // Back stays off until a second pick adds the first dimension.
            btn1Back.Enabled = false;

            // Attached once per BeginChoice and detached by FinishChoice, so picks are handled
            // only while choosing.
            swDraw.NewSelectionNotify += new SldWorks.DDrawingDocEvents_NewSelectionNotifyEventHandler(swDraw_NewSelectionNotify);

            isChoicing = true;
            // Relabels the button so that the same button now ends the chain.
            btnChoice.Text = Resources.BTN_CHOICE_END;
        }

        /// <summary>
        /// 寸法元の選択を終了する。
        /// 選択通知の受け取りをやめ、挿入した寸法を整列し、BeginChoice で保存したユーザーの設定に戻す。
        /// </summary>
        private void FinishChoice()
        {
            // Detaching before alignment means any selection notifications raised while
            // AlignmentDimension selects the dimensions are not handled as picks. Removal with a
            // new delegate works because it equals the one that was added.
            swDraw.NewSelectionNotify -= new SldWorks.DDrawingDocEvents_NewSelectionNotifyEventHandler(swDraw_NewSelectionNotify);

            AlignmentDimension();

            // Restores the values BeginChoice saved; the inserted dimensions and dimensionInfos
            // remain until the next BeginChoice clears the list.
            SetCenterText(restoreIsCenter);
            SetInputDialogEnable(restoreInputDialogEnable);
            UnsetSelectionFilters();

            isChoicing = false;
            btnChoice.Text = Resources.BTN_CHOICE_START;
        }
        #endregion

        #endregion

        #region イベントハンドラ

        /// <summary>
        /// Solid Works終了Event
        /// </summary>
        /// <returns></returns>
        private int swDraw_DestroyNotify()
        {
            // Closing runs FrmInsertCheinDim_FormClosed, which ends any chain in progress and
            // restores the user's settings. The return value of 0 is passed back to the drawing
            // event.
            this.Close();
            return 0;
        }

        /// <summary>
        /// 図面要素選択Event
        /// 最初の選択は連寸の起点として記録し、以降の選択ごとに直前の選択からこの選択まで
        /// 水平または垂直の寸法を挿入する。
        /// </summary>
        private int swDraw_NewSelectionNotify()
        {
            int selectMark = -1;
            // The count of selected items is also the 1-based index of the newest pick.
            int index = swSelMgr.GetSelectedObjectCount2(selectMark);
            // A notification with nothing selected is ignored.
            if (index < 1)
            {
                return 0;
            }

            object swObject = swSelMgr.GetSelectedObject6(index, selectMark);
            int objectType = swSelMgr.GetSelectedObjectType3(index, selectMark);
            // The pick's coordinates are stored with its entry and become "before" for the next
            // pick.
            double[] coordinates = GetCoordinatesSwObject(index, selectMark, objectType);

            SldWorks.DisplayDimension swDisplayDimension = null;
            // The first pick only records the origin; each later pick is dimensioned against the
            // previous entry's coordinates.
            if (dimensionInfos.Count > 0)
            {
                // 直前の選択とこの選択の2つが選択されている状態で寸法を挿入する。
                // 寸法文字は2点の間、図面要素から少し離した位置に置く。
                DimensionInfo last = dimensionInfos[dimensionInfos.Count - 1];
                double[] before = last.Coordinates;
                // 「1つ戻る」で選択が解除されていれば、直前の選択を追加で選択し直す（この選択の後ろに並ぶ）
                int beforeIndex = index - 1;
                // Normally the previous pick is still selected at index - 1. When it is not, as
                // after BackProcess cleared the selection, it is appended and therefore sits at
                // index 2.
                if (index == 1)
                {
                    ((SldWorks.Entity)last.SwObject).Select4(true, null);
                    beforeIndex = 2;
                }
                // Text goes midway between the two points along the measured direction and 0.01
                // beyond the larger coordinate across it. Example, vertical with before (0.10,
                // 0.05) and this pick (0.12, 0.15): the text is at (0.13, 0.10).
                if (rdoVirticalDimension.Checked)
                {
                    swDisplayDimension = swModel.AddVerticalDimension2(
                        Math.Max(before[(int)Axis.X], coordinates[(int)Axis.X]) + 0.01,
                        (before[(int)Axis.Y] + coordinates[(int)Axis.Y]) / 2, 0);
                }
                else
                {
                    // Example, horizontal with before (0.10, 0.05) and this pick (0.30, 0.08): the
                    // text is at (0.20, 0.09).
                    swDisplayDimension = swModel.AddHorizontalDimension2(
                        (before[(int)Axis.X] + coordinates[(int)Axis.X]) / 2,
                        Math.Max(before[(int)Axis.Y], coordinates[(int)Axis.Y]) + 0.01, 0);
                }
                // If no dimension is created, the pick is not recorded and both selections are
                // left as they are.
                if (swDisplayDimension == null)
                {
                    return 0;
                }

                // 直前の選択を解除し、この選択を次の寸法の起点として残す
                swSelMgr.DeSelect2(beforeIndex, selectMark);
            }

            // The first entry is stored with a null dimension; Back is enabled only once a
            // dimension exists to delete.
            dimensionInfos.Add(new DimensionInfo(swObject, objectType, coordinates, swDisplayDimension));
            btn1Back.Enabled = (dimensionInfos.Count > 1);
            return 0;
        }

        /// <summary>
        /// フォームClose Event
        /// 選択中であれば終了し、図面のイベントを解除してコマンド終了を通知する。
        /// </summary>
        private void FrmInsertCheinDim_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Ending the chain here means that closing by any route, including destruction of the
            // drawing, aligns the dimensions and restores the saved settings.
            if (isChoicing == true)
            {
                FinishChoice();
            }

            // Detached so a closed form no longer receives the drawing's destroy notification.
            swDraw.DestroyNotify -= new SldWorks.DDrawingDocEvents_DestroyNotifyEventHandler(swDraw_DestroyNotify);

            // InsertCheinDim also raises its own CommandFinished from its FormClosed handler on
            // the same close.
            OnCommandFinished(e);
        }

        #region 基本3フォーム共通

        private void btnChoice_Click(object sender, EventArgs e)
        {
            if (isChoicing == true)
            {
                FinishChoice();
            }
            else
            {
                BeginChoice();
            }
        }
        #region 閉じるボタン
        private void btnClose_Click(object sender, EventArgs e)
        {
            if (isChoicing == true)
            {
                // Confirmation is asked only while choosing; any answer other than Yes keeps the
                // form open.
                if (SwCau.Message.ShowYesNoMessage(InsertCheinDim.APP_NAME, Resources.MSG_002) != DialogResult.Yes)
                {
                    return;
                }
            }

            // Close runs the FormClosed handlers, which end a chain in progress and remove the
            // task pane view.
            this.Close();

            return;
        }
        #endregion

        #region 1つ戻る
        /// <summary>
        /// 「←1つ戻る」ボタン 
        /// <p>一つ前の寸法を削除する。
        /// 取得した情報は保持
        /// </summary>
        private void btn1Back_Click(object sender, EventArgs e)
        {
            this.BackProcess();
        }

        #endregion

        #endregion

        #endregion

        #endregion

        #region Windows フォーム デザイナで生成されたコード

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpDimensionType;
        private System.Windows.Forms.RadioButton rdoVirticalDimension;
        private System.Windows.Forms.RadioButton rdoHorizonDimension;
        private System.Windows.Forms.Button btnChoice;
        private System.Windows.Forms.Button btn1Back;
        private System.Windows.Forms.Button btnClose;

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

        /// <summary>
        /// Horizontal is the initially checked dimension type, and the controls' text and layout
        /// come from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources
                = new System.ComponentModel.ComponentResourceManager(typeof(FrmInsertCheinDim));
            this.grpDimensionType = new System.Windows.Forms.GroupBox();
            this.rdoVirticalDimension = new System.Windows.Forms.RadioButton();
            this.rdoHorizonDimension = new System.Windows.Forms.RadioButton();
            this.btnChoice = new System.Windows.Forms.Button();
            this.btn1Back = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.grpDimensionType.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpDimensionType
            // 
            resources.ApplyResources(this.grpDimensionType, "grpDimensionType");
            this.grpDimensionType.Controls.Add(this.rdoVirticalDimension);
            this.grpDimensionType.Controls.Add(this.rdoHorizonDimension);
            this.grpDimensionType.Name = "grpDimensionType";
            this.grpDimensionType.TabStop = false;
            // 
            // rdoVirticalDimension
            // 
            resources.ApplyResources(this.rdoVirticalDimension, "rdoVirticalDimension");
            this.rdoVirticalDimension.Name = "rdoVirticalDimension";
            this.rdoVirticalDimension.UseVisualStyleBackColor = true;
            // 
            // rdoHorizonDimension
            // 
            resources.ApplyResources(this.rdoHorizonDimension, "rdoHorizonDimension");
            this.rdoHorizonDimension.Checked = true;
            this.rdoHorizonDimension.Name = "rdoHorizonDimension";
            this.rdoHorizonDimension.TabStop = true;
            this.rdoHorizonDimension.UseVisualStyleBackColor = true;
            // 
            // btnChoice
            // 
            resources.ApplyResources(this.btnChoice, "btnChoice");
            this.btnChoice.Name = "btnChoice";
            this.btnChoice.UseVisualStyleBackColor = true;
            this.btnChoice.Click += new System.EventHandler(this.btnChoice_Click);
            // 
            // btn1Back
            // 
            resources.ApplyResources(this.btn1Back, "btn1Back");
            this.btn1Back.Name = "btn1Back";
            this.btn1Back.UseVisualStyleBackColor = true;
            this.btn1Back.Click += new System.EventHandler(this.btn1Back_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FrmInsertCheinDim
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btn1Back);
            this.Controls.Add(this.btnChoice);
            this.Controls.Add(this.grpDimensionType);
            this.Name = "FrmInsertCheinDim";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmInsertCheinDim_FormClosed);
            this.grpDimensionType.ResumeLayout(false);
            this.grpDimensionType.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
