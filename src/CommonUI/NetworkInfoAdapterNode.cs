/*
 * Middle layer of the network-info view: NetworkInfoMainNode contains it, and it exposes child 0
 * as the NetworkInfoNode dialog with the title, content and buttons.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace CommonUI
{
	public class NetworkInfoAdapterNode : GComponent
	{
		public NetworkInfoNode mainNode;

		public const string URL = "ui://qplaitbvjtiitadizk";

		public static NetworkInfoAdapterNode CreateInstance()
		{
			return (NetworkInfoAdapterNode)UIPackage.CreateObject("CommonUI", "NetworkInfoAdapterNode");
		}

		public NetworkInfoAdapterNode()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			mainNode = (NetworkInfoNode)GetChildAt(0);
		}
	}
}
