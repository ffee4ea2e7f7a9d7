/// <summary>
/// The time part of NTPResp.
/// </summary>
public sealed class NTPTimeData
{
    public long Time { get; set; }
}
