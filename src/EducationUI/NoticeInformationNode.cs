/*
 * Wraps a NoticeInfoNode at child 0 together with transition 0, exposed as playAni, so callers can
 * reach both the text and its animation from one object.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace EducationUI
{
	// Generated from FairyGUI

	public class NoticeInformationNode : GLabel
	{
		public const string URL = "ui://i5c3g3lstj1utadivz";

		public NoticeInfoNode infoNode;
		public Transition playAni;

		public static NoticeInformationNode CreateInstance()
		{
			return (NoticeInformationNode)UIPackage.CreateObject("EducationUI","NoticeInformationNode");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			infoNode = (NoticeInfoNode)GetChildAt(0);
			playAni = this.GetTransitionAt(0);
		}
	}
}
