/*
 * Declares a generic one-argument callback and two enums, one for request status and one for error
 * kind, each with None as zero.
 */
using BestHTTP;
using Google.Protobuf;

namespace GameHTTP
{
    public delegate void OnHttpAction<T>(T obj);

    public enum HttpStatus
    {
        None,
        Prepare,
        Send,
        Succ,
        Fail,
    }

    public enum HttpErrorNo
    {
        None,
        Finish,
        StatusError,
        EmptyResponse,
        UnpackError,
        VerifyError,
    }
}
