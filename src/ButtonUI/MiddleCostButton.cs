/*
 * Wraps the MiddleCostButton item, caching two controllers and three children after base
 * construction; callers reach the cost text and layout group through these fields.
 */
namespace ButtonUI
{
	public class MiddleCostButton : FairyGUI.GButton
	{
		public FairyGUI.Controller page;
		public FairyGUI.Controller resourcePage;
		public FairyGUI.GImage bg;
		public FairyGUI.GTextField costLabel;
		public FairyGUI.GGroup group;
		public const string URL = "ui://1urp4ybgry8dtadiwu";

		public static MiddleCostButton CreateInstance()
		{
			return (MiddleCostButton)FairyGUI.UIPackage.CreateObject("ButtonUI", "MiddleCostButton");
		}

		public MiddleCostButton()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			page = GetControllerAt(0);
			resourcePage = GetControllerAt(1);
			bg = (FairyGUI.GImage)GetChildAt(0);
			// Child 1 has no field, so costLabel sits at index 2.
			costLabel = (FairyGUI.GTextField)GetChildAt(2);
			group = (FairyGUI.GGroup)GetChildAt(3);
		}
	}
}
