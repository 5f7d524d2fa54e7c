/*
 * Holds the stream facts for one content file. This covers the recording time, the duration, the
 * size, the file and stream type codes, and native video, audio and upload-user blocks. The
 * constructor allocates zeroed video and audio blocks. SetStreamFileExInfo copies caller data into
 * those blocks, and SetUploadUserData builds an upload block with duplicated strings. Getters hand
 * out the stored values or the object's own pointers. Native memory is released only through
 * FreeUnmanagedMemory, not through Dispose.
 */
using System;
using Lorvolin.DORTALOR.NWBG.CNG;

public class CContentsFileInfo : System.IDisposable
{
	/// <summary>
	/// Stored boxed, so this and fileSize stay null until SetStreamFileInfo runs.
	/// </summary>
	private ValueType recordedDateTime;
	private long llDuration;
	private ValueType fileSize;
	private uint dwFileType;
	private uint dwStrmType;
	/// <summary>
	/// The video and audio blocks are owned by this object and replaced or released only through
	/// CreateCI_AV_INFO and DestroyCI_AV_INFO.
	/// </summary>
	private unsafe _CI_VIDEO_INFO* pVideoInfo;
	private unsafe _CI_AUDIO_INFO* pAudioInfo;
	/// <summary>
	/// Null until upload data is set. Its string fields are separately allocated and released in
	/// FreeUploadUserInfoData.
	/// </summary>
	private unsafe tagYOUTUBE_UPLOAD_INFO* pUploadUserData;


	public unsafe CContentsFileInfo()
	    : base()
	{
		this.recordedDateTime = null;
		this.llDuration = 0L;
		this.fileSize = null;
		this.dwFileType = 0u;
		this.dwStrmType = 0u;
		this.pVideoInfo = null;
		this.pAudioInfo = null;
		this.pUploadUserData = null;
		// Runs after the fields are nulled, so the Destroy call inside CreateCI_AV_INFO finds
		// nothing to release.
		this.CreateCI_AV_INFO();
	}



	/// <summary>
	/// Copy constructor. The native blocks are copied into blocks of the new object, so either
	/// object can be freed without touching the other.
	/// </summary>
	public unsafe CContentsFileInfo(CContentsFileInfo ContentsFileInfo)
	    : this()
	{
		this.recordedDateTime = ContentsFileInfo.recordedDateTime;
		this.llDuration = ContentsFileInfo.llDuration;
		this.fileSize = ContentsFileInfo.fileSize;
		this.SetStreamFileExInfo(ContentsFileInfo.dwFileType, ContentsFileInfo.dwStrmType, ContentsFileInfo.pVideoInfo, ContentsFileInfo.pAudioInfo);
		if (ContentsFileInfo.pUploadUserData != null)
		{
			tagYOUTUBE_UPLOAD_INFO* pSrc = ContentsFileInfo.pUploadUserData;
			this.CreateUploadUserInfoData(pSrc->uploadFilePath, pSrc->userName, pSrc->password, pSrc->titleName, pSrc->keyword, pSrc->description);
			this.pUploadUserData->bPrivate = pSrc->bPrivate;
			this.pUploadUserData->nCategoryIndex = pSrc->nCategoryIndex;
		}
	}


	/// <summary>
	/// Keeps what the upload of this file needs. Any earlier upload data is freed first.
	/// </summary>
	public unsafe enumERR_RESULT_CODE SetUploadUserData(string strUploadFilePth, string userNameString, string passwordString, string titleString, string tagsString, string descriptionString, bool bPrivate, int nCategoryIndex)
	{
		// The fixed block pins the strings, and a null string yields a null pointer. The pointers
		// are valid only inside the block, so the strings must be duplicated there.
		fixed (char* pUploadFilePth = strUploadFilePth, pUserName = userNameString, pPassword = passwordString,
		       pTitle = titleString, pTags = tagsString, pDescription = descriptionString)
		{
			this.CreateUploadUserInfoData(pUploadFilePth, pUserName, pPassword, pTitle, pTags, pDescription);
		}
		// Stored as 1 or 0 in the native field.
		this.pUploadUserData->bPrivate = (bPrivate ? 1 : 0);
		this.pUploadUserData->nCategoryIndex = nCategoryIndex;
		return enumERR_RESULT_CODE.ERR_RESULT_OK;
	}


