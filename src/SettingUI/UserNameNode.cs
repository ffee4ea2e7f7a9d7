/*
 * SettingUI button holding a name input and a tips label; ConstructFromXML binds children 0, 2 and
 * 3 and leaves index 1 unbound.
 */
using UnityEngine;
using FairyGUI;


namespace SettingUI
{
	public class UserNameNode : GButton
	{
		public GImage bg;
		public GTextInput userNameLabel;
		public GTextField tipsLabel;
		public const string URL = "ui://oo5yv8k9flbxf";

		public static UserNameNode CreateInstance()
		{
			return (UserNameNode)UIPackage.CreateObject("SettingUI", "UserNameNode");
		}

		public UserNameNode()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			bg = (GImage)GetChildAt(0);
			userNameLabel = (GTextInput)GetChildAt(2);
			tipsLabel = (GTextField)GetChildAt(3);
		}
	}
}
