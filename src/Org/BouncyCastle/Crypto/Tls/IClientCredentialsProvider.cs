using BestHTTP.SecureProtocol.Org.BouncyCastle.Crypto.Tls;

namespace Org.BouncyCastle.Crypto.Tls
{
    /// <summary>
    /// Interface providing clients credentials for a TLS client certificate authentication
    /// </summary>
    public interface IClientCredentialsProvider
    {
        /// <summary>
        /// The certificateRequest argument carries what the server asked the client to present.
        /// </summary>
        TlsCredentials GetClientCredentials(TlsContext context, CertificateRequest certificateRequest);   
    }
}
