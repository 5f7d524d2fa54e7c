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
    /// MP4 clips can be neither deleted nor renamed, only copied, and only when a(edo) allows it.
    /// </summary>
    public override bool CanDelete(Node edo)
	{
		bool result = false;
		return result;
	}

	public override bool CanCopy(Node edo)
	{
		bool result = a(edo);
		return result;
	}

	public override bool CanRename(FileInfo fileName)
	{
		bool result = false;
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
		String wsCopyString = null ;

		wsCopyString = null;
		// The source fills in the extra string used to build the .cont path.
		source.a(ref wsCopyString);
		wsRet = FileUtility.BuildOutputPath(pLanguages, ".cont", wsCopyString);

		return wsRet ;
	}

	public override String GetMpgPath(String pLanguages)
	{
		String wsRet = null;

		// The output keeps the .mp4 extension.
		wsRet = FileUtility.BuildOutputPath(pLanguages, ".mp4", "");
		return wsRet ;
	}

	public override String GetAltPath(String stPath)
	{
		String wsRet = null;
		// The source decides where the local copy lives.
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
