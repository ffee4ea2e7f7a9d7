/*
 * Wraps the confirm-only alert body from the CommonUI package. After FairyGUI builds it, it caches
 * its four children by position: background label, rich-text content, confirm button and a group.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace CommonUI
{
	public class AlertSureAdapterNode : GComponent
	{
		public GLabel background;
		public GRichTextField contentLabel;
		public AlertConfirmButton confirmButton;
		public GGroup mainGruop;

		public const string URL = "ui://qplaitbvf4hwtago";

		public static AlertSureAdapterNode CreateInstance()
		{
			return (AlertSureAdapterNode)UIPackage.CreateObject("CommonUI", "AlertSureAdapterNode");
		}

		public AlertSureAdapterNode()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// The child order in the package must match these indices, because a child of a
			// different type throws an InvalidCastException here.
			background = (GLabel)GetChildAt(0);
			contentLabel = (GRichTextField)GetChildAt(1);
			confirmButton = (AlertConfirmButton)GetChildAt(2);
			mainGruop = (GGroup)GetChildAt(3);
		}
	}
}
