/*
 * Groups four ItemResourceNode displays into one component, binding them by child order 0 to 3
 * after FairyGUI constructs it, so callers can update each resource's number and name labels
 * directly.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace CommonUI
{
	public class CommonResourceNode : GComponent
	{
		public ItemResourceNode fameNode;
		public ItemResourceNode powerNode;
		public ItemResourceNode economicNode;
		public ItemResourceNode fateNode;

		public const string URL = "ui://qplaitbvrgcstadizg";

		public static CommonResourceNode CreateInstance()
		{
			return (CommonResourceNode)UIPackage.CreateObject("CommonUI", "CommonResourceNode");
		}

		public CommonResourceNode()
		{
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// All four children share one type, so reordering them in the layout swaps which field
			// points at which display without any cast error.
			fameNode = (ItemResourceNode)GetChildAt(0);
			powerNode = (ItemResourceNode)GetChildAt(1);
			economicNode = (ItemResourceNode)GetChildAt(2);
			fateNode = (ItemResourceNode)GetChildAt(3);
		}
	}
}
