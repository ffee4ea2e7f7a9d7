/*
 * Registers both TransitionUI wrapper types by URL; the cast in TransitionNode from its child to
 * TransitionAdapterNode depends on this.
 */
namespace TransitionUI
{
	public class TransitionUIBinder
	{
		public static void BindAll()
		{
            FairyGUI.UIObjectFactory.SetPackageItemExtension(TransitionAdapterNode.URL, typeof(TransitionAdapterNode));
            FairyGUI.UIObjectFactory.SetPackageItemExtension(TransitionNode.URL, typeof(TransitionNode));

        }
	}
}
