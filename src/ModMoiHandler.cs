/*
 * Handles MOD video files for the format dispatcher. It refuses deletion, allows renaming, defers
 * copy permission to IsNTSCTypeCommon and wraps each file as a Document. ReadRecordedDate takes
 * the recording time from a sibling MOI file when one exists and is long enough, and otherwise
 * falls back to the file's last write time. Path lookups build .cont paths in the session's temp
 * directory, .mpg display paths, and alternate paths through the session's GetLocalPath.
 */
using System;
using System.Windows.Forms;
using System.IO;

public partial class ModMoiHandler : MediaFormatHandler
{
    public unsafe ModMoiHandler(String path,
                   FormatDescriptor* descriptor,
                   IndexBlock* index,
                   HeaderInfo* header,
                   SessionState session)
                       : base(path, descriptor, index, header, session)
    {
    }

    private void CleanUp()
    {
    }

    protected bool ReadRecordedDate(FileInfo fi, ref ValueType recordDateTime)
    {
        byte[] contents;
        BinaryReader binaryReader;
        bool retVal;
        ushort wMillisec;
        String wsMiFileName;

		String wsExt = null;
		wsMiFileName = null;

		binaryReader = null;
		contents = null;
		retVal = false;

        // Guards the Substring below: paths shorter than four characters skip straight to the
        // last-write-time fallback.
        if ((fi.FullName.Length - 4) >= 0)
        {
            wsExt = fi.FullName.Substring(fi.FullName.Length - 4);
            wsExt = wsExt.ToUpper();
            // The extension match ignores case because the tail was upper-cased; the MOI name
            // keeps the original casing of the rest of the path.
            if (wsExt.CompareTo(".MOD") == 0)
            {
                wsMiFileName = fi.FullName.Substring(0, fi.FullName.Length - 4) + ".MOI";
                binaryReader = null;

                if (File.Exists(wsMiFileName))
                {
                    try
                    {
                        // FileShare.ReadWrite lets the MOI file be opened while another process
                        // holds it open for writing.
                        binaryReader = new BinaryReader(File.Open(wsMiFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
                        int wnLength = (int)binaryReader.BaseStream.Length;

                        byte month;
                        byte day;
                        byte hour;
                        byte minute;
                        ushort year;

                        year = 0;
                        wMillisec = 0;
                        month = 0;
                        day = 0;
                        hour = 0;
                        minute = 0;

                        // At least 14 bytes are needed because the fields read reach offset 13; a
                        // shorter file falls through to the last-write-time fallback.
                        if (wnLength >= (6 + 8))
                        {
                            contents = binaryReader.ReadBytes(wnLength);

                            // Two-byte fields are big-endian: high byte first, then low byte.
                            year = (ushort)(((contents[6] << 8) & 0xFF00) + (contents[7] & 0xFF));
                            month = contents[8];
                            day = contents[9];
                            hour = contents[10];
                            minute = contents[11];
                            wMillisec = (ushort)(((contents[12] << 8) & 0xFF00) + (contents[13] & 0xFF));

                            // The two-byte value at offsets 12-13 holds milliseconds, which are
                            // split into seconds and a remainder: bytes 0x3A 0x99 give 15001, so
                            // 15 seconds and 1 millisecond. Out-of-range fields make DateTime
                            // throw, and the empty catch sends that case to the fallback too.
                            recordDateTime = new DateTime(year, month, day, hour, minute, wMillisec / 1000, wMillisec % 1000);

                            retVal = true;
                            // Returning inside try still runs the finally block, so the reader is
                            // closed on this path too.
                            return retVal;
                        }
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        if (binaryReader != null)
                        {
                            binaryReader.Close();
                        }
                    }
                }
            }
        }

        // Reached for non-MOD names, a missing or short MOI file, or any exception above, so the
        // method returns true on every path.
        recordDateTime = FileUtility.GetFileLastWriteTime(fi.FullName);
        retVal = true;
        return retVal;
    }

    public override bool CanDelete(Node node)
	{
		bool result = false;

		return result;
	}

	public override bool CanCopy(Node node)
	{
		bool result = IsNTSCTypeCommon(node);
		return result;
	}

	public override bool CanRename(FileInfo fileName)
	{
		bool result = true;
		return result;
	}

	public override bool TryCreateItem(FileInfo fileName, ref Node item)
	{
        item = new Document(fileName.FullName);
		bool result = true;
		return result;
	}

	public override unsafe DataBuffer* GetPreviewBuffer(Node node, bool bCreateForPreviewFlag, bool bSaveFlag)
	{
		DataBuffer* retVal = CreatePreviewBuffer(node, bCreateForPreviewFlag, bSaveFlag);
		return retVal;
	}

	public override String GetRecordingPath(Node node, String path)
	{
        // The MOV and MPG handlers pass this same constant.
        String wsRet = BuildRecordingPath(node, path, 3774873601u);
		return wsRet;
	}

	public override String GetContPath(String path)
	{
		String wsRet = null ;
		String wsTmpDirectoryName = null ;

		wsTmpDirectoryName = null;
		// The session fills in the temp directory name, which becomes the output folder for the
		// .cont path.
		source.GetTmpDirectoryName(ref wsTmpDirectoryName);
		wsRet = FileUtility.BuildOutputPath(path, ".cont", wsTmpDirectoryName);

		return wsRet ;
	}

	public override String GetMpgPath(String path)
	{
		String wsRet = null;

		wsRet = FileUtility.BuildOutputPath(path, ".mpg", "");
		return wsRet ;
	}

	public override String GetAltPath(String stPath)
	{
		String wsRet = null;
		// The result depends on which SessionState subclass the session is.
		wsRet = source.GetLocalPath(stPath);

		return wsRet;
	}

    protected override void DisposeCore(bool disposing)
    {
        if (disposing)
        {
            try
            {
                CleanUp();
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
