/*
 * Outer popup shell for the confirm-only alert; its only bound child, at index 0, is the
 * AlertSureAdapterNode that holds the content and the confirm button.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace CommonUI
{
	public class AlertSurePopupNode : GComponent
	{
		public AlertSureAdapterNode adapterNode;

		public const string URL = "ui://qplaitbvqqb0tadiyk";

		public static AlertSurePopupNode CreateInstance()
		{
			return (AlertSurePopupNode)UIPackage.CreateObject("CommonUI", "AlertSurePopupNode");
		}

		public AlertSurePopupNode()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			adapterNode = (AlertSureAdapterNode)GetChildAt(0);
		}
	}
}
