/*
 * Pooled component that shows one object's icon: its first child is a GLoader whose url
 * LocusAnimationNode sets from the assigned objectData. Construction from a resource and disposal
 * call the Awake and OnDestroy hooks, both empty here.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace CommonUI
{
    public class ObjectNode : GComponent
    {
        public GLoader iconNode;
        public ObjectConfig objectData { get; set; }
        public const string URL = "ui://qplaitbvnge3tahb";

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            this.Awake();
        }

        public override void Dispose()
        {
            this.OnDestroy();
            base.Dispose();
        }

        private void Awake()
        {
        }

        private void OnDestroy()
        {
        }

        public static ObjectNode CreateInstance()
        {
            return (ObjectNode)UIPackage.CreateObject("CommonUI", "ObjectNode");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            this.iconNode = (GLoader)this.GetChildAt(0);
        }
    }
}
