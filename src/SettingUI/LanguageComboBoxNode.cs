/*
 * Language picker combo box: whenever the dropdown is rendered, the item whose name equals
 * LanguageUtils.GetCurrentLanguage() is marked selected; ConstructFromXML caches two images.
 */
namespace SettingUI
{
	public class LanguageComboBoxNode : FairyGUI.GComboBox
	{
		public FairyGUI.GImage iconNode;
		public FairyGUI.GImage arrorIcon;
		public const string URL = "ui://oo5yv8k9cabz6";

        protected override void RenderDropdownList()
        {
            // The base call runs first, so the loop works on the items it has just put in _list.
            base.RenderDropdownList();

            string currentLanuage = LanguageUtils.GetCurrentLanguage();

            foreach (var item in _list.GetChildren())
            {
                FairyGUI.GButton button = item.asButton;
                // Only a match is set; other items keep whatever selection the base left, and if
                // nothing matches, nothing is set here.
                if(item.name == currentLanuage)
                {
                    button.selected = true;
                }
            }
        }

        public static LanguageComboBoxNode CreateInstance()
		{
			return (LanguageComboBoxNode)FairyGUI.UIPackage.CreateObject("SettingUI", "LanguageComboBoxNode");
		}

		public LanguageComboBoxNode()
		{
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			iconNode = (FairyGUI.GImage)GetChildAt(5);
			arrorIcon = (FairyGUI.GImage)GetChildAt(6);
		}
	}
}
