/// <summary>
/// Explicit integer codes 0 to 3, with 99 set apart for UNKNOWN.
/// </summary>
public enum OPERATION_TYPE
{
    POWER_NOT_AC_CANCEL = 2,
    BATTERY_LOW_CANCEL  = 1,
    USER_CANCEL = 0,
    USER_OPERATION_STOP = 3,
    UNKNOWN = 99
}
