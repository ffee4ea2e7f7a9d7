/*
 * Binds a text panel's first controller, an icon loader at child 0, a rich-text body at child 2
 * and a name field at child 3. Child 1 is not bound.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace GuideUI
{
    public class NPCTextNode : GComponent
    {
        public Controller page;
        public GLoader npcIcon;
        public GRichTextField npcLabel;
        public GTextField nameLabel;
        public const string URL = "ui://8zd6mgzzxe2qx";
        
        public static NPCTextNode CreateInstance()
        {
            return (NPCTextNode)UIPackage.CreateObject("GuideUI", "NPCTextNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            page = GetControllerAt(0);
            npcIcon = (GLoader)GetChildAt(0);
            // GuideNodeLayer.ReloadNPCDialogText writes the localized dialog into this field and
            // toggles its visibility.
            npcLabel = (GRichTextField)GetChildAt(2);
            nameLabel = (GTextField)GetChildAt(3);
        }
    }
}
