/*
 * Turns a key-to-number dictionary into RequireConfig entries, reading the nested dictionary under
 * key, or the whole dictionary when key is null.
 */
using System.Collections.Generic;

public static class RequireConfigConvert
{
    public static List<RequireConfig> requireConfigList(this Dictionary<string, object> parameters, string key = null)
    {
        var list = new List<RequireConfig>();

        var requireDict = key == null ? parameters : parameters.dictionaryValue(key);
        if (requireDict != null)
        {
            foreach (var nPair in requireDict)
            {
                var config = new RequireConfig();
                config.key = nPair.Key;
                config.count = nPair.Value.toDouble();
                // Zero and negative counts are dropped, e.g. {vocal: 3, male: 0} yields only
                // vocal.
                if (config.count > 0)
                {
                    list.Add(config);
                }
            }
        }

        return list;
    }
}
