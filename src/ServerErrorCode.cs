/// <summary>
/// Result codes: success and NO_ERROR both equal 0; the others follow from 1.
/// </summary>
public enum ServerErrorCode
{
    success = 0,
    NO_ERROR = 0,
    GOLD_NOT_ENOUGH,
    OBJECT_NOT_ENOUGH,
    ADS_NOT_PLAY
}
