/*
 * A button subclass that binds one icon loader at child index 0, after GButton's own construction
 * from the package data has run.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	// Generated from FairyGUI

	public class IdolUnitNode : GButton
	{
		public const string URL = "ui://i5c3g3lsfg78tadjhv";

		public GLoader iconNode;

		public static IdolUnitNode CreateInstance()
		{
			return (IdolUnitNode)UIPackage.CreateObject("EducationUI","IdolUnitNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			iconNode = (GLoader)GetChildAt(0);
		}
	}
}
