/*
 * Holds content components as children of a tree node. Adding or removing a child also sets or
 * clears that child's parent link to this node. Freeing unmanaged memory and printing are
 * forwarded to each child in list order, so a call reaches nested composites recursively. The node
 * also keeps a thumbnail counter and two completion flags, which other code sets through the
 * properties and Inc_numThumbnails.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

public class CCompositeContents : CContentsComponent
{
	/// <summary>
	/// Children are kept in insertion order, and the indexes GetContentsItem accepts follow that
	/// order.
	/// </summary>
	private List<CContentsComponent> ChildList;

	private int numThumbnails;

	private bool findFilesCompleted;

	private bool getThumbnailsCompleted;

	public CCompositeContents(string orgFilePath)
		: base(orgFilePath)
	{
		// bSuccess becomes true only after every field is set; if any step throws, the finally block
		// disposes the base before the exception leaves the constructor.
		bool bSuccess = false;
		try
		{
			ChildList = new List<CContentsComponent>();
			findFilesCompleted = false;
			numThumbnails = 0;
			getThumbnailsCompleted = false;
			bSuccess = true;
		}
		finally
		{
			if (!bSuccess)
			{
				base.Dispose(true);
			}
		}
	}

	private void ReleaseManaged()
	{
	}

	public override void FreeUnmanagedMemory()
	{
		// Each child frees its own memory; a child that is itself a composite repeats this for its
		// own children.
		using (List<CContentsComponent>.Enumerator enumerator = ChildList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				CContentsComponent current = enumerator.Current;
				current.FreeUnmanagedMemory();
			}
		}
	}

	public int nNumThumbnails
	{
		get
		{
			return numThumbnails;
		}
		set
		{
			numThumbnails = value;
		}
	}

	/// <summary>
	/// MarshalAs U1 makes this bool cross interop as a single byte instead of the default four-byte
	/// BOOL.
	/// </summary>
	public bool bFfindFilesCompleted
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return findFilesCompleted;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			findFilesCompleted = value;
		}
	}

	public bool bFgetThumbnailsCompleted
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return getThumbnailsCompleted;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			getThumbnailsCompleted = value;
		}
	}

	public void Inc_numThumbnails()
	{
		numThumbnails++;
	}

	/// <summary>
	/// Returns the list itself, not a copy, so adding to it directly skips the parent link that
	/// AddContentsItem sets.
	/// </summary>
	public List<CContentsComponent> GetChildList()
	{
		return ChildList;
	}

	public override enumERR_RESULT_CODE AddContentsItem(CContentsComponent item)
	{
		enumERR_RESULT_CODE result = enumERR_RESULT_CODE.ERR_RESULT_OK;
		ChildList.Add(item);
		item.SetContentsParent(this);
		return result;
	}

	public override enumERR_RESULT_CODE RemoveContentsItem(CContentsComponent item)
	{
		enumERR_RESULT_CODE result = enumERR_RESULT_CODE.ERR_RESULT_OK;
		ChildList.Remove(item);
		item.SetContentsParent(null);
		return result;
	}

	public override enumERR_RESULT_CODE GetContentsItem(int nIndex, ref CContentsComponent item)
	{
		enumERR_RESULT_CODE result = enumERR_RESULT_CODE.ERR_RESULT_OK;
		if (nIndex < 0)
		{
			result = enumERR_RESULT_CODE.ERR_RESULT_ERROR_DEBUG;
		}
		// Both checks feed one result: with 3 children, an index of 3 or -1 gives
		// ERR_RESULT_ERROR_DEBUG and item keeps its incoming value.
		if (nIndex >= GetChildContentsItemCount())
		{
			result = enumERR_RESULT_CODE.ERR_RESULT_ERROR_DEBUG;
		}
		if (result == enumERR_RESULT_CODE.ERR_RESULT_OK)
		{
			item = ChildList[nIndex];
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public override bool HasChildContentsItem()
	{
		bool result;
		if (GetChildContentsItemCount() > 0)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	public override int GetChildContentsItemCount()
	{
		return ChildList.Count;
	}

	public override void print()
	{
		using (List<CContentsComponent>.Enumerator enumerator = ChildList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				CContentsComponent current = enumerator.Current;
				current.print();
			}
		}
	}

	protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			// The finally block makes base disposal run even if ReleaseManaged throws.
			try
			{
				ReleaseManaged();
			}
			finally
			{
				base.Dispose(true);
			}
		}
		else
		{
			base.Dispose(false);
		}
	}
}
