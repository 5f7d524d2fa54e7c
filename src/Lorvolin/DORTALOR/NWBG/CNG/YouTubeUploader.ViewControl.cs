/*
 * Drives the uploader form's controls through each phase of a run: it enables or disables buttons,
 * tabs, account fields and the window's system menu item, starts and cancels the background
 * workers, fills in thumbnails and reports the final result. Most methods share the same form
 * state: uploadFileInfoList (an ArrayList of UploadFileInfo, one per found file), numSelected,
 * focusedUpdateFileInfo, encodeCurrentFileInfo and ErrorCodeList. The order of calls matters.
 * SetThumbnailImage(int) adds a placeholder panel before SetThumbnailImage(int, object) puts the
 * real image into the same list slot, and ShowResult reads the collected error codes before
 * clearing them. The private properties pass straight through to backing members.
 */
namespace Lorvolin.DORTALOR.NWBG.CNG
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;
    using Lorvolin.DORTALOR.NWBG.CNG.YouTubeUpLoaderDialog;
    using Util.Registry;
    using movieep;
    using YTUploader;

    public partial class YouTubeUploader : Form
    {
        private void TEST_DEBUG_PRINT()
        {
            tabProxySettingData stProxyData;
            long remain;
            DateTime now;
            string strUserName;
            string strPassword;

            strUserName = null;
            strPassword = null;

            now = DateTime.Now;
            stProxyData = new tabProxySettingData();

            UserData.GetLoginData(ref strUserName, ref strPassword);
            UserData.GetProxyDataFromApri(ref stProxyData);
            remain = Lorvolin.DORTALOR.NWBG.CNG.CFileOperationUtil.GetRemainDriveSpace(Application.ExecutablePath);
        }

        /// <summary>
        /// Typed as ValueType, so any struct assigned here is boxed; UpdateFocusedContentAndUI
        /// passes it unchanged to TargetContents.GetFileInfo, which must accept whatever struct
        /// type is stored.
        /// </summary>
        private ValueType ThumbnailSize
        {
            get
            {
                ValueType ThumbnailSizeRet;

                ThumbnailSizeRet = this.m_ThumbnailSize;

                return ThumbnailSizeRet;
            }
            set
            {
                this.m_ThumbnailSize = value;
            }
        }

        private int ThumnialMargin
        {
            get
            {
                int ThumnialMarginRet;

                ThumnialMarginRet = this.m_ThumbnailMargin;

                return ThumnialMarginRet;
            }
            set
            {
                this.m_ThumbnailMargin = value;
            }
        }

        private string SearchTarget
        {
            get
            {
                string SearchTargetRet;

                SearchTargetRet = this.m_SearchTarget;

                return SearchTargetRet;
            }
            set
            {
                this.m_SearchTarget = value;
            }
        }

        private CExtAppExcuteCtrl PreViewExcuteCtrl
        {
            get
            {
                CExtAppExcuteCtrl PreViewExcuteCtrlRet;

                PreViewExcuteCtrlRet = this.m_PreViewExcuteCtrl;

                return PreViewExcuteCtrlRet;
            }
            set
            {
                this.m_PreViewExcuteCtrl = value;
            }
        }

        private CExtAppExcuteCtrl SceneEditExcuteCtrl
        {
            get
            {
                CExtAppExcuteCtrl SceneEditExcuteCtrlRet;

                SceneEditExcuteCtrlRet = this.m_SceneEditExcuteCtrl;

                return SceneEditExcuteCtrlRet;
            }
            set
            {
                this.m_SceneEditExcuteCtrl = value;
            }
        }

        private CCameraAccessWrapper CameraAccess
        {
            get
            {
                CCameraAccessWrapper CameraAccessRet;

                CameraAccessRet = this.m_cCameraAccess;

                return CameraAccessRet;
            }
            set
            {
                this.m_cCameraAccess = value;
            }
        }

        private CCompositeContents CompositeContents
        {
            get
            {
                CCompositeContents CompositeContentsRet;

                CompositeContentsRet = this.m_CompositeContents;

                return CompositeContentsRet;
            }
            set
            {
                this.m_CompositeContents = value;
            }
        }
        
        /// <summary>
        /// Wraps the member ContentsMediaBase, which other methods here also read directly, for
        /// example CancelYouTubeUploader and SetThumbnailImage, so the property and the member must
        /// keep referring to the same object.
        /// </summary>
        private CContentsMediaBase ContentsMedia
        {
            get
            {
                CContentsMediaBase ContentsMediaBaseRet;

                ContentsMediaBaseRet = ContentsMediaBase;

                return ContentsMediaBaseRet;
            }
            set
            {
                ContentsMediaBase = value;
            }
        }

        private CDesignationContentsBase DesignationContents
        {
            get
            {
                CDesignationContentsBase DesignationContentsBaseRet;

                DesignationContentsBaseRet = DesignationContentsBase;

                return DesignationContentsBaseRet;
            }
            set
            {
                DesignationContentsBase = value;
            }
        }
        
        /// <summary>
        /// The property YouTubeAccess and its backing member YoutubeAccess differ only in the case
        /// of one letter, so renaming either one needs care not to merge or swap them.
        /// </summary>
        private CYouTubeAccessCtrlUtil YouTubeAccess
        {
            get
            {
                CYouTubeAccessCtrlUtil YoutubeAccessRet;

                YoutubeAccessRet = YoutubeAccess;

                return YoutubeAccessRet;
            }
            set
            {
                YoutubeAccess = value;
            }
        }
        
        /// <summary>
        /// As with YouTubeAccess, the property Mpeg2Encode and its backing member MPEG2Encode
        /// differ only in letter case.
        /// </summary>
        private CMPEG2EncodeCtrlUtil Mpeg2Encode
        {
            get
            {
                CMPEG2EncodeCtrlUtil MPEG2EncodeRet;

                MPEG2EncodeRet = MPEG2Encode;

                return MPEG2EncodeRet;
            }
            set
            {
                MPEG2Encode = value;
            }
        }
        
        private Util.Resource.CResourceReader ResourceReader
        {
            get
            {
                Util.Resource.CResourceReader ResourceReaderRet;

                ResourceReaderRet = this.m_ResourceReader;

                return ResourceReaderRet;
            }
            set
            {
                this.m_ResourceReader = value;
            }
        }

        private CUserData UserData
        {
            get
            {
                CUserData UserDataRet;

                UserDataRet = this.m_UserData;

                return UserDataRet;
            }
            set
            {
                this.m_UserData = value;
            }
        }

        private ErrorCodeManager ErrorCodeList
        {
            get
            {
                ErrorCodeManager ErrorCodeListRet;

                ErrorCodeListRet = this.m_ErrorCodeList;

                return ErrorCodeListRet;
            }
            set
            {
                this.m_ErrorCodeList = value;
            }
        }

        private bool encodeFilesCompleted
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool bRet;

                bRet = this.bEncodeFilesCompleted;

                return bRet;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.bEncodeFilesCompleted = value;
            }
        }

        private bool uploadFilesCompleted
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool bRet;

                bRet = this.bUploadFilesCompleted;

                return bRet;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.bUploadFilesCompleted = value;
            }
        }
        
        private PatentConfirmationDlg PatentConfirmationDialog
        {
            get
            {
                PatentConfirmationDlg PatentConfirmationDialogRet;

                PatentConfirmationDialogRet = this.m_PatentConfirmationDlg;
                
                return PatentConfirmationDialogRet;
            }
            set
            {
                this.m_PatentConfirmationDlg = value;
            }
        }

        
        private NetWorkSettingDlg NetWorkSettingDialog
        {
            get
            {
                NetWorkSettingDlg NetWorkSettingDialogRet;

                NetWorkSettingDialogRet = this.m_NetWorkSettingDlg;

                return NetWorkSettingDialogRet;
            }
            set
            {
                this.m_NetWorkSettingDlg = value;
            }
        }

        
        private CProgressDialog ProgressDialog
        {
            get
            {
                CProgressDialog ProgressDialogRet;

                ProgressDialogRet = this.m_ProgressDialog;

                return ProgressDialogRet;
            }
            set
            {
                this.m_ProgressDialog = value;
            }
        }

        private WaitForSearchingDlg WaitForSearchingDialog
        {
            get
            {
                WaitForSearchingDlg WaitForSearchingDialogRet;

                WaitForSearchingDialogRet = this.m_WaitForSearchingDialog;

                return WaitForSearchingDialogRet;
            }
            set
            {
                this.m_WaitForSearchingDialog = value;
            }
        }

        private System.Collections.ArrayList uploadFileInfoList
        { 
            get 
            {
                System.Collections.ArrayList UploadFileInfoListRet;

                UploadFileInfoListRet = this.m_UploadFileInfoList;

                return UploadFileInfoListRet;
            } 
            set
            {
                this.m_UploadFileInfoList = value;
            } 
        }

        /// <summary>
        /// Returns false only when the file currently being encoded has the given upload path. With
        /// no current encode, every path is allowed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool IsPossibleToUpload(string strUploadFileName)
        {
            bool bRet;

            // No encode is running, so nothing can clash with the requested file.
            if (encodeCurrentFileInfo == null)
            {
                bRet = true;
            }
            else if (String.Compare(encodeCurrentFileInfo.GetUploadFilePath(), strUploadFileName) == 0)
            {
                // String.Compare here is case-sensitive and culture-aware, so "A.mp4" and "a.mp4"
                // count as different files and the upload is allowed. Two null paths compare equal
                // and block the upload.
                bRet = false;
            }
            else
            {
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// Opens the progress dialog modeless and owned by this form. The return value tells
        /// callers whether this call opened it (true) or it was already showing (false).
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool Show_ProgressDialog()
        {
            bool bRet;

            // Guards against showing a form that is already visible, so calling this twice in one
            // phase just returns false.
            if (ProgressDialog.Visible == false)
            {
                ProgressDialog.Show(this);
                bRet = true;
            }
            else
            {
                bRet = false;
            }

            return bRet;
        }

        private void UpdateEnableCancelButtonCtrl([MarshalAs(UnmanagedType.U1)] bool bEnable)
        {
            this.cancel_Button.Enabled = bEnable;
        }

        /// <summary>
        /// The scene edit button can only be enabled while an item has focus. With no focused item,
        /// a request to enable still leaves it disabled.
        /// </summary>
        private void UpdateEnableSceneEditButtonCtrlByFocus([MarshalAs(UnmanagedType.U1)] bool bEnable)
        {
            if (focusedUpdateFileInfo != null)
            {
                this.sceneEdit_Button.Enabled = bEnable;
            }
            else
            {
                this.sceneEdit_Button.Enabled = false;
            }
        }

        private void UpdateEnableYouTubeAccountEditCtrl([MarshalAs(UnmanagedType.U1)] bool bEnable)
        {
            this.userName_TextBox.Enabled = bEnable;
            this.password_MaskedTextBox.Enabled = bEnable;
        }

        /// <summary>
        /// An enable request is downgraded to disable when nothing is selected, and focus moves to
        /// the tab control only if it really ends up enabled.
        /// </summary>
        private void UpdateEnableTabCtrlBySelect([MarshalAs(UnmanagedType.U1)] bool bEnable)
        {
            if (bEnable == true)
            {
                // For example, with numSelected 0 and bEnable true, the tab control is disabled
                // and SetFocusTabCtrl is not called.
                if (numSelected == 0)
                {
                    bEnable = false;
                }
            }
            this.info_TabControl.Enabled = bEnable;
            if (bEnable == true)
            {
                SetFocusTabCtrl();
            }
        }

        private void UpdateEnableUploadButtonCtrlBySelect([MarshalAs(UnmanagedType.U1)] bool bEnable)
        {
            if (bEnable == true)
            {
                if (numSelected == 0)
                {
                    bEnable = false;
                }
            }
            this.upload_Button.Enabled = bEnable;
        }

        private void UpdateEnableCopyItemsButtonCtrlBySelect([MarshalAs(UnmanagedType.U1)] bool bEnable)
        {
            if (bEnable == true)
            {
                // Copying items needs at least two selected entries: numSelected 1 disables the
                // button, numSelected 2 enables it.
                if (numSelected <= 1)
                {
                    bEnable = false;

                }
            }
            this.itemCopy_Button.Enabled = bEnable;
        }

        /// <summary>
        /// Each sub-method applies its own selection threshold, so a single enable request with
        /// numSelected 1 leaves the tab control and the upload button enabled but the copy button
        /// disabled.
        /// </summary>
        private void UpdateEnableButtonCtrlBySelect([MarshalAs(UnmanagedType.U1)] bool bEnable)
        {
            UpdateEnableTabCtrlBySelect(bEnable);
            UpdateEnableUploadButtonCtrlBySelect(bEnable);
            UpdateEnableCopyItemsButtonCtrlBySelect(bEnable);
        }

        private void UpdateEnableNetworkStteingButtonCtrl([MarshalAs(UnmanagedType.U1)] bool bEnable)
        {
            this.network_Button.Enabled = bEnable;
        }

        /// <summary>
        /// Changes the enabled state of one item in the window's system menu. The two branches
        /// differ only in the last argument: 1 when bEnable is false and 0 when it is true.
        /// </summary>
        private void UpdateEnableSystemCloseButtonCtrl([MarshalAs(UnmanagedType.U1)] bool bEnable)
        {
            if (bEnable == false)
            {
                IntPtr hWnd;

                hWnd = this.Handle;
                // Reading this.Handle makes sure a window handle exists, and GetSystemMenu is
                // given that handle as an int together with 0.
                Lorvolin.DORTALOR.NWBG.CNG.Module1.EnableMenuItem(
                    Lorvolin.DORTALOR.NWBG.CNG.Module1.GetSystemMenu(hWnd.ToInt32(), 0),
                    61536u,
                    1u);
            }
            else
            {
                IntPtr hWnd;

                hWnd = this.Handle;
                Lorvolin.DORTALOR.NWBG.CNG.Module1.EnableMenuItem(
                    Lorvolin.DORTALOR.NWBG.CNG.Module1.GetSystemMenu(hWnd.ToInt32(), 0),
                    61536u,
                    0u);
            }
        }

        /// <summary>
        /// Covers the network, cancel, scene edit, account and selection-dependent controls. It
        /// leaves the system menu item alone, which is set separately through
        /// UpdateEnableSystemCloseButtonCtrl.
        /// </summary>
        private void SetEnableAllButtonCtrl([MarshalAs(UnmanagedType.U1)] bool bEnable)
        {
            UpdateEnableNetworkStteingButtonCtrl(bEnable);
            UpdateEnableCancelButtonCtrl(bEnable);
            UpdateEnableSceneEditButtonCtrlByFocus(bEnable);
            UpdateEnableYouTubeAccountEditCtrl(bEnable);
            UpdateEnableButtonCtrlBySelect(bEnable);
        }

        private void SetEnableThumbnailView(ThumbnailView thumbnailView, [MarshalAs(UnmanagedType.U1)] bool bEnable)
        {
            thumbnailView.checkBox.Enabled = bEnable;
            thumbnailView.pictureBox.Enabled = bEnable;
        }

        /// <summary>
        /// False blanks both the count label and its caption. True refreshes the count through
        /// UpdateNumFindFilesLabel and reloads the caption from resources.
        /// </summary>
        private void SetVisibleFindFilesLabelCtrl([MarshalAs(UnmanagedType.U1)] bool bEnable)
        {
            string strText;
            // Formatting an empty string with no arguments gives an empty string, so both labels
            // end up blank.
            if (bEnable == false)
            {
                strText = "";
                object[] paramNumFindFile = new object[] { };
                this.numFindFile_Label.Text = String.Format(strText, paramNumFindFile);
                object[] paramFindFile = new object[] { };
                this.findFile_label.Text = String.Format(strText, paramFindFile);
            }
            else
            {
                UpdateNumFindFilesLabel();
                findFile_label.Text = GetResourceString(
                    "STRING_LABEL_DISPLAY_FILE_NUM_ID");
            }
        }

        private void SetFocusTabCtrl()
        {
            this.info_TabControl.Focus();
        }

        /// <summary>
        /// A network error moves focus to the network settings button. Otherwise the user name box
        /// gets focus only when CameraAccess is set; if it is null, focus stays where it was.
        /// </summary>
        private void SetFocusDefaultCtrl([MarshalAs(UnmanagedType.U1)] bool bNetworkError)
        {
            if (bNetworkError == false)
            {
                if (CameraAccess != null)
                {
                    userName_TextBox.Focus();
                }
            }
            else
            {
                network_Button.Focus();
            }
        }
        
        /// <summary>
        /// Stops each running background worker in a fixed order and waits for each one to finish
        /// before moving on to the next, except the file operation worker, which is asked to stop
        /// but not waited for.
        /// </summary>
        private void CancelYouTubeUploader()
        {
            OperationEventDelegate OperationEventDelegateProcess;
            // Cancel and the system menu item are disabled first, so the user cannot start a
            // second cancel or close the window while the wait loops below are running.
            UpdateEnableCancelButtonCtrl(false);
            UpdateEnableSystemCloseButtonCtrl(false);

            // CancelAsync only sets a flag the worker has to check, and it throws if the worker
            // does not support cancellation. IsBusy stays true until RunWorkerCompleted has run on
            // this UI thread.
            if (GetFileInfo_BackgroundWorker.IsBusy == true)
            {
                GetFileInfo_BackgroundWorker.CancelAsync();
                // Application.DoEvents lets the completion event reach the UI thread, so IsBusy
                // can turn false. Without it this loop would never end. The 100 ms sleep keeps the
                // loop from spinning too fast.
                while (GetFileInfo_BackgroundWorker.IsBusy == true)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
            }
            if (SearchFiles_BackgroundWorker.IsBusy == true)
            {
                SearchFiles_BackgroundWorker.CancelAsync();
                while (SearchFiles_BackgroundWorker.IsBusy == true)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
            }
            if (Upload_BackgroundWorker.IsBusy == true)
            {
                Upload_BackgroundWorker.CancelAsync();
                while (Upload_BackgroundWorker.IsBusy == true)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
            }
            if (Encode_BackgroundWorker.IsBusy == true)
            {
                Encode_BackgroundWorker.CancelAsync();
                while (Encode_BackgroundWorker.IsBusy == true)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
            }
            // This worker is not cancelled through CancelAsync. Instead,
            // ContentsMediaBase.StopProcess is called with USER_CANCEL, and the method returns
            // without waiting for the worker to end.
            if (FileOperation_BackgroundWorker.IsBusy == true)
            {
                OperationEventDelegateProcess = new OperationEventDelegate(ContentsMediaBase.StopProcess);
                OperationEventDelegateProcess(OPERATION_TYPE.USER_CANCEL);
            }
        }

        /// <summary>
        /// Starts the worker only when it is idle, because RunWorkerAsync throws
        /// InvalidOperationException on a busy worker. False means a run was already in progress
        /// and nothing new was started. The four Start_ methods below follow the same pattern.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool Start_SearchFiles_BackgroundWorker()
        {
            bool bRet;

            if (SearchFiles_BackgroundWorker.IsBusy == false)
            {
                SearchFiles_BackgroundWorker.RunWorkerAsync();
                bRet = true;
            }
            else
            {
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// Same idle check as Start_SearchFiles_BackgroundWorker; false means a file-info run is
        /// already going.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool Start_GetFileInfo_BackgroundWorker()
        {
            bool bRet;

            if (GetFileInfo_BackgroundWorker.IsBusy == false)
            {
                GetFileInfo_BackgroundWorker.RunWorkerAsync();
                bRet = true;
            }
            else
            {
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// Same idle check; false means an encode run is already going.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool Start_Encode_BackgroundWorker()
        {
            bool bRet;

            if (Encode_BackgroundWorker.IsBusy == false)
            {
                Encode_BackgroundWorker.RunWorkerAsync();
                bRet = true;
            }
            else
            {
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// Same idle check; false means an upload run is already going.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool Start_Upload_BackgroundWorker()
        {
            bool bRet;

            if (Upload_BackgroundWorker.IsBusy == false)
            {
                Upload_BackgroundWorker.RunWorkerAsync();
                bRet = true;
            }
            else
            {
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// Same idle check; false means a file operation is already going.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool Start_FileOperation_BackgroundWorker()
        {
            bool bRet;

            if (FileOperation_BackgroundWorker.IsBusy == false)
            {
                FileOperation_BackgroundWorker.RunWorkerAsync();
                bRet = true;
            }
            else
            {
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// The size is Minutes × 60 × 375000, truncated to int. For example, 2.0 minutes gives 2 ×
        /// 60 × 375000 = 45,000,000. The result only fits in an int up to about 95.4 minutes
        /// (2,147,483,647 / 22,500,000).
        /// </summary>
        private unsafe void CalcMpeg2FileSize(int* fileSize, double Minutes)
        {
            *fileSize = (int)(Minutes * 60 * 375000);
        }

        /// <summary>
        /// Shows one message box chosen from the highest-priority error code collected during the
        /// run, then clears the collected codes.
        /// </summary>
        private void ShowResult([MarshalAs(UnmanagedType.U1)] bool bCancelled)
        {
            IEnumerator enumListObject;
            ArrayList failedArray = null;
            UploadFileInfo uploadFileInfo;
            IEnumerator enumListObjectAll = null;
            IDisposable disposeEnum, disposeEnumAll;
            object theObject = null;
            object anObject = null;
            uploadFileInfo = null;
            string strTopErrorCode;

            UploadFileInfo UploadFileInfoFinal = null;
            strTopErrorCode = null;
            // The first pass gathers every item whose encode or upload failed into failedArray.
            failedArray = new ArrayList();

            enumListObjectAll = uploadFileInfoList.GetEnumerator();
            try
            {
                while (enumListObjectAll.MoveNext())
                {
                    theObject = enumListObjectAll.Current;
                    uploadFileInfo = theObject as UploadFileInfo;
                    // An item is kept if either its encode or its upload failed.
                    if ((uploadFileInfo.ContentsComponent.IsEncodedError() == true) ||
                        (uploadFileInfo.ContentsComponent.IsUploadedError() == true))
                    {
                        failedArray.Add(uploadFileInfo);
                    }
                }
            }
            finally
            {
                // These finally blocks do what foreach does: they dispose the enumerator if it
                // implements IDisposable.
                disposeEnumAll = enumListObjectAll as IDisposable;
                if (disposeEnumAll != null)
                {
                    disposeEnumAll.Dispose();
                }
            }

            enumListObject = failedArray.GetEnumerator();
            try
            {
                while (enumListObject.MoveNext())
                {
                    anObject = enumListObject.Current;
                    UploadFileInfoFinal = anObject as UploadFileInfo;
                }
            }
            finally
            {
                disposeEnum = enumListObject as IDisposable;
                if (disposeEnum != null)
                {
                    disposeEnum.Dispose();
                }
            }

            strTopErrorCode = Enum.Format(typeof(enumERR_RESULT_CODE),
                this.ErrorCodeList.GetTopPriorityErrorCode(), "d");

            // Only the top-priority code decides the message. Success gets an Information icon,
            // and each listed failure gets its own resource text with a Warning icon.
            enumERR_RESULT_CODE topErrorCode = ErrorCodeList.GetTopPriorityErrorCode();
            switch (topErrorCode)
            {
                case enumERR_RESULT_CODE.ERR_RESULT_SUCCESS:
                    MessageBox.Show(this, GetResourceString("STRING_MESSAGE_UPLOAD_SUCCESS_ID"),
                        GetResourceString("STRING_MESSAGE_UPLOAD_CAPTION_ID"), MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    break;
                case enumERR_RESULT_CODE.ERR_RESULT_ERROR_LOGIN:
                    MessageBox.Show(this, GetResourceString("STRING_MESSAGE_UPLOAD_ERROR_LOGIN_ID"),
                        GetResourceString("STRING_MESSAGE_UPLOAD_CAPTION_ID"), MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    break;
                case enumERR_RESULT_CODE.ERR_RESULT_ERROR_USER_CANCEL:
                    MessageBox.Show(this, GetResourceString("STRING_MESSAGE_UPLOAD_ERROR_USER_CANCEL_ID"),
                        GetResourceString("STRING_MESSAGE_UPLOAD_CAPTION_ID"), MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    break;
                case enumERR_RESULT_CODE.ERR_RESULT_ERROR_BATTERY_LOW_CANCEL:
                    MessageBox.Show(this, GetResourceString("STRING_MESSAGE_UPLOAD_ERROR_BATTERY_LOW_CANCEL_ID"),
                        GetResourceString("STRING_MESSAGE_UPLOAD_CAPTION_ID"), MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    break;
                case enumERR_RESULT_CODE.ERR_RESULT_ERROR_POWER_NOT_AC_CANCEL:
                    MessageBox.Show(this, GetResourceString("STRING_MESSAGE_UPLOAD_ERROR_POWER_NOT_AC_CANCEL_ID"),
                        GetResourceString("STRING_MESSAGE_UPLOAD_CAPTION_ID"), MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    break;
                case enumERR_RESULT_CODE.ERR_RESULT_ERROR_COPY_ERROR_CANCEL:
                    MessageBox.Show(this, GetResourceString("STRING_MESSAGE_UPLOAD_ERROR_COPY_ERROR_CANCEL_ID"),
                        GetResourceString("STRING_MESSAGE_UPLOAD_CAPTION_ID"), MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    break;
                // Any code not listed above falls back to the generic error message, so new codes
                // still produce a dialog.
                default:
                    MessageBox.Show(this, GetResourceString("STRING_MESSAGE_UPLOAD_ERROR_OTHER_ID"),
                        GetResourceString("STRING_MESSAGE_UPLOAD_CAPTION_ID"), MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    break;
            }
            // Clearing here means the next run starts with no error codes left over from this one,
            // so its result is judged only on its own failures.
            ErrorCodeList.ClearAllErrorCode();
        }

        /// <summary>
        /// Resets every listed item so it looks as if it had never been encoded or uploaded: the
        /// thumbnail is enabled again, the four status flags are cleared, and the file paths are
        /// rebuilt.
        /// </summary>
        private void SetInitView()
        {
            IEnumerator enumListObject;
            IDisposable disposeEnum;
            object theObject = null;
            UploadFileInfo tempUpLoadFileInfo;

            tempUpLoadFileInfo = null;
            enumListObject = uploadFileInfoList.GetEnumerator();

            try
            {
                while (enumListObject.MoveNext())
                {
                    theObject = enumListObject.Current;
                    tempUpLoadFileInfo = theObject as UploadFileInfo;

                    // Re-enables thumbnails that may have been disabled during an earlier phase,
                    // so the user can change the selection again.
                    SetEnableThumbnailView(tempUpLoadFileInfo.thumbnailView, true);
                    tempUpLoadFileInfo.ContentsComponent.SetUploaded(false);
                    tempUpLoadFileInfo.ContentsComponent.SetEncoded(false);
                    tempUpLoadFileInfo.ContentsComponent.SetEncodedError(false);
                    tempUpLoadFileInfo.ContentsComponent.SetUploadedError(false);

                    // The encode path is worked out again from the item's stream path by
                    // TargetContents.GetEncodeFileName, rather than kept from the earlier value.
                    tempUpLoadFileInfo.ContentsComponent.
                        SetEncodeFilePath(
                            DesignationContentsBase.TargetContents.GetEncodeFileName
                                (tempUpLoadFileInfo.ContentsComponent.GetStreamFilePath()));
                    // The upload and cont paths are set to empty strings, which are only filled in
                    // again by later processing.
                    tempUpLoadFileInfo.ContentsComponent.SetUploadFilePath("");
                    tempUpLoadFileInfo.ContentsComponent.SetContFilePath("");
                }
            }
            finally
            {
                disposeEnum = enumListObject as IDisposable;
                if (disposeEnum != null)
                {
                    disposeEnum.Dispose();
                }
            }
        }

        /// <summary>
        /// Enabling also switches TopMost off; disabling leaves TopMost as it is.
        /// </summary>
        private void SetEnableMainFormView([MarshalAs(UnmanagedType.U1)] bool bEnable)
        {
            this.Enabled = bEnable;

            if (bEnable == true)
            {
                TopMost = false;
            }
        }

        /// <summary>
        /// Puts a loaded thumbnail into the list entry at nNumThumbnails − 1, so the count is
        /// 1-based: 1 updates the first item.
        /// </summary>
        private void SetThumbnailImage(int nNumThumbnails, object UserState)
        {
            UploadFileInfo tempUpLoadFileInfo = null;
            Image thumbnailImage = null;

            try
            {
                // An index outside the list throws and is swallowed by the catch below. For
                // example, nNumThumbnails 0 gives index −1 and leaves every thumbnail as it was.
                tempUpLoadFileInfo =
                        uploadFileInfoList[nNumThumbnails - 1] as UploadFileInfo;

                // A null UserState means loading failed, so the resource's failure image is shown.
                // A UserState that is not an Image gives a null image through the as cast.
                if (UserState == null)
                {
                    thumbnailImage = ResourceReader.GetFailThumbnailImage();
                }
                else
                {
                    // The image arrives as a boxed progress state, so it is cast back to Image
                    // here.
                    thumbnailImage = UserState as Image;
                }

                if (tempUpLoadFileInfo != null)
                {
                    tempUpLoadFileInfo.thumbnailView.pictureBox.Image = thumbnailImage;
                }

                // During a network error the view stays disabled and its checkbox is left alone.
                if (YouTubeAccess.GetNetworkError() == false)
                {
                    SetEnableThumbnailView(tempUpLoadFileInfo.thumbnailView, true);
                    if (ContentsMediaBase.IsDefaultCheckedThumbnailCheckBox() == true)
                    {
                        // Auto-check only happens while fewer than 10 items are selected and a
                        // real image was loaded. For example, with numSelected 9 the box is
                        // checked; with 10 it is not.
                        if ((numSelected < 10) &&
                            (UserState != null))
                        {
                            tempUpLoadFileInfo.thumbnailView.checkBox.Checked = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
                /*nothing*/
            }
        }

        /// <summary>
        /// Creates the visible slot for a newly found file. Its panel is added to the flow layout
        /// and shown disabled with a search placeholder until the other overload sets the real
        /// image.
        /// </summary>
        private void SetThumbnailImage(int nNumFindFiles)
        {
            UploadFileInfo tempUpLoadFileInfo = null;
            Image dummyImage = null;
            Image.GetThumbnailImageAbort dummyCallBack = null;
            Image tmpPict = null;

            dummyImage = null;
            dummyCallBack = null;
            tmpPict = null;

            // nNumFindFiles is 1-based, like nNumThumbnails. Unlike the other overload, nothing
            // here catches an out-of-range index.
            tempUpLoadFileInfo =
                uploadFileInfoList[nNumFindFiles - 1] as UploadFileInfo;
            // The panel is added in call order, so the layout order follows the order in which
            // files are reported.
            thumbnail_FlowLayoutPanel.Controls.Add(tempUpLoadFileInfo.thumbnailView.panel);

            dummyImage = ResourceReader.GetSearchImage();
            dummyCallBack = new Image.GetThumbnailImageAbort(DelegateGetThumbnailImageAbort);
            // Scales the placeholder down to a 120 × 90 thumbnail. The abort callback is passed
            // only because GetThumbnailImage requires one.
            tmpPict = dummyImage.GetThumbnailImage(
                120, 90,
                dummyCallBack,
                IntPtr.Zero);
            tempUpLoadFileInfo.thumbnailView.pictureBox.Image = tmpPict;
            // The slot stays disabled so it cannot be checked before its real thumbnail arrives.
            SetEnableThumbnailView(tempUpLoadFileInfo.thumbnailView, false);
        }

        private void SetFormTitle(string strTitleName)
        {
            this.Text = strTitleName;
        }

        /// <summary>
        /// Swaps the component behind the focused item for a new one while keeping the user's
        /// selection and encode choice. focusedUpdateFileInfo must not be null when this is called.
        /// </summary>
        private void UpdateFocusedContentAndUI(CContentsComponent ContentsComponentNewCont)
        {
            bool tmpNeededEncode;
            bool tmpbSelected;
            Image tmpThumbnailImage = null;
            object[] args;

            // These flags are read from the old component before it is replaced, because
            // afterwards they can no longer be reached through focusedUpdateFileInfo.
            tmpbSelected = focusedUpdateFileInfo.ContentsComponent.IsSelected();
            tmpNeededEncode = focusedUpdateFileInfo.ContentsComponent.IsNeededEncode();

            focusedUpdateFileInfo.ContentsComponent = ContentsComponentNewCont;

            // GetFileInfo loads the new component's details and fills tmpThumbnailImage through
            // ref at ThumbnailSize.
            DesignationContentsBase.TargetContents.GetFileInfo(ContentsComponentNewCont,
                ThumbnailSize, ref tmpThumbnailImage);

            focusedUpdateFileInfo.thumbnailView.pictureBox.Image = tmpThumbnailImage;
            // Copies the saved flags onto the new component, so replacing it does not undo the
            // user's choices.
            ContentsComponentNewCont.SetSelected(tmpbSelected);
            ContentsComponentNewCont.SetNeededEncode(tmpNeededEncode);

            args = new object[] { focusedUpdateFileInfo.ContentsComponent };
            // Invoke runs UpdateFileInfo on the thread that owns the form and blocks until it
            // returns, so this method can be called from a worker thread.
            this.Invoke(
                new UpdateFocusedContentDelegate(this.UpdateFileInfo), args);

            return;
        }

        /// <summary>
        /// Builds a content info tab that reuses the form's existing labels, text boxes, combo box,
        /// radio buttons and layout panels instead of creating new ones. The caller has to place
        /// the returned tab, because it is not added to any container here.
        /// </summary>
        private YouTubeContInfoTab CreateContInfoTab()
        {
            YouTubeContInfoTab YoutubeContInfoTabRet = null;
            YouTubeContInfoTab YouTubeContInfoTabLoc;

            YouTubeContInfoTabLoc = new YouTubeContInfoTab();

            // Each Init call hands an existing form control to the tab, so edits made through the
            // tab act on those same controls.
            YouTubeContInfoTabLoc.InitTitleLabel(title_Label);
            YouTubeContInfoTabLoc.InitTitleTextBox(title_TextBox);
            YouTubeContInfoTabLoc.InitDescriptionLabel(description_Label);
            YouTubeContInfoTabLoc.InitDescriptionTextBox(description_TextBox);
            YouTubeContInfoTabLoc.InitCategoryComboBox(category_ComboBox);
            YouTubeContInfoTabLoc.InitCategoryLabel(category_Label);
            YouTubeContInfoTabLoc.InitTagsLabel(tags_Label);
            YouTubeContInfoTabLoc.InitTagsTextBox(tags_TextBox);
            YouTubeContInfoTabLoc.InitPrivateRadioButton(private_RadioButton);
            YouTubeContInfoTabLoc.InitPublicRadioButton(public_RadioButton);
            YouTubeContInfoTabLoc.InitTableLayoutPanel(this.tableLayoutPanel11, this.tableLayoutPanel7);

            // Position, padding and size are copied from info_TabPage1, so the new tab occupies
            // the same area as that page.
            YouTubeContInfoTabLoc.Location = info_TabPage1.Location;
            YouTubeContInfoTabLoc.Padding = info_TabPage1.Padding;
            YouTubeContInfoTabLoc.Size = info_TabPage1.Size;

            YoutubeContInfoTabRet = YouTubeContInfoTabLoc;

            return YoutubeContInfoTabRet;
        }
    }
}