	private void ReleaseManaged()
	{
	}


	/// <summary>
	/// Both helpers null the pointers they release, so a second call finds nothing left and does
	/// nothing.
	/// </summary>
	public void FreeUnmanagedMemory()
	{
		this.FreeUploadUserInfoData();
		this.DestroyCI_AV_INFO();
		return;
	}


	public enumERR_RESULT_CODE GetStreamFileRecorded(ref ValueType recordedDateTime)
	{
		recordedDateTime = this.recordedDateTime;
		return enumERR_RESULT_CODE.ERR_RESULT_OK;
	}


	/// <summary>
	/// pdwDuration must point to writable memory, because the value is written through it without a
	/// check.
	/// </summary>
	public unsafe enumERR_RESULT_CODE GetStreamFileDuration(long* pdwDuration)
	{
		*pdwDuration = this.llDuration;
		return enumERR_RESULT_CODE.ERR_RESULT_OK;
	}


	public enumERR_RESULT_CODE GetStreamFileSize(ref ValueType fileSize)
	{
		fileSize = this.fileSize;
		return enumERR_RESULT_CODE.ERR_RESULT_OK;
	}


	public enumERR_RESULT_CODE SetStreamFileInfo(ValueType recordedDateTime, long llDuration, ValueType fileSize)
	{
		this.recordedDateTime = recordedDateTime;
		this.llDuration = llDuration;
		this.fileSize = fileSize;
		return enumERR_RESULT_CODE.ERR_RESULT_OK;
	}


	public enumERR_RESULT_CODE GetStreamFileInfo(ref ValueType recordedDateTime, ref ValueType duration, ref ValueType fileSize)
	{
		recordedDateTime = this.recordedDateTime;
		// llDuration is treated as DateTime ticks. For example, 10,000,000 becomes one second past
		// midnight on 1 January of year 1. A negative value throws ArgumentOutOfRangeException.
		duration = new DateTime(this.llDuration, DateTimeKind.Local);
		fileSize = this.fileSize;
		return enumERR_RESULT_CODE.ERR_RESULT_OK;
	}


	public unsafe enumERR_RESULT_CODE SetStreamFileExInfo(uint dwFileType, uint dwStrmType, _CI_VIDEO_INFO* pVideoInfo, _CI_AUDIO_INFO* pAudioInfo)
	{
		this.dwFileType = dwFileType;
		this.dwStrmType = dwStrmType;
		// Copies a whole struct into each owned block, so the caller keeps ownership of its own
		// pointers.
		Module1.memcpy_s(this.pVideoInfo, (uint)sizeof(_CI_VIDEO_INFO), pVideoInfo, (uint)sizeof(_CI_VIDEO_INFO));
		Module1.memcpy_s(this.pAudioInfo, (uint)sizeof(_CI_AUDIO_INFO), pAudioInfo, (uint)sizeof(_CI_AUDIO_INFO));
		return enumERR_RESULT_CODE.ERR_RESULT_OK;
	}


	/// <summary>
	/// Hands out the owned pointers themselves, not copies. They become invalid after
	/// FreeUnmanagedMemory or CreateCI_AV_INFO.
	/// </summary>
	public unsafe enumERR_RESULT_CODE GetStreamFileExInfo(uint* pdwFileType, uint* pdwStrmType, _CI_VIDEO_INFO** ppVideoInfo, _CI_AUDIO_INFO** ppAudioInfo)
	{
		*pdwFileType = this.dwFileType;
		*pdwStrmType = this.dwStrmType;
		*ppVideoInfo = this.pVideoInfo;
		*ppAudioInfo = this.pAudioInfo;
		return enumERR_RESULT_CODE.ERR_RESULT_OK;
	}


	/// <summary>
	/// Writes null when no upload data has been set.
	/// </summary>
	public unsafe enumERR_RESULT_CODE GetUploadUserData(tagYOUTUBE_UPLOAD_INFO** ppUploadUserData)
	{
		*ppUploadUserData = this.pUploadUserData;
		return enumERR_RESULT_CODE.ERR_RESULT_OK;
	}


