/*
 * Routes media-file operations to a per-format handler chosen from a file's media type. Each
 * public virtual method builds a FileInfo from a path, or from the node's parent or owner name. It
 * then asks FindHandler for a fresh handler that shares this object's base path, format pointers
 * and session, and forwards the call to that handler's override. When no handler exists, CanDelete
 * and CanCopy answer true, while the other checks, item creation and path lookups answer false or
 * null. TryLoadImage combines info reading with thumbnail loading, and Dispose runs DisposeCore,
 * which subclasses chain back to.
 */
using System;
using System.Drawing;
using System.IO;

public partial class MediaFormatHandler : IDisposable
{
    protected String basePath;
    /// <summary>
    /// These unmanaged pointers are set only by the protected constructor and are passed on
    /// unchanged to every handler FindHandler creates; through the public constructor they stay
    /// null.
    /// </summary>
    protected unsafe FormatDescriptor *formatDescriptor;
    protected unsafe HeaderInfo *headerInfo;
    protected unsafe IndexBlock *indexBlock;
    /// <summary>
    /// Set only by the public constructor; the protected constructor leaves it null.
    /// </summary>
    protected ItemContext context;
    protected SessionState source;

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

        // Runs only on this constructor path, after basePath, context and source are assigned.
        CreateWrapperClassInstanse();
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

	public bool TryLoadImage(Node node, ValueType thumbnailSize, ref Image preview)
	{
		bool retVal;

		// Info is read first, and the thumbnail is loaded only when that succeeds. A failed load
		// clears preview but does not change the returned value. When TryReadInfo fails, preview
		// is left as passed in.
		retVal = TryReadInfo(node);
		if (retVal == true && !(LoadImage(node, thumbnailSize, ref preview)))
			preview = null;

		return retVal;
	}

 	public bool LoadImage(Node node, ValueType thumbnailSize, ref Image preview)
    {
        ImageLoader loader = null;
        bool retVal;

        // A new loader is built from basePath on each call, and its wrapper instance is destroyed
        // before returning.
        loader = new ImageLoader(basePath);
        retVal = loader.GetThumbnailData(node, thumbnailSize, ref preview);
        loader.DestroyWrapperClassInstanse();

        return retVal;
    }

    public virtual bool CanDelete(Node node)
    {
        MediaFormatHandler handler;
        bool retVal;

		FileInfo fi = null;
        handler = null;

		// The handler is picked from the node's owner name here, while CanCopy and most other
		// node-based methods use node.GetParent().
		fi = new FileInfo(node.GetOwnerName());
		handler = FindHandler(fi);
        if (handler == null)
        {
            // No handler, as for JPG and TMB files, means deletion is allowed.
            retVal = true;
        }
        else
        {
            retVal = handler.CanDelete(node);
        }

        return retVal;
    }

    public virtual bool CanCopy(Node node)
    {
        MediaFormatHandler handler;
        bool retVal;

		FileInfo fi = null;
        handler = null;

		fi = new FileInfo(node.GetParent());
		handler = FindHandler(fi);
        if (handler == null)
        {
            // With no handler the copy is allowed, matching CanDelete.
            retVal = true;
        }
        else
        {
            retVal = handler.CanCopy(node);
        }
        return retVal;
    }

    public virtual bool CanRename(FileInfo fi)
    {
        MediaFormatHandler handler = null;

        handler = FindHandler(fi);

        bool retVal;
        if (handler == null)
        {
            // Unlike the delete and copy checks, renaming is refused when no handler matches.
            retVal = false;
        }
        else
        {
            retVal = handler.CanRename(fi);
        }
        return retVal;
    }

    public virtual unsafe bool CanExport(FileInfo fileName, FormatDescriptor* descriptor)
    {
        MediaFormatHandler handler = null;

        handler = FindHandler(fileName);

        bool retVal;
        if (handler == null)
        {
            // Export is refused when the media type has no handler.
            retVal = false;
        }
        else
        {
            retVal = handler.CanExport(fileName, descriptor);
        }
        return retVal;
    }

