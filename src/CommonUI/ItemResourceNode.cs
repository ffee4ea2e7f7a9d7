/*
 * One resource readout with a number and a name text field, plus the component's first controller
 * bound to colorStatus for switching its color state.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace CommonUI
{
	public class ItemResourceNode : GComponent
	{
		public Controller colorStatus;
		public GTextField numLabel;
		public GTextField nameLabel;

		public const string URL = "ui://qplaitbvrgcstadizf";

		public static ItemResourceNode CreateInstance()
		{
			return (ItemResourceNode)UIPackage.CreateObject("CommonUI", "ItemResourceNode");
		}

		public ItemResourceNode()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Controllers and children are indexed separately, so controller 0 and child 0 are
			// different objects.
			colorStatus = GetControllerAt(0);
			numLabel = (GTextField)GetChildAt(0);
			nameLabel = (GTextField)GetChildAt(1);
		}
	}
}
