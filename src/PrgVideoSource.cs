/*
 * Describes a card-style video source whose clips sit either under SD_VIDEO\PRG* folders as .mod
 * files or under PRIVATE\AVC_MP4\*IHS folders as .mp4 files. Clip titles and local cache paths are
 * both derived by finding the PRG or AVC_MP4 marker in the path and taking fixed-length text after
 * it. Import copies a file through the native copy routine with a progress callback, and cleanup
 * deletes both the copied and the original file. WaitForState polls the camera connection until it
 * leaves a busy state or the worker is cancelled.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;

public class PrgVideoSource : SessionState
{
    public PrgVideoSource()
    {
    }

    private void CleanUp()
    {
    }

	public override bool IsDefaultMode(CONTENTS_MEDIA_TYPE deviceType)
	{
		bool result;
		// Compares against the enum's zero value; any other media type is not the default.
		if (deviceType == 0)
			result = true;
		else
			result = false;
		return result;
	}

	public override bool IsDefaultCheckedThumbnailCheckBox()
	{
		bool result = false;
		return result;
	}

	public override bool IsRemoveCameraMessage()
	{
		bool result = true;
		return result;
	}

	public override bool TryParseName(String strFileName, ref String strTitle)
	{
		String wsRefString;
		int nPos;

		String strExt = null ;

		wsRefString = FileUtility.GetFileName(strFileName);
		// The marker is searched for in the whole upper-cased path, so a directory name such as
		// PRG001 matches. Substring throws if fewer than three characters follow the marker.
		nPos = strFileName.ToUpper().IndexOf("PRG");
		if (nPos >= 0)
		{
			// For a path ending in SD_VIDEO\PRG001\MOV001.MOD the number is 001. If GetFileName
			// yields MOV001.MOD, stripping MOV and .MOD leaves 001, giving the title 001-001.
			strExt = strFileName.Substring(nPos + 3, 3);
			wsRefString = wsRefString.ToUpper().Replace("MOV", "");
			wsRefString = wsRefString.ToUpper().Replace(".MOD", "");
		}
		else
		{
			nPos = strFileName.ToUpper().IndexOf("AVC_MP4");
			if (nPos >= 0)
			{
				// Eight characters are skipped to pass the seven marker letters and the separator.
				// For ...\AVC_MP4\101ZZIHS\CLIP0001.MP4, strExt is 101, and the name loses .MP4
				// and its first five characters, leaving 001, so the title is 101-001. Names
				// shorter than five characters make Substring throw.
				strExt = strFileName.Substring(nPos + 8, 3);
				wsRefString = wsRefString.ToUpper().Replace(".MP4", "");
				wsRefString = wsRefString.Substring(5);
			}
		}

		// When neither marker is found, the title is a placeholder and parsing reports failure.
		if (strExt == null)
		{
			strTitle = "No Name";
			return false;
		}

		strTitle = String.Format("{0}-{1}", strExt, wsRefString);
		return true;
	}

	public override String GetLocalPath(String strPath)
	{
		String wsRefString;
		// Handlers' GetAltPath calls land here when the session is this source.
		wsRefString = BuildCachePath(strPath);
		return wsRefString;
	}

	public override List<SearchPattern> GetFilePatterns()
	{
		List<SearchPattern> objPairList = null ;
		SearchPattern objSdVideoPair = null ;
		SearchPattern objAvcMp4Pair = null ;

		String wsToken = null ;
		String wsFileNamePrefix = null ;
		String wsRootDir = null ;
		String wsSubDir2 = null ;
		String wsFilter1 = null ;
		String wsFilter2 = null ;

		objPairList = new List<SearchPattern>();

		objSdVideoPair = new SearchPattern();
		wsToken = "SD_VIDEO";
		wsFileNamePrefix = "PRG*";
		wsFilter1 = String.Format("{0}\\{1}", wsToken, wsFileNamePrefix);
			 
		objSdVideoPair.subFolder = wsFilter1;
		objSdVideoPair.fileExt = ("*.mod");

		objPairList.Add(objSdVideoPair);

		objAvcMp4Pair = new SearchPattern();
		wsRootDir  = "PRIVATE\\AVC_MP4";
		wsSubDir2 = "*IHS";
		wsFilter2 = String.Format("{0}\\{1}", wsRootDir, wsSubDir2);
			 
		objAvcMp4Pair.subFolder = wsFilter2;
		objAvcMp4Pair.fileExt = ("*.mp4");

		objPairList.Add(objAvcMp4Pair);

		return objPairList;
	}

	public override long ScaleSize(long deltaByte)
	{
		// Scales by 1.2 with the multiplication first: 1000 gives 1200, and 5 gives 60/10 = 6.
		long fileSize = deltaByte * 12 / 10;
		return fileSize;
	}

	/// <summary>
	/// Maps a card path to "m_TmpDirectoryName\token\file name", where the token is "PRG" plus three
	/// characters or the eight characters after "AVC_MP4\"; the input path is returned unchanged when
	/// m_TmpDirectoryName is empty or no marker is found.
	/// </summary>
	public String BuildCachePath(String strPath)
	{
		String []arrTemp;
		int nPos;
		String szTok = null ;
		FileInfo wfiTemp = null ;

		String wsCurrentDirectory = null ;
		String wsFileTitle = null ;
		String outPath = null;

		wsCurrentDirectory = null;
		wfiTemp = new FileInfo(strPath);
		wsCurrentDirectory = wfiTemp.DirectoryName ;
		wsFileTitle = wfiTemp.Name;

		szTok = null;
		nPos = strPath.ToUpper().IndexOf("PRG");
		if (nPos >= 0)
		{
			szTok = String.Format("PRG{0}", strPath.Substring(nPos + 3, 3)) ;
		}
		else
		{
			nPos = strPath.ToUpper().IndexOf("AVC_MP4");
			if (nPos >= 0)
			{
				// Takes the eight characters after "AVC_MP4\" as the folder token.
				szTok = strPath.Substring(nPos + 8, 8);
			}
		}

		if (String.Compare(m_TmpDirectoryName, "") == 0 ||  szTok == null)
			outPath = strPath ;
		else
		{
			// Example: with m_TmpDirectoryName T:\tmp, a path ending in SD_VIDEO\PRG002\MOV01.MOD
			// maps to T:\tmp\PRG002\MOV01.MOD.
			arrTemp  = new String[]{m_TmpDirectoryName, "\\", szTok, "\\",  wsFileTitle} ;  
			outPath = String.Concat(arrTemp);  
		}

        return outPath;
	}

	public bool WaitForState(BackgroundWorker objBGW, CameraConnection objCameraConnection)
	{
		bool isCancel = false;
		// Runs on the calling thread. Cancellation is checked before every state read, so a
		// request is noticed within one 600 ms sleep.
		while (true)
		{
			if (objBGW.CancellationPending)
			{
				isCancel = true;
				break;
			}

			CameraConnection.CameraCommand wsState = objCameraConnection.GetState();
			// Extended and Maximum count as busy; any other state ends the wait with false.
			if (wsState == CameraConnection.CameraCommand.Extended || wsState == CameraConnection.CameraCommand.Maximum)
			{
				System.Threading.Thread.Sleep(600);
				continue;
			}
			break;
		}

		return isCancel;
	}

	protected override bool SupportsImport()
	{
		bool result = true;
		return result;
	}

	protected override bool SupportsExport()
	{
		bool result = true;
		return result;
	}

	protected override unsafe bool RunImport(String strSrcFileName, String strDstFileName)
	{
		bool result = false;

		NativeCallback objWorkEventCallback = null;

		result = false;
		objWorkEventCallback = new NativeCallback(this.OnWorkEvent);

		// The destination directory is prepared before the copy starts.
		FileUtility.PrepareDirectory(strDstFileName, false);

		IntPtr pCallbackData = new IntPtr(0);
		// The copy reports progress through OnWorkEvent with a zero data pointer, and its result
		// is returned as is.
		result = SessionState.CopyFile(strSrcFileName, strDstFileName, objWorkEventCallback,
		                  pCallbackData, null, 1);
		return result;
	}

	protected override bool CleanupPaths(String strSrcFileName, String strDstFileName)
	{
		// Both destination and source are deleted, unlike the generic source, which keeps the
		// source.
		FileUtility.DeleteFileAndEmptyDirectory(strDstFileName);
		FileUtility.DeleteFileAndEmptyDirectory(strSrcFileName);	

		bool result = true;
		return result;
	}

    protected override void Dispose(bool disposing)
    {            
        if (disposing)
        {
            // Base disposal runs in finally, so it happens even if CleanUp throws.
            try
            {
                CleanUp();
            }
            finally
            {
                base.Dispose(true);
            }
        }
        else
        {
            base.Dispose(false);
        }
    }
}
