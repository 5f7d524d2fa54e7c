using System;
using System.Collections.Generic;

/// <summary>
/// Clips on a connected camera.
/// </summary>
public class CContentsMediaCamera : CContentsMediaBase
{
	public CContentsMediaCamera()
	{
	}

	public override bool IsCompareMediaType(CONTENTS_MEDIA_TYPE eMediaType)
	{
		return eMediaType == CONTENTS_MEDIA_TYPE.CAMERA;
	}

	public override bool IsDefaultCheckedThumbnailCheckBox()
	{
		return false;
	}

	public override bool IsRemoveCameraMessage()
	{
		return true;
	}

	public override bool GetTabName(string strFileName, ref string strTabName)
	{
		throw new NotImplementedException("issue 8");
	}

	public override string GetTmpEncodePathName(string strOrgFileName)
	{
		throw new NotImplementedException("issue 8");
	}

	public override List<CTargetPath> GetTargetPathList()
	{
		throw new NotImplementedException("issue 8");
	}

	public override long GetRequiredDiskSpace(long nMaxTotalFileSize)
	{
		throw new NotImplementedException("issue 8");
	}

	protected override bool IsOperationCopy()
	{
		return true;
	}

	protected override bool IsOperationRemove()
	{
		return true;
	}

	protected override bool OperationCopy(string orgFilePath, string encodeFilePath)
	{
		throw new NotImplementedException("issue 8");
	}

	protected override bool OperationRemove(string encodeFilePath, string uploadFilePath)
	{
		throw new NotImplementedException("issue 8");
	}
}
