/*
 * Launches an external scene-editing application for the focused clip on a background worker and
 * locks the main form until it returns. The click handler validates the clip, checks that the
 * application is present and prepares its parameters, then hands the controller to the worker.
 * DoWork runs the controller and applies its result, and the completion handler re-enables the
 * form only when the scene-edit flag was set.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using YTUploader;

namespace Lorvolin.DORTALOR.NWBG.CNG
{
    public partial class YouTubeUploader : Form
    {
        /// <summary>
        /// シーン編集中は画面操作を止めている（プレビューでは止めない）
        /// </summary>
        private bool m_bSceneEditing;

        // シーン編集ボタンのクリックイベント（長いクリップの確認で「いいえ」の時も呼ばれる）
        private void sceneEdit_Button_Click(object sender, EventArgs e)
        {
            CSceneEditExcuteCtrl.CSceneEditAppParam cApItem = null;
            string strMessage, strCaption;

            // Nothing can be edited without a focused clip. A busy worker means an external
            // application is already running, and RunWorkerAsync would throw if it were called
            // again.
            if (focusedUpdateFileInfo == null || ExtApp_BackgroundWorker.IsBusy == true)
            {
                return;
            }

            /* シーン編集できないクリップは渡さない */
            if (DesignationContentsBase.TargetContents.IsPossibleToSceneEdit(focusedUpdateFileInfo.ContentsComponent) == false)
            {
                return;
            }

            /* 起動前にまずシーン編集アプリの存在を確認する */
            if (SceneEditExcuteCtrl.Init() == false)
            {
                strMessage = GetResourceString("STRING_MESSAGE_EXECUTE_ERROR_INSTALL_ID");
                strCaption = GetResourceString("STRING_MESSAGE_EXECUTE_ERROR_CAPTION_ID");
                MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            /* パラメータをセットする（コンテンツ情報ファイルを作る） */
            cApItem = new CSceneEditExcuteCtrl.CSceneEditAppParam();
            cApItem.ContentsComponent = focusedUpdateFileInfo.ContentsComponent;
            cApItem.TargetContents = DesignationContentsBase.TargetContents;
            if (SceneEditExcuteCtrl.SetParam(cApItem) == false)
            {
                return;
            }

            /* 編集結果を反映するまで画面を操作させない */
            m_bSceneEditing = true;
            SetEnableMainFormView(false);
            ExtApp_BackgroundWorker.RunWorkerAsync(SceneEditExcuteCtrl);
        }

        // 外部アプリを実行し、正常に終了したら結果を反映する
        void ExtApp_BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            CExtAppExcuteCtrl ExtAppExcuteCtrl = e.Argument as CExtAppExcuteCtrl;

            // This runs on the worker thread. FinalizeUpdate is called only when the external run
            // reports success; otherwise no update is finalized.
            if (ExtAppExcuteCtrl.DoWork(this) == true)
            {
                ExtAppExcuteCtrl.FinalizeUpdate();
            }
        }

        void ExtApp_BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Controls are not touched once the form is disposed. The flag is cleared in every
            // case, so the next run starts from false.
            if (m_bSceneEditing == true && IsDisposed == false)
            {
                SetEnableMainFormView(true);
            }
            m_bSceneEditing = false;
        }
    }
}
