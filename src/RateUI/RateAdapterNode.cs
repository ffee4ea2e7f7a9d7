/*
 * Holds the rating dialog's adapter layer, caching a status controller, a full-screen close button
 * at child 0 and the RateNode panel at child 1 after base construction.
 */
namespace RateUI
{
	public class RateAdapterNode : FairyGUI.GComponent
	{
		public FairyGUI.Controller status;
		public FairyGUI.GButton fullScreenCloseButton;
		public RateNode mainNode;
		public const string URL = "ui://tohc33x4lk683";

		public static RateAdapterNode CreateInstance()
		{
			return (RateAdapterNode)FairyGUI.UIPackage.CreateObject("RateUI", "RateAdapterNode");
		}

		public RateAdapterNode()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			status = GetControllerAt(0);
			fullScreenCloseButton = (FairyGUI.GButton)GetChildAt(0);
			mainNode = (RateNode)GetChildAt(1);
		}
	}
}
