/*
 * Idol config data: star-rating and gender constants, the five stat value types every idol config
 * exposes, and the per-idol fields read from a parameter dictionary. The icon resource URLs are
 * built from those fields. IdolConfigRoot is the config root over IdolConfig, and IdolResult and
 * IdolStatus hold integer codes.
 */
using System.Collections.Generic;
using UnityEngine;

public class IdolStar
{
    public const int R = 1;
    public const int SR = 2;
    public const int SSR = 3;
    
    /// <summary>
    /// Maps each star constant to its display label, for example SSR (3) to "SSR".
    /// </summary>
    public static Dictionary<int, string> StringMap = new Dictionary<int, string>
    {
        {R, "R"},
        {SR, "SR"},
        {SSR, "SSR"},
    };
}

public class IdolGender
{
    public const string female = "female";
    public const string male = "male";
}

public class IdolConfig : UnitConfig
{
    /// <summary>
    /// Shared by every IdolConfig through the types override, so all idols expose the same five
    /// values.
    /// </summary>
    public static UnitValueType[] Types = new UnitValueType[]
    {
        new UnitValueType("popularity", 3, 3, "UnitValueConfig", "UnitValueData"),
        new UnitValueType("beauty", 3, 3, "UnitValueConfig", "UnitValueData"),
        new UnitValueType("act", 3, 3, "UnitValueConfig", "UnitValueData"),
        new UnitValueType("dance", 3, 3, "UnitValueConfig", "UnitValueData"),
        new UnitValueType("vocal", 3, 3, "UnitValueConfig", "UnitValueData"),
    };

    public override UnitValueType[] types
    {
        get { return Types; }
    }
    
    public string name { get; private set; }
    public int star { get; private set; }
    public string gender { get; private set; }
    public int icon { get; private set; }

    public string bigIcon
    {
        get { return "ui://" + "EducationUI" + "/IdolBigIcon" + icon; }
    }
    
    public string selectIcon
    {
        get { return "ui://" + "EducationUI" + "/IdolSelectIcon" + icon; }
    }
    
    public string sketchIcon
    {
        get { return "ui://" + "EducationUI" + "/IdolSketch" + icon; }
    }

    public string unitIcon
    {
        get { return "ui://" + "EducationUI" + "/IdolIcon" + icon; }
    }
    
    public override void initializeByParameters(Dictionary<string, object> parameters)
    {
        base.initializeByParameters(parameters);
        name = parameters.stringValue("name");
        // Missing entries default to R stars, male gender and icon 1.
        star = parameters.intValue("star", IdolStar.R);
        gender = parameters.stringValue("gender", IdolGender.male);
        icon = parameters.intValue("icon", 1);
    }
}

public class IdolConfigRoot : SimpleConfigRoot<IdolConfig>
{

}

public class IdolResult
{
    public const int NotMatch = -1;
    public const int Match = 0;
    public const int NotRequire = 1;
}

public class IdolStatus
{
    public const int None = 0;
    public const int Lock = 1;
    public const int Unlock = 2;
    public const int Working = 3;
    public const int Training = 4;
}