	/// <summary>
	/// Releasing first means a repeated call does not lose the old blocks. Each block is zeroed
	/// only if its allocation returned non-null.
	/// </summary>
	protected unsafe void CreateCI_AV_INFO()
	{
		this.DestroyCI_AV_INFO();
		this.pVideoInfo = (_CI_VIDEO_INFO*)Module1.@new((uint)sizeof(_CI_VIDEO_INFO));
		this.pAudioInfo = (_CI_AUDIO_INFO*)Module1.@new((uint)sizeof(_CI_AUDIO_INFO));
		if (this.pVideoInfo != null)
		{
			Module1.memset(this.pVideoInfo, 0, (uint)sizeof(_CI_VIDEO_INFO));
		}
		if (this.pAudioInfo != null)
		{
			Module1.memset(this.pAudioInfo, 0, (uint)sizeof(_CI_AUDIO_INFO));
		}
	}


	protected unsafe void DestroyCI_AV_INFO()
	{
		if (this.pVideoInfo != null)
		{
			Module1.delete(this.pVideoInfo);
			this.pVideoInfo = null;
		}
		if (this.pAudioInfo != null)
		{
			Module1.delete(this.pAudioInfo);
			this.pAudioInfo = null;
		}
	}


	protected unsafe void CreateUploadUserData()
	{
		// Freeing first releases any earlier strings and block before the pointer is overwritten.
		this.FreeUploadUserInfoData();
		this.pUploadUserData = (tagYOUTUBE_UPLOAD_INFO*)Module1.@new((uint)sizeof(tagYOUTUBE_UPLOAD_INFO));
		Module1.memset(this.pUploadUserData, 0, (uint)sizeof(tagYOUTUBE_UPLOAD_INFO));
	}


	protected unsafe void DestroyUploadUserData()
	{
		if (this.pUploadUserData != null)
		{
			Module1.delete(this.pUploadUserData);
			this.pUploadUserData = null;
		}
	}


	/// <summary>
	/// Each string is duplicated so the native block keeps its own copies after the caller's pinned
	/// or native source is gone.
	/// </summary>
	protected unsafe void CreateUploadUserInfoData(char* _LPCWSTR_UploadFileName, char* _LPWSTR_UserName, char* _LPWSTR_Password, char* _LPWSTR_TitleName, char* _LPWSTR_Keyword, char* _LPWSTR_Description)
	{
		this.CreateUploadUserData();
		this.pUploadUserData->uploadFilePath = Module1._wcsdup(_LPCWSTR_UploadFileName);
		this.pUploadUserData->userName = Module1._wcsdup(_LPWSTR_UserName);
		this.pUploadUserData->password = Module1._wcsdup(_LPWSTR_Password);
		this.pUploadUserData->titleName = Module1._wcsdup(_LPWSTR_TitleName);
		this.pUploadUserData->keyword = Module1._wcsdup(_LPWSTR_Keyword);
		this.pUploadUserData->description = Module1._wcsdup(_LPWSTR_Description);
	}


	/// <summary>
	/// The strings are freed before the block because their pointers live inside it.
	/// </summary>
	protected unsafe void FreeUploadUserInfoData()
	{
		if (this.pUploadUserData == null)
		{
			return;
		}
		Module1.free(this.pUploadUserData->uploadFilePath);
		Module1.free(this.pUploadUserData->userName);
		Module1.free(this.pUploadUserData->password);
		Module1.free(this.pUploadUserData->titleName);
		Module1.free(this.pUploadUserData->keyword);
		Module1.free(this.pUploadUserData->description);
		this.DestroyUploadUserData();
	}


	/// <summary>
	/// Only the empty ReleaseManaged runs here. The native blocks stay allocated until
	/// FreeUnmanagedMemory.
	/// </summary>
	protected virtual void Dispose(bool disposing)
	{
		if (disposing)
		{
			this.ReleaseManaged();
			return;
		}
	}


	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}
}
