/*
 * Describes a plain file-system source as a SessionState. Every subfolder two levels deep is
 * scanned for files of any extension, titles are file base names, and local paths are the input
 * rebuilt from its directory and name. Import is switched off while export is on, and cleanup
 * after a transfer removes only the destination file. Dispose runs CleanUp and then hands off to
 * the base class.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class GenericFileSource : SessionState
{
    public GenericFileSource()
    {
    }

    private void CleanUp()
    {
    }

	/// <summary>
	/// Only the HDD media type is the default mode here; every other value returns false.
	/// </summary>
	public override bool IsDefaultMode(CONTENTS_MEDIA_TYPE deviceType)
	{
		bool result;
		if (deviceType == CONTENTS_MEDIA_TYPE.HDD)
			result = true;
		else
			result = false;
		return result;
	}

	public override bool IsDefaultCheckedThumbnailCheckBox()
	{
		bool result = true;
		return result;
	}

	public override bool IsRemoveCameraMessage()
	{
		bool result = false;
		return result;
	}

	public override bool TryParseName(String strFileName, ref String strTitle)
	{
		strTitle = FileUtility.GetBaseName(strFileName);

		bool result = true;
		return result;
	}

	public override String GetLocalPath(String strPath)
	{
		String strOutput;
		
		FileInfo wfiTemp = null ;
		String wsCurrentDirectory = null ;
		String wsFileTitle = null ;

		// FileInfo resolves a relative path against the current directory, so the result is a full
		// path. Example: D:\a\b.mpg gives directory D:\a, a backslash is added, and D:\a\b.mpg
		// comes back. For D:\b.mpg the directory D:\ already ends in a backslash, so none is
		// doubled.
		wfiTemp = new FileInfo(strPath);
		wsCurrentDirectory = wfiTemp.DirectoryName ;
		wsFileTitle = wfiTemp.Name;

		strOutput = String.Concat(wsCurrentDirectory);
		if (!(strOutput.EndsWith("\\")))
			strOutput = String.Concat(strOutput, "\\");

		strOutput = String.Concat(strOutput, wsFileTitle);

		return strOutput;
	}

	public override List<SearchPattern> GetFilePatterns()
	{
		List<SearchPattern> objPairList = null ;
		SearchPattern objPair = null ;

		String wsRootDir = null ;
		String wsSubDir = null ;
		String wsFilter = null ;

		objPairList = new List<SearchPattern>();

		objPair = new SearchPattern();
		// The single pattern's subfolder becomes "*\*", so matches sit two folder levels down, and
		// "*.*" accepts any file there.
		wsRootDir = "*";
		wsSubDir = "*";
		wsFilter = String.Format("{0}\\{1}", wsRootDir, wsSubDir);
		objPair.subFolder = wsFilter;
		objPair.fileExt = ("*.*");

		objPairList.Add(objPair);

		return objPairList;
	}

	public override long ScaleSize(long deltaByte)
	{
		// Multiplies before dividing so integer math keeps precision: 1000 gives 200, 7 gives
		// 14/10 = 1, and 4 gives 0.
		long fileSize = deltaByte * 2 / 10;
		return fileSize;
	}

	protected override bool SupportsImport()
	{
		bool result = false;
		return result;
	}

	protected override bool SupportsExport()
	{
		bool result = true;
		return result;
	}

	protected override bool RunImport(String strSrcFileName, String strDstFileName)
	{
		// Reports success without touching either file; SupportsImport returns false for this
		// source.
		bool result = true;
		return result;
	}

	protected override bool CleanupPaths(String strSrcFileName, String strDstFileName)
	{
		// Only the destination is removed; the source file is left in place.
		FileUtility.DeleteFileAndEmptyDirectory(strDstFileName);
		bool result = true;
		return result;
	}

    protected override void Dispose(bool disposing)
    {            
        if (disposing)
        {
            // base.Dispose(true) sits in finally so the base class is disposed even if CleanUp
            // throws.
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
