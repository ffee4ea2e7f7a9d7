using System.Collections.Generic;

/// <summary>
/// The skills running on one unit, one a tag.
/// </summary>
public class SkillManager
{
    public Unit unit;
    public Dictionary<string, SkillConfigObject> configs { get; private set; }

    private readonly Dictionary<string, Skill> _skills = new Dictionary<string, Skill>();

    public SkillManager(Dictionary<string, SkillConfigObject> configs)
    {
        this.configs = configs;
    }

    public void update(float dt)
    {
        foreach (Skill skill in new List<Skill>(_skills.Values))
        {
            skill.update(dt);
        }
    }

    /// <summary>
    /// Removes the skills that are done.
    /// </summary>
    public void midUpdate(float dt)
    {
        foreach (KeyValuePair<string, Skill> kv in new List<KeyValuePair<string, Skill>>(_skills))
        {
            if (kv.Value.isDone())
            {
                removeSkillByTag(kv.Key);
            }
        }
    }

    /// <summary>
    /// Starts the skill of class type under tag. A skill already under tag is removed first if needRemove, else
    /// it keeps running, restarted with the new parameters if needReset. (order is not used by any skill here.)
    /// </summary>
    public void triggerSkillInterval(string type, string tag, bool needReset, Dictionary<string, object> parameters, int order, bool needRemove)
    {
        Skill skill;
        if (_skills.TryGetValue(tag, out skill))
        {
            if (!needRemove)
            {
                SkillInterval interval = skill as SkillInterval;
                if (needReset && interval != null)
                {
                    interval.resetElapsed(parameters);
                }
                return;
            }
            removeSkillByTag(tag);
        }

        skill = DataUtils.Instance.getObject<Skill>(type);
        skill.initialize(parameters);
        skill.startWithUnit(unit);
        _skills[tag] = skill;
    }

    public void removeSkillByTag(string tag)
    {
        Skill skill;
        if (_skills.TryGetValue(tag, out skill))
        {
            _skills.Remove(tag);
            skill.stop();
        }
    }

    public void removeSkillsByTags(HashSet<string> tags)
    {
        foreach (string tag in tags)
        {
            removeSkillByTag(tag);
        }
    }

    public void removeSkillByPrefix(string prefix)
    {
        foreach (string tag in new List<string>(_skills.Keys))
        {
            if (tag.StartsWith(prefix))
            {
                removeSkillByTag(tag);
            }
        }
    }

    public void removeAllSkills()
    {
        foreach (string tag in new List<string>(_skills.Keys))
        {
            removeSkillByTag(tag);
        }
    }

    /// <summary>
    /// No skill of this game reacts to damage.
    /// </summary>
    public void hurt(float count)
    {
    }

    /// <summary>
    /// No skill of this game reacts to healing.
    /// </summary>
    public void cure(float count)
    {
    }

    public void stop()
    {
        removeAllSkills();
    }
}
