/*
 * Single icon cell that binds a background image, a loader for the icon and two text fields for
 * count and name by child index once FairyGUI has built the component.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace CommonUI
{
	public class IAPTransactionRewardIconNode1 : GComponent
	{
		public GImage bg;
		public GLoader iconNode;
		public GTextField countLabel;
		public GTextField nameLabel;

		public const string URL = "ui://qplaitbvs3i4tadizc";

		public static IAPTransactionRewardIconNode1 CreateInstance()
		{
			return (IAPTransactionRewardIconNode1)UIPackage.CreateObject("CommonUI", "IAPTransactionRewardIconNode1");
		}

		public IAPTransactionRewardIconNode1()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			bg = (GImage)GetChildAt(0);
			// A GLoader lets the shown icon be changed at runtime by setting its url.
			iconNode = (GLoader)GetChildAt(1);
			countLabel = (GTextField)GetChildAt(2);
			nameLabel = (GTextField)GetChildAt(3);
		}
	}
}
