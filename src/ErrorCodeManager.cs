using System;
using System.Collections.Generic;

/// <summary>
/// Collects the error codes of one upload run, each with the part that raised it ("Encode",
/// "Upload", "FileOpe"), and picks the one the result message is about.
/// </summary>
public class ErrorCodeManager : IDisposable
{
	/// <summary>
	/// Highest priority first. A cause that stops the run (battery, power, copy failure, login,
	/// time-out) outranks the cancellations it leads to, and a cancellation outranks the other
	/// errors.
	/// </summary>
	private static readonly enumERR_RESULT_CODE[] PRIORITY_ORDER = new enumERR_RESULT_CODE[]
	{
		enumERR_RESULT_CODE.ERR_RESULT_ERROR_BATTERY_LOW_CANCEL,
		enumERR_RESULT_CODE.ERR_RESULT_ERROR_POWER_NOT_AC_CANCEL,
		enumERR_RESULT_CODE.ERR_RESULT_ERROR_COPY_ERROR_CANCEL,
		enumERR_RESULT_CODE.ERR_RESULT_ERROR_LOGIN,
		enumERR_RESULT_CODE.ERR_RESULT_ERROR_TIMEOUT,
		enumERR_RESULT_CODE.ERR_RESULT_ERROR_USER_CANCEL,
	};

	private List<KeyValuePair<string, enumERR_RESULT_CODE>> m_ErrorCodeList;

	public ErrorCodeManager()
	{
		m_ErrorCodeList = new List<KeyValuePair<string, enumERR_RESULT_CODE>>();
	}

	public void AddErrorCode(string strKind, enumERR_RESULT_CODE eErrorCode)
	{
		lock (m_ErrorCodeList)
		{
			m_ErrorCodeList.Add(new KeyValuePair<string, enumERR_RESULT_CODE>(strKind, eErrorCode));
		}
	}

	/// <summary>
	/// SUCCESS when no error was added; otherwise the added code that comes first in the
	/// priority order, or the first one added when none of them is in it.
	/// </summary>
	public enumERR_RESULT_CODE GetTopPriorityErrorCode()
	{
		lock (m_ErrorCodeList)
		{
			if (m_ErrorCodeList.Count == 0)
			{
				return enumERR_RESULT_CODE.ERR_RESULT_SUCCESS;
			}
			foreach (enumERR_RESULT_CODE ePriorityCode in PRIORITY_ORDER)
			{
				foreach (KeyValuePair<string, enumERR_RESULT_CODE> errorCode in m_ErrorCodeList)
				{
					if (errorCode.Value == ePriorityCode)
					{
						return ePriorityCode;
					}
				}
			}
			return m_ErrorCodeList[0].Value;
		}
	}

	public void ClearAllErrorCode()
	{
		lock (m_ErrorCodeList)
		{
			m_ErrorCodeList.Clear();
		}
	}

	protected virtual void Dispose(bool disposing)
	{
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
