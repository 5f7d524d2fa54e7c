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
    public override bool CanDelete(Node edo)
	{
		bool result = true;
		return result;
	}

	public override bool CanCopy(Node edo)
	{
		bool result = a(edo);
		return result;
	}

	public override bool CanRename(FileInfo fileName)
	{
		bool result = true;
		return result;
	}

	public override unsafe bool CanExport(FileInfo fileName, FormatDescriptor* contents)
	{
		bool result = true;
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
		source.a(ref wsCopyString);
		// The .cont path is built by CreateEncodeTempPath with the string the source fills in.
		wsRet = FileUtility.CreateEncodeTempPath(pLanguages, ".cont", wsCopyString);
	
		return wsRet ;
	}

	public override String GetMpgPath(String pLanguages)
	{
		String wsRet = null;

		// The output keeps the .m2ts extension.
		wsRet = FileUtility.BuildOutputPath(pLanguages, ".m2ts", "");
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
