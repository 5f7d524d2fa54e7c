using System;
using System.Drawing;
using System.IO;

public partial class MediaFormatHandler : IDisposable
{
    /// <summary>
    /// Base for format handlers; the base class's own calls pick a concrete handler by file type
    /// and forward to it.
    /// </summary>
    protected String basePath;
    protected unsafe FormatDescriptor *formatDescriptor;
    protected unsafe HeaderInfo *headerInfo;
    protected unsafe IndexBlock *indexBlock;
    protected ItemContext context;
    protected SessionState source;

    /// <summary>
    /// Used by the concrete handlers; the pointers are stored as given, and nothing here copies or
    /// frees them.
    /// </summary>
    protected unsafe MediaFormatHandler(String path,
                   FormatDescriptor* descriptor,
                   IndexBlock* index,
                   HeaderInfo* header,
                   SessionState session)
    {
        basePath = path;
        formatDescriptor = descriptor;
		headerInfo = header;
		indexBlock = index;
		source = session;
    }

    public MediaFormatHandler(ItemContext itemContext, SessionState session, String path)
    {
        basePath = path;
        context = itemContext;
        source = session;

        c();
    }

    private void CleanUp()
    {
    }

    /// <summary>
    /// Returns a new handler for the file's media type, or null for JPG, TMB and unknown types;
    /// the handler shares this object's pointers and source.
    /// </summary>
    public unsafe MediaFormatHandler FindHandler(FileInfo fi)
    {
        MediaFormatHandler retHandler;
        tagFileContentsType contentsType;

        contentsType = FileUtility.GetMediaType(fi.FullName);
        switch (contentsType)
        {
			case tagFileContentsType.MPG:
				retHandler = new MpgHandler(basePath, formatDescriptor, indexBlock, headerInfo, source);
				break;
			case tagFileContentsType.MOV:
				retHandler = new MovHandler(basePath, formatDescriptor, indexBlock, headerInfo, source);
				break;
			case tagFileContentsType.M2TS:
				retHandler = new M2tsHandler(basePath, formatDescriptor, indexBlock, headerInfo, source);
				break;
			// MP4 files reuse the MPG handler, the same as MPG files.
			case tagFileContentsType.MP4:
				retHandler = new MpgHandler(basePath, formatDescriptor, indexBlock, headerInfo, source);
				break;
			case tagFileContentsType.MOD:
				retHandler = new ModMoiHandler(basePath, formatDescriptor, indexBlock, headerInfo, source);
				break;
			case tagFileContentsType.JPG:
			case tagFileContentsType.TMB:
				retHandler = null;
				break;
			case tagFileContentsType.CONT:
				retHandler = new CTargetContFileContents(basePath, formatDescriptor, indexBlock, headerInfo, source);
				break;
			case tagFileContentsType.HPL:
				retHandler = new FileBackedSource(basePath, formatDescriptor, indexBlock, headerInfo, source);
				break;
			case tagFileContentsType.DCFMP4:
				retHandler = new Mp4Handler(basePath, formatDescriptor, indexBlock, headerInfo, source);
				break;
			default:
				retHandler = null;
				break;
        }
        return retHandler;
    }

	public bool TryLoadImage(Node dfo, ValueType mediaInstInfo, ref Image preview)
	{
		const bool enableThumbnail = true;
		bool retVal;

		// The preview image is tried only when reading info succeeds; if the image then fails to
		// load, preview is set to null while the result still reflects the info read.
		retVal = TryReadInfo(dfo);
		if (retVal == enableThumbnail && !(LoadImage(dfo, mediaInstInfo, ref preview)))
			preview = null;

		return retVal;
	}

 	public bool LoadImage(Node dfo, ValueType refUvv, ref Image preview)
    {
        ImageLoader defaultParser = null;
        bool retVal;

        defaultParser = new ImageLoader(basePath);
        retVal = defaultParser.vl(dfo, refUvv, ref preview);
        // Called after the load whether or not it succeeded.
        defaultParser.b();

        return retVal;
    }

    public virtual bool CanDelete(Node edo)
    {
        MediaFormatHandler filterType;
        bool retVal;

		FileInfo wvoid = null;
        filterType = null;

		// Looked up by owner name, whereas most other lookups here go through GetParent.
		wvoid = new FileInfo(edo.GetOwnerName());
		filterType = FindHandler(wvoid);
        if (filterType == null)
        {
            // Files with no handler may be deleted and copied, but they cannot be renamed,
            // exported or read.
            retVal = true;
        }
        else
        {
            retVal = filterType.CanDelete(edo);
        }

        return retVal;
    }

