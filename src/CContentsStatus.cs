/*
 * Keeps seven named on/off flags for a content item in a dictionary keyed by enumSTATUS_KEY_NAME.
 * Both constructors add all seven keys, so lookups of those keys always succeed. Flags can be read
 * or set one at a time or exchanged as a whole dictionary.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public class CContentsStatus : IDisposable
{
	/// <summary>
	/// After either constructor this holds exactly the seven keys, all false for a new object.
	/// </summary>
	private Dictionary<enumSTATUS_KEY_NAME, bool> statusFlags;


	public CContentsStatus() : base()
	{
		this.statusFlags = new Dictionary<enumSTATUS_KEY_NAME, bool>();
		this.statusFlags.Add(enumSTATUS_KEY_NAME.SELECTED, false);
		this.statusFlags.Add(enumSTATUS_KEY_NAME.NEEDED_ENCODE, false);
		this.statusFlags.Add(enumSTATUS_KEY_NAME.ENCODED, false);
		this.statusFlags.Add(enumSTATUS_KEY_NAME.UPLOADED, false);
		this.statusFlags.Add(enumSTATUS_KEY_NAME.ENCODED_ERROR, false);
		this.statusFlags.Add(enumSTATUS_KEY_NAME.UPLOADED_ERROR, false);
		this.statusFlags.Add(enumSTATUS_KEY_NAME.UPLOAD_PROHIBIT, false);
	}


	/// <summary>
	/// Reads each key from the source, so the new object has its own dictionary and later changes
	/// to either object are not shared.
	/// </summary>
	public CContentsStatus(CContentsStatus ContentsStatus) : base()
	{
		this.statusFlags = new Dictionary<enumSTATUS_KEY_NAME, bool>();
		this.statusFlags.Add(enumSTATUS_KEY_NAME.SELECTED, ContentsStatus.statusFlags[enumSTATUS_KEY_NAME.SELECTED]);
		this.statusFlags.Add(enumSTATUS_KEY_NAME.NEEDED_ENCODE, ContentsStatus.statusFlags[enumSTATUS_KEY_NAME.NEEDED_ENCODE]);
		this.statusFlags.Add(enumSTATUS_KEY_NAME.ENCODED, ContentsStatus.statusFlags[enumSTATUS_KEY_NAME.ENCODED]);
		this.statusFlags.Add(enumSTATUS_KEY_NAME.UPLOADED, ContentsStatus.statusFlags[enumSTATUS_KEY_NAME.UPLOADED]);
		this.statusFlags.Add(enumSTATUS_KEY_NAME.ENCODED_ERROR, ContentsStatus.statusFlags[enumSTATUS_KEY_NAME.ENCODED_ERROR]);
		this.statusFlags.Add(enumSTATUS_KEY_NAME.UPLOADED_ERROR, ContentsStatus.statusFlags[enumSTATUS_KEY_NAME.UPLOADED_ERROR]);
		this.statusFlags.Add(enumSTATUS_KEY_NAME.UPLOAD_PROHIBIT, ContentsStatus.statusFlags[enumSTATUS_KEY_NAME.UPLOAD_PROHIBIT]);
	}


	private void ReleaseManaged()
	{
	}


	/// <summary>
	/// Looking up a key outside the seven added by the constructors throws KeyNotFoundException.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	public bool GetContentsStatus(enumSTATUS_KEY_NAME statusName)
	{
		bool result = this.statusFlags[statusName];
		return result;
	}


	/// <summary>
	/// Hands back this object's own dictionary, so changes the caller makes to it change these
	/// flags directly.
	/// </summary>
	public void GetContentsStatus(ref Dictionary<enumSTATUS_KEY_NAME, bool> statusFlags)
	{
		statusFlags = this.statusFlags;
	}


	public void SetContentsStatus(enumSTATUS_KEY_NAME statusName, [MarshalAs(UnmanagedType.U1)] bool bStatus)
	{
		this.statusFlags[statusName] = bStatus;
	}


	/// <summary>
	/// Merges the given entries and leaves keys that are not listed unchanged. A key not yet
	/// present is added, and a null dictionary throws.
	/// </summary>
	public void SetContentsStatus(Dictionary<enumSTATUS_KEY_NAME, bool> statusFlags)
	{
		foreach (KeyValuePair<enumSTATUS_KEY_NAME, bool> current in statusFlags)
		{
			this.statusFlags[current.Key] = current.Value;
		}
	}


	protected virtual void Dispose(bool disposing)
	{
		if (disposing)
		{
			this.ReleaseManaged();
			return;
		}
	}


	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}
}
