/*
 * Keeps typed references to the fire-idol panel's children at indices 0 through 9, bound once in
 * ConstructFromXML, and defines no behaviour of its own.
 */
using UnityEngine;
using FairyGUI;


namespace IdolUI
{
	public class FireIdolNode : GComponent
	{
		public GGraph bg;
		public GGraph titleBg;
		public GTextField titleLabel;
		public GGraph bg1;
		public GList list;
		public GTextField label1;
		public GList idolList;
		public GButton confirmBtn;
		public GTextField companyLabel;
		public GButton idolNode;
		public const string URL = "ui://4iftr7xgry8d6";

		public static FireIdolNode CreateInstance()
		{
			return (FireIdolNode)UIPackage.CreateObject("IdolUI", "FireIdolNode");
		}

		public FireIdolNode()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Every cast depends on the order of children in the layout, so reordering them there
			// makes these casts throw an InvalidCastException.
			bg = (GGraph)GetChildAt(0);
			titleBg = (GGraph)GetChildAt(1);
			titleLabel = (GTextField)GetChildAt(2);
			bg1 = (GGraph)GetChildAt(3);
			list = (GList)GetChildAt(4);
			label1 = (GTextField)GetChildAt(5);
			idolList = (GList)GetChildAt(6);
			confirmBtn = (GButton)GetChildAt(7);
			companyLabel = (GTextField)GetChildAt(8);
			idolNode = (GButton)GetChildAt(9);
		}
	}
}
