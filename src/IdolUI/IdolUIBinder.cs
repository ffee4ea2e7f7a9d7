/*
 * Maps IdolUI package item URLs to their extension classes. After this, `UIPackage.CreateObject`
 * and nested child creation build these subclasses instead of plain components. `BindAll` must run
 * before any of these items are created. Otherwise the casts in each `CreateInstance` and
 * `ConstructFromXML` fail, because the objects come back with their base FairyGUI types.
 */
namespace IdolUI
{
    using FairyGUI;

    public class IdolUIBinder
    {
        public static void BindAll()
        {
            // Some registrations pass a literal URL instead of a class's `URL` constant. The
            // literal must match the item's package URL exactly, or that item silently falls back
            // to the default type.
            UIObjectFactory.SetPackageItemExtension("ui://4iftr7xgkvw0tadjmg", typeof(IdolPopularityBar));
            UIObjectFactory.SetPackageItemExtension("ui://4iftr7xgkvw0tadjmi", typeof(ActivityRequireNode));
            // Order between registrations does not matter: each call only records a mapping, and
            // objects are instantiated later.
            UIObjectFactory.SetPackageItemExtension(IgnoreRewardAdapterNode.URL, typeof(IgnoreRewardAdapterNode));
            UIObjectFactory.SetPackageItemExtension(IgnoreRewardMainNode.URL, typeof(IgnoreRewardMainNode));
            UIObjectFactory.SetPackageItemExtension(IgnoreRewardNode.URL, typeof(IgnoreRewardNode));
            UIObjectFactory.SetPackageItemExtension("ui://4iftr7xgrxfytadjm4", typeof(SelectIdolRewardNode));
            UIObjectFactory.SetPackageItemExtension(SelectIdolAdapterNode.URL, typeof(SelectIdolAdapterNode));
            UIObjectFactory.SetPackageItemExtension(SelectIdolMainNode.URL, typeof(SelectIdolMainNode));
            UIObjectFactory.SetPackageItemExtension(SelectIdolNode.URL, typeof(SelectIdolNode));
            UIObjectFactory.SetPackageItemExtension("ui://4iftr7xgry8d4", typeof(FireIdolAdapterNode));
            UIObjectFactory.SetPackageItemExtension("ui://4iftr7xgry8d5", typeof(FireIdolMainNode));
            UIObjectFactory.SetPackageItemExtension("ui://4iftr7xgry8d6", typeof(FireIdolNode));
            UIObjectFactory.SetPackageItemExtension("ui://4iftr7xgry8d7", typeof(GetIdolAdapterNode));
            UIObjectFactory.SetPackageItemExtension("ui://4iftr7xgry8d8", typeof(GetIdolMainNode));
            UIObjectFactory.SetPackageItemExtension(GetIdolNode.URL, typeof(GetIdolNode));
            UIObjectFactory.SetPackageItemExtension(TrainIdolAdapterNode.URL, typeof(TrainIdolAdapterNode));
            UIObjectFactory.SetPackageItemExtension(TrainIdolMainNode.URL, typeof(TrainIdolMainNode));
            UIObjectFactory.SetPackageItemExtension(TrainIdolNode.URL, typeof(TrainIdolNode));
            UIObjectFactory.SetPackageItemExtension(PrizeIdolAdapterNode.URL, typeof(PrizeIdolAdapterNode));
            UIObjectFactory.SetPackageItemExtension(PrizeIdolMainNode.URL, typeof(PrizeIdolMainNode));
            UIObjectFactory.SetPackageItemExtension(PrizeIdolNode.URL, typeof(PrizeIdolNode));
        }
    }
}
