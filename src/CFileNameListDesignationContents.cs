using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Clips named in a list file: one clip path a line. Blank lines are skipped.
/// </summary>
public class CFileNameListDesignationContents : CDesignationContentsBase
{
	public CFileNameListDesignationContents(string strListFilePath)
		: base(strListFilePath)
	{
	}

	public override bool IsExistsMediaTarget()
	{
		return File.Exists(m_TargetPath);
	}

	protected override List<string> GetContentsFileList()
	{
		List<string> fileList = new List<string>();

		foreach (string strLine in File.ReadAllLines(m_TargetPath))
		{
			string strPath = strLine.Trim();
			if (strPath.Length > 0)
			{
				fileList.Add(strPath);
			}
		}
		return fileList;
	}
}
