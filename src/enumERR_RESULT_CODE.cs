/// <summary>
/// Result codes shared by the contents, encode, upload and file-operation parts. OK and SUCCESS
/// are the same value, so either one means the call succeeded.
/// </summary>
public enum enumERR_RESULT_CODE
{
    ERR_RESULT_OK = 0,
    ERR_RESULT_SUCCESS = 0,
    ERR_RESULT_ERROR = 1,
    ERR_RESULT_ERROR_NOT_SUPPORTED = 2,
    ERR_RESULT_ERROR_DEBUG = 3,
    ERR_RESULT_ERROR_LOGIN = 4,
    ERR_RESULT_ERROR_TIMEOUT = 5,
    ERR_RESULT_ERROR_USER_CANCEL = 6,
    ERR_RESULT_ERROR_BATTERY_LOW_CANCEL = 7,
    ERR_RESULT_ERROR_POWER_NOT_AC_CANCEL = 8,
    ERR_RESULT_ERROR_COPY_ERROR_CANCEL = 9,
    ERR_RESULT_PRE_LOGIN_NGWORD = 10
}
