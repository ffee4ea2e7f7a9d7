using System.Security.Cryptography;
using System.Text;

public static class StringConvert
{
    /// <summary>
    /// Lower-case hex MD5 of the UTF-8 text.
    /// </summary>
    public static string MD5(string text)
    {
        return Hex(System.Security.Cryptography.MD5.HashData(Encoding.UTF8.GetBytes(text ?? string.Empty)));
    }

    /// <summary>
    /// Lower-case hex SHA1 of the UTF-8 text.
    /// </summary>
    public static string SHA1(string text)
    {
        return Hex(System.Security.Cryptography.SHA1.HashData(Encoding.UTF8.GetBytes(text ?? string.Empty)));
    }

    public static bool equals(string a, string b)
    {
        return string.Equals(a, b, System.StringComparison.Ordinal);
    }

    private static string Hex(byte[] bytes)
    {
        StringBuilder sb = new StringBuilder(bytes.Length * 2);
        foreach (byte b in bytes)
        {
            sb.Append(b.ToString("x2"));
        }
        return sb.ToString();
    }
}
