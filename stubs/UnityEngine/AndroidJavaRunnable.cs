// Stand-in for UnityEngine (engine): AndroidJavaRunnable, the delegate a Java Runnable wraps (added by the sdk helper
// for src/FenvaDex/Union; an inert device never runs it).
namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();
}
