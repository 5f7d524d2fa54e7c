using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

// Base class of all items held in the hierarchy
public abstract class Node : IDisposable
{
	public Int32 Identifier;
	
	public Int32 Depth;
	
	// offset
	public Int32 Position;
	
	// Parent of object
	private Node parent = null;
	
	// The name of the object
	private String name;

	// Hide the default constructor
	private Node() { }
	
	// Constructor
	public Node(String szName)
	{
		parent = null;
		name = szName;
	}

    private void Cleanup()
    {
    }

    public virtual void Flush()
    {
    }

	/// <summary>
	/// Returns null for a root node or for a node that has been removed from its parent.
	/// </summary>
	public virtual Node GetParent()
	{
		Node parentNode = parent;
		
		return parentNode;
	}

	public virtual void SetParent(Node parentNode)
	{
		this.parent = parentNode;
	}
	
	public virtual enumERR_RESULT_CODE AddChild(Node child)
	{
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;
		
		return hr;
	}

	public virtual enumERR_RESULT_CODE RemoveChild(Node child)
	{
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;
		
		return hr;
	}

	public virtual enumERR_RESULT_CODE GetChild(Int32 lCollectionItemIndex, ref Node child)
	{
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;
		
		return hr;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool HasChildren()
	{
		bool hasValue = false;
		
		return hasValue;
	}

	public virtual Int32 GetChildCount()
	{
		Int32 itemCount = 0;
		
		return itemCount;
	}

	public virtual enumERR_RESULT_CODE SetUploadUserData(String strUploadFilePath, String userNameString, String passwordString, String titleString, String tagsString, String descriptionString, 
		[MarshalAs(UnmanagedType.U1)] bool bPrivate, Int32 nCategoryIndex)
	{
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;
		
		return hr;
	}

	public unsafe virtual enumERR_RESULT_CODE GetUploadUserData(InfoStruct** ppUploadUserData)
	{
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;
		
		return hr;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool IsSelected()
	{
		bool isSet = false;
		
		return isSet;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool IsNeededEncode()
	{
		bool isSet = false;
		
		return isSet;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool IsEncoded()
	{
		bool isSet = false;
		
		return isSet;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool IsUploaded()
	{
		bool isSet = false;
		
		return isSet;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool IsEncodedError()
	{
		bool isSet = false;
		
		return isSet;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool IsUploadedError()
	{
		bool isSet = false;
		
		return isSet;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool IsUploadProhibit()
	{
		bool isSet = false;
		
		return isSet;
	}

	public virtual void SetSelected([MarshalAs(UnmanagedType.U1)] bool v)
	{
		// nothing to do
	}

	public virtual void SetNeededEncode([MarshalAs(UnmanagedType.U1)] bool v)
	{
		// nothing to do
	}

	public virtual void SetEncoded([MarshalAs(UnmanagedType.U1)] bool v)
	{
		// nothing to do
	}
	
    public virtual void SetUploaded([MarshalAs(UnmanagedType.U1)] bool v)
    {
		// nothing to do
    }

    public virtual void SetEncodedError([MarshalAs(UnmanagedType.U1)] bool v)
	{
		// nothing to do
	}

	public virtual void SetUploadedError([MarshalAs(UnmanagedType.U1)] bool v)
	{
		// nothing to do
	}

	public virtual void SetUploadProhibit([MarshalAs(UnmanagedType.U1)] bool v)
	{
		// nothing to do
	}

	public virtual void ReadFlags(ref Dictionary<enumSTATUS_KEY_NAME, bool> flags)
	{
		// nothing to do
	}

	public virtual void WriteFlags(Dictionary<enumSTATUS_KEY_NAME, bool> flags)
	{
		// nothing to do
	}

	/// <summary>
	/// Only Folder returns a real pointer, and only after SetNativeHandle has been called.
	/// </summary>
	public unsafe virtual NativeStruct* GetNativeHandle()
	{
		NativeStruct* nativeHandle = (NativeStruct*)0;
		
		return nativeHandle;
	}

	public unsafe virtual enumERR_RESULT_CODE ReadId(UInt32* puId)
	{
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;
		
		return hr;
	}

	public virtual String GetName()
	{
		String szName = name;

		return szName;
	}

	public virtual String GetTitle()
	{
		String szTitle = null;
		
		return szTitle;
	}

	public virtual String GetSubTitle()
	{
		String szSubTitle = null;
		
		return szSubTitle;
	}
	
	public virtual String GetComment()
	{
		String szComment = null;
		
		return szComment;
	}
	
	public virtual String GetLocation()
	{
		String szLocation = null;
		
		return szLocation;
	}

	public virtual String GetAttachmentLocation()
	{
		String szAttachmentLocation = null;
		
		return szAttachmentLocation;
	}

	public virtual String GetDisplayName()
	{
		String szDisplayName = null;
		
		return szDisplayName;
	}

	public virtual enumERR_RESULT_CODE SetTitle(String szTitle)
	{
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;
		
		return hr;
	}

	public virtual enumERR_RESULT_CODE SetSubTitle(String szSubTitle)
	{
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;
		
		return hr;
	}

	public virtual enumERR_RESULT_CODE SetComment(String szComment)
	{
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;
		
		return hr;
	}

	public virtual enumERR_RESULT_CODE SetLocation(String szLocation)
	{
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;

		return hr;
	}
	
	public virtual String GetOwnerName()
	{
		String szOwnerName = null;
		
		return szOwnerName;
	}

	public virtual enumERR_RESULT_CODE FetchValue(ref ValueType dateTimeOfMediaFileCreation)
	{
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;

		return hr;
	}
	
	public virtual enumERR_RESULT_CODE ReadValue(ref ValueType dateTimeOfMediaFileCreation)
	{
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;
		
		return hr;
	}
	
	public unsafe virtual enumERR_RESULT_CODE ReadLong(Int64 *pTicks)
	{
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;
		
		return hr;
	}
	
	public virtual enumERR_RESULT_CODE ReadData(ref ValueType secondValue)
	{
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;
		
		return hr;
	}

	public virtual enumERR_RESULT_CODE TransformValue(ValueType firstValue, Int64 ticks, ValueType secondValue)
	{
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;
		
		return hr;
	}

	public virtual enumERR_RESULT_CODE TransformValues(ref ValueType firstValue, ref ValueType dateValue, ref ValueType secondValue)
	{
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;
		
		return hr;
	}
	
	public unsafe virtual enumERR_RESULT_CODE ProcessRange(UInt32 dwWidth, UInt32 dwHeight, HeaderStruct *pHeader, ColorStruct *pColor)
	{
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;
		
		return hr;
	}
	
	public unsafe virtual enumERR_RESULT_CODE ProcessRanges(UInt32* pWidth, UInt32* pHeight, HeaderStruct** ppHeader, ColorStruct** ppColor)
	{
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;
		
		return hr;
	}
	
	public unsafe virtual enumERR_RESULT_CODE GetCount(UInt32* pCount)
	{
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;
		
		return hr;
	}

	public unsafe virtual enumERR_RESULT_CODE Initialize(NativeRecord** mediaList, UInt32 numberOfLists)
	{
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_ERROR_NOT_SUPPORTED;
		
		return hr;
	}

	public virtual void Close() { }

	protected virtual void DisposeCore([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
    	{
			Cleanup();
    	}
	}

    /// <summary>
    /// Suppresses finalization even though Node has no finalizer, so a derived finalizer would not
    /// run once Dispose has been called.
    /// </summary>
    public void Dispose()
    {
        DisposeCore(true);

		GC.SuppressFinalize(this);
    }
}

/// <summary>
/// Counts thumbnails and records two completion flags for a set of child nodes. It keeps no native
/// data of its own.
/// </summary>
public class ThumbnailSearch : Node
{
	// To dynamically expand the hierarchy of objects this class contains the hierarchy children
	private List<Node> children;
	private Int32 thumbnailCount = 0;
	private bool findFilesCompleted = false;
	private bool getThumbnailsCompleted = false;
	
	// Constructor
	public ThumbnailSearch(String szName) : base(szName)
	{
		// If the list cannot be created, the base disposal runs before the exception leaves the
		// constructor.
		bool bSuccess = false;
		try
    	{
			children = new List<Node>();
			this.findFilesCompleted = false;
			this.thumbnailCount = 0;
			this.getThumbnailsCompleted = false;
			bSuccess = true;
    	}
    	finally
    	{
        	if (!bSuccess)
        	{
				base.DisposeCore(true);
        	}
    	}
    }

    private void Cleanup()
    {
    }

    /// <summary>
    /// Goes through the children in list order. A child that is null would throw here.
    /// </summary>
    public override void Flush()
    {
    	// Enumerate over the list applying Flush
    	Node child = null;
    	
    	// The list must not be changed while this loop runs, or the enumerator throws.
    	List<Node>.Enumerator enumerator = this.children.GetEnumerator();
    	while (enumerator.MoveNext())
    	{
			child = enumerator.Current;

			child.Flush();
		}
	}

	public Int32 nNumThumbnails
	{
		get
		{
			return this.thumbnailCount;
		}

		set
		{
			this.thumbnailCount = value;
		}
	}

	public bool bFfindFilesCompleted
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return this.findFilesCompleted;
		}
		
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			this.findFilesCompleted = value;
		}
	}
	
	public bool bFgetThumbnailsCompleted
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return this.getThumbnailsCompleted;
		}
		
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			this.getThumbnailsCompleted = value;
		}
	}
	
	/// <summary>
	/// No overflow check is made. In the default unchecked context the count wraps past
	/// Int32.MaxValue.
	/// </summary>
	public void IncrementThumbnailCount()
	{
		thumbnailCount += 1;
	}
	
	public List<Node> GetChildren()
	{
		List<Node> list = children;
		
		return list;
	}
	
	/// <summary>
	/// The same node can be added twice, and it is not removed from any earlier parent. Its parent
	/// link then points only to the last folder that added it.
	/// </summary>
	public override enumERR_RESULT_CODE AddChild(Node child)
	{
		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;
		
		// Add the handle to the child onto the end of the list of items under this hierarchical node
    	children.Add(child);

		// Note the hierarchy node as the parent of the child
    	child.SetParent((Node)this);
		
		return hr;
	}

	/// <summary>
	/// The parent is cleared even when the node was not in the list, and the result of Remove is
	/// ignored. A node attached elsewhere loses its parent link as well.
	/// </summary>
	public override enumERR_RESULT_CODE RemoveChild(Node child)
	{
		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;
		
		bool removed = children.Remove(child);
		
		child.SetParent(null);
		
		return hr;
	}

	/// <summary>
	/// An index outside 0 to count-1 gives ERR_RESULT_ERROR_DEBUG and leaves the ref argument
	/// unchanged.
	/// </summary>
	public override enumERR_RESULT_CODE GetChild(Int32 lCollectionItemIndex, ref Node child)
	{
		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;

		if (lCollectionItemIndex < 0)
		{
			hr = enumERR_RESULT_CODE.ERR_RESULT_ERROR_DEBUG;
		}

		if (lCollectionItemIndex >= this.GetChildCount())
		{
			hr = enumERR_RESULT_CODE.ERR_RESULT_ERROR_DEBUG;
		}

		if (hr != enumERR_RESULT_CODE.ERR_RESULT_ERROR_DEBUG)
		{
			child = children[lCollectionItemIndex];
		}

		return hr;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public override bool HasChildren()
	{
		bool hasValue;
		
		if (this.GetChildCount() > 0)
		{
			hasValue = true;
		}
		else
		{
			hasValue = false;
		}
		
		return hasValue;
	}

	public override Int32 GetChildCount()
	{
		// Get the number of items on the input list
		Int32 itemCount = this.children.Count;
		
		return itemCount;
	}

	public override void Close()
	{
		// Enumerate over the list applying Close
		Node child = null;
		
		List<Node>.Enumerator enumerator = this.children.GetEnumerator();
		while (enumerator.MoveNext())
		{
			child = enumerator.Current;
			
			child.Close();
		}
	}

	protected override void DisposeCore([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			try
			{
				Cleanup();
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

public class Folder : Node
{
	// To dynamically expand the hierarchy of objects this class contains the hierarchy children
	private List<Node> children;

	// Native handle of the item
	private unsafe NativeStruct* nativeHandle;

	private UInt32 id;

	private String title = null;

	private String subTitle = null;

	private String comment = null;
	
	// Option flags
	private OptionSet options;
	
	// Constructor
	public unsafe Folder(String szName) : base(szName)
	{
		this.nativeHandle = (NativeStruct*)0;
		this.title = null;
		this.subTitle = null;
		this.comment = null;
		
		bool bSuccess = false;
		try
		{
			children = new List<Node>();
			options = new OptionSet();
			bSuccess = true;
		}
		finally
		{
			if (!bSuccess)
			{
				base.DisposeCore(true);
			}
		}
	}

	// Constructor
	public unsafe Folder(String szName, NativeStruct* pNativeHandle) : base(szName)
	{
		this.title = null;
		this.subTitle = null;
		this.comment = null;
		
		bool bSuccess = false;
		try
		{
			children = new List<Node>();

			this.nativeHandle = (NativeStruct*)0;
			SetNativeHandle(pNativeHandle);
			options = new OptionSet();
			bSuccess = true;
		}
		finally
		{
			if (!bSuccess)
			{
				base.DisposeCore(true);
			}
		}
	}

	/// <summary>
	/// Frees the native copy that Flush has not freed yet, so disposing without Flush leaks nothing.
	/// </summary>
	private unsafe void Cleanup()
	{
		if (nativeHandle != null)
		{
			Module1.FreeMemory((void*)nativeHandle);
			nativeHandle = (NativeStruct*)0;
		}
	}

	/// <summary>
	/// The native copy is freed before the children are flushed. The handle is set back to null so
	/// that a second Flush, or a later GetNativeHandle, never sees freed memory.
	/// </summary>
	public override unsafe void Flush()
	{
		Node child = null;

		// Ensure the memory is free
		if (nativeHandle != null)
		{
			Module1.FreeMemory((void*)nativeHandle);
			nativeHandle = (NativeStruct*)0;
		}

		// Enumerate over the list applying Flush
		List<Node>.Enumerator enumerator = this.children.GetEnumerator();
		while (enumerator.MoveNext())
		{
			child = enumerator.Current;

			child.Flush();
		}
	}

	/// <summary>
	/// Depth-first search in child order. A direct Document child is returned as soon as it is
	/// seen, but a nested Folder is searched fully before any later sibling. Other node kinds,
	/// including Attachment and ThumbnailSearch, are skipped and never descended into.
	/// </summary>
	public Document FindDocument()
	{
		Document document;
		Folder folder;
		Node child = null;
		document = null;
		
		folder = null;
		
		List<Node>.Enumerator enumerator = this.children.GetEnumerator();
		while (enumerator.MoveNext())
		{
			child = enumerator.Current;

			document = child as Document;
			folder = child as Folder;
			
			if (document != null)
			{
				return document;
			}

			// Recursive call on each hierarchy found
			if (folder != null)
			{
    			document = folder.FindDocument();
				if (document != null)
				{
					return document;
				}
			}
		}
		return null;
	}
	
	// Similar to FindDocument but returns the first direct Attachment child
    public Attachment FindAttachment()
    {
		Attachment attachment;
		Node child = null;
		attachment = null;

		List<Node>.Enumerator enumerator = this.children.GetEnumerator();
		while (enumerator.MoveNext())
		{
			child = enumerator.Current;

			attachment = child as Attachment;
			
			if (attachment != null)
			{
				return attachment;
			}
		}

		return null;
	}

	/// <summary>
	/// A null source is rejected with ERR_RESULT_ERROR and any existing copy is kept. Otherwise a
	/// fixed 664 bytes are copied from the source.
	/// </summary>
	public unsafe enumERR_RESULT_CODE SetNativeHandle(NativeStruct* pNativeHandle)
	{
		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;
		
		if (pNativeHandle == null)
		{
			hr = enumERR_RESULT_CODE.ERR_RESULT_ERROR;
		}
		else
		{
			// The buffer is allocated once and then reused, so repeated calls overwrite the same
			// memory rather than allocating again.
			if (this.nativeHandle == (NativeStruct*)0)
			{
				// Allocate the memory for the handle
				this.nativeHandle = (NativeStruct*)Module1.AllocateMemory(664u);
			}

			// Copy the structure
			Module1.CopyMemory((void*)this.nativeHandle, 664u, (void*)pNativeHandle, 664u);
		}

		return hr;
	}
	
	public enumERR_RESULT_CODE SetId(UInt32 id)
	{
		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;
		
		this.id = id;
		
		return hr;

	}

	/// <summary>
	/// No duplicate check is made, and the child is not detached from a previous parent. GetParent
	/// reflects only the last AddChild call.
	/// </summary>
	public override enumERR_RESULT_CODE AddChild(Node child)
	{
		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;
		
		// Add the handle to the child onto the end of the list of items under this hierarchical node
    	children.Add(child);

		// Note the hierarchy node as the parent of the child
    	child.SetParent((Node)this);
		
		return hr;
	}

	/// <summary>
	/// ERR_RESULT_OK is returned even when the node was not a child, and its parent is cleared anyway.
	/// </summary>
	public override enumERR_RESULT_CODE RemoveChild(Node child)
	{
		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;
		
		bool removed = children.Remove(child);
		
		child.SetParent(null);
		
		return hr;
	}

	/// <summary>
	/// An index outside 0 to count-1 gives ERR_RESULT_ERROR_DEBUG and leaves the ref argument
	/// unchanged.
	/// </summary>
	public override enumERR_RESULT_CODE GetChild(Int32 lCollectionItemIndex, ref Node child)
	{
		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;

		if (lCollectionItemIndex < 0)
		{
			hr = enumERR_RESULT_CODE.ERR_RESULT_ERROR_DEBUG;
		}

		if (lCollectionItemIndex >= this.GetChildCount())
		{
			hr = enumERR_RESULT_CODE.ERR_RESULT_ERROR_DEBUG;
		}

		// Return the child handle
		if (hr != enumERR_RESULT_CODE.ERR_RESULT_ERROR_DEBUG)
		{
			child = children[lCollectionItemIndex];
		}
		return hr;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public override bool HasChildren()
	{
		bool hasValue;

		if (this.GetChildCount() > 0)
		{
			hasValue = true;
		}
		else
		{
			hasValue = false;
		}

		return hasValue;
	}

	public override Int32 GetChildCount()
	{
		// Get the number of items on the input list
		Int32 itemCount = this.children.Count;

		return itemCount;
	}

	/// <summary>
	/// Each flag maps to its own status key: IsSelected to SELECTED, and so on through
	/// IsUploadProhibit to UPLOAD_PROHIBIT. Document uses the same mapping.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public override bool IsSelected()
	{
		bool isSet = this.options.IsEnabled(enumSTATUS_KEY_NAME.SELECTED);

		return isSet;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public override bool IsNeededEncode()
	{
		bool isSet = this.options.IsEnabled(enumSTATUS_KEY_NAME.NEEDED_ENCODE);

		return isSet;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public override bool IsEncoded()
	{
		bool isSet = this.options.IsEnabled(enumSTATUS_KEY_NAME.ENCODED);
		
		return isSet;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public override bool IsUploaded()
	{
		bool isSet = this.options.IsEnabled(enumSTATUS_KEY_NAME.UPLOADED);
		
		return isSet;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public override bool IsEncodedError()
	{
		bool isSet = this.options.IsEnabled(enumSTATUS_KEY_NAME.ENCODED_ERROR);
		
		return isSet;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public override bool IsUploadedError()
	{
		bool isSet = this.options.IsEnabled(enumSTATUS_KEY_NAME.UPLOADED_ERROR);
		
		return isSet;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public override bool IsUploadProhibit()
	{
		bool isSet = this.options.IsEnabled(enumSTATUS_KEY_NAME.UPLOAD_PROHIBIT);
		
		return isSet;
	}

	public override void SetSelected([MarshalAs(UnmanagedType.U1)] bool v)
	{
		this.options.SetFlag(enumSTATUS_KEY_NAME.SELECTED, v);
	}

	public override void SetNeededEncode([MarshalAs(UnmanagedType.U1)] bool v)
	{
		this.options.SetFlag(enumSTATUS_KEY_NAME.NEEDED_ENCODE, v);
	}

	public override void SetEncoded([MarshalAs(UnmanagedType.U1)] bool v)
	{
		this.options.SetFlag(enumSTATUS_KEY_NAME.ENCODED, v);
	}

	public override void SetUploaded([MarshalAs(UnmanagedType.U1)] bool v)
	{
		this.options.SetFlag(enumSTATUS_KEY_NAME.UPLOADED, v);
	}

	public override void SetEncodedError([MarshalAs(UnmanagedType.U1)] bool v)
	{
		this.options.SetFlag(enumSTATUS_KEY_NAME.ENCODED_ERROR, v);
	}

	public override void SetUploadedError([MarshalAs(UnmanagedType.U1)] bool v)
	{
		this.options.SetFlag(enumSTATUS_KEY_NAME.UPLOADED_ERROR, v);
	}

	public override void SetUploadProhibit([MarshalAs(UnmanagedType.U1)] bool v)
	{
		this.options.SetFlag(enumSTATUS_KEY_NAME.UPLOAD_PROHIBIT, v);
	}

	/// <summary>
	/// Fills the caller's dictionary from this folder's own options only. Children are not
	/// consulted.
	/// </summary>
	public override void ReadFlags(ref Dictionary<enumSTATUS_KEY_NAME, bool> flags)
	{
		this.options.GetFlags(ref flags);
	}
	
    public override void WriteFlags(Dictionary<enumSTATUS_KEY_NAME, bool> flags)
    {
		this.options.SetFlags(flags);
    }

    /// <summary>
    /// Returns this folder's own copy, which becomes invalid after Flush. Callers must not keep it
    /// past that point.
    /// </summary>
    public override unsafe NativeStruct* GetNativeHandle()
	{
		NativeStruct* nativeHandle = this.nativeHandle;

		return nativeHandle;
	}

	/// <summary>
	/// Writes the id set by SetId, or 0 if it was never set. The pointer must be valid.
	/// </summary>
	public override unsafe enumERR_RESULT_CODE ReadId(UInt32* puId)
	{
		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;

		*puId = this.id;

		return hr;
	}

	/// <summary>
	/// Returns ERR_RESULT_OK without doing anything when the subtree holds no Document.
	/// </summary>
	public override enumERR_RESULT_CODE SetUploadUserData(String strUploadFilePath, String userNameString, String passwordString, String titleString, String tagsString, String descriptionString, 
		[MarshalAs(UnmanagedType.U1)] bool bPrivate, Int32 nCategoryIndex)
	{
		Document document = null;
		
		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;
		
	    document = this.FindDocument();
	    
		if (document != null)
		{
			hr = document.SetUploadUserData(strUploadFilePath, userNameString, passwordString, 
				titleString, tagsString, descriptionString, bPrivate, nCategoryIndex);
		}

		return hr;
	}
	
	public override enumERR_RESULT_CODE SetTitle(String szTitle)
	{
		this.title = szTitle;
		
		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;
		
		return hr;
	}

	public override enumERR_RESULT_CODE SetSubTitle(String szSubTitle)
	{
		this.subTitle = szSubTitle;
		
		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;
		
		return hr;
	}

	public override enumERR_RESULT_CODE SetComment(String szComment)
	{
		this.comment = szComment;
		
		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;
		
		return hr;
	}

    public override String GetTitle()
	{
		return title;
	}

	public override String GetSubTitle()
	{
		return subTitle;
	}
	
	public override String GetComment()
	{
		return comment;
	}
	
	/// <summary>
	/// Returns the name of the first Document found in the subtree, or null if there is none.
	/// </summary>
	public override String GetOwnerName()
	{
		Document document = null;
		document = null;
		
		String szOwnerName = null;
		
		document = this.FindDocument();
		
		if (document != null)
		{
			szOwnerName = document.GetOwnerName();
		}
		
		return szOwnerName;
	}

	/// <summary>
	/// An Attachment location takes precedence over a Document location. If the Attachment exists
	/// but its location is null, null is returned and the Document is not tried.
	/// </summary>
	public override String GetLocation()
	{
		String szLocation = null;
		Document document;
		Attachment attachment = null;
		document = null;
		szLocation = null;
		
        attachment = this.FindAttachment();
		
	    document = this.FindDocument();
		
        if (attachment != null)
		{
			szLocation = attachment.GetLocation();
		}
		else if (document != null)
		{
			szLocation = document.GetLocation();
		}

		return szLocation;
	}

	/// <summary>
	/// Returns null when this folder has no direct Attachment child. A Document is never used as a
	/// fallback.
	/// </summary>
	public override String GetAttachmentLocation()
	{
		Attachment attachment = null;
		String szAttachmentLocation = null;
		attachment = null;
		szAttachmentLocation = null;
		
		attachment = this.FindAttachment();
		
		if (attachment != null)
		{
			szAttachmentLocation = attachment.GetLocation();
		}
		
		return szAttachmentLocation;
	}

	/// <summary>
	/// Returns the Attachment's node name, not its location.
	/// </summary>
	public override String GetDisplayName()
	{
		Attachment attachment = null;
		String szDisplayName = null;
		attachment = null;
		szDisplayName = null;
		
		attachment = this.FindAttachment();
		
		if (attachment != null)
		{
			szDisplayName = attachment.GetName();
		}
		
		return szDisplayName;
	}
	
	/// <summary>
	/// Passes on only the first Document that FindDocument reaches. With no Document anywhere
	/// below, the out pointer is left as it came in and ERR_RESULT_OK is returned.
	/// </summary>
	public unsafe override enumERR_RESULT_CODE GetUploadUserData(InfoStruct** ppUploadUserData)
	{
		Document document = null;
		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;
		
	    document = this.FindDocument();
		
		if (document != null)
		{
			hr = document.GetUploadUserData(ppUploadUserData);
		}

		return hr;
	}
	
	/// <summary>
	/// Unlike ReadValue, this reads only from a Document and ignores any Attachment. The Document's
	/// code is returned, and ERR_RESULT_OK when there is no Document.
	/// </summary>
	public override enumERR_RESULT_CODE FetchValue(ref ValueType dateTimeOfMediaFileCreation)
	{
		Document document = null;
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;
		ValueType dateTimeOfFileCreation = null;
		
	    document = this.FindDocument();
		
		if (document != null)
		{
			// Get the information about the file
			hr = document.ReadValue(ref dateTimeOfFileCreation);
			
			dateTimeOfMediaFileCreation = dateTimeOfFileCreation;
		}
		
		return hr;
	}

	/// <summary>
	/// An Attachment takes precedence over a Document here. FindAttachment checks direct children
	/// only, while FindDocument searches the whole subtree, so a direct Attachment wins over a
	/// Document at any depth.
	/// </summary>
	public override enumERR_RESULT_CODE ReadValue(ref ValueType dateTimeOfMediaFileCreation)
	{
		Document document;
		Attachment attachment = null;
		document = null;
		ValueType dateTimeOfFileCreation = null;
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;

        attachment = this.FindAttachment();

	    document = this.FindDocument();
		
		// If neither an Attachment nor a Document is found, the ref argument is left unchanged and
		// ERR_RESULT_OK is returned; else the child's code.
		if (attachment != null)
		{
			// Get the information about the file
	        hr = attachment.ReadValue(ref dateTimeOfFileCreation);

			// Set the return value
			dateTimeOfMediaFileCreation = dateTimeOfFileCreation;
		}
        else if (document != null)
        {
    		// Get the information about the file
    		hr = document.ReadValue(ref dateTimeOfFileCreation);
			
			dateTimeOfMediaFileCreation = dateTimeOfFileCreation;
		}

		return hr;
	}

	/// <summary>
	/// Same precedence as ReadValue: a direct Attachment is used before any Document, and its code
	/// is returned.
	/// </summary>
	public override enumERR_RESULT_CODE ReadData(ref ValueType secondValue)
	{
		Document document;
		Attachment attachment = null;
		document = null;
		ValueType secondValue2 = null;

		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;

        attachment = this.FindAttachment();
		
	    document = this.FindDocument();
		
		if (attachment != null)
		{
			// Get the information about the file
	        hr = attachment.ReadData(ref secondValue2);

			secondValue = secondValue2;
		}
		else if (document != null)
		{
			// Get the information about the file
			hr = document.ReadData(ref secondValue2);

			secondValue = secondValue2;
		}

		return hr;
	}

	/// <summary>
	/// Here the child's code is passed through, and with no Attachment or Document the result is
	/// ERR_RESULT_OK.
	/// </summary>
	public override enumERR_RESULT_CODE TransformValue(ValueType firstValue, Int64 ticks, ValueType secondValue)
	{
		Document document;
		Attachment attachment = null;
		document = null;

		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;

        attachment = this.FindAttachment();
		
	    document = this.FindDocument();
		
		if (attachment != null)
		{
			// Get the information about the file
	        hr = attachment.TransformValue(firstValue, ticks, secondValue);
		}
		else if (document != null)
		{
			// Get the information about the file
			hr = document.TransformValue(firstValue, ticks, secondValue);
		}

		return hr;
	}
	
	/// <summary>
	/// All three outputs are written together, and only when a child was found. Otherwise the
	/// caller's values stay untouched.
	/// </summary>
	public override enumERR_RESULT_CODE TransformValues(ref ValueType firstValue, ref ValueType dateValue, ref ValueType secondValue)
	{
		Document document;
		Attachment attachment = null;
		document = null;
		ValueType firstValue2 = null;
		ValueType dateValue2 = null;
		ValueType secondValue2 = null;

		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;

        attachment = this.FindAttachment();

	    document = this.FindDocument();
		
		if (attachment != null)
		{
			// Get the information about the file
	        attachment.TransformValues(ref firstValue2, ref dateValue2, ref secondValue2);
			
			firstValue = firstValue2;
			dateValue = dateValue2;
			secondValue = secondValue2;
		}
		else if (document != null)
		{
			// Get the information about the file
			document.TransformValues(ref firstValue2, ref dateValue2, ref secondValue2);
			
			firstValue = firstValue2;
			dateValue = dateValue2;
			secondValue = secondValue2;
		}

		return hr;
	}
	
	/// <summary>
	/// Forwards to the Attachment first, then to the Document. Folder does not override
	/// ProcessRanges, so reading the values back through a Folder returns the base
	/// ERR_RESULT_ERROR_NOT_SUPPORTED.
	/// </summary>
	public unsafe override enumERR_RESULT_CODE ProcessRange(UInt32 dwWidth, UInt32 dwHeight, HeaderStruct *pHeader, ColorStruct *pColor)
	{
		Document document;
		Attachment attachment = null;
		document = null;
		
		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;
		
        attachment = this.FindAttachment();

	    document = this.FindDocument();
		
		if (attachment != null)
		{
			// Get the information about the file
	        hr = attachment.ProcessRange(dwWidth, dwHeight, pHeader, pColor);
		}
		else if (document != null)
		{
			// Get the information about the file
			hr = document.ProcessRange(dwWidth, dwHeight, pHeader, pColor);
		}

		return hr;
	}
	
	/// <summary>
	/// Unlike the other forwarders this one never consults a Document. With no direct Attachment it
	/// writes 1 itself, which is the same value Document.GetCount gives.
	/// </summary>
	public unsafe override enumERR_RESULT_CODE GetCount(UInt32* pCount)
	{
		Attachment attachment = null;

		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;

        attachment = this.FindAttachment();

        if (attachment != null)
		{
			// Get the information about the file
			hr = attachment.GetCount(pCount);
		}
		else
		{
			*pCount = 1;
		}

		return hr;
	}

	/// <summary>
	/// Closes every child. A Document's own Close does nothing, so its buffer is released only by
	/// Flush.
	/// </summary>
	public override void Close()
	{
		Node child = null;

    	// Enumerate over the list applying Close
    	List<Node>.Enumerator enumerator = this.children.GetEnumerator();
    	while (enumerator.MoveNext())
    	{
			child = enumerator.Current;

			child.Close();
		}
	}
	
	protected override void DisposeCore([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			try
			{
				Cleanup();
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

public class Document : Node
{
	// Data buffer
	private DataBuffer2 buffer;

	// Option flags
	private OptionSet options;
	
	// Copy constructor
	public Document(Document obj) : base(obj.GetName())
	{
		bool bSuccess = false;
		try
		{
			this.title = obj.GetTitle();
			this.subTitle = obj.GetSubTitle();
			this.comment = obj.GetComment();
			this.location = obj.GetLocation();
			buffer = new DataBuffer2(obj.buffer);
			options = new OptionSet(obj.options);
			bSuccess = true;
		}
		finally
		{
			if (!bSuccess)
			{
				base.DisposeCore(true);
			}
		}
	}
	
	/// <summary>
	/// These field initialisers run before the constructor body, so the values copied from the
	/// source object are not overwritten.
	/// </summary>
	private String title = null;
	private String subTitle = null;
	private String comment = null;
	private String location = null;
	
	// Constructor
	public Document(String szName) : base(szName)
	{
		bool bSuccess = false;
		try
		{
			buffer = new DataBuffer2();
			options = new OptionSet();
			bSuccess = true;
		}
		finally
		{
			if (!bSuccess)
			{
				base.DisposeCore(true);
			}
		}
	}

	private void Cleanup()
	{
	}

	/// <summary>
	/// Releases only the data buffer. The title and other strings stay set, and later reads go to
	/// the closed buffer.
	/// </summary>
	public override void Flush()
	{
		buffer.Close();
	}
	
	public override enumERR_RESULT_CODE SetUploadUserData(String strUploadFilePath, String userNameString, String passwordString, String titleString, 
		String tagsString, String descriptionString, 
		[MarshalAs(UnmanagedType.U1)] bool bPrivate, Int32 nCategoryIndex)
	{
		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;
		hr = buffer.SetUploadUserData(strUploadFilePath, userNameString, passwordString, titleString, 
			tagsString, descriptionString, bPrivate, nCategoryIndex);
		return hr;
	}

	public unsafe override enumERR_RESULT_CODE GetUploadUserData(InfoStruct** ppUploadUserData)
	{
		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;

		hr = buffer.GetInfoBuffer(ppUploadUserData);

		return hr;
	}

    [return: MarshalAs(UnmanagedType.U1)]
	public override bool HasChildren()
	{
		bool hasValue = false;
		hasValue = false;
		
		return hasValue;
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	public override bool IsSelected()
	{
		bool isSet = this.options.IsEnabled(enumSTATUS_KEY_NAME.SELECTED);

		return isSet;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public override bool IsNeededEncode()
	{
		bool isSet = this.options.IsEnabled(enumSTATUS_KEY_NAME.NEEDED_ENCODE);

		return isSet;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public override bool IsEncoded()
	{
		bool isSet = this.options.IsEnabled(enumSTATUS_KEY_NAME.ENCODED);
		
		return isSet;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public override bool IsUploaded()
	{
		bool isSet = this.options.IsEnabled(enumSTATUS_KEY_NAME.UPLOADED);
		
		return isSet;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public override bool IsEncodedError()
	{
		bool isSet = this.options.IsEnabled(enumSTATUS_KEY_NAME.ENCODED_ERROR);
		
		return isSet;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public override bool IsUploadedError()
	{
		bool isSet = this.options.IsEnabled(enumSTATUS_KEY_NAME.UPLOADED_ERROR);
		
		return isSet;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public override bool IsUploadProhibit()
	{
		bool isSet = this.options.IsEnabled(enumSTATUS_KEY_NAME.UPLOAD_PROHIBIT);
		
		return isSet;
	}

	public override void SetSelected([MarshalAs(UnmanagedType.U1)] bool v)
	{
		this.options.SetFlag(enumSTATUS_KEY_NAME.SELECTED, v);
	}

	public override void SetNeededEncode([MarshalAs(UnmanagedType.U1)] bool v)
	{
		this.options.SetFlag(enumSTATUS_KEY_NAME.NEEDED_ENCODE, v);
	}

	public override void SetEncoded([MarshalAs(UnmanagedType.U1)] bool v)
	{
		this.options.SetFlag(enumSTATUS_KEY_NAME.ENCODED, v);
	}

	public override void SetUploaded([MarshalAs(UnmanagedType.U1)] bool v)
	{
		this.options.SetFlag(enumSTATUS_KEY_NAME.UPLOADED, v);
	}

	public override void SetEncodedError([MarshalAs(UnmanagedType.U1)] bool v)
	{
		this.options.SetFlag(enumSTATUS_KEY_NAME.ENCODED_ERROR, v);
	}

	public override void SetUploadedError([MarshalAs(UnmanagedType.U1)] bool v)
	{
		this.options.SetFlag(enumSTATUS_KEY_NAME.UPLOADED_ERROR, v);
	}

	public override void SetUploadProhibit([MarshalAs(UnmanagedType.U1)] bool v)
	{
		this.options.SetFlag(enumSTATUS_KEY_NAME.UPLOAD_PROHIBIT, v);
	}

	public override void ReadFlags(ref Dictionary<enumSTATUS_KEY_NAME, bool> flags)
	{
		this.options.GetFlags(ref flags);
	}
	
    public override void WriteFlags(Dictionary<enumSTATUS_KEY_NAME, bool> flags)
    {
		this.options.SetFlags(flags);
    }

    public override String GetTitle()
	{
		return this.title;
	}

	public override String GetSubTitle()
	{
		return this.subTitle;
	}
	
	public override String GetComment()
	{
		return this.comment;
	}
	
	public override String GetLocation()
	{
		return this.location;
	}

	public override enumERR_RESULT_CODE SetTitle(String szTitle)
	{
		this.title = szTitle;
		
		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;
		
		return hr;
	}

	public override enumERR_RESULT_CODE SetSubTitle(String szSubTitle)
	{
		this.subTitle = szSubTitle;
		
		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;
		
		return hr;
	}

	public override enumERR_RESULT_CODE SetComment(String szComment)
	{
		this.comment = szComment;
		
		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;
		
		return hr;
	}

	public override enumERR_RESULT_CODE SetLocation(String szLocation)
	{
		this.location = szLocation;
		
		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;
		
		return hr;
	}
	
	/// <summary>
	/// A Document reports its own node name as the owner name.
	/// </summary>
	public override String GetOwnerName()
	{
		String szOwnerName;
		
		szOwnerName = this.GetName();
		
		return szOwnerName;
	}

	public override enumERR_RESULT_CODE ReadValue(ref ValueType dateTimeOfMediaFileCreation)
	{
		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;
		
		hr = this.buffer.GetFirstValue(ref dateTimeOfMediaFileCreation);

		return hr;
	}
	
	public unsafe override enumERR_RESULT_CODE ReadLong(Int64 *pTicks)
	{
		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;
		
		hr = this.buffer.GetTicks(pTicks);

		return hr;
	}
	
	public override enumERR_RESULT_CODE ReadData(ref ValueType secondValue)
	{
		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;
		
		hr = this.buffer.GetSecondValue(ref secondValue);

		return hr;
	}

	public override enumERR_RESULT_CODE TransformValue(ValueType firstValue, Int64 ticks, ValueType secondValue)
	{
		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;
		
		hr = this.buffer.SetValues(firstValue, ticks, secondValue);

		return hr;
	}

	public override enumERR_RESULT_CODE TransformValues(ref ValueType firstValue, ref ValueType dateValue, ref ValueType secondValue)
	{
		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;
		
		hr = this.buffer.GetDateValues(ref firstValue, ref dateValue, ref secondValue);

		return hr;
	}
	
	public unsafe override enumERR_RESULT_CODE ProcessRange(UInt32 dwWidth, UInt32 dwHeight, HeaderStruct *pHeader, ColorStruct *pColor)
	{
		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;
		
		hr = this.buffer.SetDimensions(dwWidth, dwHeight, pHeader, pColor);

		return hr;
	}
	
	public unsafe override enumERR_RESULT_CODE ProcessRanges(UInt32* pWidth, UInt32* pHeight, HeaderStruct** ppHeader, ColorStruct** ppColor)
	{
		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;
		
		hr = this.buffer.GetDimensions(pWidth, pHeight, ppHeader, ppColor);

		return hr;
	}
	
	/// <summary>
	/// Always reports 1 no matter what the buffer holds.
	/// </summary>
	public unsafe override enumERR_RESULT_CODE GetCount(UInt32* pCount)
	{
		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;
		
		*pCount = 1;

		return hr;
	}

	public override void Close()
	{
	}

	protected override void DisposeCore([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			try
			{
				Cleanup();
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

public partial class Attachment : Node
{
	// Data buffer
	private DataBuffer2 buffer;
	
	// Location of the attachment
	private String location = null;
	
	// Constructor
	public Attachment(String szName) : base(szName)
	{
		bool bSuccess = false;
		try
		{
			buffer = new DataBuffer2();
			bSuccess = true;
		}
		finally
		{
			if (!bSuccess)
			{
				base.DisposeCore(true);
			}
		}
	}

	private void Cleanup()
	{
	}

	/// <summary>
	/// Empty, so an Attachment keeps its buffer through a Flush of the parent tree.
	/// </summary>
	public override void Flush()
	{
	}
	
	[return: MarshalAs(UnmanagedType.U1)]
	public override bool HasChildren()
	{
		bool hasValue = false;
		hasValue = false;
		
		return hasValue;
	}

	public override String GetLocation()
	{
		return this.location;
	}

	public override enumERR_RESULT_CODE SetLocation(String szLocation)
	{
		this.location = szLocation;
		
		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;
		
		return hr;
	}
	
	public override enumERR_RESULT_CODE ReadValue(ref ValueType dateTimeOfMediaFileCreation)
	{
		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;
		
		hr = this.buffer.GetFirstValue(ref dateTimeOfMediaFileCreation);

		return hr;
	}
	
	public unsafe override enumERR_RESULT_CODE ReadLong(Int64 *pTicks)
	{
		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;
		
		hr = this.buffer.GetTicks(pTicks);

		return hr;
	}
	
	public override enumERR_RESULT_CODE ReadData(ref ValueType secondValue)
	{
		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;
		
		hr = this.buffer.GetSecondValue(ref secondValue);

		return hr;
	}

	public override enumERR_RESULT_CODE TransformValue(ValueType firstValue, Int64 ticks, ValueType secondValue)
	{
		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;
		
		hr = this.buffer.SetValues(firstValue, ticks, secondValue);

		return hr;
	}
	
	public override enumERR_RESULT_CODE TransformValues(ref ValueType firstValue, ref ValueType dateValue, ref ValueType secondValue)
	{
		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;
		
		hr = this.buffer.GetDateValues(ref firstValue, ref dateValue, ref secondValue);

		return hr;
	}
	
	public unsafe override enumERR_RESULT_CODE ProcessRange(UInt32 dwWidth, UInt32 dwHeight, HeaderStruct *pHeader, ColorStruct *pColor)
	{
		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;
		
		hr = this.buffer.SetDimensions(dwWidth, dwHeight, pHeader, pColor);

		return hr;
	}
	
	public unsafe override enumERR_RESULT_CODE ProcessRanges(UInt32* pWidth, UInt32* pHeight, HeaderStruct** ppHeader, ColorStruct** ppColor)
	{
		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;
		
		hr = this.buffer.GetDimensions(pWidth, pHeight, ppHeader, ppColor);

		return hr;
	}
	
	/// <summary>
	/// The name read into the local is not used. The return value is always ERR_RESULT_OK, whatever
	/// LoadMediaLists does.
	/// </summary>
	public unsafe override enumERR_RESULT_CODE Initialize(NativeRecord** mediaList, UInt32 numberOfLists)
	{
		String szName = null;
		
		// Return code for successful completion
		enumERR_RESULT_CODE hr = enumERR_RESULT_CODE.ERR_RESULT_OK;
		
		szName = this.GetName();
		
		this.LoadMediaLists(mediaList, numberOfLists);

		return hr;
	}

	public override void Close()
	{
	}

	protected override void DisposeCore([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			try
			{
				Cleanup();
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
