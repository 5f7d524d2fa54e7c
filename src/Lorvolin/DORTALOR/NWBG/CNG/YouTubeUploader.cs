/*
 * Declares the fields and lifecycle of a Windows Forms window for uploading video files. It holds
 * controls for title, description, category, tags, privacy, account credentials and a thumbnail
 * strip, plus background workers for searching, reading file info, encoding, uploading and file
 * operations. The constructor checks the launch arguments, builds the controls and the encode
 * worker, takes the last segment of the application's registry path and passes it with the parsed
 * arguments to InitInstance, then loads text resources. If any step throws, the finally block
 * disposes the form and the exception still reaches the caller. Dispose removes temporary files,
 * then releases each owned helper, the mutex and the component container.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using Lorvolin.DORTALOR.NWBG.CNG.YouTubeUpLoaderDialog;
using Util.Resource;
using Util.Registry;
using movieep;
using YTUploader;

namespace Lorvolin.DORTALOR.NWBG.CNG
{
    public partial class YouTubeUploader : Form
    {
        #region === コントロール ===

        private System.Windows.Forms.Label title_Label;
        private System.Windows.Forms.Label description_Label;
        private System.Windows.Forms.Label category_Label;
        private System.Windows.Forms.Label tags_Label;
        private System.Windows.Forms.RadioButton private_RadioButton;
        private System.Windows.Forms.TextBox title_TextBox;
        private System.Windows.Forms.TextBox description_TextBox;
        private System.Windows.Forms.ComboBox category_ComboBox;
        private System.Windows.Forms.TextBox tags_TextBox;
        private System.Windows.Forms.TabControl info_TabControl;
        private System.Windows.Forms.TabPage info_TabPage1;
        private System.Windows.Forms.TableLayoutPanel base_TableLayoutPanel;
        private System.Windows.Forms.Button cancel_Button;
        private System.Windows.Forms.Button upload_Button;
        private System.Windows.Forms.Button sceneEdit_Button;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.GroupBox fileInfo_GroupBox;
        private System.Windows.Forms.Label fileSize_Label;
        private System.Windows.Forms.Label duration_Label;
        private System.Windows.Forms.Label recorded_Label;
        private System.Windows.Forms.FlowLayoutPanel thumbnail_FlowLayoutPanel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label findFile_label;
        /// <summary>
        /// The background-worker fields declared here are WinForms components, while the encode
        /// worker is a separate ExBackgroundWorker field created in the constructor.
        /// </summary>
        private System.ComponentModel.BackgroundWorker SearchFiles_BackgroundWorker;
        private System.ComponentModel.BackgroundWorker GetFileInfo_BackgroundWorker;
        private System.Windows.Forms.Label numSelectedFile_Label;
        private System.Windows.Forms.Label numFindFile_Label;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Button network_Button;
        private System.Windows.Forms.MaskedTextBox password_MaskedTextBox;
        private System.Windows.Forms.Label password_Label;
        private System.Windows.Forms.Button itemCopy_Button;
        private System.Windows.Forms.Label youserName_Label;
        private System.Windows.Forms.TextBox userName_TextBox;
        private System.ComponentModel.BackgroundWorker Upload_BackgroundWorker;
        private System.ComponentModel.BackgroundWorker FileOperation_BackgroundWorker;
        private System.ComponentModel.BackgroundWorker BatteryCheck_BackgroundWorker;
        private System.Windows.Forms.Label recorded_Value_Label;
        private System.Windows.Forms.Label fileSize_Value_Label;
        private System.Windows.Forms.Label duration_Value_Label;
        private System.Windows.Forms.RadioButton public_RadioButton;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
        private System.ComponentModel.BackgroundWorker ExtApp_BackgroundWorker;
        private System.Windows.Forms.RadioButton nomal_RadioButton;
        private System.Windows.Forms.RadioButton high_RadioButton;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        /// <summary>
        /// Designer container for components; Dispose releases it after all the other helpers it
        /// owns.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region === フィールド ===

        /// <summary>
        /// Typed as ValueType, so the Size assigned to it is boxed and has to be unboxed to a Size
        /// before its width and height can be read.
        /// </summary>
        ValueType m_ThumbnailSize;

        private int m_ThumbnailMargin;

        /// <summary>
        /// 編集ボタンを表示するか
        /// </summary>
        private bool showSceneEditButton;

        /// <summary>
        /// プレビューを有効にしている
        /// </summary>
        private bool bEnablePreview;   

        /// <summary>
        /// ハイビジョンエリアを有効にしている
        /// </summary>
        private bool showHdArea;

        private bool bEncodeFilesCompleted;

        private bool bUploadFilesCompleted;

        /// <summary>
        /// Built by hand in the constructor with progress reporting and cancellation turned on and
        /// its three event handlers attached, so Dispose must release it itself.
        /// </summary>
        private ExBackgroundWorker Encode_BackgroundWorker;

        private string m_SearchTarget;

        /// <summary>
        /// 多重起動防止用
        /// </summary>
        Mutex m_Mutex;

        /// <summary>
        /// 現在選択中のファイル数
        /// </summary>
        int numSelected;

        /// <summary>
        /// 現在選択中のファイル容量の合計値
        /// </summary>
        long sizeSelected;

        /// <summary>
        /// Webリブ用AsyncResultの処理を行っているファイルの容量
        /// </summary>
        long m_sizeCurrentFile;


        int m_bAutoEdit;
        UploadFileInfo focusedUpdateFileInfo;

        #region 通信関連クラス

        CContentsMediaBase ContentsMediaBase;
        CDesignationContentsBase DesignationContentsBase;

        CYouTubeAccessCtrlUtil YoutubeAccess;
        CMPEG2EncodeCtrlUtil MPEG2Encode;

        CCompositeContents m_CompositeContents;

        CExtAppExcuteCtrl m_SceneEditExcuteCtrl;
        CExtAppExcuteCtrl m_PreViewExcuteCtrl;
        #endregion

        #region ダイアログ類

        /// <summary>
        /// ファイル解析中ダイアログ
        /// </summary>
        WaitForSearchingDlg m_WaitForSearchingDialog;


        /// <summary>
        /// 進捗ダイアログ
        /// </summary>
        private CProgressDialog m_ProgressDialog;


        /// <summary>
        /// ネットワーク設定ダイアログ
        /// </summary>
        private NetWorkSettingDlg m_NetWorkSettingDlg;

        /// <summary>
        /// 動画同梱時CM画像確認ダイアログ
        /// </summary>
        PatentConfirmationDlg m_PatentConfirmationDlg;

        #endregion

        CCameraAccessWrapper m_cCameraAccess;
        CResourceReader m_ResourceReader;
        /// <summary>
        /// WEBリブ情報（プロキシ情報）
        /// </summary>
        CUserData m_UserData;

        /// <summary>
        /// 現在ビデオ変換中のファイル
        /// </summary>
        CContentsComponent encodeCurrentFileInfo;

        /// <summary>
        /// 現在アップロード中のファイル
        /// </summary>
        CContentsComponent uploadCurrentFileInfo;

        /// <summary>
        /// 現在ファイル操作中のファイル
        /// </summary>
        CContentsComponent operationCurrentFileInfo;

        /// <summary>
        /// エラーコードとメッセージ文字列のテーブル
        /// </summary>
        ErrorCodeManager m_ErrorCodeList;

        #region List

        /// <summary>
        /// Untyped list, so each element is cast to UploadFileInfo when read; Dispose disposes
        /// every element that is one and skips the rest through the null-conditional call.
        /// </summary>
        ArrayList m_UploadFileInfoList;       // アップロード対象ファイル情報リスト

        #endregion

        #region Window制御関連

        /// <summary>
        /// 親ウィンドウハンドル
        /// </summary>
        private unsafe HWND__* m_ParentWindowHandle;
        
        /// <summary>
        /// 多重起動防止用Windowsメッセージ識別子
        /// </summary>
        private uint m_NotifyShowMessage;

        #endregion        

        #endregion

        #region === コンストラクタ ===
        /// ----------------------------------------------------------------
        /// <summary>
        ///    コンストラクタ
        /// </summary>
        /// <param name="args">起動引数</param>
        /// ----------------------------------------------------------------
        public YouTubeUploader( string[] args )
        {

            string appRootRegistryPath = null;

            // 処理合法性フラグ 
            bool isInitLegal = false;

            // There is no catch, so any exception from argument checking, InitializeComponent,
            // registry parsing or InitInstance runs the finally block and then propagates to
            // whoever is creating the form.
            try
            {
                // リソース文字列操作クラスの生成
                ResourceReader = new CResourceReader();

                // 引数の検査を行い、
                CArgumentParser argumentParser = new CArgumentParser( args, ResourceReader );
                // 不正であれば強制終了
                argumentParser.CheckArgs();

                // Must come before the thumbnail and flag assignments below, because those go
                // through members that may rely on the created controls.
                InitializeComponent();

                #region BackgroundWorkerの追加
                this.Encode_BackgroundWorker = new ExBackgroundWorker(this);
                // WorkerReportsProgress has to be true or ReportProgress throws
                // InvalidOperationException; WorkerSupportsCancellation likewise has to be true or
                // CancelAsync throws.
                this.Encode_BackgroundWorker.WorkerReportsProgress = true;
                this.Encode_BackgroundWorker.WorkerSupportsCancellation = true;
                this.Encode_BackgroundWorker.DoWork += this.Encode_BackgroundWorker_DoWork;
                this.Encode_BackgroundWorker.RunWorkerCompleted += this.Encode_BackgroundWorker_RunWorkerCompleted;
                this.Encode_BackgroundWorker.ProgressChanged += this.Encode_BackgroundWorker_ProgressChanged;                              
                #endregion

                // サムネイルサイズ
                this.ThumbnailSize = new Size( 120, 90 );
                // サムネイルのマージン
                this.ThumnialMargin = 5;

                // エンコード終了フラグをFalse初期化
                this.encodeFilesCompleted = false;
                // アップロード終了フラグ初期化
                this.uploadFilesCompleted = false;
                // 情報初期化
                uploadCurrentFileInfo = null;
                encodeCurrentFileInfo = null;
                operationCurrentFileInfo = null;

                // CNG共通の設定格納場所（レジストリ）へのアクセスを行うクラスの初期化
                RegistryUtil registryUtil = new RegistryUtil( Microsoft.Win32.Registry.LocalMachine );

                // アプリケーションのインストールパスを格納したレジストリパスの取得
                appRootRegistryPath = registryUtil.GetAppRootRegistryPath();

                // The path needs at least two backslashes: with fewer, IndexOf returns -1 and
                // Substring throws ArgumentOutOfRangeException, which sends control to the finally
                // block. For example, with "SOFTWARE\X\Y\Z", index is 8, parentPath is "SOFTWARE",
                // firstDirName is "X" and secondDirName is "Y\Z", which keeps the remaining
                // separators.
                int index = appRootRegistryPath.IndexOf( @"\" );
                string parentPath = appRootRegistryPath.Substring( 0, index );
                int index2 = appRootRegistryPath.IndexOf( @"\", index + 1 );
                string firstDirName = appRootRegistryPath.Substring( index + 1, index2 - index - 1 );
                string secondDirName = appRootRegistryPath.Substring( index2 + 1, appRootRegistryPath.Length - index2 - 1 );
                char[] slash = { '\\' };
                string[] splitDirName = appRootRegistryPath.Split( slash );
                // addPath is only the final segment, "Z" in the example above, and it is the only
                // one of these derived values passed on to InitInstance.
                string addPath = splitDirName[splitDirName.Length - 1];

                // 処理初期化と開始
                InitInstance( argumentParser, addPath );

                // テキスト読み込み
                InitTextResource();

                // Runs after InitTextResource, so anything it prints already sees the loaded text.
                TEST_DEBUG_PRINT();

                // 正常終了
                isInitLegal = true;
            }
            // 処理失敗時
            finally
            {
                // 準正常終了
                if ( isInitLegal == false )
                {
                    // 破棄処理実行
                    base.Dispose( true );
                }
            }
        }

        #endregion

        #region アプリケーション終了時処理
        #region アプリ終了時の準備

        #region Dispose処理
        /// <summary>
        /// Dispose処理
        /// </summary>
        /// <param name="isDisposing">Disposeフラグ</param>
        protected override void Dispose(bool isDisposing)
        {
            // When isDisposing is false, none of the managed helpers are touched and only the base
            // class cleanup runs.
            if (isDisposing)
            {
                #region 編集等で作成された一時ファイルの削除(アプリ終了処理外置き)

                // シーン編集アプリの一時ファイルを削除
                CFileOperationUtil.RemoveSceneEditAppTmpFiles();
                // 連結関連の一時ファイルを削除
                CFileOperationUtil.RemoveContTmpFiles();

                #endregion
                // UploadFileInfoインスタンス解放
                foreach (object oData in uploadFileInfoList)
                {
                    (oData as UploadFileInfo)?.Dispose();
                }
                if (uploadFileInfoList != null)
                {
                    (uploadFileInfoList as IDisposable)?.Dispose();
                }
                // Each release is guarded by a null check, so Dispose copes with whatever subset
                // of helpers was actually created.
                if (ErrorCodeList != null)
                {
                    ErrorCodeList.Dispose();
                }
                // ユーザーデータインスタンス解放
                if (UserData != null)
                {
                    UserData.Dispose();
                }
                if (ResourceReader != null)
                {
                    ResourceReader.Dispose();
                }
                // ダイアログインスタンス解放
                if (ProgressDialog != null)
                {
                    ProgressDialog.Dispose();
                }
                if (NetWorkSettingDialog != null)
                {
                    NetWorkSettingDialog.Dispose();
                }

                if (CameraAccess != null)
                {
                    // カメラ制御インスタンス解放
                    CameraAccess.Dispose();
                }

                if (YoutubeAccess != null)
                {
                    YoutubeAccess.Dispose();
                }
                if (MPEG2Encode != null)
                {
                    MPEG2Encode.Dispose();
                }
                if (DesignationContents != null)
                {
                    DesignationContents.Dispose();
                }
                if (ContentsMedia != null)
                {
                    ContentsMedia.Dispose();
                }
                // 連結インスタンス解放
                CompositeContents.FreeUnmanagedMemory();
                if (CompositeContents != null)
                {
                    CompositeContents.Dispose();
                }

                // 多重起動防止の解放
                if (m_Mutex != null)
                {
                    // ReleaseMutex throws ApplicationException if the calling thread does not own
                    // the mutex, so it has to run on the thread that acquired it. Close follows,
                    // and setting the field to null keeps a second Dispose call from releasing it
                    // again.
                    m_Mutex.ReleaseMutex();
                    m_Mutex.Close();
                    m_Mutex = null;
                }

                // The encode worker is built outside the container, so it is released here.
                if (Encode_BackgroundWorker != null)
                {
                    // The container only disposes components added to it, so this worker would
                    // otherwise be left undisposed.
                    Encode_BackgroundWorker.Dispose();
                }

                if (components != null)
                {
                    // WindowsForms生成コンポーネントインスタンス解放
                    components.Dispose();
                }

            }
            // Called whether or not isDisposing is true, so the Form's own handle and control
            // cleanup always runs.
            base.Dispose(isDisposing);

        }
        #endregion
        #endregion
        #endregion

    }
}
