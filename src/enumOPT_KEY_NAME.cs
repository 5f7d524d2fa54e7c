/// <summary>
/// Start options, in the order CArgumentParser checks them: -c, -v, -h, -p, -p2, -d, -l, -std.
/// </summary>
public enum enumOPT_KEY_NAME
{
    CAMERA,
    VIDEO,
    HD_VIDEO,
    PHOTO_FUN_STUDIO,
    PHOTO_FUN_STUDIO2,
    FOLDER,
    LIST,
    GUI_STD
}
