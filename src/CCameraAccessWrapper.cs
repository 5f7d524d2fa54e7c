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

	/// <summary>
	/// Loads the camera library; false when it cannot be loaded.
	/// </summary>
	public bool Init(string strLibraryName)
	{
		return m_CameraConnection.LoadLibrary(strLibraryName);
	}

	/// <summary>
	/// The camera's power: AC on the adaptor, otherwise by the battery's remaining bars (3 HIGH,
	/// 2 MIDDLE, 1 or 0 LOW); UNKNOWN when the camera does not answer.
	/// </summary>
	public unsafe BATTERY_STATUS_TYPE GetBatteryStatus()
	{
		ValueBlock batteryStatus = new ValueBlock();

		if (m_CameraConnection.GetBatteryInfo(GetDriveNo(), &batteryStatus) == false)
		{
			return BATTERY_STATUS_TYPE.UNKNOWN;
		}
		if (batteryStatus.nPowerSource == ValueBlock.POWER_SOURCE_AC)
		{
			return BATTERY_STATUS_TYPE.AC;
		}
		switch (batteryStatus.nRemain)
		{
			case 3:
				return BATTERY_STATUS_TYPE.HIGH;
			case 2:
				return BATTERY_STATUS_TYPE.MIDDLE;
			case 1:
			case 0:
				return BATTERY_STATUS_TYPE.LOW;
			default:
				return BATTERY_STATUS_TYPE.UNKNOWN;
		}
	}

	// 保存動画アプリ起動通知
	public void SendYouTubeStartToCamera()
	{
		m_CameraConnection.RequestAccess(GetDriveNo(), AccessCode.YouTubeStart);
	}

	// 保存動画アプリ終了通知
	public void SendYouTubeEndToCamera()
	{
		m_CameraConnection.RequestAccess(GetDriveNo(), AccessCode.YouTubeEnd);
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
	Format = 2,
	YouTubeStart = 3,
	YouTubeEnd = 4
}

/// <summary>
/// The battery answer of the camera library: the power source and the battery's remaining bars
/// (0 to 3).
/// </summary>
public struct ValueBlock
{
	public const int POWER_SOURCE_AC = 1;

	public int nPowerSource;
	public int nRemain;
}
