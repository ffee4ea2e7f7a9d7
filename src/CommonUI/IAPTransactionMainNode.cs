/*
 * Top-level entry for this view: CreateInstance builds it from the CommonUI package, and
 * ConstructFromXML exposes child 0 as the IAPTransactionAdapterNode that holds the close button
 * and the panel.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace CommonUI
{
	public class IAPTransactionMainNode : GComponent
	{
		public IAPTransactionAdapterNode adapterNode;

		public const string URL = "ui://qplaitbvs3i4tadizb";

		public static IAPTransactionMainNode CreateInstance()
		{
			return (IAPTransactionMainNode)UIPackage.CreateObject("CommonUI", "IAPTransactionMainNode");
		}

		public IAPTransactionMainNode()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			adapterNode = (IAPTransactionAdapterNode)GetChildAt(0);
		}
	}
}
