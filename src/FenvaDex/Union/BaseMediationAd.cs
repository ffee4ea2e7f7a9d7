namespace FenvaDex.Union
{
    /// <summary>
    /// Base ad class. 
    /// </summary>
    public class BaseMediationAd
    {

    }
}
