/*
 * Top-level wrapper for the EnergyAddUI screen; its only cached child is the adapter node, reached
 * as adapterNode.mainNode to get at the panel's widgets.
 */
namespace EnergyAddUI
{
	public class EnergyAddMainNode : FairyGUI.GComponent
	{
		public EnergyAddAdapterNode adapterNode;
		public const string URL = "ui://ya89pgi2ra1oa";

		public static EnergyAddMainNode CreateInstance()
		{
			return (EnergyAddMainNode)FairyGUI.UIPackage.CreateObject("EnergyAddUI", "EnergyAddMainNode");
		}

		public EnergyAddMainNode()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			adapterNode = (EnergyAddAdapterNode)GetChildAt(0);
		}
	}
}
