/*
 * Top of the network-info view. CreateInstance builds it from the CommonUI package, and its
 * adapterNode field reaches the NetworkInfoAdapterNode, which in turn holds the dialog.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace CommonUI
{
	public class NetworkInfoMainNode : GComponent
	{
		public NetworkInfoAdapterNode adapterNode;

		public const string URL = "ui://qplaitbvjtiitadizr";

		public static NetworkInfoMainNode CreateInstance()
		{
			return (NetworkInfoMainNode)UIPackage.CreateObject("CommonUI", "NetworkInfoMainNode");
		}

		public NetworkInfoMainNode()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			adapterNode = (NetworkInfoAdapterNode)GetChildAt(0);
		}
	}
}
