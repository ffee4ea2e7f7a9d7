// Stand-in for Dreamteck Splines (spline tool): the game only imports Dreamteck.Splines, so this gives that
// namespace and nothing else.
namespace Dreamteck.Splines { internal static class Namespace { } }
