/*
 * Binds a FireIdolNode panel at child index 0 and a close button at index 1; both casts throw if
 * the child order in the layout changes.
 */
using UnityEngine;
using FairyGUI;


namespace IdolUI
{
	public class FireIdolAdapterNode : GComponent
	{
		public FireIdolNode mainNode;
		public GButton closeButton;
		public const string URL = "ui://4iftr7xgry8d4";

		public static FireIdolAdapterNode CreateInstance()
		{
			return (FireIdolAdapterNode)UIPackage.CreateObject("IdolUI", "FireIdolAdapterNode");
		}

		public FireIdolAdapterNode()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			mainNode = (FireIdolNode)GetChildAt(0);
			closeButton = (GButton)GetChildAt(1);
		}
	}
}
