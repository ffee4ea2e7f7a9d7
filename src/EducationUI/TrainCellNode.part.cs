/*
 * Shows one training slot and follows the shared data events for it. reload subscribes to train
 * begin, train end and time ticks, then sets the title and the idol state. Page 0 is an empty slot
 * whose button opens the idol training window, and page 1 shows the training idol with a progress
 * bar. Begin and end events for this slot's TrainData redraw the idol state; time ticks only
 * redraw the bar.
 */
using FairyGUI;

namespace EducationUI
{
    public partial class TrainCellNode : GComponent
    {
        private void awake()
        {
            getBtn.onClick.Add(trainBtnEvent);
        }

        private void onGObjectDestroy()
        {
            if (mainNode != null)
            {
                mainData.trainBeginEvent -= trainBeginEvent;
                mainData.trainEndEvent -= trainEndEvent;
                mainData.increaseTimeEvent -= increaseTimeEvent;
            }
        }

        // reload

        public void reload(EducationNode mainNode, TrainData trainData)
        {
            this.mainNode = mainNode;

            this.trainData = trainData;

            // Each handler is removed before it is added, so reloads never stack duplicate
            // subscriptions.
            mainData.trainBeginEvent -= trainBeginEvent;
            mainData.trainBeginEvent += trainBeginEvent;

            mainData.trainEndEvent -= trainEndEvent;
            mainData.trainEndEvent += trainEndEvent;

            mainData.increaseTimeEvent -= increaseTimeEvent;
            mainData.increaseTimeEvent += increaseTimeEvent;

            titleLabel.text = LocalizedUtils.StringForKey(this.trainData.config.name);

            reloadIdol();
        }

        private void reloadIdol()
        {
            // An empty slot (idolId equal to IC.NotFound) shows page 0 and skips the icon and the
            // time bar.
            if (trainData.idolId == IC.NotFound)
            {
                page.selectedIndex = 0;
                return;
            }

            page.selectedIndex = 1;
            var idolData = mainData.getIdolData(trainData.idolId);
            iconNode.reload(mainNode, idolData);

            // The bar is drawn at once rather than on the next time tick.
            increaseTimeEvent();
        }

        // working
        private void increaseTimeEvent()
        {
            // Ticks are ignored while the slot shows no idol.
            if (page.selectedIndex != 1)
            {
                return;
            }

            if (trainData.status == 2)
            {
                var effectTime = trainData.config.effectTime;
                var targetTime = trainData.targetTime - mainData.companyDataRoot.time;

                // The 1f factor makes the division floating point. With effectTime 5 and 2 days
                // left, the bar is 60 and the label "3/5天", so elapsed days count up.
                timeBar.value = (1f * (effectTime - targetTime) / effectTime) * 100;
                timeBar.titleLabel.text = string.Format("{0}/{1}天", (effectTime - targetTime), effectTime);
            }
        }

        // event

        private void trainBtnEvent()
        {
            // A slot that already has a training idol ignores the button.
            if (page.selectedIndex == 1)
            {
                return;
            }

            var win = new TrainIdolWindow(trainData, null);

            SingletonData<PopupManager>.Instance.ShowWindow(win);
        }

        private void trainBeginEvent(TrainData trainData)
        {
            // Reference comparison: only events for this slot's own TrainData redraw it.
            if (this.trainData == trainData)
            {
                reloadIdol();
            }
        }

        private void trainEndEvent(TrainData trainData)
        {
            if (this.trainData == trainData)
            {
                reloadIdol();
            }
        }
    }
}
