/*
 * Handles MPG files, and MP4 files as routed by the dispatcher. Deletion, renaming and export are
 * allowed, copying depends on IsNTSCTypeCommon, and each file is wrapped as a Document. Its .cont
 * path is built by CreateEncodeTempPath inside the session's temp directory, its display path
 * swaps in .mpg, and its alternate path comes from the session's GetLocalPath.
 */
using System;
using System.Windows.Forms;
using System.IO;

public partial class MpgHandler : MediaFormatHandler
{
    public unsafe MpgHandler(String path,
                   FormatDescriptor* descriptor,
                   IndexBlock* index,
                   HeaderInfo* header,
                   SessionState session)
                       : base(path, descriptor, index, header, session)
    {
    }

    private void CleanUp()
    {
    }

    /// <summary>
    /// Always returns true, taking the date from the file's last write time.
    /// </summary>
    protected bool ReadFileDate(FileInfo fi, ref ValueType recordDateTime)
    {
        bool retVal = false;

		recordDateTime = FileUtility.GetFileLastWriteTime(fi.FullName);
        retVal = true;
        return retVal;
    }

	public override bool CanDelete(Node node)
	{
		bool result = true;
		return result;
	}

	public override bool CanCopy(Node node)
	{
        // Copy permission comes from the shared IsNTSCTypeCommon test rather than a fixed answer.
        bool retVal = IsNTSCTypeCommon(node);
        return retVal;
	}

	public override bool CanRename(FileInfo fileName)
	{
		bool result = true;
		return result;
	}

	public override unsafe bool CanExport(FileInfo fileName, FormatDescriptor* descriptor)
	{
		bool result = true;
		return result;
	}

	public override bool TryCreateItem(FileInfo fileName, ref Node item)
	{
        item = new Document(fileName.FullName);
		bool result = true;
		return result;
	}

	public override unsafe DataBuffer* GetPreviewBuffer(Node node, bool bCreateForPreviewFlag, bool bSaveFlag)
	{
		DataBuffer* retVal = CreatePreviewBuffer(node, bCreateForPreviewFlag, bSaveFlag);
		return retVal;
	}

	public override String GetRecordingPath(Node node, String path)
	{
        String wsRet = BuildRecordingPath(node, path, 3774873601u);
		return wsRet;
	}
	
	public override String GetContPath(String path)
	{
		String wsRet = null ;
		String wsTmpDirectoryName = null ;

		wsTmpDirectoryName = null;
		source.GetTmpDirectoryName(ref wsTmpDirectoryName);
		// The MOD handler builds its temp .cont path with BuildOutputPath, but this one uses
		// CreateEncodeTempPath.
		wsRet = FileUtility.CreateEncodeTempPath(path, ".cont", wsTmpDirectoryName);
	
		return wsRet ;
	}

	public override String GetMpgPath(String path)
	{
		String wsRet = null;

		wsRet = FileUtility.BuildOutputPath(path, ".mpg", "");
		return wsRet ;
	}

	public override String GetAltPath(String stPath)
	{
		String wsRet = null;
		wsRet = source.GetLocalPath(stPath);

		return wsRet;
	}

    protected override void DisposeCore(bool disposing)
    {
        if (disposing)
        {
            try
            {
                CleanUp();
            }
            finally
            {
                base.DisposeCore(true);
            }
        }
        else
        {
            base.DisposeCore(false);
        }
    }
}
