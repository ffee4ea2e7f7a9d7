/*
 * Binds a notice label's background image at child 0 and its title text at child 1; this is the
 * infoNode that NoticeInformationNode holds.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	// Generated from FairyGUI

	public class NoticeInfoNode : GLabel
	{
		public const string URL = "ui://i5c3g3lstj1utadiw0";

		public GImage bg;
		public GTextField titleLabel;

		public static NoticeInfoNode CreateInstance()
		{
			return (NoticeInfoNode)UIPackage.CreateObject("EducationUI","NoticeInfoNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			bg = (GImage)GetChildAt(0);
			titleLabel = (GTextField)GetChildAt(1);
		}
	}
}
