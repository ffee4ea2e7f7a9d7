/*
 * Registers every GuideUI component class with the FairyGUI object factory, under its package URL.
 * This must run before GuideUI objects are created, so that the factory builds these subclasses.
 * Without it, the CreateInstance casts and the child casts in ConstructFromXML would fail.
 */
using FairyGUI;

namespace GuideUI
{
    public class GuideUIBinder
    {
        /// <summary>
        /// Each URL must match the package item exactly. A class left out here is created as a
        /// plain component.
        /// </summary>
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension(GesturesEffectNode.URL, typeof(GesturesEffectNode));
            UIObjectFactory.SetPackageItemExtension(GuideCircleMaskNode.URL, typeof(GuideCircleMaskNode));
            UIObjectFactory.SetPackageItemExtension(NpcDialogNode.URL, typeof(NpcDialogNode));
            UIObjectFactory.SetPackageItemExtension(GuideBlockMaskNode.URL, typeof(GuideBlockMaskNode));
            UIObjectFactory.SetPackageItemExtension(GuideBgMaskNode.URL, typeof(GuideBgMaskNode));
            UIObjectFactory.SetPackageItemExtension(GuideGesturesNode.URL, typeof(GuideGesturesNode));
            UIObjectFactory.SetPackageItemExtension(GuideMaskNode.URL, typeof(GuideMaskNode));
            UIObjectFactory.SetPackageItemExtension(GesturesMainNode.URL, typeof(GesturesMainNode));
            UIObjectFactory.SetPackageItemExtension(GuideNodeLayer.URL, typeof(GuideNodeLayer));
            UIObjectFactory.SetPackageItemExtension(GuideTouchNode.URL, typeof(GuideTouchNode));
            UIObjectFactory.SetPackageItemExtension(NPCTextNode.URL, typeof(NPCTextNode));
        }
    }
}
