/// <summary>
/// One search pattern of a media: a folder pattern below the target folder (each level may hold
/// wildcards, such as "SD_VIDEO\PRG*") and a file pattern (such as "*.mod").
/// </summary>
public class CTargetPath
{
	public string subFolder;
	public string fileExt;

	public CTargetPath()
	{
		subFolder = "";
		fileExt = "*.*";
	}
}
