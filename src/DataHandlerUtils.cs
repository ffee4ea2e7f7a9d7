public static class DataHandlerUtils
{
    /// <summary>
    /// Prefix of the configs and tables of the current scene's data set ("" for the main one).
    /// </summary>
    public static string ExtraPrefix { get; set; } = string.Empty;
}
