/*
 * Base type for content items that can be linked to a parent and may hold children. Only two
 * pieces of state live here: the parent link and the original file path given at construction.
 * Every other virtual member is a default that subclasses override. Methods returning a result
 * code report ERR_RESULT_ERROR_NOT_SUPPORTED, flag queries return false, path getters and the info
 * pointer return null, the child count is 0, and setters and print do nothing. Because of these
 * defaults, a caller can ask any item for any capability and check the result code or null instead
 * of testing the concrete type.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public abstract class CContentsComponent : IDisposable
{
	/// <summary>
	/// These three public ints are never read or written in this class, so they stay 0 unless a
	/// subclass or caller sets them.
	/// </summary>
	public int bENCODE_HD;
	public int bENCODE_AUTO;
	public int bGH1_FHD;
	/// <summary>
	/// Null after construction, so GetContentsParent returns null until SetContentsParent is
	/// called.
	/// </summary>
	private CContentsComponent ContentsParent;
	private string orgFilePath;
	/// <summary>
	/// Being private, this constructor forces subclasses and callers through the path-taking
	/// constructor, so orgFilePath is always supplied explicitly.
	/// </summary>
	private CContentsComponent()
	{
	}


	/// <summary>
	/// The path is stored as given with no check, so a null or empty path is kept and returned
	/// unchanged by GetOrgFilePath.
	/// </summary>
	public CContentsComponent(string orgFilePath) : base()
	{
		this.ContentsParent = null;
		this.orgFilePath = orgFilePath;
	}


	private void ReleaseManaged()
	{
	}


	/// <summary>
	/// The base holds no native memory, so this does nothing, and Dispose does not call it.
	/// </summary>
	public virtual void FreeUnmanagedMemory()
	{
	}


	public virtual CContentsComponent GetContentsParent()
	{
		CContentsComponent parent = this.ContentsParent;
		return parent;
	}


	/// <summary>
	/// Passing null clears the link, and a later GetContentsParent then returns null.
	/// </summary>
	public virtual void SetContentsParent(CContentsComponent ContentsParent)
	{
		this.ContentsParent = ContentsParent;
	}


	/// <summary>
	/// Add, remove and get by index all report NOT_SUPPORTED here. A subclass that holds children
	/// must override them together with HasChildContentsItem and GetChildContentsItemCount so the
	/// answers agree.
	/// </summary>
	public virtual enumERR_RESULT_CODE AddContentsItem(CContentsComponent item)
	{
		enumERR_RESULT_CODE result = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;
		return result;
	}


	public virtual enumERR_RESULT_CODE RemoveContentsItem(CContentsComponent item)
	{
		enumERR_RESULT_CODE result = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;
		return result;
	}


	/// <summary>
	/// The ref item is left untouched on the default path, so callers must check the result code
	/// before using it.
	/// </summary>
	public virtual enumERR_RESULT_CODE GetContentsItem(int nIndex, ref CContentsComponent item)
	{
		enumERR_RESULT_CODE result = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;
		return result;
	}


	/// <summary>
	/// U1 marshals the bool as a single byte when the call crosses into native code. The same
	/// attribute is used on every bool return and parameter below.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool HasChildContentsItem()
	{
		return false;
	}


	public virtual int GetChildContentsItemCount()
	{
		return 0;
	}


	/// <summary>
	/// No upload data is kept in the base, so GetUploadUserData leaves its out pointer unwritten.
	/// </summary>
	public virtual enumERR_RESULT_CODE SetUploadUserData(string strUploadFilePth, string userNameString, string passwordString, string titleString, string tagsString, string descriptionString, [MarshalAs(UnmanagedType.U1)] bool bPrivate, int nCategoryIndex)
	{
		enumERR_RESULT_CODE result = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;
		return result;
	}


	public virtual unsafe enumERR_RESULT_CODE GetUploadUserData(tagYOUTUBE_UPLOAD_INFO** ppUploadUserData)
	{
		enumERR_RESULT_CODE result = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;
		return result;
	}


	/// <summary>
	/// All seven status queries return false here, and the matching setters below discard their
	/// argument. A subclass must override both the query and the setter for a flag to hold a value.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool IsSelected()
	{
		return false;
	}


	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool IsNeededEncode()
	{
		return false;
	}


	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool IsEncoded()
	{
		return false;
	}


	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool IsUploaded()
	{
		return false;
	}


	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool IsEncodedError()
	{
		return false;
	}


	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool IsUploadedError()
	{
		return false;
	}


	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool IsUploadProhibit()
	{
		return false;
	}


	public virtual void SetSelected([MarshalAs(UnmanagedType.U1)] bool bData)
	{
	}


	public virtual void SetNeededEncode([MarshalAs(UnmanagedType.U1)] bool bData)
	{
	}


	public virtual void SetEncoded([MarshalAs(UnmanagedType.U1)] bool bData)
	{
	}


	public virtual void SetUploaded([MarshalAs(UnmanagedType.U1)] bool bData)
	{
	}


	public virtual void SetEncodedError([MarshalAs(UnmanagedType.U1)] bool bData)
	{
	}


	public virtual void SetUploadedError([MarshalAs(UnmanagedType.U1)] bool bData)
	{
	}


	public virtual void SetUploadProhibit([MarshalAs(UnmanagedType.U1)] bool bData)
	{
	}


	/// <summary>
	/// The ref dictionary is left as the caller passed it.
	/// </summary>
	public virtual void GetContentsStatus(ref Dictionary<enumSTATUS_KEY_NAME, bool> statusFlags)
	{
	}


	public virtual void SetContentsStatus(Dictionary<enumSTATUS_KEY_NAME, bool> statusFlags)
	{
	}


	/// <summary>
	/// Callers must handle a null pointer, which is all the base ever returns.
	/// </summary>
	public virtual unsafe _CI_BASE_INFO* GetContBaseInfo()
	{
		_CI_BASE_INFO* result = null;
		return result;
	}


	public virtual unsafe enumERR_RESULT_CODE GetContentType(uint* pdwContentType)
	{
		enumERR_RESULT_CODE result = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;
		return result;
	}


	/// <summary>
	/// This is the only path getter backed by stored state. The other path getters return null
	/// unless overridden.
	/// </summary>
	public virtual string GetOrgFilePath()
	{
		string result = this.orgFilePath;
		return result;
	}


	public virtual string GetEncodeFilePath()
	{
		string result = null;
		return result;
	}


	public virtual string GetContFilePath()
	{
		string result = null;
		return result;
	}


	public virtual string GetUploadFilePath()
	{
		string result = null;
		return result;
	}


	public virtual string GetThumbnailFilePath()
	{
		string result = null;
		return result;
	}


	public virtual string GetPlayListThumbnailFilePath()
	{
		string result = null;
		return result;
	}


	public virtual string GetPlayListFilePath()
	{
		string result = null;
		return result;
	}


	/// <summary>
	/// The path setters report NOT_SUPPORTED and store nothing, so a following getter still returns
	/// null.
	/// </summary>
	public virtual enumERR_RESULT_CODE SetEncodeFilePath(string strEncodeFilePath)
	{
		enumERR_RESULT_CODE result = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;
		return result;
	}


	public virtual enumERR_RESULT_CODE SetContFilePath(string strContFilePath)
	{
		enumERR_RESULT_CODE result = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;
		return result;
	}


	public virtual enumERR_RESULT_CODE SetUploadFilePath(string strUploadFilePath)
	{
		enumERR_RESULT_CODE result = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;
		return result;
	}


	public virtual enumERR_RESULT_CODE SetThumbnailFilePath(string strThumbnailFilePath)
	{
		enumERR_RESULT_CODE result = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;
		return result;
	}


	public virtual string GetStreamFilePath()
	{
		string result = null;
		return result;
	}


	/// <summary>
	/// The ref ValueType outputs are left untouched when NOT_SUPPORTED is returned.
	/// </summary>
	public virtual enumERR_RESULT_CODE GetExactStreamFileRecorded(ref ValueType recordedDateTime)
	{
		enumERR_RESULT_CODE result = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;
		return result;
	}


	public virtual enumERR_RESULT_CODE GetStreamFileRecorded(ref ValueType recordedDateTime)
	{
		enumERR_RESULT_CODE result = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;
		return result;
	}


	public virtual unsafe enumERR_RESULT_CODE GetStreamFileDuration(long* pdwDuration)
	{
		enumERR_RESULT_CODE result = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;
		return result;
	}


	public virtual enumERR_RESULT_CODE GetStreamFileSize(ref ValueType fileSize)
	{
		enumERR_RESULT_CODE result = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;
		return result;
	}


	public virtual enumERR_RESULT_CODE SetStreamFileInfo(ValueType recordedDateTime, long llDuration, ValueType fileSize)
	{
		enumERR_RESULT_CODE result = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;
		return result;
	}


	public virtual enumERR_RESULT_CODE GetStreamFileInfo(ref ValueType recordedDateTime, ref ValueType duration, ref ValueType fileSize)
	{
		enumERR_RESULT_CODE result = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;
		return result;
	}


	public virtual unsafe enumERR_RESULT_CODE SetStreamFileExInfo(uint dwFileType, uint dwStrmType, _CI_VIDEO_INFO* pVideoInfo, _CI_AUDIO_INFO* pAudioInfo)
	{
		enumERR_RESULT_CODE result = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;
		return result;
	}


	public virtual unsafe enumERR_RESULT_CODE GetStreamFileExInfo(uint* pdwFileType, uint* pdwStrmType, _CI_VIDEO_INFO** ppVideoInfo, _CI_AUDIO_INFO** ppAudioInfo)
	{
		enumERR_RESULT_CODE result = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;
		return result;
	}


	public virtual unsafe enumERR_RESULT_CODE GetMChapterNum(uint* pdwMChapterNum)
	{
		enumERR_RESULT_CODE result = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;
		return result;
	}


	public virtual unsafe enumERR_RESULT_CODE GetSCStreamInfo(_SCStrmInfo** ppScStrmInfoList, uint dwMChapterNum)
	{
		enumERR_RESULT_CODE result = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;
		return result;
	}


	public virtual void print()
	{
	}


	/// <summary>
	/// With disposing false nothing runs. No finalizer is declared here, so the only caller shown
	/// is Dispose().
	/// </summary>
	protected virtual void Dispose(bool disposing)
	{
		if (disposing)
		{
			this.ReleaseManaged();
			return;
		}
	}


	/// <summary>
	/// Suppressing finalization after the managed release stops any subclass finalizer from running
	/// the cleanup a second time.
	/// </summary>
	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}
}
