/*
 * Shows one reward icon in the activity requirement's reward list. reload keeps the EducationNode
 * and ObjectKeyCount, loads the icon from the object config's Url, writes the count, and resets
 * matchPage to "normal". ActivityRequireNode reads keyCount back on click to show the config
 * description, so keyCount stays null until reload runs.
 */
using UnityEngine;
using FairyGUI;
using EducationUI;

namespace IdolUI
{
    public class SelectIdolRewardNode : GComponent
    {
        public EducationNode mainNode { get; private set; }
        public EducationData mainData { get { return mainNode.mainData; } }
        /// <summary>
        /// Only reload assigns it, because the setter is private.
        /// </summary>
        public ObjectKeyCount keyCount { get; private set; }

        public Controller matchPage;
        public GGraph bg;
        public GLoader iconNode;
        public GTextField countLabel;
        public GLoader buffIcon;

        public const string URL = "ui://4iftr7xgrxfytadjm4";

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            awake();
        }

        public override void Dispose()
        {
            onGObjectDestroy();
            base.Dispose();
        }

        void awake()
        {
        }

        void onGObjectDestroy()
        {
        }

        public void reload(EducationUI.EducationNode mainNode, ObjectKeyCount keyCount)
        {
            this.mainNode = mainNode;
            this.keyCount = keyCount;
            // keyCount and its objectConfig are used here before anything else, so both must be
            // non-null.
            this.iconNode.url = keyCount.objectConfig.Url;
            this.countLabel.text = ObjectConvert.toMPString(this.keyCount.Count, 999.0);
            // Each reload forces the "normal" page, so no matchPage state set earlier survives a
            // reload.
            this.matchPage.selectedPage = "normal";
        }

        public static SelectIdolRewardNode CreateInstance()
        {
            return (SelectIdolRewardNode)UIPackage.CreateObject("IdolUI", "SelectIdolRewardNode");
        }

        public SelectIdolRewardNode()
        {
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            matchPage = GetControllerAt(0);
            bg = (GGraph)GetChildAt(0);
            iconNode = (GLoader)GetChildAt(1);
            countLabel = (GTextField)GetChildAt(2);
            // buffIcon is bound here, but reload leaves it as it is.
            buffIcon = (GLoader)GetChildAt(3);
        }
    }
}
