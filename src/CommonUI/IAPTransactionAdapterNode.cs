/*
 * Sits between IAPTransactionMainNode and the panel content: child 0 is a full-screen close button
 * drawn behind child 1, the IAPTransactionGetNode panel.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace CommonUI
{
	public class IAPTransactionAdapterNode : GComponent
	{
		public GButton fullScreenCloseButton;
		public IAPTransactionGetNode mainNode;

		public const string URL = "ui://qplaitbvs3i4tadiz2";

		public static IAPTransactionAdapterNode CreateInstance()
		{
			return (IAPTransactionAdapterNode)UIPackage.CreateObject("CommonUI", "IAPTransactionAdapterNode");
		}

		public IAPTransactionAdapterNode()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			fullScreenCloseButton = (GButton)GetChildAt(0);
			mainNode = (IAPTransactionGetNode)GetChildAt(1);
		}
	}
}
