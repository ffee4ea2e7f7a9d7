using UnityEngine;

namespace GameHTTP
{
    /// <summary>
    /// A request to the game server at CommonConfig.ServerUrl + path. This build carries no
    /// server address and no transport, so a request that is sent fails at once; nothing leaves
    /// the device.
    /// </summary>
    public abstract class HttpRequest
    {
        public event OnHttpAction<HttpRequest> requestSuccEvent;
        public event OnHttpAction<HttpRequest> requestFailEvent;

        public abstract string path { get; }

        public abstract string tag { get; }

        public abstract BestHTTP.HTTPMethods httpMethods { get; }

        public HttpStatus status { get; private set; }
        public HttpErrorNo errorNo { get; private set; }
        public HttpParam requestParam { get; private set; }
        public HttpParam responseParam { get; private set; }

        public void initialize<TReq, TResp>() where TReq : new() where TResp : new()
        {
            requestParam = new HttpParam { body = new TReq() };
            responseParam = new HttpParam { body = new TResp() };
            status = HttpStatus.Prepare;
            errorNo = HttpErrorNo.None;
        }

        public void request()
        {
            status = HttpStatus.Send;
            Debug.Log(string.Format("HttpRequest {0} {1}{2}: no server in this build", tag, CommonConfig.ServerUrl, path));
            status = HttpStatus.Fail;
            errorNo = HttpErrorNo.StatusError;
            if (requestFailEvent != null)
            {
                requestFailEvent(this);
            }
        }
    }
}
