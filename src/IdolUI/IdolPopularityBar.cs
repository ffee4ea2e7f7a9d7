/*
 * Shows one idol property value as a progress bar. reload keeps the EducationNode and
 * UnitValueData, labels the bar with the localized name found in RequireConfig.StringMap under the
 * value's key, writes the effect as text, and sets the bar's value to effect as a percentage of
 * maxEffect.
 */
using UnityEngine;
using FairyGUI;
using EducationUI;

namespace IdolUI
{
    public class IdolPopularityBar : GProgressBar
    {
        public EducationNode mainNode { get; private set; }
        /// <summary>
        /// Goes through mainNode, so it throws until reload has run.
        /// </summary>
        public EducationData mainData { get { return mainNode.mainData; } }
        public UnitValueData valueData { get; private set; }

        public GGraph bg;
        public GTextField titleLabel;
        public GTextField propertyLabel;

        public const string URL = "ui://4iftr7xgkvw0tadjmg";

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

        public void reload(EducationUI.EducationNode mainNode, UnitValueData valueData)
        {
            this.mainNode = mainNode;
            this.valueData = valueData;
            this.propertyLabel.text = LocalizedUtils.Format(DictionaryConvert.objectValue(RequireConfig.StringMap, this.valueData.key)) + ":";
            this.titleLabel.text = ObjectConvert.toMPString(this.valueData.effect, 999.0);
            // Scales effect into the bar's 0 to 100 range; with double values, an effect of 30
            // against a maxEffect of 120 gives 25.
            this.value = this.valueData.effect / this.valueData.maxEffect * 100.0;
        }

        public static IdolPopularityBar CreateInstance()
        {
            return (IdolPopularityBar)UIPackage.CreateObject("IdolUI", "IdolPopularityBar");
        }

        public IdolPopularityBar()
        {
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            bg = (GGraph)GetChildAt(0);
            // Child 1 is skipped, and the two labels come from indices 2 and 3.
            titleLabel = (GTextField)GetChildAt(2);
            propertyLabel = (GTextField)GetChildAt(3);
        }
    }
}
