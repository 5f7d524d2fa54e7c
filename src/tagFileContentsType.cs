/// <summary>
/// File kinds told apart by CFileOperationUtil.GetFileContentType. DCFMP4 is an .mp4 file under
/// PRIVATE\AVC_MP4; UNKNOWN is every extension not listed.
/// </summary>
public enum tagFileContentsType
{
    LIST,
    MPG,
    MOV,
    M2TS,
    MP4,
    MOD,
    JPG,
    TMB,
    CONT,
    HPL,
    DCFMP4,
    UNKNOWN
}
