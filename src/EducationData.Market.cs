/*
 * Keeps one market offer open. refreshMarket picks the first entry in Unlock status; when there is
 * none, it unlocks a random entry and raises marketRefreshEvent only in that case. Each day tick
 * advances every entry before refreshing, so an entry that leaves Unlock status on that tick is
 * replaced on the same tick.
 */
using System;

public partial class EducationData
{
    public MarketDataRoot marketDataRoot { get { return DataHandler<MarketDataHandler>.Instance.dataRoot; } }
    public MarketData marketData { get; private set; }

    public event Action<MarketData> marketRefreshEvent;

    public void startMarket()
    {
        increaseTimeEvent += market_increaseTimeEvent;
        refreshMarket();
    }

    public void stopMarket()
    {
        increaseTimeEvent -= market_increaseTimeEvent;
        marketRefreshEvent = null;
    }

    public void saveMarket()
    {
        addCacheData("market");
    }

    void market_increaseTimeEvent()
    {
        foreach (var item in marketDataRoot.dataList)
        {
            item.increaseTime(companyDataRoot);
        }
        refreshMarket();
        saveMarket();
    }

    void refreshMarket()
    {
        marketData = marketDataRoot.dataList.Find(x => x.status == MarketStatus.Unlock);
        if (marketData == null)
        {
            marketData = marketDataRoot.dataList.getRandomOne(false);
            marketData.unlock(companyDataRoot);
            marketRefreshEvent?.Invoke(marketData);
        }
        saveMarket();
    }
}
