/*
 * Wraps a Java native-ad object so C# code can read its display fields over JNI. Every getter
 * forwards to a Java method called by name. The exception is the interaction type, which comes
 * back as a Java object, is reduced to its integer index and is mapped onto LGAdInteractionType.
 * Dispose releases the wrapped Java reference, and the getters need it alive.
 */
using System;
using AndroidJavaClass = UnityEngine.AndroidJavaClass;
using AndroidJavaObject = UnityEngine.AndroidJavaObject;
using AndroidJavaProxy = UnityEngine.AndroidJavaProxy;
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// 广告对象 Android版实现
    /// </summary>
    public sealed class LGNativeAd : IDisposable
	{
		/// <summary>
		/// Java reference handed in by the constructor; this class releases it in Dispose.
		/// </summary>
		protected readonly AndroidJavaObject ad;

        internal LGNativeAd(AndroidJavaObject ad)
        {
			this.ad = ad;
		}

		public string GetTitle()
		{
			return ad.Call<string>("getTitle");
		}

		public string GetDescription()
		{
			return ad.Call<string>("getDescription");
		}

		public string GetButtonText()
		{
			return ad.Call<string>("getButtonText");
		}

		public int GetAppScore()
		{
			return ad.Call<int>("getAppScore");
		}

		public int GetAppCommentNum()
		{
			return ad.Call<int>("getAppCommentNum");
		}

		public int GetAppSize()
		{
			return ad.Call<int>("getAppSize");
		}

		public string GetSource()
		{
			return ad.Call<string>("getSource");
		}

		public LGAdInteractionType GetInteractionType()
		{
			// The returned Java object is a separate reference. It is disposed as soon as its
			// index is read, and a null result falls back to UNKNOWN.
			AndroidJavaObject interactionTypeObj = ad.Call<AndroidJavaObject>("getInteractionType");
			if (interactionTypeObj != null)
            {
				int type_index = interactionTypeObj.Call<int>("getIndex");
				interactionTypeObj.Dispose();
				return Obj2InteractionType(type_index);
			}
			return LGAdInteractionType.UNKNOWN;
		}

		public int GetImageMode()
		{
			return ad.Call<int>("getImageMode");
		}

		private LGAdInteractionType Obj2InteractionType(int index)
		{
			// Only indexes 2 to 5 have a matching value. For example, index 3 yields LANDING_PAGE,
			// while 0, 1 or anything above 5 yields UNKNOWN.
			switch (index)
			{
				case 2:
					return LGAdInteractionType.BROWSER;
				case 3:
					return LGAdInteractionType.LANDING_PAGE;
				case 4:
					return LGAdInteractionType.DOWNLOAD;
				case 5:
					return LGAdInteractionType.DIAL;
				default:
					return LGAdInteractionType.UNKNOWN;
			}
		}

        public void Dispose()
        {
			if (ad != null)
			{
				ad.Dispose();
			}
        }
    }
}
