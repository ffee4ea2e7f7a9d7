// Stand-in for SimpleJSON (JSON parser): the game only imports SimpleJSON, so this gives that namespace and nothing
// else.
namespace SimpleJSON { internal static class Namespace { } }
