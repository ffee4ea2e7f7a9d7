/*
 * Extends GLabel to bind a property entry's page controller, a value text field at child 0 and an
 * icon loader at child 1, after the base label setup runs.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	// Generated from FairyGUI

	public class IdolPropertyNode : GLabel
	{
		public const string URL = "ui://i5c3g3lslptdtadjo1";

		public Controller page;
		public GTextField valueLabel;
		public GLoader iconNode;

		public static IdolPropertyNode CreateInstance()
		{
			return (IdolPropertyNode)UIPackage.CreateObject("EducationUI","IdolPropertyNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			page = this.GetControllerAt(0);
			valueLabel = (GTextField)GetChildAt(0);
			iconNode = (GLoader)GetChildAt(1);
		}
	}
}
