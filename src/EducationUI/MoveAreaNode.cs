/*
 * Binds twelve graph children of a movement area in order, so idolAreaN is always child N-1;
 * inserting or reordering children in the package shifts every later binding.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	// Generated from FairyGUI

	public class MoveAreaNode : GComponent
	{
		public const string URL = "ui://i5c3g3lsr96otadjkj";

		public GGraph idolArea1;
		public GGraph idolArea2;
		public GGraph idolArea3;
		public GGraph idolArea4;
		public GGraph idolArea5;
		public GGraph idolArea6;
		public GGraph idolArea7;
		public GGraph idolArea8;
		public GGraph idolArea9;
		public GGraph idolArea10;
		public GGraph idolArea11;
		public GGraph idolArea12;

		public static MoveAreaNode CreateInstance()
		{
			return (MoveAreaNode)UIPackage.CreateObject("EducationUI","MoveAreaNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// For example, idolArea1 is child 0 and idolArea12 is child 11; the component needs at
			// least twelve children, all of them graphs, for every lookup and cast to succeed.
			idolArea1 = (GGraph)GetChildAt(0);
			idolArea2 = (GGraph)GetChildAt(1);
			idolArea3 = (GGraph)GetChildAt(2);
			idolArea4 = (GGraph)GetChildAt(3);
			idolArea5 = (GGraph)GetChildAt(4);
			idolArea6 = (GGraph)GetChildAt(5);
			idolArea7 = (GGraph)GetChildAt(6);
			idolArea8 = (GGraph)GetChildAt(7);
			idolArea9 = (GGraph)GetChildAt(8);
			idolArea10 = (GGraph)GetChildAt(9);
			idolArea11 = (GGraph)GetChildAt(10);
			idolArea12 = (GGraph)GetChildAt(11);
		}
	}
}
