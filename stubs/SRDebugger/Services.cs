// Stand-in for SRDebugger (in-game debug panel): there is no panel; the game only imports SRDebugger.Services, so
// this gives that namespace and nothing else.
namespace SRDebugger.Services { internal static class Namespace { } }
