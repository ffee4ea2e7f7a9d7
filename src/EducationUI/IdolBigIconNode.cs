/*
 * Binds a large icon component's page controller and its single loader child; the cast throws
 * InvalidCastException if the child at index 0 has another type.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	// Generated from FairyGUI

	public class IdolBigIconNode : GComponent
	{
		public const string URL = "ui://i5c3g3lskvw0tadjmf";

		public Controller page;
		public GLoader idolIcon1;

		public static IdolBigIconNode CreateInstance()
		{
			return (IdolBigIconNode)UIPackage.CreateObject("EducationUI","IdolBigIconNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			page = this.GetControllerAt(0);
			idolIcon1 = (GLoader)GetChildAt(0);
		}
	}
}
