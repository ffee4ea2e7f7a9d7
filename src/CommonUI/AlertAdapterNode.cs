/*
 * Wraps a CommonUI package component created through UIPackage.CreateObject; after base
 * construction from XML, its first child is cast to AlertContentNode and kept in contentNode for
 * callers.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace CommonUI 
{
    public class AlertAdapterNode : GComponent
    {
        public AlertContentNode contentNode;
        public const string URL = "ui://qplaitbvg7oo0";

        public static AlertAdapterNode CreateInstance()
        {
            return (AlertAdapterNode)UIPackage.CreateObject("CommonUI", "AlertAdapterNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            this.contentNode = (AlertContentNode)this.GetChildAt(0);
        }
    }
}
