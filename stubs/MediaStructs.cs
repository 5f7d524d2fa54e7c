// Stand-in for the structures of the native media libraries (stream info, content info and the
// upload information block). Their sizes match what the program allocates for them: 664 bytes of
// base info, 32 of video info and 16 of audio info.
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 32)]
public struct _CI_VIDEO_INFO
{
    public uint dwWidth;
    public uint dwHeight;
    /// <summary>Frame rate as dwRateNum / dwRateDen frames a second.</summary>
    public uint dwRateNum;
    public uint dwRateDen;
    public uint dwBitRate;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
public struct _CI_AUDIO_INFO
{
    public uint dwSampleRate;
    public uint dwChannels;
    public uint dwBitRate;
}

[StructLayout(LayoutKind.Sequential, Size = 664)]
public unsafe struct _CI_BASE_INFO
{
    public uint dwContentType;
    public uint dwFileType;
    /// <summary>Recorded date and duration in DateTime ticks, size in bytes.</summary>
    public long llRecordedTicks;
    public long llDuration;
    public long llFileSize;
    public _CI_VIDEO_INFO VideoInfo;
    public _CI_AUDIO_INFO AudioInfo;
}

/// <summary>
/// One scene of a play list: the clip it comes from and its start and end in DateTime ticks
/// from the clip's start.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct _SCStrmInfo
{
    public long llStartTime;
    public long llEndTime;
}

/// <summary>
/// What an upload needs besides the file: the strings are blocks of the program's own heap.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public unsafe struct tagYOUTUBE_UPLOAD_INFO
{
    public char* uploadFilePath;
    public char* userName;
    public char* password;
    public char* titleName;
    public char* keyword;
    public char* description;
    public int bPrivate;
    public int nCategoryIndex;
}
