/*
 * Top-level IdolUI component whose only bound child, at index 0, is the FireIdolAdapterNode;
 * CreateInstance builds it by package and item name.
 */
using UnityEngine;
using FairyGUI;


namespace IdolUI
{
	public class FireIdolMainNode : GComponent
	{
		public FireIdolAdapterNode adapterNode;
		public const string URL = "ui://4iftr7xgry8d5";

		public static FireIdolMainNode CreateInstance()
		{
			return (FireIdolMainNode)UIPackage.CreateObject("IdolUI", "FireIdolMainNode");
		}

		public FireIdolMainNode()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			adapterNode = (FireIdolAdapterNode)GetChildAt(0);
		}
	}
}
