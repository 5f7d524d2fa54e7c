/*
 * Supplies the HDD-specific answers for the content-media base class. It accepts only the HDD
 * media type, names a tab after the file name without its extension, and uses the original file's
 * own path as the encode path. It offers a single wildcard target path and reserves a fifth of the
 * given size as disk space. It skips the copy step and deletes only the upload path.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using Lorvolin.DORTALOR.NWBG.CNG;

public class CContentsMediaHDD : CContentsMediaBase
{
	public CContentsMediaHDD()
	{
	}

	private void ReleaseResources()
	{
	}

	// コンテンツメディアタイプ判定
	public override bool IsCompareMediaType(CONTENTS_MEDIA_TYPE eMediaType)
	{
		if (eMediaType == CONTENTS_MEDIA_TYPE.HDD) {
			return true;
		}

		return false;
	}

	// サムネイル選択チェックボックスの初期状態はオンか？
	public override bool IsDefaultCheckedThumbnailCheckBox()
	{
		return true;
	}

	// カメラ操作のメッセージを消すか？
	public override bool IsRemoveCameraMessage()
	{
		return false;
	}

	public override bool GetTabName(string strFileName, ref string strTabName)
	{
		strTabName = CFileOperationUtil.GetFileNameWithoutEXT(strFileName);
		return true;
	}

	public override string GetTmpEncodePathName(string strOrgFileName)
	{
		string strEncodePathName = null;
		FileInfo fInfo = null;
		string strDirectory = null;
		string strName = null;
		string strPath = null;

		strDirectory = null;
		strName = null;
		strEncodePathName = null;

		fInfo = new FileInfo(strOrgFileName);
		strDirectory = fInfo.DirectoryName;
		strName = fInfo.Name;
		strEncodePathName = strDirectory;
		// Adds a separator only when missing, so "C:\a" and "x.mp4" give "C:\a\x.mp4", the same as
		// the original full path.
		if (strEncodePathName.EndsWith(@"\") == false) {
			strEncodePathName += @"\";
		}
		strPath = strEncodePathName + strName;

		return strPath;
	}

	public override List<CTargetPath> GetTargetPathList()
	{
		List<CTargetPath> targetPathList = null;
		CTargetPath targetPath = null;
		string strPath = null;
		string strDrive = null;
		string strPathSub = null;

		strDrive = null;
		strPathSub = null;
		strPath = null;
		targetPathList = new List<CTargetPath>();
		targetPath = new CTargetPath();
		strDrive = "*";
		strPathSub = "*";
		// Gives "*\*" as the subfolder, which is paired with "*.*" so that any file matches.
		strPath = string.Format("{0}\\{1}", strDrive, strPathSub);
		targetPath.subFolder = strPath;
		targetPath.fileExt = "*.*";
		targetPathList.Add(targetPath);
		return targetPathList;
	}

	// 指定されたファイルサイズを一時領域にコピーするために必要なディスク容量
	public override long GetRequiredDiskSpace(long nMaxTotalFileSize)
	{
		// Multiplies before dividing, so 1000 gives 2000 / 10 = 200 and 7 gives 14 / 10 = 1.
		long nRequiredSpace = nMaxTotalFileSize * 2 / 10;

		return nRequiredSpace;
	}

	protected override bool IsOperationCopy()
	{
		return false;
	}
	
	protected override bool IsOperationRemove()
	{
		return true;
	}

	protected override bool OperationCopy(string orgFilePath, string encodeFilePath)
	{
		// Nothing is copied, which matches IsOperationCopy returning false.
		return true;
	}
	
	protected override bool OperationRemove( string encodeFilePath, string uploadFilePath)
	{
		// encodeFilePath is not used, so only the upload path is deleted here.
		CFileOperationUtil.RemoveFileDirectory(uploadFilePath);
		return true;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			// The finally block makes base.Dispose run even if ReleaseResources throws.
			try 
			{ 
				ReleaseResources(); 
			}
			finally 
			{
				base.Dispose(disposing);
			}
		}
		else base.Dispose(disposing);
	}
}
