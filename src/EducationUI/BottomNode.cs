/*
 * Shows the education screen's bottom bar and keeps it in step with the shared EducationData.
 * reload binds the bar to an EducationNode and subscribes to two events: company unlock and idol
 * hire. Both events end in the same company handler, which is also run once straight away with the
 * current company. Dispose detaches both handlers before FairyGUI tears the component down.
 */
using FairyGUI;


namespace EducationUI
{
    public class BottomNode : GComponent
    {
        public BottomBgNode bg;
        public const string URL = "ui://i5c3g3lsiendtadjn2";

        public EducationNode mainNode { get; private set; }
        /// <summary>
        /// Reads through mainNode, so any access before reload has set mainNode throws a
        /// NullReferenceException.
        /// </summary>
        public EducationData mainData
        {
            get
            {
                return mainNode.mainData;
            }
        }

        public override void ConstructFromResource()
        {
            // The base call builds the component from its package, so children exist by the time
            // awake runs.
            base.ConstructFromResource();
            awake();
        }

        public override void Dispose()
        {
            onGObjectDestroy();
            base.Dispose();
        }

        private void awake()
        {

        }

        private void onGObjectDestroy()
        {
            // If mainNode is null, reload never ran, nothing was subscribed, and touching mainData
            // would throw.
            if (mainNode != null)
            {
                mainData.unlockCompanyOverEvent -= unlockCompanyOverEvent;
                mainData.hireIdolEvent -= hireIdolEvent;
            }
        }

        public void reload(EducationNode mainNode)
        {
            this.mainNode = mainNode;
            // Removing before adding keeps a single subscription when reload is called again on
            // the same data. Removing a delegate that is not attached does nothing in C#.
            mainData.unlockCompanyOverEvent -= unlockCompanyOverEvent;
            mainData.unlockCompanyOverEvent += unlockCompanyOverEvent;
            mainData.hireIdolEvent -= hireIdolEvent;
            mainData.hireIdolEvent += hireIdolEvent;
            // Runs the handler once by hand so the bar reflects the current company without
            // waiting for an event.
            unlockCompanyOverEvent(mainData.currentCompanyData);

        }

        private void unlockCompanyOverEvent(CompanyData companyData)
        {
        }

        private void hireIdolEvent(IdolData idolData)
        {
            // A hire is handled by the same path as a company unlock, using the data's current
            // company rather than the hired idol.
            unlockCompanyOverEvent(mainData.currentCompanyData);
        }

        public static BottomNode CreateInstance()
        {
            return (BottomNode)UIPackage.CreateObject("EducationUI", "BottomNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // The cast throws InvalidCastException if the package's first child is not a
            // BottomBgNode.
            bg = (BottomBgNode)GetChildAt(0);
        }
    }
}
