/*
 * Holds a panel with a title, a list, a get button and rich-text content, bound by child index
 * after FairyGUI constructs the component.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace CommonUI
{
	public class IAPTransactionGetNode : GComponent
	{
		public GTextField titleLabel;
		public GList list;
		public GButton getBtn;
		public GRichTextField contentLabel;

		public const string URL = "ui://qplaitbvs3i4tadiz3";

		public static IAPTransactionGetNode CreateInstance()
		{
			return (IAPTransactionGetNode)UIPackage.CreateObject("CommonUI", "IAPTransactionGetNode");
		}

		public IAPTransactionGetNode()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Binding starts at index 2, so children 0 and 1 exist in the layout but get no field.
			titleLabel = (GTextField)GetChildAt(2);
			list = (GList)GetChildAt(3);
			getBtn = (GButton)GetChildAt(4);
			contentLabel = (GRichTextField)GetChildAt(5);
		}
	}
}
