/*
 * Runs an upload as a chain of background workers. DoUploadContents checks the input, stores each
 * selected clip's upload path and user data, and starts the file-operation worker. When that
 * worker completes, it either ends the run or starts the encode and upload workers together. The
 * upload worker polls each clip's encoded state, so it can send one clip while the encoder works
 * on the next. The completion handlers share encodeFilesCompleted and uploadFilesCompleted, and
 * DoFinishUploadContents cleans up only once both are set, with errors and cancels collected in
 * ErrorCodeList under a tag per stage.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using Lorvolin.DORTALOR.NWBG.CNG.YouTubeUpLoaderDialog;

namespace Lorvolin.DORTALOR.NWBG.CNG
{
    public partial class YouTubeUploader : Form
    {
        //**********************************************************************
        // NAME          : DoUploadContents
        // FUNCTION      : アップロード処理の開始
        // MEMO          : 入力チェックの後、選択ファイルごとにアップロード情報を設定し、
        //                 ファイル操作（カメラからのコピー）→ エンコード・アップロード（並行）
        //                 の順に各ワーカーを起動する。終了処理は DoFinishUploadContents。
        //**********************************************************************
        private unsafe void DoUploadContents()
        {
            // Filled through its address by CheckUploadData, then given to the progress dialog as
            // the total number of files.
            int nTotalUploadFileNum = 0;

            // 入力チェック（確認ダイアログまで）
            if (CheckUploadData(&nTotalUploadFileNum) == false)
            {
                return;
            }

            // 表示とファイル情報の初期化
            SetInitView();

            // 選択ファイルごとのアップロード情報：送信ファイルは一時フォルダに作る
            foreach (UploadFileInfo uploadFileInfo in uploadFileInfoList)
            {
                CContentsComponent ContentsComponent = uploadFileInfo.ContentsComponent;
                // Unselected clips get no upload path or user data, and every later loop skips
                // them in the same way.
                if (ContentsComponent.IsSelected() == false)
                {
                    continue;
                }
                string strUploadFilePath = DesignationContentsBase.TargetContents.GetUploadFileName(ContentsComponent,
                    CFileOperationUtil.GetEncodeTmpFolderName(ContentsComponent.GetEncodeFilePath(), ".mpg", ""));
                ContentsComponent.SetUploadFilePath(strUploadFilePath);
                // 1 only when the HD area is shown and the high radio button is checked; a checked
                // button in a hidden area still gives 0.
                ContentsComponent.bENCODE_HD = (showHdArea == true && high_RadioButton.Checked == true) ? 1 : 0;
                ContentsComponent.SetUploadUserData(strUploadFilePath,
                    userName_TextBox.Text,
                    password_MaskedTextBox.Text,
                    uploadFileInfo.contInfoTab.titleTextBox.Text,
                    uploadFileInfo.contInfoTab.tagsTextBox.Text,
                    uploadFileInfo.contInfoTab.descriptionTextBox.Text,
                    uploadFileInfo.contInfoTab.privateRadioButton.Checked,
                    uploadFileInfo.contInfoTab.categoryComboBox.SelectedIndex);
            }

            // 画面を処理中の状態にして進捗ダイアログを表示
            SetEnableAllButtonCtrl(false);
            SetEnableMainFormView(false);
            ProgressDialog.SetTotalUploadFileNum(nTotalUploadFileNum);
            Show_ProgressDialog();

            // Reset before any worker starts, because the finish guard and the upload wait loop
            // read these. Flags left true from an earlier run would let the first finishing worker
            // clean up early, or make the upload worker cancel on a clip not yet encoded.
            encodeFilesCompleted = false;
            uploadFilesCompleted = false;
            encodeCurrentFileInfo = null;
            uploadCurrentFileInfo = null;
            operationCurrentFileInfo = null;

            // カメラ接続時は処理中のバッテリー監視
            if (CameraAccess != null && BatteryCheck_BackgroundWorker.IsBusy == false)
            {
                // Started only if not already running; DoFinishUploadContents cancels it.
                BatteryCheck_BackgroundWorker.RunWorkerAsync();
            }

            // Only the copy step starts here; encoding and upload are started from its completion
            // handler.
            Start_FileOperation_BackgroundWorker();
        }

        //**********************************************************************
        // NAME          : DoFinishUploadContents
        // FUNCTION      : アップロード処理の終了（エンコード・アップロードが共に終わった時）
        //**********************************************************************
        private void DoFinishUploadContents(bool bCancelled)
        {
            // Both completion handlers call this, and the first to finish returns here, so cleanup
            // runs once with the last worker's cancel state. For example, if encoding ends first,
            // encodeFilesCompleted is true and uploadFilesCompleted false, so only the upload
            // handler's call goes on.
            if (encodeFilesCompleted == false || uploadFilesCompleted == false)
            {
                return;
            }

            // 一時ファイルの削除
            foreach (UploadFileInfo uploadFileInfo in uploadFileInfoList)
            {
                if (uploadFileInfo.ContentsComponent.IsSelected() == true)
                {
                    // Removes the files of every selected clip, whether or not it was sent.
                    ContentsMediaBase.OperationRemove(uploadFileInfo.ContentsComponent);
                }
            }

            if (BatteryCheck_BackgroundWorker.IsBusy == true)
            {
                BatteryCheck_BackgroundWorker.CancelAsync();
            }

            ProgressDialog.Hide();
            SetEnableMainFormView(true);
            ShowResult(bCancelled);
            SetEnableAllButtonCtrl(true);
        }

        #region BGW_FileOperation処理
        // 選択ファイルをエンコード前に作業場所へコピーする（コピーしないメディアでは何もしない）
        void FileOperation_BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker backgroundWorker = sender as BackgroundWorker;

            // Starts as success, so a run where every copy succeeds, or where no clip is selected,
            // goes on to encoding.
            e.Result = true;
            foreach (UploadFileInfo uploadFileInfo in uploadFileInfoList)
            {
                if (backgroundWorker.CancellationPending == true)
                {
                    e.Cancel = true;
                    break;
                }
                if (uploadFileInfo.ContentsComponent.IsSelected() == false)
                {
                    continue;
                }
                // The media reports a failure or a stop as an error code of the file operation.
                if (ContentsMediaBase.OperationCopy(uploadFileInfo.ContentsComponent) == false)
                {
                    // Stops at the first failing copy, so the remaining clips are not copied.
                    e.Result = false;
                    break;
                }
            }
        }

        void FileOperation_BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            operationCurrentFileInfo = null;

            // コピーに失敗・中断した場合はエンコード・アップロードを行わない
            if (e.Cancelled == true || e.Error != null || (bool)e.Result == false)
            {
                // The outer check is read left to right and touches e.Result only when there was
                // neither a cancel nor an exception, because Result throws in those cases. A
                // user-cancel code is added on an exception or when nothing was recorded, so an
                // error code the media already recorded stays on top.
                if (e.Error != null || ErrorCodeList.GetTopPriorityErrorCode() == enumERR_RESULT_CODE.ERR_RESULT_SUCCESS)
                {
                    ErrorCodeList.AddErrorCode("FileOpe", enumERR_RESULT_CODE.ERR_RESULT_ERROR_USER_CANCEL);
                }
                // Both flags are set here because the encode and upload workers never start, which
                // lets DoFinishUploadContents pass its guard at once.
                encodeFilesCompleted = true;
                uploadFilesCompleted = true;
                DoFinishUploadContents(true);
                return;
            }

            DoReSetCurrentUploadingFileNumDelegate();
            // The two workers run at the same time, and the upload worker waits for the encoder
            // clip by clip.
            Start_Encode_BackgroundWorker();
            Start_Upload_BackgroundWorker();
        }
        #endregion

        #region BGW_Encode処理
        // 選択ファイルを順にエンコード（不要なファイルは送信用にコピー）する
        void Encode_BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker backgroundWorker = sender as BackgroundWorker;

            foreach (UploadFileInfo uploadFileInfo in uploadFileInfoList)
            {
                if (backgroundWorker.CancellationPending == true)
                {
                    e.Cancel = true;
                    break;
                }
                if (uploadFileInfo.ContentsComponent.IsSelected() == false)
                {
                    continue;
                }
                backgroundWorker.ReportProgress(0, uploadFileInfo);
                // Only a user cancel stops the loop; any other result moves on to the next clip.
                if (Mpeg2Encode.EncodeContents(backgroundWorker, uploadFileInfo.ContentsComponent, DesignationContentsBase.TargetContents) == enumERR_RESULT_CODE.ERR_RESULT_ERROR_USER_CANCEL)
                {
                    e.Cancel = true;
                    break;
                }
            }
        }

        // エンコードを始めたファイルのタブ名を補足表示する
        void Encode_BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            UploadFileInfo uploadFileInfo = e.UserState as UploadFileInfo;

            // Receives the UploadFileInfo passed to ReportProgress at the start of each clip and
            // shows its tab's text.
            DoSetMessageLabelSubDelegate(uploadFileInfo.contInfoTab.Text);
        }

        void Encode_BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            encodeFilesCompleted = true;
            if (e.Error != null)
            {
                ErrorCodeList.AddErrorCode("Encode", enumERR_RESULT_CODE.ERR_RESULT_ERROR);
            }
            // The last clip's 100 % may have come while another clip was uploading, so the encode
            // target is cleared here; the upload worker may then send it.
            encodeCurrentFileInfo = null;
            DoFinishUploadContents(e.Cancelled);
        }
        #endregion

        #region BGW_Upload処理
        // 選択ファイルを順に、エンコードが終わり次第アップロードする
        void Upload_BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker backgroundWorker = sender as BackgroundWorker;

            foreach (UploadFileInfo uploadFileInfo in uploadFileInfoList)
            {
                CContentsComponent ContentsComponent = uploadFileInfo.ContentsComponent;
                if (ContentsComponent.IsSelected() == false)
                {
                    continue;
                }

                // エンコード（またはコピー）の終了待ち
                while (ContentsComponent.IsEncodedError() == false &&
                       (ContentsComponent.IsEncoded() == false || encodeCurrentFileInfo == ContentsComponent))
                {
                    // The loop waits while the clip has no encode error and is either not yet
                    // encoded or still the encoder's current clip, polling every 200 ms. It gives
                    // up with a cancel when the worker is cancelled, or when the encoder has
                    // finished without encoding this clip. For example, if encoding is cancelled
                    // at clip 2 while clip 1 uploads, clip 2's wait ends here.
                    if (backgroundWorker.CancellationPending == true ||
                        (encodeFilesCompleted == true && ContentsComponent.IsEncoded() == false))
                    {
                        e.Cancel = true;
                        return;
                    }
                    Thread.Sleep(200);
                }
                if (ContentsComponent.IsEncodedError() == true)
                {
                    // A clip with an encode error is not sent, and the loop moves on to wait for
                    // the next one.
                    continue;
                }

                if (YouTubeAccess.UploadContents(backgroundWorker, ContentsComponent) == enumERR_RESULT_CODE.ERR_RESULT_ERROR_USER_CANCEL)
                {
                    e.Cancel = true;
                    break;
                }
            }
        }

        void Upload_BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            uploadFilesCompleted = true;
            uploadCurrentFileInfo = null;
            if (e.Error != null)
            {
                ErrorCodeList.AddErrorCode("Upload", enumERR_RESULT_CODE.ERR_RESULT_ERROR);
            }
            // A cancel adds a user-cancel code only when nothing else is recorded, so an earlier
            // error stays the top one.
            if (e.Cancelled == true && ErrorCodeList.GetTopPriorityErrorCode() == enumERR_RESULT_CODE.ERR_RESULT_SUCCESS)
            {
                ErrorCodeList.AddErrorCode("Upload", enumERR_RESULT_CODE.ERR_RESULT_ERROR_USER_CANCEL);
            }
            DoFinishUploadContents(e.Cancelled);
        }
        #endregion
    }
}
