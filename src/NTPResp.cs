/// <summary>
/// Body of the server time answer: Data.Time is the server's Unix time in seconds.
/// </summary>
public sealed class NTPResp
{
    public NTPTimeData Data { get; set; } = new NTPTimeData();
}
