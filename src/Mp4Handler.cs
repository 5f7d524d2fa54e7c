/*
 * Handles files that MediaFormatHandler.FindHandler classifies as DCFMP4, while plain MP4 files go
 * to MpgHandler. The base class builds this handler from its own path, pointers and session
 * source, and forwards per-item calls to it. Delete and rename are always refused, and copy
 * depends on IsNTSCTypeCommon. Items become Document nodes, and outputs keep .mp4.
 */
using System;
using System.Windows.Forms;
using System.IO;

public partial class Mp4Handler : MediaFormatHandler
{
    public unsafe Mp4Handler(String path,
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
    /// MP4 clips can be neither deleted nor renamed, only copied, and only when
    /// IsNTSCTypeCommon(node) allows it.
    /// </summary>
    public override bool CanDelete(Node node)
	{
		bool result = false;
		return result;
	}

	public override bool CanCopy(Node node)
	{
		bool result = IsNTSCTypeCommon(node);
		return result;
	}

	public override bool CanRename(FileInfo fileName)
	{
		bool result = false;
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
        // The MPG, MOV, MOD and M2TS handlers pass this same value.
        String wsRet = BuildRecordingPath(node, path, 3774873601u);
		return wsRet;
	}
	
	public override String GetContPath(String path)
	{
		String wsRet = null ;
		String wsTmpDirectoryName = null ;

		// Starts as null, so BuildOutputPath receives null if the source leaves it unset;
		// MpgHandler and M2tsHandler pass this string to CreateEncodeTempPath instead.
		wsTmpDirectoryName = null;
		// The source fills in the extra string used to build the .cont path.
		source.GetTmpDirectoryName(ref wsTmpDirectoryName);
		wsRet = FileUtility.BuildOutputPath(path, ".cont", wsTmpDirectoryName);

		return wsRet ;
	}

	public override String GetMpgPath(String path)
	{
		String wsRet = null;

		// The output keeps the .mp4 extension.
		wsRet = FileUtility.BuildOutputPath(path, ".mp4", "");
		return wsRet ;
	}

	public override String GetAltPath(String stPath)
	{
		String wsRet = null;
		// The source decides where the local copy lives.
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
