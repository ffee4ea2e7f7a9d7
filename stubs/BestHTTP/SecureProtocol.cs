// Stand-in for BestHTTP's bundled copy of BouncyCastle: only its namespaces, which two src files import. The types
// they name come from the BouncyCastle.Cryptography package (aliased in src/Game.csproj).
namespace BestHTTP.SecureProtocol.Org.BouncyCastle.Asn1.X509 { internal static class Namespace { } }
namespace BestHTTP.SecureProtocol.Org.BouncyCastle.Crypto.Tls { internal static class Namespace { } }
