/*
 * Casts the alert body's four children to typed fields when FairyGUI builds the component from its
 * package XML.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace CommonUI 
{
    /// <summary>
    /// Body of the alert: title, message, OK and Cancel buttons.
    /// </summary>
    public class AlertContentNode : GComponent
    {
        public GTextField titleLabel;
        public GRichTextField contentLabel;
        public AlertConfirmButton confirmButton;
        public AlertCancelButton cancelButton;
        public const string URL = "ui://qplaitbvg7oo1";

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Children are taken by index, so the package must keep the order title, message, OK,
            // Cancel, or these casts throw.
            this.titleLabel = (GTextField)this.GetChildAt(0);
            this.contentLabel = (GRichTextField)this.GetChildAt(1);
            this.confirmButton = (AlertConfirmButton)this.GetChildAt(2);
            this.cancelButton = (AlertCancelButton)this.GetChildAt(3);
        }
    }
}
