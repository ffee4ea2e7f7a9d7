using System.Collections.Generic;

/// <summary>
/// An action a unit's SkillManager runs on the unit, frame by frame, until it is done.
/// </summary>
public class Skill
{
    public Unit unit { get; private set; }
    public Dictionary<string, object> currentConfig;
    public bool pushBack;

    public virtual void initialize(Dictionary<string, object> parameters)
    {
        currentConfig = parameters;
        pushBack = DictionaryConvert.boolValue(parameters, "pushBack", false);
    }

    public virtual void startWithUnit(Unit unit)
    {
        this.unit = unit;
    }

    public virtual void update(float dt)
    {
    }

    /// <summary>
    /// A plain skill has nothing to run over time.
    /// </summary>
    public virtual bool isDone()
    {
        return true;
    }

    public virtual void stop()
    {
        recycleConfig();
        unit = null;
    }

    /// <summary>
    /// Hands the config dictionary back to the DataUtils pool.
    /// </summary>
    public void recycleConfig()
    {
        if (currentConfig != null)
        {
            DataUtils.Instance.pushDict(currentConfig, true);
            currentConfig = null;
        }
    }
}
