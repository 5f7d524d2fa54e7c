using System;

/// <summary>
/// The camera, reached through its library (CameraConnection).
/// </summary>
public class CCameraAccessWrapper : IDisposable
{
	public enum BATTERY_STATUS_TYPE
	{
		HIGH,
		MIDDLE,
		LOW,
		AC,
		UNKNOWN
	}

	protected CameraConnection m_CameraConnection;

	public CCameraAccessWrapper(string strTargetPath)
	{
		m_CameraConnection = new CameraConnection(strTargetPath);
	}

	public bool Init(string strLibraryName)
	{
		throw new NotImplementedException("issue 8");
	}

	public BATTERY_STATUS_TYPE GetBatteryStatus()
	{
		throw new NotImplementedException("issue 8");
	}

	public void SendYouTubeStartToCamera()
	{
		throw new NotImplementedException("issue 8");
	}

	public void SendYouTubeEndToCamera()
	{
		throw new NotImplementedException("issue 8");
	}

	public int GetDriveNo()
	{
		return m_CameraConnection.GetDriveIndex();
	}

	protected virtual void Dispose(bool disposing)
	{
		if (disposing && m_CameraConnection != null)
		{
			m_CameraConnection.Dispose();
			m_CameraConnection = null;
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}

/// <summary>
/// Access requests the camera library understands.
/// </summary>
public enum AccessCode : int
{
	Read = 0,
	Write = 1,
	Format = 2
}

/// <summary>
/// The battery answer of the camera library.
/// </summary>
public struct ValueBlock
{
	public int nStatus;
}
