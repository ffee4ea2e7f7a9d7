/*
 * One month cell of the calendar. reload sets the month and an optional prize, then picks the
 * month page and the prize page. It also subscribes to the data's time-increase event so the
 * passed marker updates as time advances. Clicking the cell opens a PrizeWindow, but only when a
 * prize is attached.
 */
using DG.Tweening;
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace EducationUI
{
    public class CalenderIconNode : GButton
    {
        public Controller page;
        public Controller prizePage;
        public Controller passPage;
        public GTextField monthLabel;
        public GImage cupIcon;
        public GImage passIcon;
        public GImage circleIcon;

        public const string URL = "ui://i5c3g3lskvw09";

        public EducationNode mainNode { get; private set; }
        public EducationData mainData
        {
            get
            {
                return mainNode.mainData;
            }
        }
        /// <summary>
        /// 1-based month number, as passed by CalendarNode.
        /// </summary>
        public int month { get; private set; }
        public int companyTime { get; private set; }
        public PrizeData prizeData { get; private set; }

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

        private void awake()
        {
            onClick.Add(clickEvent);
        }

        private void onGObjectDestroy()
        {
            // A null mainNode means reload never ran, so there is no subscription to remove.
            if (mainNode != null && mainData != null)
            {
                mainData.increaseTimeEvent -= increaseTimeEvent;
            }
        }

        public void reload(EducationNode mainNode, int month, PrizeData prizeData)
        {
            this.mainNode = mainNode;
            // Remove-then-add keeps exactly one handler across repeated reloads, since
            // CalendarNode reloads every cell again on each reload and again for months that hold
            // a prize.
            mainData.increaseTimeEvent -= increaseTimeEvent;
            mainData.increaseTimeEvent += increaseTimeEvent;
            this.month = month;
            this.prizeData = prizeData;
            // Month 1 selects page 0 and month 12 selects page 11.
            this.page.selectedIndex = this.month - 1;
            // Page 1 marks a month that carries a prize; page 0 marks one without.
            this.prizePage.selectedIndex = this.prizeData == null ? 0 : 1;

            reloadPass();
        }

        private void reloadPass()
        {
            int curMonth = mainData.companyDataRoot.month;
            // Only months strictly before the company's current month count as passed. For
            // example, with the current month 5, months 1 to 4 get page 1, while month 5 and later
            // stay on page 0.
            this.passPage.selectedIndex = curMonth > this.month ? 1 : 0;
        }

        private void clickEvent()
        {
            // Cells without a prize ignore clicks entirely, and no guide notification is sent.
            if (prizeData == null)
            {
                return;
            }
            // The guide notification is posted before the window is shown.
            GuideDataHandler.PostNotification("GuideTouchPrizeBtnNotification", null, null);
            PrizeWindow window = new PrizeWindow(prizeData);
            SingletonData<PopupManager>.Instance.ShowWindow(window);
        }

        private void increaseTimeEvent()
        {
            reloadPass();
        }

        public static CalenderIconNode CreateInstance()
        {
            return (CalenderIconNode)UIPackage.CreateObject("EducationUI", "CalenderIconNode");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Controllers are bound by index 0..2 and must match the package's controller order.
            page = GetControllerAt(0);
            prizePage = GetControllerAt(1);
            passPage = GetControllerAt(2);
            monthLabel = (GTextField)GetChildAt(0);
            cupIcon = (GImage)GetChildAt(1);
            passIcon = (GImage)GetChildAt(2);
            circleIcon = (GImage)GetChildAt(3);
        }
    }
}
