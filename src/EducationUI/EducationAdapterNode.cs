/*
 * Fits this component and its one child, an EducationMainNode, to the screen size held in Global.
 * On devices flagged isBang, the child is shrunk by the top and bottom inset heights and moved
 * down by the top inset. base.ConstructFromResource runs ConstructFromXML, so adapterNode is bound
 * before Awake calls ReloadView.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace EducationUI
{
    public class EducationAdapterNode : GComponent
    {
        /// <summary>
        /// Set by Awake to the most recently constructed instance.
        /// </summary>
        public static EducationAdapterNode Instance;
        
        public EducationMainNode adapterNode;
        
        public const string URL = "ui://i5c3g3ls7xqrtadiwy";
        
        override public void ConstructFromResource()
        {
            base.ConstructFromResource();
            
            Awake();
        }
        
        public override void Dispose()
        {
            base.Dispose();
        }

        private void Awake()
        {
            Instance = this;

            ReloadView();
        }
        
        /// <summary>
        /// Can be called again after the screen size changes. For example, with a 750x1334 root, a
        /// top inset of 88 and a bottom inset of 68, the child becomes 750x1178 at y=88.
        /// </summary>
        public void ReloadView()
        {
            Vector2 size = Global.Instance.GRootWH;

            if (Global.Instance.isBang)
            {
                this.size = size;
                adapterNode.SetSize(size.x, size.y - ScreenParams.IphoneXTopHeight - ScreenParams.IphoneXBottomHeight);
                adapterNode.xy = new Vector2(0, ScreenParams.IphoneXTopHeight);
            }
            else
            {
               this.size = size;
          
               adapterNode.size = size;
               adapterNode.xy = new Vector2(0, 0);
            }
        }

        public static EducationAdapterNode CreateInstance()
        {
            // The cast fails unless this type was registered as the extension for the package
            // item.
            return (EducationAdapterNode)UIPackage.CreateObject("EducationUI", "EducationAdapterNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            
            adapterNode = (EducationMainNode)GetChildAt(0);
        }
    }
}
