/*
 * Maps the LoadingUI package's two item URLs to their classes so that UIPackage.CreateObject
 * returns LoadingAdapterNode and LoadingNode; it must run before those items are created.
 */
using UnityEngine;
using FairyGUI;

namespace LoadingUI
{
	public class LoadingUIBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(LoadingUI.LoadingAdapterNode.URL, typeof(LoadingUI.LoadingAdapterNode));
			UIObjectFactory.SetPackageItemExtension(LoadingUI.LoadingNode.URL, typeof(LoadingUI.LoadingNode));
		}
	}
}
