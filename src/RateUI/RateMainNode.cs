/*
 * Top-level RateUI wrapper whose single cached child, the RateAdapterNode at index 0, leads on to
 * the RateNode panel through its mainNode field.
 */
namespace RateUI
{
	public class RateMainNode : FairyGUI.GComponent
	{
		public RateAdapterNode adapterNode;
		public const string URL = "ui://tohc33x4qqb0c";

		public static RateMainNode CreateInstance()
		{
			return (RateMainNode)FairyGUI.UIPackage.CreateObject("RateUI", "RateMainNode");
		}

		public RateMainNode()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			adapterNode = (RateAdapterNode)GetChildAt(0);
		}
	}
}
