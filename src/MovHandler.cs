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

    protected bool ReadFileDate(FileInfo fi, ref ValueType refUvv)
    {
        bool retVal = false;

		refUvv = FileUtility.agk(fi.FullName);
        retVal = true;
        return retVal;
    }

    /// <summary>
    /// MOV clips can always be copied and exported, but can never be deleted or renamed.
    /// </summary>
    public override bool CanDelete(Node edo)
	{
		bool result = false;
		return result;
	}

	public override bool CanCopy(Node edo)
	{
		bool result = true;
		return result;
	}
	
	public override bool CanRename(FileInfo fileName)
	{
		bool result = false;
		return result;
	}

	public override unsafe bool CanExport(FileInfo fileName, FormatDescriptor* contents)
	{
		bool result = true;
		return result;
	}

	public override bool TryReadInfo(Node edo)
	{
		FileInfo wfiMOI = null ;
		bool wb ;
		long dUniquecnt, wdLength;
		ValueType timeorder = null ;

		wb = false;
		wfiMOI = new FileInfo(edo.GetParent());
		// The start offset stays 0 and the length is the whole file size.
		wdLength = 0;
		// Reads the size of the parent file named by edo, which is the same file whose date is
		// read next.
		dUniquecnt = FileUtility.GetFileSize(wfiMOI.FullName);

		if (ReadFileDate(wfiMOI, ref timeorder))
		{
			// The node's location is set to its parent path before its values are filled in.
			edo.SetLocation(edo.GetParent());
			edo.TransformValue(timeorder, wdLength, dUniquecnt);
            // Always false, since CanRename never allows it for MOV.
            edo.SetNeededEncode(this.CanRename(wfiMOI)); 
			wb = true;
		}
		bool result = wb;
		return result;	
	}

	public override bool TryCreateItem(FileInfo fileName, ref Node dfo)
	{
        dfo = new Document(fileName.FullName);
		bool result = true;
		return result;
	}

	public override unsafe DataBuffer* GetPreviewBuffer(Node edo, bool ep, bool parserType)
	{
		DataBuffer* retVal = a(edo, ep, parserType);
		return retVal;
	}

	public override String GetRecordingPath(Node edo, String pLanguages)
	{
        String wsRet = a(edo, pLanguages, 3774873601u);
		return wsRet;
	}
	
	public override String GetContPath(String pLanguages)
	{
		String wsRet = null ;

		// Unlike the other handlers, the source's string is not used here.
		wsRet = FileUtility.BuildOutputPath(pLanguages, ".cont", "");
		return wsRet ;
	}

	public override String GetMpgPath(String pLanguages)
	{
		String wsRet = null;

		wsRet = FileUtility.BuildOutputPath(pLanguages, ".mov", "");
		return wsRet ;
	}

	public override String GetAltPath(String stPath)
	{
		String wsRet = null;
		wsRet = (source as SessionState).GetLocalPath(stPath);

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
