/*
 * Builds and saves content information for a clip from its stream data, using three native wrapper
 * objects held in fields that CreateWrapperClassInstanse must create before GetFileBaseInfoCommon
 * or CreateContInfoInstanceCommon dereference them. GetFileBaseInfoCommon reads the file's stream
 * info into a CContentsComponent, and CreateContInfoInstanceCommon turns that component back into
 * an unmanaged content-info block. The preview helper saves that block to a .cont file.
 * IsNTSCTypeCommon classifies the stored frame rate.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Lorvolin.DORTALOR.NWBG.CNG;

namespace movieep
{
	public partial class CTargetContents
	{
		//-----------------------------
		//  ラッパークラスの生成
		//-----------------------------
		unsafe protected void CreateWrapperClassInstanse()
		{
			m_pStreamInfoReader = CStreamInfoReaderWrapper.Create();
			m_pContentInfoReader = CContentInfoReaderWrapper.Create();
			m_pContentInfoWriter = CContentInfoWriterWrapper.Create();
		}

		//-----------------------------
		//  ラッパークラスの破棄
		//-----------------------------
		unsafe public void DestroyWrapperClassInstanse()
		{
			// Each field is set to null right after its Destroy, so a repeated call hands null to
			// the content-info Destroy methods, which skip null.
			CStreamInfoReaderWrapper.Destroy(m_pStreamInfoReader);
			m_pStreamInfoReader = null;
			CContentInfoReaderWrapper.Destroy(m_pContentInfoReader);
			m_pContentInfoReader = null;
			CContentInfoWriterWrapper.Destroy(m_pContentInfoWriter);
			m_pContentInfoWriter = null;
		}

		//--------------------------------
		//  NTSC判定（共通）
		//  25fpsの倍数のフレームレートはPAL、それ以外（不明を含む）はNTSC
		//--------------------------------
		[return : MarshalAs(UnmanagedType.U1)]
		unsafe protected bool IsNTSCTypeCommon(CContentsComponent ContentsComponent)
		{
			uint dwFileType = 0;
			uint dwStrmType = 0;
			_CI_VIDEO_INFO* pVideoInfo = null;
			_CI_AUDIO_INFO* pAudioInfo = null;

			ContentsComponent.GetStreamFileExInfo(&dwFileType, &dwStrmType, &pVideoInfo, &pAudioInfo);
			// Missing video info or a zero rate part counts as NTSC; a zero denominator would also
			// make the modulo below divide by zero.
			if (pVideoInfo == null || pVideoInfo->dwRateNum == 0 || pVideoInfo->dwRateDen == 0) {
				return true;
			}
			// The rate is PAL when the numerator is a whole multiple of 25 times the denominator:
			// 50/1 gives 50 % 25 = 0, so PAL; 30000/1001 gives 30000 % 25025 = 4975, so NTSC.
			if ((pVideoInfo->dwRateNum % (25 * pVideoInfo->dwRateDen)) == 0) {
				return false;
			}
			return true;
		}

		//--------------------------------
		//  ﾌｧｲﾙ情報取得（共通）
		//  ストリーム情報を読み、記録日時・長さ・サイズ・映像音声情報と
		//  エンコード要否・アップロード禁止を ContentsComponent に詰める
		//--------------------------------
		[return : MarshalAs(UnmanagedType.U1)]
		unsafe protected bool GetFileBaseInfoCommon(CContentsComponent ContentsComponent, FileInfo fileInfo, ValueType recordDateTime)
		{
			long llDuration = 0;
			_CI_VIDEO_INFO videoInfo;
			_CI_AUDIO_INFO audioInfo;

			if (fileInfo.Exists == false) {
				return false;
			}
			// A non-zero result means the stream could not be read, and the component is left
			// untouched.
			if (m_pStreamInfoReader->GetStreamInfo(fileInfo.FullName, &llDuration, &videoInfo, &audioInfo) != 0) {
				return false;
			}
			ContentsComponent.SetStreamFileInfo(recordDateTime, llDuration, fileInfo.Length);
			ContentsComponent.SetStreamFileExInfo((uint)CFileOperationUtil.GetFileContentType(fileInfo.FullName), 0, &videoInfo, &audioInfo);
			ContentsComponent.SetThumbnailFilePath(fileInfo.FullName);
			ContentsComponent.SetNeededEncode(IsNeededEncode(fileInfo));
			// IsPossibleToUpload is inverted here, because the component stores a prohibit flag.
			ContentsComponent.SetUploadProhibit(IsPossibleToUpload(fileInfo, m_pStreamInfoReader) == false);
			return true;
		}

		//---------------------------------------
		//  CContentInfoBaseWrapperクラスを作成する（共通）
		//  ｸﾘｯﾌﾟとﾌﾟﾚｲﾘｽﾄのﾊﾟｽ、記録日時・長さ・サイズ・映像音声情報を詰める
		//  bSaveFlagがfalseならﾊﾟｽのみ保存する。ﾌﾟﾚﾋﾞｭｰ用も同じ内容になる
		//---------------------------------------
		unsafe protected CContentInfoBaseWrapper* CreateContInfoInstanceCommon(CContentsComponent ContentsComponent, [MarshalAs(UnmanagedType.U1)] bool bCreateForPreviewFlag, [MarshalAs(UnmanagedType.U1)] bool bSaveFlag)
		{
			_CI_BASE_INFO baseInfo = new _CI_BASE_INFO();
			ValueType recordedDateTime = null;
			ValueType duration = null;
			ValueType fileSize = null;
			uint dwStrmType = 0;
			_CI_VIDEO_INFO* pVideoInfo = null;
			_CI_AUDIO_INFO* pAudioInfo = null;

			ContentsComponent.GetStreamFileInfo(ref recordedDateTime, ref duration, ref fileSize);
			// Null values from the component become 0, and the duration is kept as a DateTime
			// whose Ticks are stored.
			baseInfo.llRecordedTicks = (recordedDateTime != null) ? ((DateTime)recordedDateTime).Ticks : 0;
			baseInfo.llDuration = (duration != null) ? ((DateTime)duration).Ticks : 0;
			baseInfo.llFileSize = (fileSize != null) ? (long)fileSize : 0;
			ContentsComponent.GetContentType(&baseInfo.dwContentType);
			ContentsComponent.GetStreamFileExInfo(&baseInfo.dwFileType, &dwStrmType, &pVideoInfo, &pAudioInfo);
			// When no video or audio info is stored, those parts stay zeroed from the new
			// _CI_BASE_INFO.
			if (pVideoInfo != null) {
				baseInfo.VideoInfo = *pVideoInfo;
			}
			if (pAudioInfo != null) {
				baseInfo.AudioInfo = *pAudioInfo;
			}

			// The writer allocates the returned block on the unmanaged heap, and
			// CFileAccess.SaveFile releases it.
			return m_pContentInfoWriter->CreateContentInfo(ContentsComponent.GetStreamFilePath(),
				ContentsComponent.GetPlayListFilePath(), &baseInfo, bSaveFlag);
		}

		//---------------------------------------
		//  プレビュー用ﾌｧｲﾙ生成（共通）
		//  strBaseFilePathのcontﾌｧｲﾙ名に、dwFlagをｺﾝﾃﾝﾂ種別として保存し、そのﾊﾟｽを返す
		//  保存に失敗したらnull
		//---------------------------------------
		protected string CreateContInfoInstanceForPreviewCommon(CContentsComponent ContentsComponent, string strBaseFilePath, uint dwFlag)
		{
			string strContFilePath = GetContFileName(strBaseFilePath);

			unsafe {
				// All data is saved, and then the content type is replaced by dwFlag, so the
				// preview file carries dwFlag and not the component's own type.
				CContentInfoBaseWrapper* pContentInfoBase = CreateContInfoInstanceCommon(ContentsComponent, true, true);
				pContentInfoBase->BaseInfo.dwContentType = dwFlag;
				// SaveFile releases the block whether or not the write succeeds, so it must not be
				// used after this call.
				if (CFileAccess.SaveFile(pContentInfoBase, ref strContFilePath) != 0) {
					return null;
				}
			}
			return strContFilePath;
		}
	}
}
