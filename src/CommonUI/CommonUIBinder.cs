/*
 * Maps each CommonUI package item URL to its C# class, so that FairyGUI creates that class for the
 * item and runs its ConstructFromXML, which fills typed child fields such as AlertContentNode's
 * labels and buttons.
 */
using FairyGUI;

namespace CommonUI
{
	public class CommonUIBinder
	{
		/// <summary>
		/// Call this before any of these items are created: an item built earlier is a plain
		/// component, and the casts that other nodes' ConstructFromXML make to these classes would
		/// fail.
		/// </summary>
		public static void BindAll()
		{
			// Registering a URL again replaces its earlier class, so a second BindAll leaves the
			// mappings unchanged.
			UIObjectFactory.SetPackageItemExtension(AlertAdapterNode.URL, typeof(AlertAdapterNode));
			UIObjectFactory.SetPackageItemExtension(AlertCancelButton.URL, typeof(AlertCancelButton));
			UIObjectFactory.SetPackageItemExtension(AlertConfirmButton.URL, typeof(AlertConfirmButton));
			UIObjectFactory.SetPackageItemExtension(AlertContentNode.URL, typeof(AlertContentNode));
			UIObjectFactory.SetPackageItemExtension(AlertNode.URL, typeof(AlertNode));
			UIObjectFactory.SetPackageItemExtension(AlertSureAdapterNode.URL, typeof(AlertSureAdapterNode));
			UIObjectFactory.SetPackageItemExtension(AlertSurePopupNode.URL, typeof(AlertSurePopupNode));
			UIObjectFactory.SetPackageItemExtension(CommonResourceNode.URL, typeof(CommonResourceNode));
			UIObjectFactory.SetPackageItemExtension(EffectPoolNode.URL, typeof(EffectPoolNode));
			UIObjectFactory.SetPackageItemExtension(IAPTransactionAdapterNode.URL, typeof(IAPTransactionAdapterNode));
			UIObjectFactory.SetPackageItemExtension(IAPTransactionGetNode.URL, typeof(IAPTransactionGetNode));
			UIObjectFactory.SetPackageItemExtension(IAPTransactionMainNode.URL, typeof(IAPTransactionMainNode));
			UIObjectFactory.SetPackageItemExtension(IAPTransactionRewardIconNode.URL, typeof(IAPTransactionRewardIconNode));
			UIObjectFactory.SetPackageItemExtension(IAPTransactionRewardIconNode1.URL, typeof(IAPTransactionRewardIconNode1));
			UIObjectFactory.SetPackageItemExtension(IncomeCountNode.URL, typeof(IncomeCountNode));
			UIObjectFactory.SetPackageItemExtension(ItemResourceNode.URL, typeof(ItemResourceNode));
			UIObjectFactory.SetPackageItemExtension(LocusAnimationNode.URL, typeof(LocusAnimationNode));
			UIObjectFactory.SetPackageItemExtension(NetworkInfoAdapterNode.URL, typeof(NetworkInfoAdapterNode));
			UIObjectFactory.SetPackageItemExtension(NetworkInfoMainNode.URL, typeof(NetworkInfoMainNode));
			UIObjectFactory.SetPackageItemExtension(NetworkInfoNode.URL, typeof(NetworkInfoNode));
			UIObjectFactory.SetPackageItemExtension(ObjectLocusNode.URL, typeof(ObjectLocusNode));
			// ObjectNode is the type of the item that ObjectLocusNode moves along its curve.
			UIObjectFactory.SetPackageItemExtension(ObjectNode.URL, typeof(ObjectNode));
		}
	}
}
