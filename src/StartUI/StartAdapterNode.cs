/*
 * Caches the start screen's background graph, its logo image and its first transition as ani,
 * which callers can play once construction from XML has finished.
 */
namespace StartUI
{
	public class StartAdapterNode : FairyGUI.GComponent
	{
		public FairyGUI.GGraph bg;
		public FairyGUI.GImage logo;
		public FairyGUI.Transition ani;
		public const string URL = "ui://w7ewtto3xj2q1";

		public static StartAdapterNode CreateInstance()
		{
			return (StartAdapterNode)FairyGUI.UIPackage.CreateObject("StartUI", "StartAdapterNode");
		}

		public StartAdapterNode()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			bg = (FairyGUI.GGraph)GetChildAt(0);
			logo = (FairyGUI.GImage)GetChildAt(1);
			ani = GetTransitionAt(0);
		}
	}
}
