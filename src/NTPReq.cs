/// <summary>
/// Body of the server time request (it carries no fields).
/// </summary>
public sealed class NTPReq
{
}
