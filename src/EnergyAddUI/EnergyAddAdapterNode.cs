/*
 * Sits between EnergyAddMainNode and EnergyAddNode: child 0 is cast to EnergyAddNode, so that type
 * must be bound before this item is built.
 */
namespace EnergyAddUI
{
	public class EnergyAddAdapterNode : FairyGUI.GComponent
	{
		public EnergyAddNode mainNode;
		public const string URL = "ui://ya89pgi2ra1o9";

		public static EnergyAddAdapterNode CreateInstance()
		{
			return (EnergyAddAdapterNode)FairyGUI.UIPackage.CreateObject("EnergyAddUI", "EnergyAddAdapterNode");
		}

		public EnergyAddAdapterNode()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			mainNode = (EnergyAddNode)GetChildAt(0);
		}
	}
}
