/*
 * Tracks the player's level and experience, held in UserDataHandler's data root. addExp lets the
 * user data compute the new level and exp through ref arguments. When it reports a change,
 * updateUserLevel applies them, and changeExpEvent fires on every call. A level rise raises
 * changeLevelEvent, which startUser routes to the unlock system.
 */
using System;

public partial class EducationData
{
    public event Action changeUserDataEvent;
    public event Action<int> changeLevelEvent;
    public event Action changeExpEvent;

    public UserData userData { get { return DataHandler<UserDataHandler>.Instance.dataRoot; } }

    void startUser()
    {
        changeLevelEvent += onChangeLevelEvent;
    }

    void stopUser()
    {
        changeLevelEvent -= onChangeLevelEvent;
        changeUserDataEvent = null;
        changeLevelEvent = null;
        changeExpEvent = null;
    }

    public double getNeedExp(int level)
    {
        var levelConfig = userData.config.levelConfigs.objectValue(level);
        if (levelConfig == null)
        {
            // A level with no config, such as one past the last configured level, needs 0 exp.
            return 0;
        }

        return levelConfig.needExp;
    }

    public void addExp(double addExp)
    {
        var userData = this.userData;
        var level = userData.userLevel;
        var userExp = userData.exp;
        if (userData.addExp(addExp, ref level, ref userExp))
        {
            updateUserLevel(level, userExp);
        }
        changeExpEvent?.Invoke();
    }

    //强制设置等级
    public void updateUserLevel(int level, double exp)
    {
        var userData = this.userData;
        var lastLevel = userData.userLevel;
        userData.reloadLevelExp(level, exp);
        // Only a rise fires changeLevelEvent; setting an equal or lower level just saves.
        if (lastLevel < level)
        {
            changeLevelEvent?.Invoke(level);
        }
        saveUser();
    }

    void saveUser()
    {
        addCacheData("user");
        changeUserDataEvent?.Invoke();
    }

    void onChangeLevelEvent(int level)
    {
        UnlockSystem_ChangeLevelAction(level);
    }
}
