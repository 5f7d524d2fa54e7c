/*
 * Dispatches work on a video content file to a handler chosen by the file's content type. Almost
 * every virtual method builds a FileInfo from a path, asks GetInstance for a handler built from
 * this object's shared fields, and forwards the same call to it. Unknown types get a fixed
 * fallback value instead. The protected constructor takes the native wrapper pointers used by
 * handlers; the public one creates them through CreateWrapperClassInstanse, and Dispose releases
 * them through DestroyWrapperClassInstanse.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using YTUploader;
using Lorvolin.DORTALOR.NWBG.CNG;

//////////////////////////////////////////////////////////////////////////////
//                                                                          //
//  ターゲットコンテンツの基底クラス                                        //
//																			//
//                                                                          //
//////////////////////////////////////////////////////////////////////////////
namespace movieep
{
	public partial class CTargetContents : IDisposable {
		/// <summary>
		/// Passed to every handler GetInstance builds and to each CThumbnailReader, so all of them
		/// work from the same application file name.
		/// </summary>
		protected string m_AppFileName;

		/// <summary>
		/// Raw native wrapper pointers: GetInstance hands the same pointer values to each handler
		/// it creates, so all handlers share these wrappers and this object's lifetime governs
		/// them.
		/// </summary>
		unsafe protected CStreamInfoReaderWrapper*	m_pStreamInfoReader;
		unsafe protected CContentInfoWriterWrapper*	m_pContentInfoWriter;
		unsafe protected CContentInfoReaderWrapper*	m_pContentInfoReader;

		/// <summary>
		/// Set only by the public constructor; the protected constructor used for handlers leaves
		/// it null.
		/// </summary>
		protected CDesignationContentsBase m_DesignationContentsBase;
		protected CContentsMediaBase m_ContentsMediaBase;






		//-----------------------------
		//  コンストラクタ
		//-----------------------------
		unsafe protected CTargetContents(
			string AppFileName,
			CStreamInfoReaderWrapper* pStreamInfoReader, 
			CContentInfoReaderWrapper* pContentInfoReader, 
			CContentInfoWriterWrapper* pContentInfoWriter,
			CContentsMediaBase ContentsMediaBase)
		{
			m_AppFileName = AppFileName;
			m_pStreamInfoReader = pStreamInfoReader;
			m_pContentInfoWriter = pContentInfoWriter;
			m_pContentInfoReader = pContentInfoReader;
			m_ContentsMediaBase = ContentsMediaBase;
		}
		/// <summary>
		/// Builds the top-level dispatcher; CreateWrapperClassInstanse runs last so the stored
		/// fields are already in place when the wrappers are made.
		/// </summary>
		public CTargetContents(CDesignationContentsBase DesignationContentsBase, CContentsMediaBase ContentsMediaBase, string AppFileName) {
			m_AppFileName = AppFileName;

			m_DesignationContentsBase = DesignationContentsBase;
			m_ContentsMediaBase = ContentsMediaBase;
			CreateWrapperClassInstanse();
		}


		//-----------------------------
		//  デストラクタ
		//-----------------------------
		private void Destruct()
		{

		}


		//-----------------------------
		//  contentsﾌｧｲﾙ取得（new）
		//-----------------------------
		unsafe public CTargetContents GetInstance(FileInfo fileInfo)
		{
			CTargetContents tContents;
			// The type comes from CFileOperationUtil reading the full path, and it alone decides
			// which handler class is built below.
			tagFileContentsType FileContentsType = CFileOperationUtil.GetFileContentType(fileInfo.FullName);

			switch (FileContentsType)
			{
				case tagFileContentsType.MPG:
					tContents = new CTargetMpeg2Contents(m_AppFileName, m_pStreamInfoReader, m_pContentInfoReader, m_pContentInfoWriter, m_ContentsMediaBase);
					break;
				case tagFileContentsType.MOV:
					tContents = new CTargetMotionJPEGContents(m_AppFileName, m_pStreamInfoReader, m_pContentInfoReader, m_pContentInfoWriter, m_ContentsMediaBase);
					break;
				case tagFileContentsType.M2TS:
					tContents = new CTargetAVCHDContents(m_AppFileName, m_pStreamInfoReader, m_pContentInfoReader, m_pContentInfoWriter, m_ContentsMediaBase);
					break;
				// MP4 files go to the same CTargetMpeg2Contents handler as MPG files.
				case tagFileContentsType.MP4:
					tContents = new CTargetMpeg2Contents(m_AppFileName, m_pStreamInfoReader, m_pContentInfoReader, m_pContentInfoWriter, m_ContentsMediaBase);
					break;
				case tagFileContentsType.MOD:
					tContents = new CTargetSDVideoContents(m_AppFileName, m_pStreamInfoReader, m_pContentInfoReader, m_pContentInfoWriter, m_ContentsMediaBase);
					break;
				case tagFileContentsType.CONT:
					tContents = new CTargetContFileContents(m_AppFileName, m_pStreamInfoReader, m_pContentInfoReader, m_pContentInfoWriter, m_ContentsMediaBase);
					break;
				case tagFileContentsType.HPL:
					tContents = new CTargetPlayListContents(m_AppFileName, m_pStreamInfoReader, m_pContentInfoReader, m_pContentInfoWriter, m_ContentsMediaBase);
					break;
				case tagFileContentsType.DCFMP4:
					tContents = new CTargetDCFMP4Contents(m_AppFileName, m_pStreamInfoReader, m_pContentInfoReader, m_pContentInfoWriter, m_ContentsMediaBase);
					break;
				// Any type not listed gives null, and every caller below checks for null before
				// forwarding.
				default:
					tContents = null;
					break;
			}
			return tContents;
		}

		//--------------------------------
		//  ﾌｧｲﾙ情報取得（ﾌｧｲﾙ名・ｻﾑﾈｲﾙ画像）
		//--------------------------------
		[return : MarshalAs(UnmanagedType.U1)]
		public bool GetFileInfo(CContentsComponent ContentsComponent, ValueType ThumbnailSize, ref Image thumbnailData)
		{
			// Result tracks only the base-info step, so a missing thumbnail never turns success
			// into failure.
			bool Result = false;

			//  情報ﾃﾞｰﾀ取得
			Result = this.GetFileBaseInfo(ContentsComponent);
			// The thumbnail is read only after base info succeeds; on failure thumbnailData is
			// left as the caller passed it.
			if (Result == true) {
				// A failed thumbnail read clears the caller's image to null while the method still
				// returns true.
				if (this.GetThumbnailData(ContentsComponent, ThumbnailSize, ref thumbnailData) == false) {
					thumbnailData = null;
				}
			 }
			return (Result);
		}
		//--------------------------------
		//  サムネイル画像データのみ取得
		//  CThumbnailReaderで取得する
		//--------------------------------
		[return : MarshalAs(UnmanagedType.U1)]
		public bool GetThumbnailData(CContentsComponent ContentsComponent, ValueType ThumbnailSize, ref Image thumbnailData)
		{
			CThumbnailReader Thumbnail = null;

			bool retValue = false;
			// A fresh reader is made per call and torn down right after, so no thumbnail state
			// survives between calls.
			Thumbnail = new CThumbnailReader(m_AppFileName);
			retValue = Thumbnail.GetThumbnailData(ContentsComponent, ThumbnailSize, ref thumbnailData);
			Thumbnail.DestroyWrapperClassInstanse();

			return retValue;
		}

		//--------------------------------
		// containerのみのチェック
		//--------------------------------
		[return : MarshalAs(UnmanagedType.U1)]
		virtual public bool IsPossibleToSceneEdit(CContentsComponent ContentsComponent) {

			CTargetContents pContents = null;
			bool bRetVal;

			// Unlike IsNTSCType and GetFileBaseInfo, this check picks its handler from the stream
			// file path rather than the original file path.
			FileInfo fileinfo = null;
			fileinfo = new FileInfo( ContentsComponent.GetStreamFilePath() );
			pContents = GetInstance(fileinfo);
			// An unrecognised file type is treated as editable, so the method returns true rather
			// than blocking the edit.
			if (pContents == null) {
				bRetVal = true;				//TMBなど無き
			}else {
				bRetVal = pContents.IsPossibleToSceneEdit(ContentsComponent);
			}
			
			return bRetVal;
		}
		//--------------------------------
		// NTSCフォーマットかどうかを確認
		//--------------------------------
		[return : MarshalAs(UnmanagedType.U1)]
		virtual public bool IsNTSCType(CContentsComponent ContentsComponent) {
			CTargetContents pContents = null;
			FileInfo fileinfo = null;
			bool bRetVal;

			fileinfo = new FileInfo( ContentsComponent.GetOrgFilePath() );
			pContents = GetInstance(fileinfo);
			// As with scene editing, an unrecognised type defaults to true here.
			if (pContents == null) {
				bRetVal = true;				//TMBなど無き
			}else {
				bRetVal = pContents.IsNTSCType(ContentsComponent);
			}
			
			return bRetVal;
		}
		//--------------------------------
		//  エンコードが必要かどうか
		//--------------------------------
		[return : MarshalAs(UnmanagedType.U1)]
		virtual public bool IsNeededEncode(FileInfo fileInfo) 
		{
			CTargetContents pContents = null;
			pContents = GetInstance(fileInfo);

			// An unrecognised type is reported as not needing encoding.
			if (pContents == null) {
				return false;
			}else {
				return pContents.IsNeededEncode(fileInfo);
			}
		}
		//--------------------------------
		//  UpLoad可能かどうか
		//--------------------------------
		[return : MarshalAs(UnmanagedType.U1)]
		unsafe virtual public bool IsPossibleToUpload(FileInfo fileInfo, CStreamInfoReaderWrapper* pStreamInfoReader) 

		{
			CTargetContents pContents = null;
			pContents = GetInstance(fileInfo);

			if (pContents == null) {
				return false;
			}else {
				// The pointer the caller passes is forwarded, not the handler's own
				// m_pStreamInfoReader.
				return pContents.IsPossibleToUpload(fileInfo, pStreamInfoReader);
			}
		}

		//--------------------------------
		//  ﾌｧｲﾙ情報取得（ﾌｧｲﾙ名）
		//  元映像のﾌｧｲﾙから探す
		//--------------------------------
		[return : MarshalAs(UnmanagedType.U1)]
		virtual  public bool GetFileBaseInfo(CContentsComponent ContentsComponent)
		{
			CTargetContents pContents = null;
			FileInfo fileinfo = null;
			// The original file path, not the stream path, chooses the handler for base info.
			fileinfo = new FileInfo( ContentsComponent.GetOrgFilePath() );
			pContents = GetInstance(fileinfo);

			if (pContents == null) {
				return false;
			}else {
				return pContents.GetFileBaseInfo(ContentsComponent);
			}
		}

		//---------------------------------------
		//  ﾌｧｲﾙの詳細情報を取得し、ContentsComponent
		//  に情報を詰める
		//注：参照渡し
		//---------------------------------------
		[return : MarshalAs(UnmanagedType.U1)]
		virtual  public bool GetContentsComponent(FileInfo fileInfo, ref CContentsComponent ContentsComponent)
		{
			CTargetContents pContents = null;
			
			pContents = GetInstance(fileInfo);

			if (pContents == null) {
				return false;
			}else {
				// The ref is passed straight through, so whatever the handler stores lands in the
				// caller's variable.
				return pContents.GetContentsComponent(fileInfo, ref ContentsComponent);
			}
		}

		//---------------------------------------
		//  CContentInfoBaseWrapperクラスを作成するメソッド
		//  ｺﾝﾃﾝﾂの種類に応じたクラスに作成を任せる
		//
		//	注：bSaveFlagはtmbに保存するかどうか
		//---------------------------------------
		unsafe virtual public CContentInfoBaseWrapper* CreateContInfoInstance(CContentsComponent ContentsComponent, [MarshalAs(UnmanagedType.U1)] bool bCreateForPreviewFlag, [MarshalAs(UnmanagedType.U1)] bool bSaveFlag)
		{
			CTargetContents pContents = null;
			FileInfo fileinfo = null;
			fileinfo = new FileInfo( ContentsComponent.GetOrgFilePath() );
			pContents = GetInstance(fileinfo);

			// Null means no info wrapper was made; callers must check for it before using the
			// pointer.
			if (pContents == null) {
				return null;
			}else {
				// Both flags pass through unchanged; the handler decides what preview creation and
				// saving mean.
				return pContents.CreateContInfoInstance(ContentsComponent, bCreateForPreviewFlag, bSaveFlag);
			}
		}
		//---------------------------------------
		//  プレビュー用ﾌｧｲﾙ生成
		//---------------------------------------
		virtual public string CreateContInfoInstanceForPreview(CContentsComponent ContentsComponent, string strBaseFilePath)
		{
			CTargetContents pContents = null;
			FileInfo fileinfo = null;
			fileinfo = new FileInfo( ContentsComponent.GetOrgFilePath() );
			pContents = GetInstance(fileinfo);
			if (pContents == null) {
				return null;
			}else {
				return pContents.CreateContInfoInstanceForPreview(ContentsComponent, strBaseFilePath);
			}
		}


		//#################################################################
		//	contsFileNameの取得
		//#################################################################
		virtual public string GetContFileName(string strBaseFilePath)
		{
			CTargetContents pContents = null;
			FileInfo fileinfo = null;
			// Here the handler is chosen from the base path string itself, not from a content
			// component.
			fileinfo = new FileInfo( strBaseFilePath );
			pContents = GetInstance(fileinfo);
			if (pContents == null) {
				return null;
			}else {
				return pContents.GetContFileName(strBaseFilePath);
			}
		}

		///////////////////////////
		//UpLoadﾌｧｲﾙ名取得
		//　ストリームファイルの種類に応じて取得
		///////////////////////////
		virtual public string GetUploadFileName(CContentsComponent ContentsComponent, string strBaseFilePath)
		{
			CTargetContents pContents = null;
			FileInfo fileinfo = null;
			// The stream file path picks the handler, but only strBaseFilePath is passed on, to
			// the one-argument overload.
			fileinfo = new FileInfo( ContentsComponent.GetStreamFilePath() );
			pContents = GetInstance(fileinfo);
			if (pContents == null) {
				return null;
			}else {
				return pContents.GetUploadFileName(strBaseFilePath);
			}
		}

		/// <summary>
		/// The base class has no upload name of its own and returns null.
		/// </summary>
		virtual public string GetUploadFileName(string strBaseFilePath)
		{
			string retValue  = null;
			return retValue;
		}


		//####################################################################
		//	エンコードﾌｧｲﾙ名取得(フルパス)
		//####################################################################
		virtual public string GetEncodeFileName(string strBaseFilePath)
		{
			CTargetContents pContents = null;
			FileInfo fileinfo = null;
			// The handler is chosen from the base path, as in GetContFileName, and that same path
			// is forwarded.
			fileinfo = new FileInfo( strBaseFilePath );
			pContents = GetInstance(fileinfo);
			if (pContents == null) {
				return null;
			}else {
				return pContents.GetEncodeFileName(strBaseFilePath);
			}
		}



		//////////////////////////////////////////////////////////////////////////
		//  Disposeメソッド
		//  必要に応じてインスタンス化したラッパークラスのノカタ付けを行う
		//////////////////////////////////////////////////////////////////////////
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Only an explicit Dispose releases the wrappers; with disposing false, finalization
			// is suppressed and nothing else is released.
			if (disposing == true)
			{
				//  Create関数でインスタンス化したラッパークラスを
				//  Dispose()にてアンロードしておく
				this.DestroyWrapperClassInstanse();
			}else {
				GC.SuppressFinalize(this);
			}
		}

		//////////////////////////////////////////////////////////////////////////
		//  Disposeをコールする場所
		//  必要に応じてインスタンス化したラッパークラスのノカタ付けを行う
		//////////////////////////////////////////////////////////////////////////
		public void Dispose()
		{
			// Releases the wrappers, then suppresses finalization so the object is not queued for
			// the finalizer afterwards.
			this.Dispose(true);
			GC.SuppressFinalize((this));
		}
	}//CTargetContents
}//namespacE
