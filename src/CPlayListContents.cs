/*
 * Represents a play list file as a contents item. Stream timing, size and format details are all
 * handed to a CContentsFileInfo created in the constructor. The thumbnail path is only held in a
 * field. Scene count and scene data are read from the original file path through
 * CCreateVCSPlayList. The caller receives the scene list in a block allocated with Module1.@new
 * and owns it from then on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Lorvolin.DORTALOR.NWBG.CNG;

public class CPlayListContents : CContentsComponent
{
    /// <summary>
    /// The path goes to the base class, and GetOrgFilePath later returns it for the scene reads.
    /// </summary>
    public CPlayListContents(string orgFilePath)
        :base(orgFilePath)

    {
        thumbnailFilePath = null;

        try
        {
            // Every stream file method dereferences this object, so it must exist before any of
            // them is called.
            ContentsFileInfo = new CContentsFileInfo();
        }
        catch
        {
            // Releases whatever the base constructor set up, then rethrows the original exception
            // so the caller still sees it.
            Dispose(true);
            throw; // rethrow
        }
    }
    /// <summary>
    /// With disposing true, the finally block makes base.Dispose(true) run even if close throws.
    /// With false, only the base is disposed.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Call Close or non-interface releasing functions

            try {close();}
            finally {base.Dispose(true);}
        }
        else
        {
            base.Dispose(false);
        }
    }

    private void close()
    {
    }

    public override void FreeUnmanagedMemory()
    {
    }
    /// <summary>
    /// A play list reports no child items, so the result is always false.
    /// </summary>
    public override bool HasChildContentsItem()
    {
        bool bRet=false;

        return bRet;
    }
    /// <summary>
    /// Returns null until SetThumbnailFilePath has stored a value.
    /// </summary>
    public override String GetThumbnailFilePath()
    {
        String strRet = thumbnailFilePath;
        return strRet;
    }
    /// <summary>
    /// Stores the path as given, null included, with no check, and always returns ERR_RESULT_OK.
    /// </summary>
    public override enumERR_RESULT_CODE SetThumbnailFilePath(String strThumbnailFilePath)
    {
        thumbnailFilePath = strThumbnailFilePath;
        enumERR_RESULT_CODE enumRetCode = enumERR_RESULT_CODE.ERR_RESULT_OK;
        return enumRetCode;
    }
    /// <summary>
    /// The result code from ContentsFileInfo is passed back unchanged, and the same holds for the
    /// other stream file methods below.
    /// </summary>
    public override enumERR_RESULT_CODE GetStreamFileRecorded(ref ValueType recordedDateTime)
    {
        enumERR_RESULT_CODE enumRetCode = enumERR_RESULT_CODE.ERR_RESULT_OK;

        // Delegate to ContentsFileInfo;
        enumRetCode = ContentsFileInfo.GetStreamFileRecorded(ref recordedDateTime);

        return enumRetCode;
    }
    public override unsafe enumERR_RESULT_CODE GetStreamFileDuration(long* pdwDuration)
    {
        enumERR_RESULT_CODE enumRetCode = enumERR_RESULT_CODE.ERR_RESULT_OK;  

        // Delegate to ContentsFileInfo;
        enumRetCode = ContentsFileInfo.GetStreamFileDuration(pdwDuration);

        return enumRetCode;
    }
    public override enumERR_RESULT_CODE GetStreamFileSize(ref ValueType fileSize)
    {
        enumERR_RESULT_CODE enumRetCode = enumERR_RESULT_CODE.ERR_RESULT_OK;

        // Delegate to ContentsFileInfo;
        enumRetCode = ContentsFileInfo.GetStreamFileSize(ref fileSize);

        return enumRetCode;
    }
    public override enumERR_RESULT_CODE SetStreamFileInfo(ValueType recordedDateTime, long llDuration ,  ValueType fileSize)
    {
        enumERR_RESULT_CODE enumRetCode = enumERR_RESULT_CODE.ERR_RESULT_OK;

        // Delegate to ContentsFileInfo;
        enumRetCode = ContentsFileInfo.SetStreamFileInfo(recordedDateTime ,llDuration , fileSize);

        return enumRetCode;
    }
    public override enumERR_RESULT_CODE GetStreamFileInfo(ref ValueType recordedDateTime, ref ValueType duration, ref ValueType fileSize)
    {
        enumERR_RESULT_CODE enumRetCode = enumERR_RESULT_CODE.ERR_RESULT_OK;

        // Delegate to ContentsFileInfo;
        enumRetCode = ContentsFileInfo.GetStreamFileInfo(ref recordedDateTime, ref duration, ref fileSize);

        return enumRetCode;
    }
    public override unsafe enumERR_RESULT_CODE SetStreamFileExInfo(uint dwFileType, uint dwStrmType, _CI_VIDEO_INFO* pVideoInfo, _CI_AUDIO_INFO* pAudioInfo)
    {
        enumERR_RESULT_CODE enumRetCode = enumERR_RESULT_CODE.ERR_RESULT_OK;

        // Delegate to ContentsFileInfo;
        enumRetCode = ContentsFileInfo.SetStreamFileExInfo(dwFileType, dwStrmType, pVideoInfo, pAudioInfo);

        return enumRetCode;
    }
    public override unsafe enumERR_RESULT_CODE GetStreamFileExInfo(uint* pdwFileType, uint* pdwStrmType, _CI_VIDEO_INFO** ppVideoInfo, _CI_AUDIO_INFO** ppAudioInfo)
    {
        enumERR_RESULT_CODE enumRetCode = enumERR_RESULT_CODE.ERR_RESULT_OK;

        // Delegate to ContentsFileInfo;
        enumRetCode = ContentsFileInfo.GetStreamFileExInfo(pdwFileType, pdwStrmType, ppVideoInfo, ppAudioInfo);

        return enumRetCode;
    }
    /// <summary>
    /// Returns ERR_RESULT_OK in every case. Its real output is the list pointer written through
    /// ppScStrmInfoList.
    /// </summary>
    public override unsafe enumERR_RESULT_CODE GetSCStreamInfo(_SCStrmInfo** ppScStrmInfoList, uint dwMChapterNum)
    {
        enumERR_RESULT_CODE enumRetCode = enumERR_RESULT_CODE.ERR_RESULT_OK;
        String strPath = null;

        // Get Play List File Path
        strPath = GetOrgFilePath();

        // Deploy Play List File to CCreateVCSPlayList
        LoadVCSPlayList(ppScStrmInfoList, dwMChapterNum);

        return enumRetCode;
    }
    /// <summary>
    /// The number of scenes in this play list file (0 when it cannot be read).
    /// </summary>
    public override unsafe enumERR_RESULT_CODE GetMChapterNum(uint* pdwMChapterNum)
    {
        enumERR_RESULT_CODE enumRetCode = enumERR_RESULT_CODE.ERR_RESULT_OK;

        // GetSceneNum's status goes through CErrorUtil.GetTransCode to become this class's result
        // code. The count itself is written through pdwMChapterNum.
        enumRetCode = CErrorUtil.GetTransCode(CCreateVCSPlayList.GetSceneNum(GetOrgFilePath(), pdwMChapterNum));

        return enumRetCode;
    }
    /// <summary>
    /// Reads the scenes of this play list file into a list of dwMChapterNum entries, allocated
    /// with Module1.@new for the caller to free with Module1.delete. Entries the file does not
    /// fill stay zero.
    /// </summary>
    private unsafe void LoadVCSPlayList(_SCStrmInfo** ppScStrmInfoList, uint dwMChapterNum)
    {
        // Example: with a 40-byte _SCStrmInfo and 3 chapters, 120 bytes are allocated. In an
        // unchecked context the uint product wraps modulo 2^32 for very large counts.
        uint dwSize = (uint)sizeof(_SCStrmInfo) * dwMChapterNum;
        _SCStrmInfo* pScStrmInfoList = (_SCStrmInfo*)Module1.@new(dwSize);

        Module1.memset(pScStrmInfoList, 0, dwSize);
        // Load is given the same count that sized the buffer, dwMChapterNum.
        CCreateVCSPlayList.Load(GetOrgFilePath(), pScStrmInfoList, dwMChapterNum);
        *ppScStrmInfoList = pScStrmInfoList;
    }
    public override void print()
    {
    }


    /// <summary>
    /// Set only by the constructor, which sets it to null, and by SetThumbnailFilePath.
    /// </summary>
    String thumbnailFilePath; 

    // Others
    CContentsFileInfo ContentsFileInfo;
}
