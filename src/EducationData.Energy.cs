public partial class EducationData
{
    public EnergyData energyData { get { return DataHandler<EnergyDataHandler>.Instance.dataRoot.energy; } }
    public EnergyAddData energyAddData { get { return DataHandler<EnergyDataHandler>.Instance.dataRoot.add; } }
    public int totalEnergy { get { return energyData.currentCount; } }

    void saveEnergy()
    {
        addCacheData("energy");
    }

    public void startEnergy()
    {
        // Seeds the limit from the user's current energy limit, then hooks level changes so the
        // limit is refreshed on each one; stopEnergy removes this handler.
        energyData.startLimit(userData.energyLimit);
        changeLevelEvent += Handle_ChangeLevelEvent;
    }

    public void stopEnergy()
    {
        changeLevelEvent -= Handle_ChangeLevelEvent;
    }

    void Handle_ChangeLevelEvent(int level)
    {
        updateEnergyLimit();
    }

    //更新体力上限
    public void updateEnergyLimit()
    {
        energyData.updateLimit(userData.energyLimit);
    }

    public double addEnergyCount(int count, string source = "")
    {
        energyData.addCount(count);
        // Marks the energy module dirty so it is written on the next lateUpdate.
        saveEnergy();
        return energyData.currentCount;
    }

    public bool expendEnergyCount(int count, string source = "")
    {
        if (energyData.expendCount(count))
        {
            saveEnergy();
            return true;
        }

        return false;
    }

    //增加体力
    public double addEnergy(double count, string source = "")
    {
        // The double is cast to int, dropping the fraction, so 2.7 adds 2.
        return addEnergyCount((int)count, source);
    }


    public int costEnergy(double count, string source = "")
    {
        // The success flag from expendEnergyCount is dropped here; callers that need it must call
        // expendEnergyCount directly.
        expendEnergyCount((int)count, source);
        return energyData.currentCount;
    }

    //检查体力是否够消耗
    public bool checkEnergyEnough(double cost)
    {
        return getEnergyLackCount(cost) <= 0;
    }

    public double getEnergyLackCount(double cost)
    {
        // A cost of 10 with 4 energy lacks 6; with 12 energy it lacks 0, never a negative value.
        return Mathd.Max(0, cost - energyData.currentCount);
    }

    public void addEnergyByAddData(EnergyAddData addData)
    {
        addEnergy(addData.config.count);
        addData.addAdsCount(1);
    }
}
