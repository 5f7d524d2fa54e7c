/// <summary>
/// Where the clips are read from: a disk folder or a connected camera.
/// </summary>
public enum CONTENTS_MEDIA_TYPE
{
    HDD,
    CAMERA
}
