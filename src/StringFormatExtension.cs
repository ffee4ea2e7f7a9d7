/// <summary>
/// string.Format as an extension of the format string: "Key{0}".FormatWith(3) gives "Key3".
/// </summary>
public static class StringFormatExtension
{
    public static string FormatWith(this string format, params object[] args)
    {
        return string.Format(format, args);
    }
}
