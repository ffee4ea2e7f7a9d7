namespace GameHTTP
{
    /// <summary>
    /// One side of a request: the message sent or the message received.
    /// </summary>
    public class HttpParam
    {
        public object body;
    }
}
