/*
 * Holds a loaded Java express ad so C# code can keep it, read its interaction type and reach the
 * raw object through handle.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    

    public sealed class LGExpressAd:System.IDisposable
    {
        public AndroidJavaObject javaObject = null;
        /// <summary>
        /// Public and never assigned in this class; callers set and read it themselves.
        /// </summary>
        public int index;
        internal LGExpressAd(AndroidJavaObject expressAd)
        {
            javaObject = expressAd;
        }

        public AndroidJavaObject handle
        {
            get
            {
                return javaObject;
            }
        }

        public int GetInteractionType()
        {
            // A synchronous Java call that requires a non-null javaObject.
            return this.javaObject.Call<int>("getInteractionType");
        }

        public void SetExpressInteractionListener(ILGExpressAdInteractionListener listener)
        {
        }

        public void SetDownloadListener(ILGAppDownloadCallback listener)
        {
        }

        public void SetNotAllowSdkCountdown()
        {
        }

        public void ShowExpressAd(float x, float y)
        {
        }

        public void Dispose()
        {
 
        }
    }

}
