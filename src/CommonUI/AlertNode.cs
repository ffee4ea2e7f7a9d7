/*
 * Binds the AlertNode component built from the CommonUI package, exposing its first child as an
 * AlertAdapterNode once FairyGUI has constructed it.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace CommonUI
{
	public class AlertNode : GComponent
	{
		public AlertAdapterNode adapterNode;

		public const string URL = "ui://qplaitbvqqb0tadiyl";

		public static AlertNode CreateInstance()
		{
			return (AlertNode)UIPackage.CreateObject("CommonUI", "AlertNode");
		}

		public AlertNode()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			adapterNode = (AlertAdapterNode)GetChildAt(0);
		}
	}
}
