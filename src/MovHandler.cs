/*
 * Handles MOV files: they cannot be deleted or renamed, but they can be copied and exported, and
 * their date comes from the file's last write time. TryReadInfo fills a node from the parent
 * file's size and date. Path lookups produce .cont and .mov names with an empty directory
 * argument, and alternate paths come from the session.
 */
using System;
using System.Windows.Forms;
using System.IO;

public class MovHandler : MediaFormatHandler
{
    public unsafe MovHandler(String path,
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
    /// Always succeeds; the date is the file system's last write time, not a value read from the
    /// file contents.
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
		bool result = false;
		return result;
	}

	public override bool CanCopy(Node node)
	{
		bool result = true;
		return result;
	}
	
	public override bool CanRename(FileInfo fileName)
	{
		bool result = false;
		return result;
	}

	public override unsafe bool CanExport(FileInfo fileName, FormatDescriptor* descriptor)
	{
		bool result = true;
		return result;
	}

	public override bool TryReadInfo(Node node)
	{
		FileInfo wfiFile = null ;
		bool wb ;
		long dFileSize, wdLength;
		ValueType recordDateTime = null ;

		wb = false;
		wfiFile = new FileInfo(node.GetParent());
		wdLength = 0;
		// Reads the size of the parent file named by node, which is the same file whose date is
		// read next.
		dFileSize = FileUtility.GetFileSize(wfiFile.FullName);

		// ReadFileDate always returns true, so this branch always runs and the method returns
		// true.
		if (ReadFileDate(wfiFile, ref recordDateTime))
		{
			// The node's location becomes its parent path, and the length passed on stays 0.
			node.SetLocation(node.GetParent());
			node.TransformValue(recordDateTime, wdLength, dFileSize);
            // CanRename is false for this handler, so the needed-encode flag is always set to
            // false.
            node.SetNeededEncode(this.CanRename(wfiFile)); 
			wb = true;
		}
		return wb;	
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

		// An empty directory argument is passed here, whereas the MOD and MPG handlers pass the
		// session's temp directory.
		wsRet = FileUtility.BuildOutputPath(path, ".cont", "");
		return wsRet ;
	}

	public override String GetMpgPath(String path)
	{
		String wsRet = null;

		wsRet = FileUtility.BuildOutputPath(path, ".mov", "");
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
