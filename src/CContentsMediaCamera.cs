using System;
using System.IO;
using System.Collections.Generic;
using Lorvolin.DORTALOR.NWBG.CNG;

/// <summary>
/// Clips on a connected camera: SD_VIDEO\PRG###\*.mod and PRIVATE\AVC_MP4\*IHS\*.mp4. Each clip is
/// copied to a temporary folder before encoding, and the copies are removed after upload.
/// </summary>
public class CContentsMediaCamera : CContentsMediaBase
{
	// コピーの単位（この単位で進捗通知・中断確認を行う）
	private const int COPY_BLOCK_SIZE = 256 * 1024;

	public CContentsMediaCamera()
	{
		m_TmpDirectoryName = CFileOperationUtil.GetCopyTempPath();
	}

	public override bool IsCompareMediaType(CONTENTS_MEDIA_TYPE eMediaType)
	{
		return eMediaType == CONTENTS_MEDIA_TYPE.CAMERA;
	}

	public override bool IsDefaultCheckedThumbnailCheckBox()
	{
		return false;
	}

	public override bool IsRemoveCameraMessage()
	{
		return true;
	}

	/// <summary>
	/// "PRG" folder number and clip number, e.g. "...\SD_VIDEO\PRG001\MOV0A1.MOD" gives "001-0A1";
	/// for "...\AVC_MP4\" the three characters after it and the name after its fifth character.
	/// Without either marker the name is "No Name" and the result false.
	/// </summary>
	public override bool GetTabName(string strFileName, ref string strTabName)
	{
		string strName = null;
		string strFolderNo = null;
		int nPos;

		strName = CFileOperationUtil.GetFileName(strFileName);
		nPos = strFileName.ToUpper().IndexOf("PRG");
		if (nPos >= 0)
		{
			strFolderNo = strFileName.Substring(nPos + 3, 3);
			strName = strName.ToUpper().Replace("MOV", "");
			strName = strName.ToUpper().Replace(".MOD", "");
		}
		else
		{
			nPos = strFileName.ToUpper().IndexOf("AVC_MP4");
			if (nPos >= 0)
			{
				strFolderNo = strFileName.Substring(nPos + 8, 3);
				strName = strName.ToUpper().Replace(".MP4", "");
				strName = strName.Substring(5);
			}
		}

		if (strFolderNo == null)
		{
			strTabName = "No Name";
			return false;
		}

		strTabName = string.Format("{0}-{1}", strFolderNo, strName);
		return true;
	}

	/// <summary>
	/// "temporary folder\token\file name", where the token is "PRG" plus three characters or the
	/// eight characters after "AVC_MP4\"; the path itself when there is no temporary folder or no
	/// marker.
	/// </summary>
	public override string GetTmpEncodePathName(string strOrgFileName)
	{
		string strToken = null;
		string strName = null;
		int nPos;

		strName = new FileInfo(strOrgFileName).Name;
		nPos = strOrgFileName.ToUpper().IndexOf("PRG");
		if (nPos >= 0)
		{
			strToken = string.Format("PRG{0}", strOrgFileName.Substring(nPos + 3, 3));
		}
		else
		{
			nPos = strOrgFileName.ToUpper().IndexOf("AVC_MP4");
			if (nPos >= 0)
			{
				strToken = strOrgFileName.Substring(nPos + 8, 8);
			}
		}

		if (string.Compare(m_TmpDirectoryName, "") == 0 || strToken == null)
		{
			return strOrgFileName;
		}
		return string.Concat(new string[] { m_TmpDirectoryName, "\\", strToken, "\\", strName });
	}

	public override List<CTargetPath> GetTargetPathList()
	{
		List<CTargetPath> targetPathList = new List<CTargetPath>();
		CTargetPath targetPath = null;

		// SD ビデオ
		targetPath = new CTargetPath();
		targetPath.subFolder = string.Format("{0}\\{1}", "SD_VIDEO", "PRG*");
		targetPath.fileExt = "*.mod";
		targetPathList.Add(targetPath);

		// AVC MP4
		targetPath = new CTargetPath();
		targetPath.subFolder = string.Format("{0}\\{1}", "PRIVATE\\AVC_MP4", "*IHS");
		targetPath.fileExt = "*.mp4";
		targetPathList.Add(targetPath);

		return targetPathList;
	}

	// 指定されたファイルサイズを一時領域にコピーするために必要なディスク容量（120%、切り捨て）
	public override long GetRequiredDiskSpace(long nMaxTotalFileSize)
	{
		return nMaxTotalFileSize * 12 / 10;
	}

	protected override bool IsOperationCopy()
	{
		return true;
	}

	protected override bool IsOperationRemove()
	{
		return true;
	}

	/// <summary>
	/// Copies the clip from the camera to its temporary path, reporting progress 0 to 100. A stop
	/// request or a failure removes the partial copy, reports the stop's code (or the copy error)
	/// and gives false.
	/// </summary>
	protected override bool OperationCopy(string orgFilePath, string encodeFilePath)
	{
		FileStream srcStream = null;
		FileStream dstStream = null;
		byte[] buffer = new byte[COPY_BLOCK_SIZE];
		enumERR_RESULT_CODE eErrCode = enumERR_RESULT_CODE.ERR_RESULT_ERROR_COPY_ERROR_CANCEL;
		long nCopiedSize = 0;
		int nReadSize;
		int nPercent = 0;
		bool bRet = false;

		try
		{
			// コピー先フォルダを作成
			CFileOperationUtil.PrepareDirectory(encodeFilePath, false);
			srcStream = new FileStream(orgFilePath, FileMode.Open, FileAccess.Read);
			dstStream = new FileStream(encodeFilePath, FileMode.Create, FileAccess.Write);
			DoFileOperationStatusChanged(0, enumERR_RESULT_CODE.ERR_RESULT_SUCCESS);

			while (m_bStopProcess == false && (nReadSize = srcStream.Read(buffer, 0, buffer.Length)) > 0)
			{
				dstStream.Write(buffer, 0, nReadSize);
				nCopiedSize += nReadSize;
				if ((int)(nCopiedSize * 100 / srcStream.Length) != nPercent)
				{
					nPercent = (int)(nCopiedSize * 100 / srcStream.Length);
					DoFileOperationStatusChanged(nPercent, enumERR_RESULT_CODE.ERR_RESULT_SUCCESS);
				}
			}

			if (m_bStopProcess == true)
			{
				eErrCode = GetStopErrorCode();
			}
			else
			{
				bRet = true;
			}
		}
		catch (Exception)
		{
			bRet = false;
		}
		finally
		{
			if (dstStream != null)
			{
				dstStream.Close();
			}
			if (srcStream != null)
			{
				srcStream.Close();
			}
		}

		if (bRet == false)
		{
			CFileOperationUtil.RemoveFileDirectory(encodeFilePath);
			DoFileOperationStatusChanged(0, eErrCode);
		}
		else if (nPercent != 100)
		{
			// 空のファイル
			DoFileOperationStatusChanged(100, enumERR_RESULT_CODE.ERR_RESULT_SUCCESS);
		}
		return bRet;
	}

	/// <summary>
	/// Removes the upload file and the temporary copy, each with its folder once that is empty.
	/// </summary>
	protected override bool OperationRemove(string encodeFilePath, string uploadFilePath)
	{
		CFileOperationUtil.RemoveFileDirectory(uploadFilePath);
		CFileOperationUtil.RemoveFileDirectory(encodeFilePath);
		return true;
	}
}
