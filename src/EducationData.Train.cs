/*
 * Runs training slots from TrainDataHandler's data root on the game clock. startTrain hooks
 * increaseTimeEvent, and stopTrain unhooks it and drops the begin and end handlers. beginTrain
 * starts a slot for an idol and charges gold. Each tick advances every slot, applies the training
 * to the idol when a slot finishes, and saves.
 */
using System;

public partial class EducationData
{
    public TrainDataRoot trainDataRoot { get { return DataHandler<TrainDataHandler>.Instance.dataRoot; } }

    public event Action<TrainData> trainBeginEvent;
    public event Action<TrainData> trainEndEvent;

    public void startTrain()
    {
        increaseTimeEvent += train_increaseTimeEvent;
    }

    public void stopTrain()
    {
        increaseTimeEvent -= train_increaseTimeEvent;
        trainBeginEvent = null;
        trainEndEvent = null;
    }

    public void saveTrain()
    {
        addCacheData("train");
    }

    void train_increaseTimeEvent()
    {
        foreach (var item in trainDataRoot.dataList)
        {
            // The id is read before increaseTime, so trainIdol gets the idol the slot held before
            // this tick.
            var idolId = item.idolId;
            if (item.increaseTime(companyDataRoot))
            {
                trainIdol(idolId, item);
                trainEndEvent?.Invoke(item);
            }
        }
        saveTrain();
    }

    public void beginTrain(TrainData trainData, IdolData idolData)
    {
        trainData.begin(companyDataRoot, idolData);
        saveTrain();
        // begin does not always take the idol. Only when the slot now holds it is the idol marked
        // as training and charged, with one costGold per required key at the idol's cost for that
        // value.
        if (trainData.idolId == idolData.id)
        {
            idolData.train();
            saveIdol();

            foreach (var item in trainData.config.require)
            {
                var value = idolData.values[item.Key].cost;
                costGold(value);
            }
            trainBeginEvent?.Invoke(trainData);
        }
    }

    public TrainData getTrainByKey(string key)
    {
        TrainData trainData = null;
        foreach (var item in trainDataRoot.dataList)
        {
            foreach (var itemvalue in item.config.require)
            {
                if (itemvalue.Key == key)
                {
                    trainData = item;
                    return trainData;
                }
            }
        }
        return trainData;
    }
}
