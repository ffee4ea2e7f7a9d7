/*
 * Dialog body for network information that binds a background image, a title, rich-text content
 * and two buttons, ok and close, by child index after FairyGUI constructs it.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace CommonUI
{
	public class NetworkInfoNode : GComponent
	{
		public GImage bg;
		public GTextField titleLabel;
		public GRichTextField contentLabel;
		public GButton okBtn;
		public GButton closeButton;

		public const string URL = "ui://qplaitbvjtiitadizl";

		public static NetworkInfoNode CreateInstance()
		{
			return (NetworkInfoNode)UIPackage.CreateObject("CommonUI", "NetworkInfoNode");
		}

		public NetworkInfoNode()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			bg = (GImage)GetChildAt(0);
			titleLabel = (GTextField)GetChildAt(1);
			contentLabel = (GRichTextField)GetChildAt(2);
			// Both buttons are plain GButton, so swapping their order in the layout would swap
			// these fields without any cast error.
			okBtn = (GButton)GetChildAt(3);
			closeButton = (GButton)GetChildAt(4);
		}
	}
}