    public virtual bool TryReadInfo(Node node)
    {
        MediaFormatHandler handler;
        bool retVal;

		FileInfo fi = null;
        handler = null;

		fi = new FileInfo(node.GetParent());
        handler = FindHandler(fi);

        if (handler == null)
        {
            // False here also makes TryLoadImage skip the thumbnail.
            retVal = false;
        }
        else
        { 
            retVal = handler.TryReadInfo(node);
        }

        return retVal;
    }

    public virtual bool TryCreateItem(FileInfo fileName, ref Node item)
    {
        MediaFormatHandler handler = null;

        handler = FindHandler(fileName);

        bool retVal;
        if (handler == null)
        {
            retVal = false;
        }
        else
        {
            retVal = handler.TryCreateItem(fileName, ref item);
        }
        return retVal;
    }
    
    public virtual unsafe DataBuffer* GetPreviewBuffer(Node node, bool bCreateForPreviewFlag, bool bSaveFlag)
    {
        MediaFormatHandler handler;
        DataBuffer* retVal;

		FileInfo fi = null;
        handler = null;

		fi = new FileInfo(node.GetParent());
		handler = FindHandler(fi);

        if (handler == null)
        {
            // A null buffer pointer signals that no handler matched.
            retVal = null;
        }
        else
        {
            retVal = handler.GetPreviewBuffer(node, bCreateForPreviewFlag, bSaveFlag);
        }
        return retVal;
    }

    public virtual String GetRecordingPath(Node node, String path)
    {
        MediaFormatHandler handler;
        String wsRet;

		FileInfo fi = null;
        handler = null;

		fi = new FileInfo(node.GetParent());
		handler = FindHandler(fi);

        if (handler == null)
        {
            wsRet = null;
        }
        else
        {
            wsRet = handler.GetRecordingPath(node, path);
        }

        return wsRet;
    }

    public virtual String GetContPath(String path)
    {
        MediaFormatHandler handler;
        String wsRet;

		FileInfo fi = null;
        handler = null;

		fi = new FileInfo(path);
		handler = FindHandler(fi);

        if (handler == null)
        {
            wsRet = null;
        }
        else
        {
            wsRet = handler.GetContPath(path);
        }

        return wsRet;
    }

    public virtual String GetDisplayPath(Node node, String path)
    {
        MediaFormatHandler handler;
        String wsRet;

		FileInfo fi = null;
        handler = null;

		// Uses the owner name, like CanDelete, rather than the parent path.
		fi = new FileInfo(node.GetOwnerName());
		handler = FindHandler(fi);

        if (handler == null)
        {
            wsRet = null;
        }
        else
        {
            // Forwards to GetMpgPath using only the path string; node itself is not passed on.
            wsRet = handler.GetMpgPath(path);
        }

        return wsRet;
    }

    /// <summary>
    /// The base fallback returns null; format handlers override it with their own extension, and
    /// GetDisplayPath reaches that override through the chosen handler.
    /// </summary>
    public virtual String GetMpgPath(String path)
    {
        String wsRet = null;
        return wsRet;
    }

    public virtual String GetAltPath(String stPath)
    {
        MediaFormatHandler handler;
        String wsRet;

		FileInfo fi = null;
        handler = null;

		fi = new FileInfo(stPath);
		handler = FindHandler(fi);

        if (handler == null)
        {
            wsRet = null;
        }
        else
        {
            wsRet = handler.GetAltPath(stPath);
        }

        return wsRet;
    }

    /// <summary>
    /// Subclasses override this, run their own CleanUp and then call this base version, so cleanup
    /// runs from the most derived class upward.
    /// </summary>
    protected virtual void DisposeCore(bool disposing)
    {
        if (disposing)
        {
            CleanUp();
        }
    }

    public void Dispose()
    {
        DisposeCore(true);
        // Disposal is complete after DisposeCore, so finalization is suppressed.
        GC.SuppressFinalize(this);
    }
}
