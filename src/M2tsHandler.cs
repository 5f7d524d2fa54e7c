/*
 * Handles files that MediaFormatHandler.FindHandler classifies as M2TS. The base class builds this
 * handler from its own path, pointers and session source, and forwards per-item calls to it.
 * Delete, rename and export are always allowed, while copy depends on IsNTSCTypeCommon. Items
 * become Document nodes, preview buffers and recording paths come from base helpers, and local
 * copy paths come from the session source.
 */
using System;
using System.Windows.Forms;
using System.IO;

public partial class M2tsHandler : MediaFormatHandler
{
    public unsafe M2tsHandler(String path,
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
    /// M2TS clips may be deleted, renamed and always exported.
    /// </summary>
    public override bool CanDelete(Node node)
	{
		bool result = true;
		return result;
	}

	public override bool CanCopy(Node node)
	{
		bool result = IsNTSCTypeCommon(node);
		return result;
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
        // Returns true without any check of its own on the file.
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
        // MpgHandler, MovHandler, ModMoiHandler and Mp4Handler pass the same value to this helper.
        String wsRet = BuildRecordingPath(node, path, 3774873601u);
		return wsRet;
	}
	
	public override String GetContPath(String path)
	{
		String wsRet = null ;
		String wsTmpDirectoryName = null ;

		// Starts as null, so CreateEncodeTempPath receives null if the source leaves it unset.
		wsTmpDirectoryName = null;
		source.GetTmpDirectoryName(ref wsTmpDirectoryName);
		// The .cont path is built by CreateEncodeTempPath with the string the source fills in.
		wsRet = FileUtility.CreateEncodeTempPath(path, ".cont", wsTmpDirectoryName);
	
		return wsRet ;
	}

	public override String GetMpgPath(String path)
	{
		String wsRet = null;

		// The output keeps the .m2ts extension.
		wsRet = FileUtility.BuildOutputPath(path, ".m2ts", "");
		return wsRet ;
	}

	public override String GetAltPath(String stPath)
	{
		String wsRet = null;
		// Goes straight to the session source; for example, PrgVideoSource maps card paths into
		// its cache folder.
		wsRet = source.GetLocalPath(stPath);

		return wsRet;
	}

    protected override void DisposeCore(bool disposing)
    {
        // If CleanUp throws, the finally still lets the base class finish disposing.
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
