/// <summary>
/// How a user-data table is stored: plain, with the common key, or with the key of the user.
/// </summary>
public enum EncryptType
{
    None,
    Common,
    Private
}
