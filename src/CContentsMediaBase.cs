using System;
using System.Collections.Generic;

/// <summary>
/// Base of the media the clips are read from (a disk folder or a camera). The subclass says how
/// clips are found, named and where they are worked on; this class runs the copy before encoding
/// and the removal after upload, and passes their progress to the main form.
/// </summary>
public abstract class CContentsMediaBase : IDisposable
{
	/// <summary>
	/// Receives OnSetCurrentOperationFileInfo and OnFileOperationStatusChanged.
	/// </summary>
	protected EventToMainSource m_EventSource;

	/// <summary>
	/// Folder that temporary copies are made in; empty when the media works on the files in place.
	/// </summary>
	protected string m_TmpDirectoryName;

	/// <summary>
	/// Set by StopProcess; a running copy stops at its next block and reports the stop's code.
	/// </summary>
	protected volatile bool m_bStopProcess;
	protected OPERATION_TYPE m_eStopOperationType;

	public CContentsMediaBase()
	{
		m_EventSource = null;
		m_TmpDirectoryName = "";
		m_bStopProcess = false;
		m_eStopOperationType = OPERATION_TYPE.UNKNOWN;
	}

	public void SetEventSource(EventToMainSource EventSource)
	{
		m_EventSource = EventSource;
	}

	// コンテンツメディアタイプ判定
	public abstract bool IsCompareMediaType(CONTENTS_MEDIA_TYPE eMediaType);

	// サムネイル選択チェックボックスの初期状態はオンか？
	public abstract bool IsDefaultCheckedThumbnailCheckBox();

	// カメラ操作のメッセージを消すか？
	public abstract bool IsRemoveCameraMessage();

	public abstract bool GetTabName(string strFileName, ref string strTabName);

	public abstract string GetTmpEncodePathName(string strOrgFileName);

	public abstract List<CTargetPath> GetTargetPathList();

	// 指定されたファイルサイズを一時領域にコピーするために必要なディスク容量
	public abstract long GetRequiredDiskSpace(long nMaxTotalFileSize);

	protected abstract bool IsOperationCopy();

	protected abstract bool IsOperationRemove();

	protected abstract bool OperationCopy(string orgFilePath, string encodeFilePath);

	protected abstract bool OperationRemove(string encodeFilePath, string uploadFilePath);

	/// <summary>
	/// 一時フォルダ名の取得（その場で扱うメディアは空文字）
	/// </summary>
	public virtual void GetTmpDirectoryName(ref string strTmpDirectoryName)
	{
		strTmpDirectoryName = m_TmpDirectoryName;
	}

	/// <summary>
	/// 処理中断要求。コピー中であれば次のブロックで止まり、種類に応じたエラーコードを通知する。
	/// </summary>
	public void StopProcess(OPERATION_TYPE eOperationType)
	{
		m_eStopOperationType = eOperationType;
		m_bStopProcess = true;
	}

	/// <summary>
	/// エンコード前のコピー。コピーしないメディアでは何もせず成功を返す。
	/// 失敗・中断時はエラーコードをファイル操作状態として通知し、false を返す。
	/// </summary>
	public bool OperationCopy(CContentsComponent ContentsComponent)
	{
		bool bRet;

		if (IsOperationCopy() == false)
		{
			return true;
		}

		m_bStopProcess = false;
		if (m_EventSource != null)
		{
			m_EventSource.DoSetCurrentOperationFileInfo(ContentsComponent);
		}
		bRet = OperationCopy(ContentsComponent.GetStreamFilePath(), ContentsComponent.GetEncodeFilePath());
		return bRet;
	}

	/// <summary>
	/// アップロード後の一時ファイル削除
	/// </summary>
	public bool OperationRemove(CContentsComponent ContentsComponent)
	{
		if (IsOperationRemove() == false)
		{
			return true;
		}
		return OperationRemove(ContentsComponent.GetEncodeFilePath(), ContentsComponent.GetUploadFilePath());
	}

	/// <summary>
	/// 中断要求の種類に対応するエラーコード
	/// </summary>
	protected enumERR_RESULT_CODE GetStopErrorCode()
	{
		switch (m_eStopOperationType)
		{
			case OPERATION_TYPE.BATTERY_LOW_CANCEL:
				return enumERR_RESULT_CODE.ERR_RESULT_ERROR_BATTERY_LOW_CANCEL;
			case OPERATION_TYPE.POWER_NOT_AC_CANCEL:
				return enumERR_RESULT_CODE.ERR_RESULT_ERROR_POWER_NOT_AC_CANCEL;
			default:
				return enumERR_RESULT_CODE.ERR_RESULT_ERROR_USER_CANCEL;
		}
	}

	/// <summary>
	/// ファイル操作の進捗・エラーを通知する
	/// </summary>
	protected void DoFileOperationStatusChanged(int nStatus, enumERR_RESULT_CODE nErrCode)
	{
		if (m_EventSource != null)
		{
			m_EventSource.DoFileOperationStatusChanged(nStatus, nErrCode);
		}
	}

	protected virtual void Dispose(bool disposing)
	{
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
