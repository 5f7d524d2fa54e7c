using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Lorvolin.DORTALOR.NWBG.CNG;

/// <summary>
/// Clips found in a folder through the media's search patterns: each pattern's folder part is
/// followed level by level below the folder (a level may hold wildcards), and the files in the
/// folders reached that match its file part are taken, in name order.
/// </summary>
public class CFolderDesignationContents : CDesignationContentsBase
{
	public CFolderDesignationContents(string strFolderPath)
		: base(strFolderPath)
	{
	}

	public override bool IsExistsMediaTarget()
	{
		return CFileOperationUtil.IsExistFolder(m_TargetPath);
	}

	protected override List<string> GetContentsFileList()
	{
		List<string> fileList = new List<string>();

		foreach (CTargetPath targetPath in ContentsMedia.GetTargetPathList())
		{
			List<string> folderList = new List<string>();
			folderList.Add(m_TargetPath);

			foreach (string strLevel in targetPath.subFolder.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries))
			{
				List<string> subFolderList = new List<string>();
				foreach (string strFolder in folderList)
				{
					subFolderList.AddRange(GetMatchedPaths(Directory.GetDirectories(strFolder), strLevel));
				}
				folderList = subFolderList;
			}

			foreach (string strFolder in folderList)
			{
				fileList.AddRange(GetMatchedPaths(Directory.GetFiles(strFolder), targetPath.fileExt));
			}
		}
		return fileList;
	}

	/// <summary>
	/// The paths whose last part matches the wildcard pattern, ignoring case as the camera's
	/// file system does, in name order.
	/// </summary>
	private static List<string> GetMatchedPaths(string[] arPath, string strPattern)
	{
		List<string> matchedList = new List<string>();
		Regex regex = new Regex("^" + Regex.Escape(strPattern).Replace("\\*", ".*").Replace("\\?", ".") + "$", RegexOptions.IgnoreCase);

		Array.Sort(arPath, StringComparer.Ordinal);
		foreach (string strPath in arPath)
		{
			if (regex.IsMatch(Path.GetFileName(strPath)))
			{
				matchedList.Add(strPath);
			}
		}
		return matchedList;
	}
}
