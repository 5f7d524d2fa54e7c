/// <summary>
/// The seven flags CContentsStatus keeps for each file.
/// </summary>
public enum enumSTATUS_KEY_NAME
{
    SELECTED,
    NEEDED_ENCODE,
    ENCODED,
    UPLOADED,
    ENCODED_ERROR,
    UPLOADED_ERROR,
    UPLOAD_PROHIBIT
}
