using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using movieep;

/// <summary>
/// Base of the ways clips are named at start: a list file or a folder. The subclass lists the
/// candidate files; this class turns each one a target handles into a contents item and reports
/// it to the search worker.
/// </summary>
public abstract class CDesignationContentsBase : IDisposable
{
	/// <summary>
	/// The path given at start (the list file or the folder).
	/// </summary>
	protected string m_TargetPath;

	private CTargetContents m_TargetContents;
	private CContentsMediaBase m_ContentsMedia;

	public CDesignationContentsBase(string strTargetPath)
	{
		m_TargetPath = strTargetPath;
		m_TargetContents = null;
		m_ContentsMedia = null;
	}

	public CTargetContents TargetContents
	{
		get
		{
			return m_TargetContents;
		}
		set
		{
			m_TargetContents = value;
		}
	}

	public CContentsMediaBase ContentsMedia
	{
		get
		{
			return m_ContentsMedia;
		}
		set
		{
			m_ContentsMedia = value;
		}
	}

	/// <summary>
	/// 指定対象（リストファイル・フォルダ）が存在するか
	/// </summary>
	public abstract bool IsExistsMediaTarget();

	/// <summary>
	/// 検索対象ファイルのパス一覧
	/// </summary>
	protected abstract List<string> GetContentsFileList();

	/// <summary>
	/// Adds every listed file a target handles to CompositeContents, in list order. A file that
	/// is missing or of a kind no target handles is left out. Each item is added and reported
	/// (ReportProgress with the running count and the item) under a lock on CompositeContents, so
	/// the file-info worker, which reads the items under the same lock, never sees an item before
	/// its report. Returns true when the worker was cancelled.
	/// </summary>
	public bool SearchContents(BackgroundWorker backgroundWorker, CCompositeContents CompositeContents)
	{
		bool bCancelled = false;
		int nNumFindFiles = 0;

		try
		{
			foreach (string strFilePath in GetContentsFileList())
			{
				if (backgroundWorker.CancellationPending == true)
				{
					bCancelled = true;
					break;
				}

				FileInfo fileInfo = new FileInfo(strFilePath);
				CContentsComponent ContentsComponent = null;
				if (fileInfo.Exists == false)
				{
					continue;
				}
				if (TargetContents.GetContentsComponent(fileInfo, ref ContentsComponent) == false)
				{
					continue;
				}

				lock (CompositeContents)
				{
					CompositeContents.AddContentsItem(ContentsComponent);
					nNumFindFiles++;
					backgroundWorker.ReportProgress(nNumFindFiles, ContentsComponent);
				}
			}
		}
		finally
		{
			CompositeContents.bFfindFilesCompleted = true;
		}

		return bCancelled;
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
