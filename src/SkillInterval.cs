/*
 * A timed skill: update adds dt to its own elapsed time before the base update, and isDone reports
 * completion once elapsed reaches duration. For example, with duration 1.0 and three 0.4 updates,
 * it finishes at 1.2.
 */
using System.Collections.Generic;

public class SkillInterval : Skill
{
    protected float _duration;
    protected float _elapsed;

    public override bool isDone()
    {
        return _elapsed >= _duration;
    }
    
    // 每个skill自己有自己update所需的自身时间
    public override void update(float dt)
    {
        _elapsed += dt;
        base.update(dt);
    }
    
    public virtual void resetElapsed()
    {
        _elapsed = 0;
    }

    /// <summary>
    /// Also swaps in new parameters, releasing the old config first and reading pushBack with false
    /// as its default.
    /// </summary>
    public virtual void resetElapsed(Dictionary<string, object> parameters)
    {
        _elapsed = 0;
        recycleConfig();
        currentConfig = parameters;
        pushBack = DictionaryConvert.boolValue(parameters, "pushBack", false);
    }
}
