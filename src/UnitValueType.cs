/// <summary>
/// String keys naming kinds of unit values, plus an instance form that pairs one key with its cost
/// and effect calculation codes and the names of its config and data classes. UnitConfig uses an
/// instance's key to find that value's data and its className to create the UnitValueConfig through
/// DataUtils. It passes cost and effect to that config as its calculation modes. dataClassName
/// defaults to "UnitValueData".
/// </summary>
public class UnitValueType
{
    public const string Count = "count";
    public const string Speed = "speed";
    public const string Skill = "skill";
    public const string Produce = "produce";
    public const string Rate = "rate";

    public const string Output = "output";
    public const string SkillLvUp = "skillLvUp";
    public const string Growup = "growup";
    public const string Attack = "attack";

    public const string Health = "health";
    public const string Defense = "defense";
    public const string Recovery = "recovery";

    public const string Effect = "effect";
    public const string Chip = "chip";

    public const string Beauty = "beauty";
    public const string Dance = "dance";
    public const string Vocal = "vocal";
    public const string Act = "act";
    public const string Popularity = "popularity";

    public string key { get; private set; }
    public int cost { get; private set; }
    public int effect { get; private set; }
    public string className { get; private set; }
    public string dataClassName { get; private set; }

    public UnitValueType(string key, int cost, int effect, string className, string dataClassName = "UnitValueData")
    {
        this.key = key;
        this.cost = cost;
        this.effect = effect;
        this.className = className;
        this.dataClassName = dataClassName;
    }
}
