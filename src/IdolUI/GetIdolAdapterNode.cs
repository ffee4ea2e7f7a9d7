/*
 * Binds a GetIdolNode panel at child index 0 and a full-screen close button at index 1, and
 * handles no clicks itself.
 */
using UnityEngine;
using FairyGUI;


namespace IdolUI
{
	public class GetIdolAdapterNode : GComponent
	{
		public GetIdolNode mainNode;
		public GButton fullScreenCloseButton;
		public const string URL = "ui://4iftr7xgry8d7";

		public static GetIdolAdapterNode CreateInstance()
		{
			return (GetIdolAdapterNode)UIPackage.CreateObject("IdolUI", "GetIdolAdapterNode");
		}

		public GetIdolAdapterNode()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			mainNode = (GetIdolNode)GetChildAt(0);
			fullScreenCloseButton = (GButton)GetChildAt(1);
		}
	}
}
