/*
 * Top-level IdolUI component whose single bound child, at index 0, is the GetIdolAdapterNode;
 * CreateInstance creates it by name.
 */
using UnityEngine;
using FairyGUI;


namespace IdolUI
{
	public class GetIdolMainNode : GComponent
	{
		public GetIdolAdapterNode adapterNode;
		public const string URL = "ui://4iftr7xgry8d8";

		public static GetIdolMainNode CreateInstance()
		{
			return (GetIdolMainNode)UIPackage.CreateObject("IdolUI", "GetIdolMainNode");
		}

		public GetIdolMainNode()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			adapterNode = (GetIdolAdapterNode)GetChildAt(0);
		}
	}
}
