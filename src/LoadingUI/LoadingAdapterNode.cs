/*
 * Holds the loading screen's two controllers, its background loader, the version and user-id
 * labels, the id group, the tip labels and one transition, all bound by index in ConstructFromXML.
 * LoadingNode writes versionLabel and userIdLabel while its steps run.
 */
using UnityEngine;
using FairyGUI;


namespace LoadingUI
{
	public class LoadingAdapterNode : GComponent
	{
		public Controller hadTipsStatus;
		public Controller hadNumber;
		public GLoader bg;
		public GTextField versionLabel;
		public GTextField userIdLabel;
		public GGroup idGroup;
		public GTextField tipsLabel1;
		public GTextField loadingTipsLabel;
		public GTextField tipsLabel3;
		public GTextField tipsLabel4;
		public GTextField tipsLabel5;
		public GTextField tipsLabel6;
		public GTextField tipsLabel7;
		public Transition ani;
		public const string URL = "ui://qzw832sixj2qy";

		public static LoadingAdapterNode CreateInstance()
		{
			return (LoadingAdapterNode)UIPackage.CreateObject("LoadingUI", "LoadingAdapterNode");
		}

		public LoadingAdapterNode()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			hadTipsStatus = GetControllerAt(0);
			hadNumber = GetControllerAt(1);
			bg = (GLoader)GetChildAt(0);
			versionLabel = (GTextField)GetChildAt(1);
			userIdLabel = (GTextField)GetChildAt(2);
			idGroup = (GGroup)GetChildAt(3);
			// Index 4 is skipped, so tipsLabel1 binds child 5 and the labels after it take
			// children 6 through 11.
			tipsLabel1 = (GTextField)GetChildAt(5);
			loadingTipsLabel = (GTextField)GetChildAt(6);
			tipsLabel3 = (GTextField)GetChildAt(7);
			tipsLabel4 = (GTextField)GetChildAt(8);
			tipsLabel5 = (GTextField)GetChildAt(9);
			tipsLabel6 = (GTextField)GetChildAt(10);
			tipsLabel7 = (GTextField)GetChildAt(11);
			ani = GetTransitionAt(0);
		}
	}
}
