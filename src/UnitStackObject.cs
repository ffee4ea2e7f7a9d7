/*
 * Pairs a list of Unit objects with a separate counter and a UnitStackConfig that holds a class
 * name and an optional character. clear empties the list and resets the counter.
 */
using System.Collections.Generic;

public class UnitStackConfig
{
    public string className { get; private set; }

    public string character { get; private set; }

    public UnitStackConfig(string className, string character = null)
    {
        this.className = className;
        this.character = character;
    }
}

public class UnitStackObject
{
    public List<Unit> stack { get; private set; }

    /// <summary>
    /// Set independently of stack: nothing here keeps it equal to stack.Count.
    /// </summary>
    public int count;

    public UnitStackConfig config { get; private set; }

    public UnitStackObject(UnitStackConfig con)
    {
        stack = new List<Unit>();

        config = con;

        count = 0;
    }

    public void clear()
    {
        stack.Clear();

        count = 0;
    }
}
