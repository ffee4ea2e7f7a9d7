/*
 * Registers NetworkLoadingNode for its package URL so FairyGUI creates that class for the item; it
 * must be called before the item is created.
 */
using UnityEngine;
using FairyGUI;

namespace NetworkLoadingUI
{
	public class NetworkLoadingUIBinder
	{
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(NetworkLoadingUI.NetworkLoadingNode.URL, typeof(NetworkLoadingUI.NetworkLoadingNode));
		}
	}
}
