/*
 * Thin wrapper whose only bound child, index 0, is an IAPTransactionRewardIconNode1 cell carrying
 * the background, icon loader, count and name fields; callers reach that cell through cellNode.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace CommonUI
{
	public class IAPTransactionRewardIconNode : GComponent
	{
		public IAPTransactionRewardIconNode1 cellNode;

		public const string URL = "ui://qplaitbvs3i4tadiz6";

		public static IAPTransactionRewardIconNode CreateInstance()
		{
			return (IAPTransactionRewardIconNode)UIPackage.CreateObject("CommonUI", "IAPTransactionRewardIconNode");
		}

		public IAPTransactionRewardIconNode()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			cellNode = (IAPTransactionRewardIconNode1)GetChildAt(0);
		}
	}
}
