/*
 * Relays Java app-download progress callbacks to an ILGAppDownloadCallback, mapping each Java
 * method to the C# method of the same name in PascalCase. Unlike the ad proxies, it calls the
 * listener directly inside the proxy invocation, without UnityDispatcher.PostTask, so listener
 * code runs on whatever thread the Java side uses for the call.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    internal sealed class LGAppDownloadCallback : AndroidJavaProxy
    {
        private readonly ILGAppDownloadCallback callback;
        public LGAppDownloadCallback(ILGAppDownloadCallback callback) : base("com.ss.union.sdk.ad.callback.LGAppDownloadCallback")
        {
            this.callback = callback;
        }

        public void onIdle()
        {
            callback.OnIdle();
        }

        public void onDownloadActive(long totalBytes, long currBytes, string fileName, string appName)
        {
            callback.OnDownloadActive(totalBytes, currBytes, fileName, appName);
        }

        public void onDownloadPaused(long totalBytes, long currBytes, string fileName, string appName)
        {
            callback.OnDownloadPaused(totalBytes, currBytes, fileName, appName);
        }

        public void onDownloadFailed(long totalBytes, long currBytes, string fileName, string appName)
        {
            callback.OnDownloadFailed(totalBytes, currBytes, fileName, appName);
        }

        /// <summary>
        /// The finished event carries only the total size; there is no current-byte count, unlike
        /// the active, paused and failed events.
        /// </summary>
        public void onDownloadFinished(long totalBytes, string fileName, string appName)
        {
            callback.OnDownloadFinished(totalBytes, fileName, appName);
        }

        public void onInstalled(string fileName, string appName)
        {
            callback.OnInstalled(fileName, appName);
        }
    }

}
