/*
 * SettingUI button whose only bound child is the background image at index 0; CreateInstance
 * creates it by package and item name.
 */
using UnityEngine;
using FairyGUI;


namespace SettingUI
{
	public class SupportButton : GButton
	{
		public GImage bg;
		public const string URL = "ui://oo5yv8k9cabzc";

		public static SupportButton CreateInstance()
		{
			return (SupportButton)UIPackage.CreateObject("SettingUI", "SupportButton");
		}

		public SupportButton()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			bg = (GImage)GetChildAt(0);
		}
	}
}
