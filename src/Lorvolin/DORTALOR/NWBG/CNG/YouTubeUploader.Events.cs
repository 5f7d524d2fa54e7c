/*
 * Drives the YouTube upload form through its lifetime and its user events. Load restores the saved
 * login, checks the camera and its battery when CameraAccess exists, and fills the category list.
 * Shown posts a notice to a parent window, starts the content search and applies the stored proxy
 * settings. FormClosed saves the login and tells the camera the upload screen has ended. Clicks
 * and checkbox changes on thumbnails share focusedUpdateFileInfo, numSelected and sizeSelected.
 * Ticking a thumbnail gives that file its own settings tab, and every selected file's tab appears
 * in info_TabControl in uploadFileInfoList order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Lorvolin.DORTALOR.NWBG.CNG.YouTubeUpLoaderDialog;
using Util.Registry;
using movieep;
using YTUploader;

namespace Lorvolin.DORTALOR.NWBG.CNG
{
    // Youtubeアップロード画面のクラス
    public partial class YouTubeUploader : Form
    {
        // 指定ウィンドウへのメッセージ送信
        [DllImport( "user32.dll", EntryPoint = "PostMessageW" )]
        private static extern int PostMessageW( IntPtr hWnd, uint Msg, uint wParam, int lParam );

        #region イベント処理メソッド

        // ロードイベント(フォーム表示前)
        private void YouTubeUploader_Load( object sender, EventArgs e )
        {
            // If camera access cannot start, ex is thrown out of Load with the localized caption
            // stored in its Data under "Caption", so whoever catches it can show both the text and
            // the title.
            Exception           ex = null;
            string              strMessageId, strCaptionId;
            string[]	        arCategory = null;
            string              strMessage, strCaption;
            // Both start as empty strings because ref arguments must be definitely assigned before
            // GetLoginData is called.
            string              strUserName = "";
            string              strPassword = "";

            //レジストリ情報の取得
            UserData.GetLoginData(ref strUserName, ref strPassword);
            // These are the values FormClosed wrote through UserData.SetLoginData, so the fields
            // come back prefilled on the next start.
            userName_TextBox.Text = strUserName;
            password_MaskedTextBox.Text = strPassword;

            // 保存動画アクセス初期化	
            if ( CameraAccess != null )
            {
                    // DLL常駐プロセスが未起動の場合は、初期化に失敗する
                    if( CameraAccess.Init( "CameraConnect.dll" ) == false )
                    {
                            // 初期化(DLL常駐プロセス起動)に失敗した場合、エラーメッセージを表示する
                            strMessageId = "STRING_MESSAGE_EXECUTE_ERROR_INSTALL_ID";
                            strCaptionId = "STRING_MESSAGE_EXECUTE_ERROR_CAPTION_ID";
                            strMessage = GetResourceString( strMessageId );
                            strCaption = GetResourceString( strCaptionId );
                            // Load ends at this throw, so the camera start notice and the category
                            // fetch never happen when the resident process is not running.
                            ex = new Exception( strMessage );
                            ex.Data.Add( "Caption", strCaption );
                            throw ( ex );
                    }

                    // バッテリー状態を取得する
                    CCameraAccessWrapper.BATTERY_STATUS_TYPE check_battery;
                    check_battery = CameraAccess.GetBatteryStatus();

                    // Load accepts HIGH, MIDDLE, AC and UNKNOWN. Any other status asks for
                    // confirmation with Yes/No. upload_Button_Click is stricter and accepts only
                    // AC or UNKNOWN.
                    switch( check_battery )
                    {
                            // ACの場合
                            case CCameraAccessWrapper.BATTERY_STATUS_TYPE.HIGH:
                            case CCameraAccessWrapper.BATTERY_STATUS_TYPE.MIDDLE:
                            case CCameraAccessWrapper.BATTERY_STATUS_TYPE.AC:
                            case CCameraAccessWrapper.BATTERY_STATUS_TYPE.UNKNOWN:
                                    break;
                            // AC以外の場合
                            default:
                                    strMessageId = "STRING_MESSAGE_EXECUTE_POWER_NOT_AC_ID";
                                    strCaptionId = "STRING_MESSAGE_BATTERY_ERROR_CAPTION_ID";
                                    strMessage = GetResourceString( strMessageId );
                                    strCaption = GetResourceString( strCaptionId );
                                    // Any answer other than Yes closes the form and returns before
                                    // SendYouTubeStartToCamera and before categories are
                                    // requested.
                                    if( DialogResult.Yes != MessageBox.Show( strMessage, strCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning ))
                                    {
                                        Close();
                                        return;
                                    }
                                    break;
                    }

                    // 保存動画アプリ起動通知
                    CameraAccess.SendYouTubeStartToCamera( );
            }

            // カテゴリー取得
            YouTubeAccess.GetCategory(ref arCategory);

            // GetCategory reports failure by leaving arCategory null. The main combo then stays
            // empty, and network_Button_Click later reads an empty combo as a sign that categories
            // were never fetched.
            if (arCategory != null)
            {
                category_ComboBox.Items.AddRange(arCategory);
                // The first category becomes the default. Per-file tabs copy this same list, so a
                // given index names the same category everywhere.
                category_ComboBox.SelectedIndex = 0;
            }
            else
            {
                // The category error and a general upload error are joined with a blank line
                // between them into one warning.
                strMessage = string.Format("{0}\n\n{1}",
                    GetResourceString("STRING_MESSAGE_EXECUTE_GET_ERROR_YOUTUBE_CATEGORY_ID"),
                    GetResourceString("STRING_MESSAGE_UPLOAD_ERROR_OTHER_ID"));
                strCaption = GetResourceString("STRING_MESSAGE_NETWORK_ERROR_CAPTION_ID");

                MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK,MessageBoxIcon.Warning);
            }
        }

        // shownイベント(フォーム表示後)
        private unsafe void YouTubeUploader_Shown( object sender, EventArgs e )
        {
            tabProxySettingData stProxyData = null;
            RegistryUtil cRegUtil = null;
            string          strRegApriRootPath = null;

            // These flags are set outside this method and only decide whether the scene edit
            // button and the HD group box are shown.
            sceneEdit_Button.Visible = showSceneEditButton;
            groupBox1.Visible = showHdArea;

            // m_ParentWindowHandleがNULL 以外の時、指定ウィンドウをつつく
            if( m_ParentWindowHandle != null && m_NotifyShowMessage != 0 )
            {
                unsafe
                {
                    // PostMessageW queues the message without waiting. It tells the parent window
                    // the form is now on screen, with both parameters zero, and is skipped when no
                    // message id was given.
                    PostMessageW( (IntPtr)m_ParentWindowHandle, m_NotifyShowMessage, 0, 0 );
                }
            }

            try
            {
                if ( SearchTarget != null )
                {
                    // The search starts only when a target has been set. Without one the thumbnail
                    // list stays empty.
                    DoSearchContents();
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }

            thumbnail_FlowLayoutPanel.Controls.Clear();
            cRegUtil = new RegistryUtil( Microsoft.Win32.Registry.LocalMachine );
            
            // After the application root path is read, the proxy settings are loaded from storage
            // through UserData and handed to NetWorkSettingDialog, so the dialog opens with the
            // saved values.
            strRegApriRootPath = cRegUtil.GetAppRootRegistryPath();

            /* プロキシデータ取得 */
            stProxyData = new tabProxySettingData();

            /* レジストリからデータ取得 */
            UserData.GetProxyDataFromApri(ref stProxyData);

            /* プロキシデータ設定 */
            NetWorkSettingDialog.SetProxyData(stProxyData);
        }

        // 閉じるボタン処理を開始した後発生するイベント
        private void YouTubeUploader_FormClosed(object sender, FormClosedEventArgs e)
        {
            /* ログイン情報をレジストリに書き込む */
            UserData.SetLoginData(userName_TextBox.Text, password_MaskedTextBox.Text);

            // 保存動画アプリ終了通知
            if( CameraAccess != null )
            {
                    // This pairs with SendYouTubeStartToCamera in Load. The login is written first
                    // on every close, so whatever is in the two fields at closing time is what
                    // Load restores next time.
                    CameraAccess.SendYouTubeEndToCamera( );
            }
        }

        // キーが押された時に発生するイベント

        private void YouTubeUploader_KeyDown(object sender, KeyEventArgs ke)
        {
            // Alt+F4, Tab, Escape and Return are marked handled. Alt+F4 is tested first so it
            // matches even though Alt is held. All other keys pass through untouched.
            if (ke.Alt && ke.KeyCode == Keys.F4)
            {
                ke.Handled = true;
            }
            else if (ke.KeyCode == Keys.Tab)
            {
                ke.Handled = true;
            }
            else if (ke.KeyCode == Keys.Escape)
            {
                ke.Handled = true;
            }
            else if (ke.KeyCode == Keys.Return)
            {
                ke.Handled = true;
            }
        }

        // キーが離された時に発生するイベント
        private void YouTubeUploader_KeyUp(object sender, KeyEventArgs ke)
        {
            // Applies the same four-key rule as KeyDown when the key is released.
            if (ke.Alt && ke.KeyCode == Keys.F4)
            {
                ke.Handled = true;
            }
            else if (ke.KeyCode == Keys.Tab)
            {
                ke.Handled = true;
            }
            else if (ke.KeyCode == Keys.Escape)
            {
                ke.Handled = true;
            }
            else if (ke.KeyCode == Keys.Return)
            {
                ke.Handled = true;
            }
        }

        // フォーカスを持つコンポーネントでなにか押された時に、KeyDownが発生する前に発生するイベント
        private void YouTubeUploader_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Tab is normally used up by focus navigation. Declaring it an input key lets it reach
            // the KeyDown and KeyUp handlers, which then swallow it. Alt+Space is declared an
            // input key in the same way.
            if (e.KeyCode == Keys.Tab)
            {
                e.IsInputKey = true;
            }
            if (e.Alt && e.KeyCode == Keys.Space)
            {
                e.IsInputKey = true;
            }
        }

        // オブジェクトがこのコントロールにドロップされた時に発生するイベント
        private void YouTubeUploader_DragDrop(object sender, DragEventArgs e)
        {
        }

        // 閉じるボタンが押された場合に実行する処理
        private void cancel_Button_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosed, which saves the login and sends the camera end notice.
            Close();
        }

        // YouTubeにアップロードするボタンが押された場合に実行する処理
        private void upload_Button_Click(object sender, EventArgs e)
        {
            string          strMessageId, strCaptionId;
            string          strMessage, strCaption;

            // Upload is ignored without any message while any of the five workers is still
            // running.
            if( SearchFiles_BackgroundWorker.IsBusy == true ) {  return;  }
            if( GetFileInfo_BackgroundWorker.IsBusy == true ) {  return;  }
            if( Encode_BackgroundWorker.IsBusy == true ) {  return;  }
            if( Upload_BackgroundWorker.IsBusy == true ) {  return;  }
            if( FileOperation_BackgroundWorker.IsBusy == true ) {  return;  }

            if( CameraAccess != null )
            {
                // With a camera, the search folder must still exist at upload time. If it is gone,
                // an error is shown and the whole form closes.
                if( CFileOperationUtil.IsExistFolder( SearchTarget ) == false )
                {
                    strMessageId = "STRING_MESSAGE_SEARCH_ERROR_TARGET_FOLDER_NO_EXIST_ID";
                    strCaptionId = "STRING_MESSAGE_UPLOAD_CAPTION_ID";
                    strMessage = GetResourceString( strMessageId );
                    strCaption = GetResourceString( strCaptionId );
                    MessageBox.Show( strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error );
                    Close();
                    return;
                }

                // バッテリー状態を取得する
                CCameraAccessWrapper.BATTERY_STATUS_TYPE check_battery;
                check_battery = CameraAccess.GetBatteryStatus();

                // Only AC or UNKNOWN power lets the upload go ahead. HIGH or MIDDLE battery, which
                // Load accepted, is refused here with a warning, and the form stays open.
                switch( check_battery )
                {
                    // ACの場合
                    case CCameraAccessWrapper.BATTERY_STATUS_TYPE.AC:
                    case CCameraAccessWrapper.BATTERY_STATUS_TYPE.UNKNOWN:
                        break;

                    default:
                        strMessageId = "STRING_MESSAGE_UPLOAD_ERROR_NOT_AC_ID";
                        strCaptionId = "STRING_MESSAGE_UPLOAD_CAPTION_ID";
                        strMessage = GetResourceString( strMessageId );
                        strCaption = GetResourceString( strCaptionId );
                        MessageBox.Show( strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning );
                        return;
                }
            }

            // The upload runs only after all the busy, folder and power checks above have passed.
            DoUploadContents();
        }

        //プロキシ設定ボタン押下時
        private void network_Button_Click(object sender, EventArgs e)
        {
            string          strMessageId, strCaptionId;
            string          strMessage, strCaption;

            tabProxySettingData stProxyData = null;

            // Only OK applies changes. Cancelling the dialog leaves the stored proxy settings as
            // they were.
            if (NetWorkSettingDialog.ShowDialog(this) == DialogResult.OK)
            {
                /* プロキシデータ取得 */
                stProxyData = new tabProxySettingData();
                // The values entered in the dialog are read back, written to storage, and the form
                // is repainted before any further message is shown.
                NetWorkSettingDialog.GetProxyData(ref stProxyData);

                /* レジストリに書き込む */
                UserData.SetProxyDataFromApri(stProxyData);

                this.Refresh();

                /* プロキシ情報を正しくセットできているかどうか */
                if (this.category_ComboBox.Items.Count == 0)
                {
                    /* カテゴリが取得できていない場合は表示する */
                    /* このダイアログは、ネットワーク設定の説明をするダイアログにする */
                    strMessageId = "STRING_MESSAGE_NETWORK_ERROR_NETWORK_SETTINGS_ID";
                    strCaptionId = "STRING_NETWORK_SETTINGS_DLG_TITLE_NAME_ID";

                    // An empty main category combo means Load's category fetch failed. The user
                    // then gets an explanation of the network settings, and the categories are not
                    // fetched again here.
                    strMessage = GetResourceString(strMessageId);
                    strCaption = GetResourceString(strCaptionId);
                    MessageBox.Show(strMessage, strCaption,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    enumERR_RESULT_CODE enERR;
                    // The new proxy is handed to YouTubeAccess only when categories were already
                    // loaded.
                    enERR = YouTubeAccess.SetProxyInfo(this);
                }
            }
        }

        // YouTube情報コピーボタンが押された場合に実行する処理
        private void itemCopy_Button_Click(object sender, EventArgs e)
        {
            UploadFileInfo          uploadFileInfoAttTabPage = null, updateFileInfo = null;
            YouTubeContInfoTab      youtubeContInfoTab = null;
            IEnumerator             uploadFileInfoEnum = null;
            IDisposable             disposable = null;
            object                  uploadFileInfoEntry = null;

            // 属性一致をチェック
            if( info_TabControl.SelectedTab == null )
            {
                    return;
            }
            // The source file is the one behind the currently selected settings tab.
            youtubeContInfoTab = info_TabControl.SelectedTab as YouTubeContInfoTab;
            uploadFileInfoAttTabPage = youtubeContInfoTab.uploadFileInfo as UploadFileInfo;

            // 属性値コピー
            uploadFileInfoEnum = uploadFileInfoList.GetEnumerator();
            try
            {
                // Every entry is visited and unselected files are skipped. Title, tags, category
                // index, description and the public/private choice are copied. For example, with
                // A, B and C selected and A's tab shown, B and C receive A's values, and A is
                // copied onto itself.
                while( uploadFileInfoEnum.MoveNext() )
                {
                    uploadFileInfoEntry = uploadFileInfoEnum.Current;
                    updateFileInfo = uploadFileInfoEntry as UploadFileInfo;

                    if( updateFileInfo.ContentsComponent.IsSelected() == false )
                    {
                            continue;
                    }
                    updateFileInfo.contInfoTab.titleTextBox.Text = uploadFileInfoAttTabPage.contInfoTab.titleTextBox.Text;
                    updateFileInfo.contInfoTab.tagsTextBox.Text = uploadFileInfoAttTabPage.contInfoTab.tagsTextBox.Text;
                    // Copying an index is enough because every tab's category combo was filled
                    // from the same main list.
                    updateFileInfo.contInfoTab.categoryComboBox.SelectedIndex = uploadFileInfoAttTabPage.contInfoTab.categoryComboBox.SelectedIndex;
                    updateFileInfo.contInfoTab.descriptionTextBox.Text = uploadFileInfoAttTabPage.contInfoTab.descriptionTextBox.Text;
                    updateFileInfo.contInfoTab.publicRadioButton.Checked = uploadFileInfoAttTabPage.contInfoTab.publicRadioButton.Checked;
                    updateFileInfo.contInfoTab.privateRadioButton.Checked = uploadFileInfoAttTabPage.contInfoTab.privateRadioButton.Checked;
                }
            }
            finally
            {
                // The enumerator is disposed in finally when it is IDisposable, the same way
                // foreach would do it.
                disposable = uploadFileInfoEnum as IDisposable;
                if( disposable != null )
                {
                    disposable.Dispose();
                }
            }
        }

        // サムネイル画像のクリックイベント
        private void pictureBox_MouseClick(object sender, MouseEventArgs e)
        {
            // Other handlers also call this with a null MouseEventArgs, and the handler never
            // reads e.
            PictureBox          pictureBox = null;
            ThumbnailView       thumbnailView = null;
            ThumbnailPanel      thumbnailPanel = null;
            Color               cl;

            pictureBox = sender as PictureBox;

            if (focusedUpdateFileInfo != null)
            {
                // The previously focused thumbnail goes back to GrayText and the new one is
                // painted orange (255,128,0), so only one is highlighted at a time.
                cl = SystemColors.GrayText;
                focusedUpdateFileInfo.thumbnailView.panel.BackColor = cl;
            }

            // The file is found through the chain PictureBox, then its parent ThumbnailPanel, then
            // thumbnailView, then its parent UploadFileInfo.
            thumbnailPanel = pictureBox.Parent as ThumbnailPanel;
            thumbnailView = thumbnailPanel.thumbnailView;
            focusedUpdateFileInfo = thumbnailView.parent as UploadFileInfo;

            // The scene edit button is updated only while neither the search worker nor the file
            // info worker is running.
            if (SearchFiles_BackgroundWorker.IsBusy == false && GetFileInfo_BackgroundWorker.IsBusy == false)
            {
                UpdateEnableSceneEditButtonCtrlByFocus(true);
            }

            cl = Color.FromArgb(255, 128, 0);
            pictureBox.Parent.BackColor = cl;

            // Only selected files own a tab. Setting SelectedTab may raise
            // info_TabControl_Selected, which calls this handler again for the same file.
            if (focusedUpdateFileInfo.ContentsComponent.IsSelected() == true)
            {
                info_TabControl.SelectedTab = focusedUpdateFileInfo.contInfoTab;
            }

            UpdateFileInfo(focusedUpdateFileInfo.ContentsComponent);
        }

        // サムネイル画像のMouseDoubleClickイベント
        private void pictureBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            CPreViewExcuteCtrl.CPreViewAppParam cApItem = null;
            PictureBox          pictureBox = null;
            ThumbnailView       thumbnailView = null;
            ThumbnailPanel      thumbnailPanel = null;
            string              strCaptionId;
            string              strMessage, strCaption;
            string              strMessageId;

            /* プレビューボタンが無効であればここでリターン */
            if( bEnablePreview == false )
            {
                // Double-click does nothing while preview is disabled.
                return;
            }

            // The folder check applies only with a camera. A missing folder closes the form, as it
            // does in upload_Button_Click.
            if (CameraAccess != null && CFileOperationUtil.IsExistFolder(SearchTarget) == false)
            {
                /* フォルダが存在しない時の警告メッセージを出す */
                strMessageId = "STRING_MESSAGE_SEARCH_ERROR_TARGET_FOLDER_NO_EXIST_ID";
                strCaptionId = "STRING_MESSAGE_PREVIEW_CAPTION_ID";
                strMessage = GetResourceString(strMessageId);
                strCaption = GetResourceString(strCaptionId);

                MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;             
            }

            pictureBox = sender as PictureBox;

            thumbnailPanel = pictureBox.Parent as ThumbnailPanel;
            thumbnailView = thumbnailPanel.thumbnailView;
            focusedUpdateFileInfo = thumbnailView.parent as UploadFileInfo;

            if (SearchFiles_BackgroundWorker.IsBusy == false && GetFileInfo_BackgroundWorker.IsBusy == false)
            {
                UpdateEnableSceneEditButtonCtrlByFocus(true);
            }

            // The parent may not be an UploadFileInfo. In that case there is nothing to preview.
            if(focusedUpdateFileInfo == null)
            {
                return;
            }

            /*起動前にまずライブラリの初期化を実行する */
            if (PreViewExcuteCtrl.Init() == false)
            {
                /* Error */
                strMessageId = "STRING_MESSAGE_EXECUTE_ERROR_INSTALL_ID";
                // A failed library initialization shows the install error and does not start a
                // preview.
                strCaptionId = "STRING_MESSAGE_PREVIEW_CAPTION_ID";

                strMessage = GetResourceString(strMessageId);
                strCaption = GetResourceString(strCaptionId);
                MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            /* パラメータ初期化 */
            cApItem = new CPreViewExcuteCtrl.CPreViewAppParam();
            cApItem.ContentsComponent = focusedUpdateFileInfo.ContentsComponent;
            cApItem.TargetContents = DesignationContentsBase.TargetContents;
            // With no camera the drive number is fixed at 99.
            cApItem.nDrive = ( CameraAccess != null ) ?
                             ( uint )( CameraAccess.GetDriveNo() ) : 99u;
            // The window handle is passed as lowercase hex text, so a handle of 0x1A2B becomes
            // "1a2b".
            cApItem.strHwnd = Handle.ToString( "x" );


            /* パラメータをセットする */
            if (PreViewExcuteCtrl.SetParam(cApItem) == false)
            {
                /* ファイルの存在チェックに失敗した場合は起動しない */
                strMessageId = "STRING_MESSAGE_PREVIEW_CAPTION_ID";
                strCaptionId = "STRING_MESSAGE_PREVIEW_CAPTION_ID";
                strMessage = GetResourceString(strMessageId);
                strCaption = GetResourceString(strCaptionId);
                MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }
            else
            {
                /* 子スレッドでプレビューコマンドを実行する */
                if (ExtApp_BackgroundWorker.IsBusy == false)
                {
                    // The preview runs on ExtApp_BackgroundWorker. A double-click while it is
                    // still busy is ignored.
                    ExtApp_BackgroundWorker.RunWorkerAsync(PreViewExcuteCtrl);
                }
            }
        }

        // チェックボックスの変更イベント
        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            int                     i, j;
            UploadFileInfo          updateFileInfo;
            int                     nFileIndex;
            string                  strCaptionId;
            string                  titleTab = null;
            CheckBox                checkBox = null;
            PictureBox              pictureBox = null;
            string                  strMessage, strCaption;
            string                  strMessageId;

            checkBox = sender as CheckBox;
            pictureBox = checkBox.Parent as PictureBox;

            // Focusing first makes focusedUpdateFileInfo the file whose checkbox changed.
            // m_sizeCurrentFile is then added or subtracted as that file's size.
            pictureBox_MouseClick(pictureBox, null);

            if (checkBox.Checked == true)
            {
                // Both counters rise before the limit and prohibit checks. Those checks undo the
                // rise through the unchecked branch.
                numSelected++;
                /* 選択しているファイルの総容量を表示する */
                sizeSelected += m_sizeCurrentFile;

                if (numSelected > 10)
                {
                    // Unchecking here re-enters this handler through the unchecked branch, which
                    // decrements numSelected and sizeSelected again. An eleventh tick goes 10 to
                    // 11 and back to 10, so the counters are not restored by hand.
                    checkBox.Checked = false;

                    strCaptionId = "STRING_MESSAGE_UPLOAD_CAPTION_ID";
                    strMessageId = "STRING_FORMAT_MAX_UPLOAD_FILES_ID";
                    // The limit of 10 is passed into the localized format string.
                    strMessage = string.Format(GetResourceString(strMessageId), 10);
                    strCaption = GetResourceString(strCaptionId);
                    MessageBox.Show(strMessage, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (focusedUpdateFileInfo.ContentsComponent.IsUploadProhibit() == true)
                {
                    // As with the limit above, this re-enters the unchecked branch, which undoes
                    // the increments made before the checks.
                    checkBox.Checked = false;

                    strCaptionId = "STRING_MESSAGE_UPLOAD_CAPTION_ID";
                    MessageBox.Show(GetResourceString("STRING_MESSAGE_UPLOAD_PROHIBITED_CONTENTS_ID"),
                            GetResourceString(strCaptionId), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    /* 選択しているファイルの数を表示する */
                    UpdateNumSelectFilesLabel();

                    if (SearchFiles_BackgroundWorker.IsBusy == false && GetFileInfo_BackgroundWorker.IsBusy == false)
                    {
                        UpdateEnableButtonCtrlBySelect(true);
                    }
                    UpdateEnableCopyItemsButtonCtrlBySelect(true);
                    UpdateEnableTabCtrlBySelect(true);
                    // On the first selection the placeholder info_TabPage1 is removed. It returns
                    // when the count drops back to 0.
                    if (numSelected == 1)
                    {
                        info_TabControl.Controls.Remove(info_TabPage1);
                    }

                    // 設定画面を作成
                    if (focusedUpdateFileInfo.contInfoTab == null)
                    {
                        // A file's tab is created once and kept. Unticking only removes it from
                        // the control, so any text entered reappears when the file is ticked
                        // again.
                        focusedUpdateFileInfo.contInfoTab = CreateContInfoTab();

                        if (category_ComboBox.Items.Count != 0)
                        {
                            foreach (string categoryName in category_ComboBox.Items)
                            {
                                focusedUpdateFileInfo.contInfoTab.categoryComboBox.Items.Add(categoryName);
                            }
                            focusedUpdateFileInfo.contInfoTab.categoryComboBox.SelectedIndex = 0;
                        }
                    }
                    // The tab title is derived from the file's stream path.
                    ContentsMediaBase.GetTabName(
                        focusedUpdateFileInfo.ContentsComponent.GetStreamFilePath(),
                        ref titleTab);
                    focusedUpdateFileInfo.contInfoTab.Text = titleTab;
                    focusedUpdateFileInfo.contInfoTab.uploadFileInfo = focusedUpdateFileInfo;

                    // 登録先決定
                    nFileIndex = uploadFileInfoList.IndexOf(focusedUpdateFileInfo);
                    // A file not found in the list gets its tab appended at the end. Otherwise the
                    // tab is inserted after the tabs of selected files that come earlier in the
                    // list.
                    if (nFileIndex < 0)
                    {
                        info_TabControl.TabPages.Add(focusedUpdateFileInfo.contInfoTab);
                    }
                    else
                    {
                        j = 0;
                        // This file's own IsSelected is still false here because SetSelected runs
                        // later. For example, with list A,B,C,D, A and C selected and D ticked,
                        // nFileIndex is 3, j counts A and C, and the tab is inserted at 2.
                        for (i = 0; i < nFileIndex; i++)
                        {
                            updateFileInfo = uploadFileInfoList[i] as UploadFileInfo;
                            if (updateFileInfo.ContentsComponent.IsSelected() == true)
                            {
                                j++;
                            }
                        }
                        info_TabControl.TabPages.Insert(j, focusedUpdateFileInfo.contInfoTab);
                    }
                    info_TabControl.SelectedTab = focusedUpdateFileInfo.contInfoTab;
                    // The new selection resets the uploaded and encoded flags, so the file is
                    // encoded and uploaded afresh.
                    focusedUpdateFileInfo.ContentsComponent.SetSelected(true);
                    focusedUpdateFileInfo.ContentsComponent.SetUploaded(false);
                    focusedUpdateFileInfo.ContentsComponent.SetEncoded(false);
                }
            }
            else
            {
                // Not select
                numSelected--;
                // When unticking, the label is updated right after the decrement, before the size
                // is reduced.
                UpdateNumSelectFilesLabel();
                sizeSelected -= m_sizeCurrentFile;
                if (SearchFiles_BackgroundWorker.IsBusy == false && GetFileInfo_BackgroundWorker.IsBusy == false)
                {
                    UpdateEnableButtonCtrlBySelect(true);
                }
                UpdateEnableCopyItemsButtonCtrlBySelect(true);
                UpdateEnableTabCtrlBySelect(true);

                focusedUpdateFileInfo.ContentsComponent.SetSelected(false);

                if (focusedUpdateFileInfo.contInfoTab != null)
                {
                    // The tab is removed without being disposed. When nothing is selected any
                    // more, the placeholder tab is added back.
                    info_TabControl.Controls.Remove(focusedUpdateFileInfo.contInfoTab);
                    if (numSelected == 0)
                    {
                        info_TabControl.Controls.Add(info_TabPage1);
                    }
                }
            }
        }

        // タブ切り替えイベント
        private void info_TabControl_Selected(object sender, TabControlEventArgs e)
        {
            UploadFileInfo          uploadFileInfoExec = null;
            YouTubeContInfoTab      youtubeContInfoTab = null;

            // 選択タブチェック
            if( e.Action != TabControlAction.Selected ) { return; }
            if( e.TabPage == null || e.TabPage.Equals( info_TabPage1 ) ) { return; }
            youtubeContInfoTab = e.TabPage as YouTubeContInfoTab;
            // Selecting a tab moves thumbnail focus to its file, as if its picture had been
            // clicked.
            uploadFileInfoExec = youtubeContInfoTab.uploadFileInfo as UploadFileInfo;

            // タブ選択状態としてフォーカス位置更新
            pictureBox_MouseClick( uploadFileInfoExec.thumbnailView.pictureBox, null );
        }

        #endregion

        #region 共通処理メソッド

        // 検索結果ファイル数の表示
        private void UpdateNumFindFilesLabel()
        {
            // Shows thumbnails made against child items found, for example "3/12".
            numFindFile_Label.Text = string.Format("{0}/{1}",
                    CompositeContents.nNumThumbnails, CompositeContents.GetChildContentsItemCount());
        }

        // 選択対象ファイル数の表示
        private void UpdateNumSelectFilesLabel()
        {
            numSelectedFile_Label.Text = string.Format("{0}", numSelected);
        }

        #endregion

        #region BGW_SearchFiles処理
        /// <summary>
        /// Runs on the search worker thread. The file info worker is started first so that it is
        /// already running while SearchContents fills CompositeContents.
        /// </summary>
        void SearchFiles_BackgroundWorker_DoWork( object sender, DoWorkEventArgs e )
        {
            // SearchContents returns true when the search was cancelled. A cancel request seen
            // after the search returns also counts as cancelled.
            bool SEARCH_CONTENTS_CANCELLED = true;
            BackgroundWorker backgroundWorker = null;

            // GetFileInfo_BackgroundWorkerを先に起動させておく
            Start_GetFileInfo_BackgroundWorker();

            backgroundWorker = sender as BackgroundWorker;

            // 検索開始
            bool         result = DesignationContents.SearchContents(backgroundWorker, CompositeContents);
            if( result == SEARCH_CONTENTS_CANCELLED || backgroundWorker.CancellationPending )
            {
                e.Cancel = true;
            }

            // 検索結果通知
            e.Result = uploadFileInfoList.Count;
            return;
        }
        #endregion
    }
}
