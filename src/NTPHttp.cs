/*
 * Describes the server time request: a GET to ntp/time whose tag is the NTPHttp.Time constant, so
 * callers can tell the request apart by that tag.
 */
using GameHTTP;

public class NTPHttp
{
    public const string Time = "Time";
}

public class NTPHttpRequest : HttpRequest
{
    public override string path
    {
        get
        { 
        	return "ntp/time"; 
        }
    }

    public override string tag
    {
        get
        {
            return NTPHttp.Time;
        }
    }

    public override BestHTTP.HTTPMethods httpMethods
    {
        get
        {
            return BestHTTP.HTTPMethods.Get;
        }
    }
}