    public virtual bool CanCopy(Node edo)
    {
        MediaFormatHandler filterType;
        bool retVal;

		FileInfo wvoid = null;
        filterType = null;

		wvoid = new FileInfo(edo.GetParent());
		filterType = FindHandler(wvoid);
        if (filterType == null)
        {
            retVal = true;
        }
        else
        {
            retVal = filterType.CanCopy(edo);
        }
        return retVal;
    }

    public virtual bool CanRename(FileInfo fi)
    {
        MediaFormatHandler filterType = null;

        filterType = FindHandler(fi);

        bool retVal;
        if (filterType == null)
        {
            retVal = false;
        }
        else
        {
            retVal = filterType.CanRename(fi);
        }
        return retVal;
    }

    public virtual unsafe bool CanExport(FileInfo fileName, FormatDescriptor* contents)
    {
        MediaFormatHandler filterType = null;

        filterType = FindHandler(fileName);

        bool retVal;
        if (filterType == null)
        {
            retVal = false;
        }
        else
        {
            retVal = filterType.CanExport(fileName, contents);
        }
        return retVal;
    }

    public virtual bool TryReadInfo(Node edo)
    {
        MediaFormatHandler filterType;
        bool retVal;

		FileInfo wvoid = null;
        filterType = null;

		wvoid = new FileInfo(edo.GetParent());
        filterType = FindHandler(wvoid);

        if (filterType == null)
        {
            retVal = false;
        }
        else
        { 
            retVal = filterType.TryReadInfo(edo);
        }

        return retVal;
    }

    public virtual bool TryCreateItem(FileInfo fileName, ref Node dfo)
    {
        MediaFormatHandler filterType = null;

        filterType = FindHandler(fileName);

        bool retVal;
        if (filterType == null)
        {
            retVal = false;
        }
        else
        {
            retVal = filterType.TryCreateItem(fileName, ref dfo);
        }
        return retVal;
    }
    
    public virtual unsafe DataBuffer* GetPreviewBuffer(Node edo, bool ep, bool parserType)
    {
        MediaFormatHandler wvoid;
        DataBuffer* retVal;

		FileInfo wvoid2 = null;
        wvoid = null;

		wvoid2 = new FileInfo(edo.GetParent());
		wvoid = FindHandler(wvoid2);

        if (wvoid == null)
        {
            retVal = null;
        }
        else
        {
            retVal = wvoid.GetPreviewBuffer(edo, ep, parserType);
        }
        return retVal;
    }

    public virtual String GetRecordingPath(Node edo, String pLanguages)
    {
        MediaFormatHandler filterType;
        String wsRet;

		FileInfo wvoid = null;
        filterType = null;

		wvoid = new FileInfo(edo.GetParent());
		filterType = FindHandler(wvoid);

        if (filterType == null)
        {
            wsRet = null;
        }
        else
        {
            wsRet = filterType.GetRecordingPath(edo, pLanguages);
        }

        return wsRet;
    }

    public virtual String GetContPath(String pLanguages)
    {
        MediaFormatHandler fileParserType;
        String wsRet;

		FileInfo wvoid = null;
        fileParserType = null;

		wvoid = new FileInfo(pLanguages);
		fileParserType = FindHandler(wvoid);

        if (fileParserType == null)
        {
            wsRet = null;
        }
        else
        {
            wsRet = fileParserType.GetContPath(pLanguages);
        }

        return wsRet;
    }

    public virtual String GetDisplayPath(Node edo, String pLanguages)
    {
        MediaFormatHandler filterType;
        String wsRet;

		FileInfo wvoid = null;
        filterType = null;

		wvoid = new FileInfo(edo.GetOwnerName());
		filterType = FindHandler(wvoid);

        if (filterType == null)
        {
            wsRet = null;
        }
        else
        {
            // Forwards to GetMpgPath using only the path string; edo itself is not passed on.
            wsRet = filterType.GetMpgPath(pLanguages);
        }

        return wsRet;
    }

    /// <summary>
    /// Returns null here; each concrete handler supplies its own output extension.
    /// </summary>
    public virtual String GetMpgPath(String pLanguages)
    {
        String wsRet = null;
        return wsRet;
    }

    public virtual String GetAltPath(String stPath)
    {
        MediaFormatHandler filterType;
        String wsRet;

		FileInfo wvoid = null;
        filterType = null;

		wvoid = new FileInfo(stPath);
		filterType = FindHandler(wvoid);

        if (filterType == null)
        {
            wsRet = null;
        }
        else
        {
            wsRet = filterType.GetAltPath(stPath);
        }

        return wsRet;
    }

    protected virtual void DisposeCore(bool disposing)
    {
        if (disposing)
        {
            CleanUp();
        }
    }

    /// <summary>
    /// Concrete handlers chain their cleanup through DisposeCore.
    /// </summary>
    public void Dispose()
    {
        DisposeCore(true);
        GC.SuppressFinalize(this);
    }
}
