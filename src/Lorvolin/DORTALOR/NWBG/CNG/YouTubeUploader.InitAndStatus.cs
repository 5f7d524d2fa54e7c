/*
 * Part of the uploader form that builds its working objects from the command-line parser, checks a
 * pending upload, and passes progress from background work to a progress dialog. InitInstance
 * creates the event sources, encoder, upload access and dialogs, then calls AnalysisArgs, which
 * picks the media and target objects and sets the display flags, and last takes a named mutex so a
 * second instance with the same name stops with an exception. CheckUploadData walks the selected
 * files twice, first for length, size and free disk space, then for account and text fields,
 * before a login check and a confirmation dialog. The status handlers share the current-file
 * fields that the set-current handlers fill, clear them on error or at 100, and push bar value,
 * label text and file counts to ProgressDialog through Control.Invoke.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Threading;
using System.Windows.Forms;


using Lorvolin.DORTALOR.NWBG.CNG.YouTubeUpLoaderDialog;
using Util.Registry;
using movieep;
using YTUploader;

namespace Lorvolin.DORTALOR.NWBG.CNG
{
    public partial class YouTubeUploader : System.Windows.Forms.Form
    {
        #region 非　　公　　開　　メ　　ソ　　ッ　　ド


        /// <summary>
        /// Validates everything needed before an upload starts and returns false at the first
        /// failure, after showing its own message or dialog. The checks run in a fixed order:
        /// length or size per selected file, then free disk space, then empty account fields, then
        /// each selected file's text fields and tags, then a live login check, then the
        /// confirmation dialog. The caller must set the counter behind pnTotalUploadFileNum to its
        /// start value first, because this method only adds one for each selected file that passes
        /// the text checks. On an early return the counter holds only the files counted so far.
        /// </summary>
        private unsafe bool CheckUploadData(int* pnTotalUploadFileNum)
        {
            UploadFileInfo uploadFileInfo = null;

            // Holds one boxed size for each selected file, in list order, for the disk-space
            // check. The array is sized by numSelected, so that field must match the number of
            // selected entries in uploadFileInfoList when this runs.
            ValueType[]          arrayFileSize = new ValueType[numSelected];
            int            nSelectedFileIndex = 0;

            // Cleared on every call, so the question about automatic editing is asked again on
            // each new upload attempt. It is then asked at most once per call.
            m_bAutoEdit = 0;
            int nRetMessage = 0;
            // First pass: resets automatic encoding on every selected file and records its size.
            // It then checks whether the file needs cutting or encoding before it can be sent.
            foreach (UploadFileInfo uploadFileInfoInFor in uploadFileInfoList)
            {
                uploadFileInfo = uploadFileInfoInFor;
                if (uploadFileInfo.ContentsComponent.IsSelected() == true)
                {
                    // 自動エンコードしないように設定
                    uploadFileInfo.ContentsComponent.bENCODE_AUTO = 0;
                    ValueType   recDateTime = null;
                    ValueType   durationTime = null;
                    ValueType   fileSize = null;
                    // Only the duration from this call is used below. The size is read again
                    // through GetStreamFileSize on the next call, and that second value overwrites
                    // fileSize.
                    uploadFileInfo.ContentsComponent.GetStreamFileInfo(ref recDateTime, ref durationTime, ref fileSize);
                    string strMsg = GetResourceString("STRING_MESSAGE_UPLOAD_AUTOEDIT_MSG");
                    string strCaptionTitle = GetResourceString("STRING_MESSAGE_UPLOAD_CAPTION_ID");
                    
                    // The size is stored before the playlist check below, so playlist items are
                    // still counted in the disk-space total even though they skip the length and
                    // size test.
                    uploadFileInfo.ContentsComponent.GetStreamFileSize(ref fileSize);
                    arrayFileSize[nSelectedFileIndex] = fileSize;
                    nSelectedFileIndex++;

                    // 第7.0 トレイ映像の場合，自動 EDIT も行わない．
                    CContContents tmpContContens = uploadFileInfo.ContentsComponent as CContContents;
                    // Playlist contents leave the loop body here, so they keep bENCODE_AUTO at 0
                    // and never raise the oversize question or send the user to scene editing.
                    if (null != tmpContContens)
                    {
                        CPlayListContents tmpPlayListContens = tmpContContens.GetPlayListContents();
                        if (null != tmpPlayListContens)
                        {
                            continue;
                        }
                    }

                    // N-003
                    if (ConvertDateTime.IsOver10Minute(durationTime) == true || (long)fileSize >= ((long)int.MaxValue + 1))
                    {
                        // サムネイルを選択する
                        pictureBox_MouseClick(uploadFileInfo.thumbnailView.pictureBox, null);

                        // Reached when the duration check reports more than ten minutes, or when
                        // the size is at least int.MaxValue + 1 = 2,147,483,648 bytes. A file of
                        // exactly 2,147,483,647 bytes passes, and one byte more triggers this
                        // branch. The long cast needs fileSize to hold a boxed long.
                        if (m_bAutoEdit == 0)
                        {
                            // Only the first oversized file raises the question. Its answer stays
                            // in nRetMessage and is reused for every later oversized file in this
                            // pass.
                            if (MessageBox.Show(string.Format(strMsg, uploadFileInfo.contInfoTab.Text), strCaptionTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                // Yesを指定されたら自動でエンコードする
                                nRetMessage = 1;
                            }

                            else
                            {
                                nRetMessage = 0;
                            }
                            // Marks the question as asked so that later oversized files skip the
                            // message box.
                            m_bAutoEdit = 1;
                        }
                        // エンコードしてくださいというメッセージ出す
                        if (nRetMessage == 1)
                        {
                            // With the Yes answer, each oversized file is flagged for automatic
                            // encoding, and the pass goes on to the next file.
                            uploadFileInfo.ContentsComponent.bENCODE_AUTO = 1;

                        }
                        else
                        {
                            // With the No answer, the scene-edit action runs for the thumbnail
                            // just selected above. The whole check then fails, so nothing is sent
                            // until the user edits or checks again.
                            sceneEdit_Button_Click(null, null);
                            return false;
                        }
                    }

                }
            }

            // ディスク空き容量のチェック
            if (JudgePossibleToUploadByDiskSpace(arrayFileSize) == false)
            {
                // JudgePossibleToUploadByDiskSpace has already shown the not-enough-space message,
                // so this branch only fails the check.
                return false;
            }

            // Only an exactly empty user name fails here; a name of spaces passes and is left to
            // the login check below. The password is checked only when the name is present, so
            // just one message shows.
            if (string.Compare(userName_TextBox.Text, "") == 0)
            {
                // アップロードエラー情報 ユーザーデータ未入力ダイアログメッセージ
                // メッセージ，キャプション取得
                string strMsg = GetResourceString("STRING_MESSAGE_UPLOAD_LOGIN_NO_COMPLETED_ID");
                string strCaptionTitle = GetResourceString("STRING_MESSAGE_UPLOAD_CAPTION_ID");
                // オペレーションデータの設定
                object[] paramText = { };
                // The format string gets no arguments, so the resource text must not contain
                // placeholders or string.Format throws a FormatException.
                MessageBox.Show(string.Format(strMsg, paramText), strCaptionTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else if (string.Compare(password_MaskedTextBox.Text, "") == 0)
            {
                string strMsg = GetResourceString("STRING_MESSAGE_UPLOAD_PASSWORD_NO_COMPLETED_ID");
                string strCaptionTitle = GetResourceString("STRING_MESSAGE_UPLOAD_CAPTION_ID");
                // オペレーションデータの設定
                object[] paramText = { };
                MessageBox.Show(string.Format(strMsg, paramText), strCaptionTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Second pass over the same selected files: text checks, tag rules, and counting. The
            // first failing file's tab is brought to front before its message is shown.
            foreach (UploadFileInfo uploadFileInfoInFor in uploadFileInfoList)
            {
                uploadFileInfo = uploadFileInfoInFor;
                if (uploadFileInfo.ContentsComponent.IsSelected() == true)
                {
                    // ユーザーデータチェック　文字列の有り無しチェック
                    if (string.Compare(uploadFileInfo.contInfoTab.titleTextBox.Text, "") == 0
                        || string.Compare(uploadFileInfo.contInfoTab.tagsTextBox.Text, "") == 0
                        || string.Compare(uploadFileInfo.contInfoTab.categoryComboBox.Text, "") == 0
                        || string.Compare(uploadFileInfo.contInfoTab.descriptionTextBox.Text, "") == 0)
                    {
                        // 空のコンテンツインフォが見つかったので、内容を確認してもらうために、該当タブをアクティブ表示にする
                        info_TabControl.SelectedTab = uploadFileInfo.contInfoTab;

                        // アップロードエラー情報 ユーザーデータ未入力ダイアログメッセージ
                        // メッセージ，キャプション取得
                        string strMsg = GetResourceString("STRING_MESSAGE_UPLOAD_USERDATA_NO_COMPLETED_ID");
                        string strCaptionTitle = GetResourceString("STRING_MESSAGE_UPLOAD_CAPTION_ID");
                        // オペレーションデータの設定
                        object[] paramTabPage = { uploadFileInfo.contInfoTab.Text };
                        MessageBox.Show(string.Format(strMsg, paramTabPage), strCaptionTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    // ユーザーデータチェック　禁止文字のチェック
                    char[] ng_char = { '<', '>' };
                    // Title, tags and description are searched for the two forbidden characters.
                    // The category text is not searched, and it only has to be non-empty.
                    if (uploadFileInfo.contInfoTab.titleTextBox.Text.IndexOfAny(ng_char) >= 0
                        || uploadFileInfo.contInfoTab.tagsTextBox.Text.IndexOfAny(ng_char) >= 0
                        || uploadFileInfo.contInfoTab.descriptionTextBox.Text.IndexOfAny(ng_char) >= 0)
                    {
                        // 禁止文字を含むコンテンツインフォが見つかったので、内容を確認してもらうために、該当タブをアクティブ表示にする
                        info_TabControl.SelectedTab = uploadFileInfo.contInfoTab;

                        // アップロードエラー情報 禁止文字ダイアログメッセージ
                        // メッセージ，キャプション取得
                        string strMsg = GetResourceString("STRING_MESSAGE_UPLOAD_USERDATA_PROHIBIT_CHAR_ID");
                        string strCaptionTitle = GetResourceString("STRING_MESSAGE_UPLOAD_CAPTION_ID");
                        // オペレーションデータの設定
                        object[] paramTabPage = { uploadFileInfo.contInfoTab.Text };
                        MessageBox.Show(string.Format(strMsg, paramTabPage), strCaptionTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }


                    // タグのデータチェック
                    char[] tagSeparator = { ',' };
                    // Spaces are turned into commas so both act as separators. For example "cat
                    // dog" becomes "cat,,dog" and splits into "cat", "", "dog". The empty middle
                    // piece then fails the minimum-length rule, so double spaces, leading or
                    // trailing spaces and trailing commas all reject the tags.
                    string strTag = uploadFileInfo.contInfoTab.tagsTextBox.Text.Replace(" ", ",");
                    string[] itemTag = strTag.Split(tagSeparator);

                    // Every piece must be 2 to 25 characters long. "ab" passes, "a" or "" gets the
                    // empty-tag message, and a 26-character word gets the too-long message.
                    foreach (string iStr in itemTag)
                    {
                        //１単語の文字数が２５文字を超えてはならない
                        if (iStr.Length > 25)
                        {
                            // 文字数超過のタグ情報が見つかったので、内容を確認してもらうために、該当タブをアクティブ表示にする
                            info_TabControl.SelectedTab = uploadFileInfo.contInfoTab;

                            // アップロードエラー情報 タグデータ文字数が多い
                            // メッセージ，キャプション取得
                            string strMsg = GetResourceString("STRING_MESSAGE_UPLOAD_USERDATA_TAG_OVER_CHARS_ID");
                            string strCaptionTitle = GetResourceString("STRING_MESSAGE_UPLOAD_CAPTION_ID");
                            // オペレーションデータの設定
                            object[] paramData = { 25, uploadFileInfo.contInfoTab.Text };
                            // The message receives the limit 25 as argument {0} and the tab
                            // caption as {1}.
                            MessageBox.Show(string.Format(strMsg, paramData), strCaptionTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        else if (iStr.Length < 2)
                        {
                            // 空のタグ情報が見つかったので、内容を確認してもらうために、該当タブをアクティブ表示にする
                            info_TabControl.SelectedTab = uploadFileInfo.contInfoTab;
                            // アップロードエラー情報 ユーザーデータ未入力ダイアログメッセージ
                            // メッセージ，キャプション取得
                            string strMsg = GetResourceString("STRING_MESSAGE_UPLOAD_USERDATA_TAG_EMPTY_CHARS_ID");
                            string strCaptionTitle = GetResourceString("STRING_MESSAGE_UPLOAD_CAPTION_ID");
                            // オペレーションデータの設定
                            object[] paramTabPage = { uploadFileInfo.contInfoTab.Text };
                            MessageBox.Show(string.Format(strMsg, paramTabPage), strCaptionTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }

                    *pnTotalUploadFileNum = *pnTotalUploadFileNum + 1;
                }
            }
            // The network login check runs only after all local checks pass for every selected
            // file, so no input problem triggers a connection. A non-success code fails the check
            // with one of two messages.
            uint eRetLoginCheck = YouTubeAccess.CheckYoutubeLogin(userName_TextBox.Text, password_MaskedTextBox.Text);
            if (eRetLoginCheck != (uint)enumERR_RESULT_CODE.ERR_RESULT_SUCCESS)
            {
                // A pre-login NG-word result gets its own error message. Every other non-success
                // code shares one general warning.
                if (eRetLoginCheck == (uint)enumERR_RESULT_CODE.ERR_RESULT_PRE_LOGIN_NGWORD)
                {
                    // NGワード判定
                    string strMsg = GetResourceString("STRING_MESSAGE_UPLOAD_PRE_LOGIN_ERROR_ID");
                    string strCaptionTitle = GetResourceString("STRING_MESSAGE_UPLOAD_CAPTION_ID");
                    MessageBox.Show(strMsg, strCaptionTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else
                {
                    // NGワード以外
                    string strMsg = GetResourceString("STRING_MESSAGE_UPLOAD_ERROR_OTHER_ID");
                    string strCaptionTitle = GetResourceString("STRING_MESSAGE_UPLOAD_CAPTION_ID");
                    MessageBox.Show(strMsg, strCaptionTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            // 特許確認文確認ダイアログ呼びだし
            if (PatentConfirmationDialog.ShowDialog(this) != DialogResult.OK)
            {
                // Any result other than OK, including closing the dialog, cancels the upload even
                // though all checks passed.
                return false;
            }

            // 表示の更新（呼び出しに行くと画面がやせるので、更新しておく）
            this.Refresh();
            // The form is repainted before returning, because the dialogs shown above can leave
            // parts of it unpainted.
            return true;
        }

        /// <summary>
        /// Adds up the recorded sizes and asks the media object how much space that total needs. It
        /// compares that figure with the free space on the drive of the temporary folder. It shows
        /// the not-enough-space message itself and returns false when the need is larger; equal
        /// values pass.
        /// </summary>
        private bool JudgePossibleToUploadByDiskSpace(ValueType[] arrayFileSize)
        {
            long           requiredSize = 0;

            // エンコードするために必要となる空きサイズを取得
            foreach (ValueType TargetFileSize in arrayFileSize)
            {
                // Null slots, such as entries never filled because fewer files were selected than
                // the array length, add nothing to the total.
                if (TargetFileSize != null)
                {
                    // Unboxing to long succeeds only when the slot holds a boxed long; any other
                    // boxed type throws InvalidCastException.
                    requiredSize += (long)TargetFileSize;
                }
            }

            // ContentsMedia must already be set, as AnalysisArgs does, before this is called.
            if (ContentsMedia.GetRequiredDiskSpace(requiredSize) > CFileOperationUtil.GetRemainDriveSpace(CFileOperationUtil.GetTmpFolderName()))
            {
                MessageBox.Show(GetResourceString("STRING_MESSAGE_UPLOAD_NOT_ENOUGH_SPACE_ID"), GetResourceString("STRING_MESSAGE_UPLOAD_CAPTION_ID"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else
            {
                return true;
            }
        }

        //**********************************************************************
        // NAME          : ProcessCmdKey
        // FUNCTION      : 特定のキーの動作で画面を閉じるのをスキップ
        // BREF          : 
        // RETURN        : bool
        // PARAM         : ref Message, Keys
        // HISTORY       : 2008.04.xx
        // MEMO          : 
        //                 
        //**********************************************************************
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // WM_SYSKEYDOWN is the Windows message for keys pressed with Alt or F10. Returning
            // true marks it handled, so Alt-key shortcuts such as the close key combination do not
            // reach the form.
            const int WM_SYSKEYDOWN = 0x0104;
            if (msg.Msg == WM_SYSKEYDOWN)
            {
                return true;
            }
            // Any other message returns false, reporting the key as not handled here.
            return false;
        }

        #endregion

        #region 入　力　チ　ェ　ッ　ク

        #endregion

        #region
        // ---------------------------------------------------------------
        //　関数名称： DoSearchContents
        //　機能概要： 編集・送信ファイル検索ボタン動作
        //　第一引数：  なし
        //　戻り値　： なし
        // ---------------------------------------------------------------
        private void DoSearchContents()
        {
            // Locks the buttons and the account fields while the search runs and leaves only
            // Cancel usable. The search itself runs on a background worker, so this returns at
            // once.
            SetEnableAllButtonCtrl(false);
            UpdateEnableYouTubeAccountEditCtrl(false);

            UpdateEnableCancelButtonCtrl(true);

            // The worker's completion handling must undo the button and field states set here.
            Start_SearchFiles_BackgroundWorker();
        }

        #endregion



        //**********************************************************************
        // NAME          : AnalysisArgs
        // FUNCTION      : 引数の解析
        // BREF          : 
        // RETURN        : なし
        // PARAM         : CArgumentParser
        // HISTORY       : 2008.04.xx
        // MEMO          : 
        //                 
        //**********************************************************************
        private void AnalysisArgs(CArgumentParser argumentParser)
        {
            // Turns the parsed arguments into the media, target and contents objects and stores
            // them in the form's properties. It waits for a camera target to appear, then sets the
            // scene-edit, preview and HD-area flags. It throws an exception carrying Caption, LINE
            // and FILE data when the target cannot be found.
            CContentsMediaBase ContentsMediaLocal = null;
            CDesignationContentsBase DesignationContentsLocal = null;
            CTargetContents TargetContentsLocal = null;
            Exception ex = null;
            string targetPath = null;

            int nTryCounter = 0;

            string strTargetLine = "";
            // A fixed name that goes into the exception data under the "FILE" key.
            string strMesageFile = string.Format("{0}", ".\\YouTubeUpLoader.cpp");
            string strMessageID = "";

            // 検索対象を取得し、保持
            argumentParser.GetTargetPath(ref targetPath);
            // SearchTarget must be set here before the camera access object and, later in
            // InitInstance, the composite contents are built from it.
            SearchTarget = targetPath;


            // イベント受け取りオブジェクトの作成
            EventToMainSource EventSourceForMainLocal = new EventToMainSource();

            //　各コントロールへステータス変化イベントを設定する
            EventSourceForMainLocal.OnFileOperationStatusChanged += new StatusChangedEventHandler(this.OnFileOperationStatusChanged);

            //　各コントロールに操作対象ファイル情報変化イベントを設定する
            EventSourceForMainLocal.OnSetCurrentOperationFileInfo += new SetCurrentFileInfoDelegate(this.OnSetCurrentOperationFileInfo);



            //　メディア検索及びアクセスコントロールを作成
            if (argumentParser.GetOptEnable(enumOPT_KEY_NAME.CAMERA) == true)      // 動画
            {
                // The camera option decides the media type. Only camera mode creates CameraAccess,
                // and every other mode clears it to null.
                ContentsMediaLocal = new CContentsMediaCamera();

                // カメラアクセスクラスの作成
                CameraAccess = new CCameraAccessWrapper(SearchTarget);
            }
            else
            {
                // Any run without the camera option reads contents from the HDD media.
                ContentsMediaLocal = new CContentsMediaHDD();
                CameraAccess = null;
            }

            // 作成したオブジェクトをプロパティにセット
            ContentsMedia = ContentsMediaLocal;


            //　ロケーションＵＩとドライブアクセスオブジェクトにイベント受け取りオブジェクトをセットする
            ContentsMediaLocal.SetEventSource(EventSourceForMainLocal);

            //　指定対象ファイル取得しコンテナコントロールを作成
            if (argumentParser.GetOptEnable(enumOPT_KEY_NAME.FOLDER) == true)
            {
                // フォルダ指定なら、フォルダの中から探す
                DesignationContentsLocal = new CFolderDesignationContents(targetPath);
            }
            else
            {
                // ファイルパス指定なら、リストファイルから探す
                DesignationContentsLocal = new CFileNameListDesignationContents(targetPath);
            }

            // 作成したオブジェクトをプロパティにセット
            DesignationContents = DesignationContentsLocal;

            // メディアのアクセスオブジェクトをセットする
            DesignationContentsLocal.ContentsMedia = ContentsMediaLocal;

            // 各コントロールで共通して使用するコントロールの作成
            TargetContentsLocal = new CTargetContents(DesignationContentsLocal, ContentsMediaLocal, System.Reflection.Assembly.GetExecutingAssembly().Location);
            // The designation, media and target objects point at each other, so this wiring must
            // be done before IsExistsMediaTarget is called below.
            DesignationContentsLocal.TargetContents = TargetContentsLocal;

            // For a camera the target is polled for about five seconds. With the counter at 5,
            // failures leave it at 4, 3, 2, 1 and 0 with a one-second wait after each, and the
            // sixth failure brings it to -1 and throws. Without the camera option the first failed
            // check throws at once and no wait takes place.
            nTryCounter = 5;
            while (DesignationContentsLocal.IsExistsMediaTarget() == false)
            {
                nTryCounter--;

                // The exception is raised either when the camera retries run out, or on any miss
                // when not in camera mode.
                if (nTryCounter < 0 || argumentParser.GetOptEnable(enumOPT_KEY_NAME.CAMERA) == false)
                {
                    // 指定ファイルがあるか無いかを取得
                    if (argumentParser.GetOptEnable(enumOPT_KEY_NAME.FOLDER) == true)
                    {
                        strMessageID = GetResourceString("STRING_MESSAGE_EXECUTE_ERROR_NO_EXIST_FOLDER_ID");
                        // The folder and file-list cases differ only in message key and in a fixed
                        // value stored under the "LINE" key.
                        strTargetLine = string.Format("{0}", 190);
                    }
                    else
                    {
                        strMessageID = GetResourceString("STRING_MESSAGE_EXECUTE_ERROR_NO_EXIST_FILE_ID");
                        strTargetLine = string.Format("{0}", 194);
                    }

                    // The message text goes in as the exception message. Caption, LINE and FILE
                    // are carried in Exception.Data for whatever code catches and shows it.
                    ex = new Exception(strMessageID);
                    String strCaption = GetResourceString("STRING_MESSAGE_EXECUTE_ARG_ERROR_CAPTION_ID");
                    ex.Data.Add("Caption", strCaption);
                    ex.Data.Add("LINE", strTargetLine);
                    ex.Data.Add("FILE", strMesageFile);
                    // Nothing set later in this method, such as the display flags or the HD
                    // setting, is assigned when this throws.
                    throw (ex);
                }
                // Blocks the calling thread for one second between camera checks, so the window
                // does not respond during the wait.
                System.Threading.Thread.Sleep(1000);
            }

            // 画質編集ボタンの表示判定
            // ここで、アップロードボタンの横にあるシーン編集ボタンの見え方を決定する
            if (argumentParser.GetOptEnable(enumOPT_KEY_NAME.CAMERA) == true)                      // 動画
            {
                // The branches are tested in order, so the camera option wins over both photo
                // options when several are given. The photo options turn preview off, and only the
                // second photo option and the standard case show the scene-edit button.
                showSceneEditButton = false;
                bEnablePreview = true;
            }
            else if (argumentParser.GetOptEnable(enumOPT_KEY_NAME.PHOTO_FUN_STUDIO) == true)       // 静画
            {
                showSceneEditButton = false;
                bEnablePreview = false;   // プレビューは表示しない
            }
            else if (argumentParser.GetOptEnable(enumOPT_KEY_NAME.PHOTO_FUN_STUDIO2) == true)      // 静画(共通)
            {
                showSceneEditButton = true;
                bEnablePreview = false;   // プレビューは表示しない

            }
            else                                                  // 標準動画
            {
                showSceneEditButton = true;
                bEnablePreview = true;
            }

            //
            // 高精細対応試験ツール引数追加（GUI_STD、GUI_HD）

            if (argumentParser.GetOptEnable(enumOPT_KEY_NAME.GUI_STD))
            {
                // The GUI_STD option forces the standard layout and skips the registry lookup
                // below.
                showHdArea = false;
            }
            else
            {
                showHdArea = true;
            }

            // showHdArea 値確認
            if (showHdArea == true)
            {
                // レジストリにアクセスしてみる
                RegistryUtil regist = new RegistryUtil(Microsoft.Win32.Registry.LocalMachine);
                // A failed registry read leaves showHdArea true. Only a stored GUI_TYPE of exactly
                // 1 switches the HD area off.
                uint uiTemp = 0;

                if (regist.GetUInt32(@"YouTube\Settings", "GUI_TYPE", ref uiTemp))  // HKEY_LOCAL_MACHINE\ \YouTube\Settings\GUI_TYPE
                {
                    // 1 のとき
                    if (uiTemp == 1)
                    {
                        showHdArea = false;
                    }
                 }
            }
        }

        //**********************************************************************
        // NAME          : InitTextResource
        // FUNCTION      : テキスト初期化
        // BREF          : 
        // RETURN        : なし
        // PARAM         : なし
        // HISTORY       : 2008.04.xx
        // MEMO          : 
        //                 
        //**********************************************************************
        private void InitTextResource()
        {
            // Fills every label, button and radio caption from resource strings, picks the quality
            // group caption from a registry value, and hides the thumbnail controls. It also
            // clears the value labels and sets the window icon.
            uint RegistryValue = 0;    // 第7.0 メディアタイプを取得しておく．

            title_Label.Text = GetResourceString("STRING_LABEL_USERDATA_TITLE_ID");
            description_Label.Text = GetResourceString("STRING_LABEL_USERDATA_DESCRIBE_ID");
            category_Label.Text = GetResourceString("STRING_LABEL_USERDATA_CATEGORY_ID");
            tags_Label.Text = GetResourceString("STRING_LABEL_USERDATA_KEYWORD_ID");
            public_RadioButton.Text = GetResourceString("STRING_LABEL_USERDATA_PUBLIC_ID");
            private_RadioButton.Text = GetResourceString("STRING_LABEL_USERDATA_PRIVATE_ID");
            info_TabPage1.Text = GetResourceString("STRING_LABEL_USERDATA_NOSELECT_ID");

            // ユーザーデータ　タグ選択
            itemCopy_Button.Text = GetResourceString("STRING_BUTTON_LABEL_MAIN_COPY_USERDATA_ID");


            fileInfo_GroupBox.Text = GetResourceString("STRING_LABEL_FILEDATA_FILEINFO_ID");
            fileSize_Label.Text = GetResourceString("STRING_LABEL_FILEDATA_FILESIZE_ID");
            duration_Label.Text = GetResourceString("STRING_LABEL_FILEDATA_DURATION_ID");
            recorded_Label.Text = GetResourceString("STRING_LABEL_FILEDATA_REC_DATETIME_ID");
            // label2 and findFile_label get the selected-count and shown-count captions.
            label2.Text = GetResourceString("STRING_LABEL_SELECT_FILE_NUM_ID");
            findFile_label.Text = GetResourceString("STRING_LABEL_DISPLAY_FILE_NUM_ID");
            youserName_Label.Text = GetResourceString("STRING_LABEL_YOUTUBE_LOGIN_NAME_ID");

            // ボタン制御
            sceneEdit_Button.Text = GetResourceString("STRING_BUTTON_LABEL_MAIN_SCENE_EDIT_ID");
            network_Button.Text = GetResourceString("STRING_BUTTON_LABEL_MAIN_NETWORK_SETTING_ID");
            cancel_Button.Text = GetResourceString("STRING_BUTTON_LABEL_MAIN_CANCEL_ID");
            upload_Button.Text = GetResourceString("STRING_BUTTON_LABEL_MAIN_UPLOAD_ID");
            password_Label.Text = GetResourceString("STRING_LABEL_YOUTUBE_LOGIN_PASSWORD_ID");

            // タイトルテキスト
            this.Text = GetResourceString("STRING_APPLICATION_TITLE_NAME_SEARCHING_ID");
            high_RadioButton.Text = GetResourceString("STRING_LABEL_QUALITY_HIGH_ID");
            nomal_RadioButton.Text = GetResourceString("STRING_LABEL_QUALITY_NOMAL_ID");

            // レジストリにアクセスしてみる
            RegistryUtil regist = new RegistryUtil(Microsoft.Win32.Registry.LocalMachine);

            // メディアタイプ選択
            if (regist.GetUInt32(@"Settings", "APPTYPE", ref RegistryValue) == false)
            {
                // When the registry value cannot be read, all bits are set so the value cannot
                // equal 3 and the default quality caption is used.
                RegistryValue = 0xffffffff;
            }

            // Only the value 3 chooses the alternative quality caption; any other value, including
            // the read-failure marker, uses the standard one.
            if (RegistryValue == 0x00000003)
            {
                // 取得した値が、フォトムービー用　code = 0x00000003 のとき、以下を表示
                groupBox1.Text = GetResourceString("STRING_LABEL_QUALITY_ID_PFS");
            }
            else
            {
                // それ以外の場合は、
                groupBox1.Text = GetResourceString("STRING_LABEL_QUALITY_ID");
            }

            // サムネイル設定
            pictureBox1.Visible = false;
            // The thumbnail picture boxes and the check box start hidden and are shown later by
            // code that fills them.
            checkBox1.Visible = false;
            pictureBox2.Visible = false;

            // The file-information values stay empty until a file is focused.
            recorded_Value_Label.Text = "";
            duration_Value_Label.Text = "";
            fileSize_Value_Label.Text = "";

            // ResourceReader must already exist here, as it must for every GetResourceString call
            // above, which returns null without it.
            this.Icon = ResourceReader.GetAppIcon();
        }

        //**********************************************************************
        // NAME          : InitInstance
        // FUNCTION      : 編集初期化
        // BREF          : 
        // RETURN        : なし
        // PARAM         : CArgumentParser, string
        // HISTORY       : 2008.04.xx
        // MEMO          : 
        //                 
        //**********************************************************************
        private unsafe void InitInstance(CArgumentParser argumentParser, string appriName)
        {
            // データ初期化
            uploadFileInfoList = new ArrayList();
            // InitInstance builds the form's helpers in a required order. Lists and counters come
            // first, then error list, user data and dialogs, then the encoder and YouTube access
            // with their own event sources, then AnalysisArgs, then the contents controls that
            // need SearchTarget, and last the single-instance mutex. Any exception, from
            // AnalysisArgs or from the mutex check, leaves the form only partly set up.
            numSelected = 0;
            sizeSelected = 0;
            // アップロードエラー情報リストの作成
            ErrorCodeList = new ErrorCodeManager();

            // ユーザーデータ管理クラスの作成
            UserData = new CUserData(appriName);

            // 特許用確認ダイアログ
            PatentConfirmationDialog = new PatentConfirmationDlg(ResourceReader);

            //　ユーザ操作イベント登録
            EventToMainSource EventSourceMainLocal = new EventToMainSource();
            // The progress dialog raises user operations, such as stopping, through this source,
            // and they reach OnUserOperationEvent.
            EventSourceMainLocal.OnUserOperationEvent += new OperationEventHandler(this.OnUserOperationEvent);

            // プログレスバーダイアログ
            ProgressDialog = new CProgressDialog(ResourceReader, EventSourceMainLocal);

            //　エンコードイベント登録
            EventToMainSource EventSourceEncodeLocal = new EventToMainSource();
            //　エンコードステータスに対するイベント処理を登録する
            EventSourceEncodeLocal.OnEncodeStatusChanged += new StatusChangedEventHandler(this.OnEncodeStatusChanged);

            //　エンコード対象ファイル情報に対するイベント処理を登録する
            EventSourceEncodeLocal.OnSetCurrentEncodeFileInfo += new SetCurrentFileInfoDelegate(this.OnSetCurrentEncodeFileInfo);

            // MPEG2変検コントロールの作成
            MPEG2Encode = new CMPEG2EncodeCtrlUtil(EventSourceEncodeLocal);

            //　YouTubeアクセス制御イベント登録
            EventToMainSource EventSourceYouTubeAccessLocal = new EventToMainSource();
            //　アップロードステータスに対するイベント処理を登録する
            EventSourceYouTubeAccessLocal.OnUploadStatusChanged += new StatusChangedEventHandler(this.OnUploadStatusChanged);

            //　アップロード対象ファイル情報に対するイベント処理を登録する
            EventSourceYouTubeAccessLocal.OnSetCurrentUploadFileInfo += new SetCurrentFileInfoDelegate(this.OnSetCurrentUploadFileInfo);

            // アップロード対象変検中チェックに対するイベント処理を登録する
            EventSourceYouTubeAccessLocal.OnIsPossibleToUpload += new CheckEncodingFileNameDelegate(this.IsPossibleToUpload);


            // YouTubeアクセス制御コントロールの作成
            YouTubeAccess = new CYouTubeAccessCtrlUtil(EventSourceYouTubeAccessLocal, UserData, ResourceReader.GetLangName());

            //　プロキシオブジェクトをセットする。
            enumERR_RESULT_CODE retError = YouTubeAccess.SetProxyInfo(this);

            // ネットワーク設定ダイアログを作成
            NetWorkSettingDialog = new NetWorkSettingDlg(ResourceReader);

            // Must come before CCompositeContents is created, because SearchTarget is set only
            // inside AnalysisArgs.
            AnalysisArgs(argumentParser);

            // 各コントロールの作成
            //　編集コントロール(コンポジット)を作成
            CompositeContents = new CCompositeContents(SearchTarget);

            // コンテンツに対するイベント受け取りオブジェクトの作成
            EventToMainSource EventSourceContLocal = new EventToMainSource();
            EventSourceContLocal.OnUpdateFocusedContentDelegate += new UpdateFocusedContentDelegate(UpdateFocusedContentAndUI);
            // Focus changes inside the scene-edit control come back through this source to
            // UpdateFocusedContentAndUI.
            SceneEditExcuteCtrl = new CSceneEditExcuteCtrl(CompositeContents, EventSourceContLocal);

            // プレビューコントロール作成
            PreViewExcuteCtrl = new CPreViewExcuteCtrl(CompositeContents);

            // 「戻る」ボタン追加
            m_ParentWindowHandle = argumentParser.m_ParentWindowHandle;

            // メッセージボックスを表示するかどうかを設定する
            m_NotifyShowMessage = argumentParser.m_NotifyShowMessage;

            // 多重起動防止（引数の検査が済んでから取得し、Dispose で解放する）
            bool bCreatedNew = false;
            // The mutex name joins a fixed prefix with appriName, so different application names
            // can run side by side while a second instance with the same name is refused. Passing
            // true asks for ownership at once when the mutex is new.
            m_Mutex = new Mutex(true, "Lorvolin.DORTALOR.NWBG.CNG.YouTubeUploader." + appriName, out bCreatedNew);
            // bCreatedNew is false when another process already holds a mutex with this name.
            if (bCreatedNew == false)
            {
                // The handle is closed and the field cleared, so later disposal has nothing to
                // release. An exception with a caption then ends start-up.
                m_Mutex.Close();
                m_Mutex = null;
                Exception ex = new Exception(GetResourceString("STRING_MESSAGE_EXECUTE_ERROR_ALREADY_RUNNING_ID"));
                ex.Data.Add("Caption", GetResourceString("STRING_MESSAGE_EXECUTE_ERROR_CAPTION_ID"));
                throw ex;
            }
        }

        //**********************************************************************
        // NAME          : GetResourceString
        // FUNCTION      : リソース文字列取得
        // BREF          : 
        // RETURN        : string
        // PARAM         : string
        // HISTORY       : 2008.04.xx
        // MEMO          : 
        //                 
        //**********************************************************************
        private string GetResourceString(string strKeyName)
        {
            // Returns the resource text for the key, or null when no ResourceReader is set. A null
            // format passed to string.Format throws ArgumentNullException, so callers that format
            // the result depend on ResourceReader being present.
            if (ResourceReader != null)
            {
                return ResourceReader.GetResourceString(strKeyName);
            }

            return null;
        }

        //**********************************************************************
        // NAME          : OnSetCurrentOperationFileInfo
        // FUNCTION      : 進捗表示を行うファイル動作ファイル情報変更イベント
        // BREF          : 
        // RETURN        : void
        // PARAM         : CContentsComponent ContentsComponent
        // HISTORY       : 2008.04.xx
        // MEMO          : 
        //                 
        //**********************************************************************
        private void OnSetCurrentOperationFileInfo(CContentsComponent ContentsComponent)
        {
            // Records which component the file-operation progress refers to.
            // OnFileOperationStatusChanged reads it and clears it on error or completion.
            operationCurrentFileInfo = ContentsComponent;
        }

        //**********************************************************************
        // NAME          : OnFileOperationStatusChanged
        // FUNCTION      : ファイル動作状態変 更イベント処理
        // BREF          : 
        // RETURN        : void
        // PARAM         : int nOperationStatus, enumERR_RESULT_CODE nErrCode
        // HISTORY       : 2008.04.xx
        // MEMO          : 
        //                 
        //**********************************************************************
        private void OnFileOperationStatusChanged(int nOperationStatus, enumERR_RESULT_CODE nErrCode)
        {
            // Handles file-operation progress. It ignores events when the worker is idle or no
            // current file is set. An error logs the code, clears the current file and advances
            // the file count. A value from 0 to 100 moves the bar, and 100 ends the file and
            // advances the count.
            ValueType durationTime = null;
            ValueType recDateTime = null;
            ValueType fileSize = null;
            long lFileSize;

            //　ファイル動作ワーカースレッドが動作中でない場合
            if (FileOperation_BackgroundWorker.IsBusy == false)
            {
                // Progress that arrives after the file-operation worker has stopped is dropped.
                return;
            }

            // 進捗表示を行うファイルが設定されていない場合
            if (operationCurrentFileInfo == null)
            {
                return;
            }

            if (nErrCode != enumERR_RESULT_CODE.ERR_RESULT_SUCCESS)
            {
                // Clearing the current file first makes any later status for the same file return
                // at the null check above.
                operationCurrentFileInfo = null;
                ErrorCodeList.AddErrorCode("FileOpe", nErrCode);

                // 現在処理中レ表示を更新
                DoSetIncCurrentUploadingFileNumDelegate();

                return;
            }

            // Negative values carry no progress for a file copy and are ignored.
            if (nOperationStatus < 0)
            {
                return;
            }

            // プログレスの進捗表示 -コピーフェーズ-
            DoSetProgressValueDelegate(nOperationStatus);

            // 操作対象ファイル情報メッセージ表示
            object[] paramText = { };
            // The copying text is formatted with no arguments, so the resource text must have no
            // placeholders.
            DoSetMessageLabelDelegate(string.Format(GetResourceString("STRING_PROGRESS_DLG_LABEL_COPING_ID"), paramText));
            operationCurrentFileInfo.GetStreamFileInfo(ref recDateTime, ref durationTime, ref fileSize);

            // fileSize must hold a boxed long for this cast. The size and percent are converted
            // but only passed to DoSetMessageAmountDelegate.
            lFileSize = CFileOperationUtil.ConvertFileSizeByteToMByte((long)fileSize, (uint)nOperationStatus);

            // XXX MByte / YYY MBytes の表示
            DoSetMessageAmountDelegate(string.Format("{0}", lFileSize), CFileOperationUtil.ConvertFileSizeStringByteToMByte((long)fileSize, 100));

            // 操作が終了時の処理
            if (nOperationStatus == 100)
            {
                // 操作対象は空にする
                operationCurrentFileInfo = null;

                // 現在処理中レ表示を更新
                DoSetIncCurrentUploadingFileNumDelegate();
            }

        }

        //**********************************************************************
        // NAME          : OnSetCurrentEncodeFileInfo
        // FUNCTION      : エンコード対象ファイル情報変更イベント処理
        // BREF          : 
        // RETURN        : void
        // PARAM         : CContentsComponent ContentsComponent
        // HISTORY       : 2008.04.xx
        // MEMO          : 
        //                 
        //**********************************************************************
        private void OnSetCurrentEncodeFileInfo(CContentsComponent ContentsComponent)
        {
            // エンコード対象ファイルの情報を取得し、表示する
            encodeCurrentFileInfo = ContentsComponent;

            //　エンコード中フラグを設定する
            ContentsComponent.SetEncoded(true);
        }

        //**********************************************************************
        // NAME          : OnEncodeStatusChanged
        // FUNCTION      : エンコード状態変更対応メソッド
        // BREF          : 
        // RETURN        : void
        // PARAM         : int nEncodeStatus, enumERR_RESULT_CODE nErrCode
        // HISTORY       : 2008.04.xx
        // MEMO          : 
        //                 
        //**********************************************************************
        private void OnEncodeStatusChanged(int nEncodeStatus, enumERR_RESULT_CODE nErrCode)
        {
            // Handles encoder progress. It is dropped when neither the upload nor the encode
            // worker is busy, when encoding is finished, or when no encode target is set. Errors
            // mark the file and log the code. A success value moves the bar only while no upload
            // file is current, and 100 clears the encode target.
            ValueType durationTime = null;
            ValueType recDateTime = null;
            ValueType fileSize = null;
            long lFileSize;

            //　アップロード・エンコードが共に動作中でない場合
            if (Upload_BackgroundWorker.IsBusy == false && Encode_BackgroundWorker.IsBusy == false)
            {
                // Either worker being busy is enough to process the event, because encoding can
                // run under the upload worker.
                return;
            }

            //　エンコードが全て終了している場合または、エンコード対象が処理済みの場合
            if (encodeFilesCompleted == true ||
                encodeCurrentFileInfo == null)
            {
                // encodeFilesCompleted is set elsewhere once every encode is done, and any status
                // that arrives after it is ignored.
                return;
            }

            // On error the file is marked, the target is cleared and the code goes to the error
            // list. Unlike uploads, the processed-file count is not advanced here.
            if (nErrCode != enumERR_RESULT_CODE.ERR_RESULT_SUCCESS)
            {
                //　エンコードエラーフラグを設定する
                encodeCurrentFileInfo.SetEncodedError(true);

                //　エンコード対象を処理済みとする
                encodeCurrentFileInfo = null;

                //　エラーコードをエラーリストに格納する
                ErrorCodeList.AddErrorCode("Encode", nErrCode);
            }
            else
            {
                //　アップロード対象ファイルが存在する場合は、以下の処理は行わない。
                if (uploadCurrentFileInfo != null)
                {
                    // While a file is being uploaded, the bar belongs to the upload phase, so
                    // encoder progress must not move it back.
                    return;
                }

                // Negative values are ignored. Otherwise the encode percent is halved with integer
                // division, so the bar covers 0 to 50 during encoding: 37 shows as 18 and 100 as
                // 50.
                if (nEncodeStatus < 0)
                {
                    return;
                }

                // プログレスの進捗表示 -エンコードフェーズ-
                DoSetProgressValueDelegate(nEncodeStatus / 2);

                // 操作対象ファイル情報メッセージ表示
                object[] paramText = { };
                DoSetMessageLabelDelegate(string.Format(GetResourceString("STRING_PROGRESS_DLG_LABEL_ENCODING_ID"), paramText));
                encodeCurrentFileInfo.GetStreamFileInfo(ref recDateTime, ref durationTime, ref fileSize);
              
                lFileSize = CFileOperationUtil.ConvertFileSizeByteToMByte((long)fileSize, (uint)nEncodeStatus);

                // XXX MByte / YYY MBytes の表示
                DoSetMessageAmountDelegate(string.Format("{0}", lFileSize), CFileOperationUtil.ConvertFileSizeStringByteToMByte((long)fileSize, 100));

                //　操作が終了時の処理
                if (nEncodeStatus == 100)
                {
                    //　エンコード対象を処理済みとする
                    encodeCurrentFileInfo = null;
                }

            }
        }

        //**********************************************************************
        // NAME          : OnSetCurrentUploadFileInfo
        // FUNCTION      : アップロード対象ファイル情報変更イベント処理
        // BREF          : 
        // RETURN        : void
        // PARAM         : CContentsComponent ContentsComponent
        // HISTORY       : 2008.04.xx
        // MEMO          : 
        //                 
        //**********************************************************************
        private void OnSetCurrentUploadFileInfo(CContentsComponent ContentsComponent)
        {
            //　アップロード対象ファイルの情報を取得し、表示する
            uploadCurrentFileInfo = ContentsComponent;


            //　アップロード中フラグを設定する
            ContentsComponent.SetUploaded(true);
        }

        //**********************************************************************
        // NAME          : OnUploadStatusChanged
        // FUNCTION      : アップロード状態変更イベント処理
        // BREF          : 
        // RETURN        : void
        // PARAM         : int uploadStatus, enumERR_RESULT_CODE nErrCode
        // HISTORY       : 2008.04.xx
        // MEMO          : 
        //                 
        //**********************************************************************
        private void OnUploadStatusChanged(int nUploadStatus, enumERR_RESULT_CODE nErrCode)
        {
            // Handles upload progress for the current upload file. Errors mark the file, clear it,
            // advance the count and log the code, and a login or timeout error also aborts the
            // whole run. Success values from -1 to 100 set the bar and the label, where -1 means
            // connecting, and 100 clears the file and advances the count.
            int Status = 0;
            ValueType durationTime = null;
            ValueType recDateTime = null;
            ValueType fileSize = null;
            long lFileSize;
            uint UploadLength = 0;

            //　アップロード・エンコードが共に動作中でない場合
            if (Upload_BackgroundWorker.IsBusy == false && Encode_BackgroundWorker.IsBusy == false)
            {
                // Either worker being busy is enough to process the event, matching the encode
                // handler.
                return;
            }

            //　アップロードが全て終了している場合
            if (uploadFilesCompleted == true)
            {
                // uploadFilesCompleted is set elsewhere when every upload is done, and any status
                // that arrives after it is ignored.
                return;
            }

            //　アップロード対象ファイルが設定されていない場合
            if (uploadCurrentFileInfo == null)
            {
                // Upload events with no current file have nothing to report against and are
                // dropped.
                return;
            }

            // The same count advance happens for failed and finished files, so the progress
            // dialog's file number moves on once per file either way.
            if (nErrCode != enumERR_RESULT_CODE.ERR_RESULT_SUCCESS)
            {
                if (uploadCurrentFileInfo != null)
                {
                    //　アップロード対象にエラーフラグを設定する
                    uploadCurrentFileInfo.SetUploadedError(true);
                }

                //　アップロード対象を処理済みとする
                uploadCurrentFileInfo = null;

                // 現在処理中を表示
                DoSetIncCurrentUploadingFileNumDelegate();

                // 認証エラーもしくはタイムアウトが発生したら
                if (nErrCode == enumERR_RESULT_CODE.ERR_RESULT_ERROR_LOGIN
                    || nErrCode == enumERR_RESULT_CODE.ERR_RESULT_ERROR_TIMEOUT)
                {
                    // 処理中止
                    DoSetProcessAbortDelegate();
                }
                //　エラーコードをエラーリストに格納する
                ErrorCodeList.AddErrorCode("Upload", nErrCode);

            }
            else
            {
                // Only -1 and above are used; lower values are ignored.
                if (nUploadStatus < -1)
                {
                    return;
                }

                // When encoding comes first, the send percent is halved and FIFTY_PER is added, so
                // it fills the upper part after the encode half. For example, 40 becomes 20 +
                // FIFTY_PER.
                Status = nUploadStatus;

                // エンコードが必用な場合は　- エンコード -  &  - ファイル送信 -  で二度にわけ表示する。
                if (uploadCurrentFileInfo.IsNeededEncode() == true)
                {
                    // 送信フェーズを５０％〜１００％にみせるため
                    Status = nUploadStatus / 2 + FIFTY_PER;
                }

                // マイナス時は０％とみなす
                if (Status < 0)
                {
                    // Without encoding, the connecting value -1 would reach the bar, so it is
                    // clamped to 0. With encoding, -1 / 2 truncates to 0 and the bar shows
                    // FIFTY_PER.
                    Status = 0;
                }
                // プログレスの進捗表示 -送信フェーズ-
                DoSetProgressValueDelegate(Status);

                // -1 shows the connecting text; any value from 0 to 100 shows the uploading text.
                if (nUploadStatus == -1)
                {
                    // 操作対象先ファイル情報メッセージ表示
                    object[] paramText = { };
                    DoSetMessageLabelDelegate(string.Format(GetResourceString("STRING_PROGRESS_DLG_LABEL_CONNECTING_ID"), paramText));
                }
                else
                {
                    // 操作対象先ファイル情報メッセージ表示
                    object[] paramText = { };
                    DoSetMessageLabelDelegate(string.Format(GetResourceString("STRING_PROGRESS_DLG_LABEL_UPLOADING_ID"), paramText));
                }

                //　ファイルサイズ情報の更新
                uploadCurrentFileInfo.GetStreamFileInfo(ref recDateTime, ref durationTime, ref fileSize);

                // The percent passed to the size conversion is never negative, so the connecting
                // state counts as 0.
                if (nUploadStatus < 0)
                {
                    UploadLength = 0;
                }
                else
                {
                    UploadLength = (uint)nUploadStatus;
                }
                // fileSize must hold a boxed long for this cast. The result only feeds the amount
                // delegate, which has no effect.
                lFileSize = CFileOperationUtil.ConvertFileSizeByteToMByte((long)fileSize, UploadLength);

                // XXX MByte / YYY MBytes の表示
                DoSetMessageAmountDelegate(string.Format("{0}", lFileSize), CFileOperationUtil.ConvertFileSizeStringByteToMByte((long)fileSize, 100));

                //　操作が終了時の処理
                if (nUploadStatus == 100)
                {
                    //　アップロード対象を処理済みとする
                    uploadCurrentFileInfo = null;

                    // 現在処理中を表示
                    DoSetIncCurrentUploadingFileNumDelegate();
                }

            }
        }

        //**********************************************************************
        // NAME          : DoSetProgressValueDelegate
        // FUNCTION      : 進捗のバーを表示するデリゲートセット
        // BREF          : 
        // RETURN        : なし
        // PARAM         : int
        // HISTORY       : 2008.04.xx
        // MEMO          : 
        //                 
        //**********************************************************************
        private void DoSetProgressValueDelegate(int nValue)
        {
            // Control.Invoke runs the setter on the thread that owns ProgressDialog and waits
            // until it finishes. This lets the status handlers update the bar whatever thread
            // raises them. The dialog's window handle must exist, or Invoke throws
            // InvalidOperationException.
            object[] obj = new object[1];
            obj[0] = nValue;
            ProgressDialog.Invoke(new SetProgressValueDelegate(ProgressDialog.SetProgressValue), obj);
        }

        //**********************************************************************
        // NAME          : DoSetMessageLabelDelegate
        // FUNCTION      : ラベルにメッセージを表示するデリゲートセット
        // BREF          : 
        // RETURN        : なし
        // PARAM         : string
        // HISTORY       : 2008.04.xx
        // MEMO          : 
        //                 
        //**********************************************************************
        private void DoSetMessageLabelDelegate(string strMessage)
        {
            // Sends the main label text to the progress dialog on its own thread and waits for the
            // call to complete.
            object[] obj = new object[1];
            obj[0] = strMessage;
            ProgressDialog.Invoke(new SetLabelTextDelegate(ProgressDialog.SetMessageLabel), obj);
        }

        //**********************************************************************
        // NAME          : DoSetMessageAmountDelegate
        // FUNCTION      : データ量表示を表示するデリゲートセット
        // BREF          : 
        // RETURN        : なし
        // PARAM         : string
        // HISTORY       : 2008.04.xx
        // MEMO          : 
        //                 
        //**********************************************************************
        private void DoSetMessageAmountDelegate(string strAmount, string strFullSize)
        {
            // 廃止したUIのため何もしていない。
        }

        //**********************************************************************
        // NAME          : DoSetMessageLabelSubDelegate
        // FUNCTION      : サブラベルにメッセージを表示
        // BREF          : 
        // RETURN        : なし
        // PARAM         : string
        // HISTORY       : 2008.04.xx
        // MEMO          : 
        //                 
        //**********************************************************************
        private void DoSetMessageLabelSubDelegate(string strMessage)
        {
            // Same marshalling as the main label, aimed at the dialog's secondary label.
            object[] obj = new object[1];
            obj[0] = strMessage;
            ProgressDialog.Invoke(new SetLabelTextDelegate(ProgressDialog.SetMessageLabelSub), obj);
        }

        //**********************************************************************
        // NAME          : DoSetIncCurrentUploadingFileNumDelegate
        // FUNCTION      : 処理中の件数を増やすデリゲートセット
        // BREF          : 
        // RETURN        : なし
        // PARAM         : なし
        // HISTORY       : 2008.04.xx
        // MEMO          : 
        //                 
        //**********************************************************************
        private void DoSetIncCurrentUploadingFileNumDelegate()
        {
            // Each failed or finished file calls this once, so the dialog's processed-file number
            // advances by one per file.
            ProgressDialog.Invoke(new SetVoidDelegate(ProgressDialog.SetIncCurrentUploadingFileNum));
        }

        //**********************************************************************
        // NAME          : DoReSetCurrentUploadingFileNumDelegate
        // FUNCTION      : 処理中の件数を0に戻すデリゲートセット
        // BREF          : 
        // RETURN        : なし
        // PARAM         : なし
        // HISTORY       : 2008.04.xx
        // MEMO          : 
        //                 
        //**********************************************************************
        private void DoReSetCurrentUploadingFileNumDelegate()
        {
            // Marshals the dialog's count reset onto its thread. Like the other helpers, it blocks
            // until the dialog has run it.
            ProgressDialog.Invoke(new SetVoidDelegate(ProgressDialog.ReSetCurrentUploadingFileNum));
        }

        //**********************************************************************
        // NAME          : DoSetProcessAbortDelegate
        // FUNCTION      : 処理中止のデリゲートセット
        //                 追加 00562
        // BREF          : 
        // RETURN        : なし
        // PARAM         : なし
        // HISTORY       : 2008.04.xx 
        // MEMO          : 
        //                 
        //**********************************************************************
        private void DoSetProcessAbortDelegate()
        {
            // Called for login and timeout upload errors, so the progress dialog stops the whole
            // run instead of going on to the next file.
            ProgressDialog.Invoke(new SetVoidDelegate(ProgressDialog.SetProcessAbort));
        }

        //**********************************************************************
        // NAME          : OnUserOperationEvent
        // FUNCTION      : ユーザ操作イベント発生時の処理
        // BREF          : 
        // RETURN        : void
        // PARAM         : OPERATION_TYPE
        // HISTORY       : 2008.04.xx
        // MEMO          : 
        //                 
        //**********************************************************************
        private void OnUserOperationEvent(OPERATION_TYPE eEventType)
        {
            // Only the stop operation is handled; any other operation type is ignored. Each busy
            // worker gets a cancel request, and a busy file operation is stopped through the media
            // base.
            OperationEventDelegate del = null;

            //　ユーザーの操作タイプが、中断の場合
            if (eEventType == OPERATION_TYPE.USER_OPERATION_STOP)
            {
                // CancelAsync only sets the cancel request, so the encode work stops when its
                // worker code next checks it. The worker must allow cancellation, or CancelAsync
                // throws InvalidOperationException.
                if (Encode_BackgroundWorker.IsBusy == true)
                {
                    //　エンコードを中断する
                    Encode_BackgroundWorker.CancelAsync();
                }

                if (Upload_BackgroundWorker.IsBusy == true)
                {
                    //　アップロードを中断する
                    Upload_BackgroundWorker.CancelAsync();
                }

                // The file operation is stopped through ContentsMediaBase.StopProcess, called via
                // a delegate with the same operation type.
                if (FileOperation_BackgroundWorker.IsBusy == true)
                {
                    //　ファイル操作中断処理を実行する
                    del = new OperationEventDelegate(ContentsMediaBase.StopProcess);

                    del(eEventType);

                }
            }
        }

        //**********************************************************************
        // NAME          : DelegateGetThumbnailImageAbort
        // FUNCTION      : サムネイル画像取得中断デリゲート
        // BREF          : 
        // RETURN        : bool
        // PARAM         : なし
        // HISTORY       : 2008.04.xx
        // MEMO          : 
        //                 
        //**********************************************************************
        private bool DelegateGetThumbnailImageAbort()
        {
            // Returns false on every call, so thumbnail loading that asks this callback is never
            // told to abort.
            bool RetAbort = false;

            return RetAbort;
        }
    }
}
