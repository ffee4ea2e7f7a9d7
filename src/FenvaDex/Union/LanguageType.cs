namespace FenvaDex.Union
{
    /// <summary>
    /// Language of the SDK demo, kept by LiteDataUtil.
    /// </summary>
    public enum LanguageType
    {
        Chinese,
        English,
    }
}
