/*
 * Interns strings in two places: the runtime pool for permanent entries and a static dictionary
 * for entries that Clear can drop. Lookups check the runtime pool first and then the dictionary,
 * so each value maps to one shared instance.
 */
using System.Collections.Generic;

public class UniqueString
{
    private static Dictionary<string, string> m_strings = new Dictionary<string, string>();

    public static string Intern(string str, bool removable = true)
    {
        if (str == null) {
            return null;
        }
        // Checking both pools first keeps the Add below from ever meeting a duplicate key.
        string isIn = IsInterned(str);
        if (isIn != null) {
            return isIn;
        }
        if (removable)
        {
            m_strings.Add(str, str);
            return str;
        }
        else
        {
            // Entries made by string.Intern last for the life of the process and are untouched by
            // Clear.
            return string.Intern(str);
        }
    }

    public static string IsInterned(string str)
    {
        if (str == null)
        {
            return null;
        }
        string result = string.IsInterned(str);
        if (result != null)
        {
            return result;
        }
        string tmp;
        if (m_strings.TryGetValue(str, out tmp))
        {
            return tmp;
        }
        return null;
    }

    public static void Clear()
    {
        m_strings.Clear();
    }
}
