// Stand-in for BestHTTP (HTTP client): the method enum and the logger settings the game touches. There is no
// transport here: the game's own GameHTTP.HttpRequest fails its requests without reaching a network.
namespace BestHTTP
{
    public enum HTTPMethods { Get, Head, Post, Put, Delete, Patch, Merge, Options }

    public static class HTTPManager
    {
        public static Logger.ILogger Logger { get; set; } = new Logger.DefaultLogger();
    }
}

namespace BestHTTP.Logger
{
    public enum Loglevels { All, Information, Warning, Error, Exception, None }

    public interface ILogger
    {
        Loglevels Level { get; set; }
    }

    public class DefaultLogger : ILogger
    {
        public Loglevels Level { get; set; } = Loglevels.Error;
    }
}
