using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public sealed class DataUtils : SingletonData<DataUtils>
{
    /// <summary>
    /// A new object of the named class of this game (its init has run in its constructor).
    /// </summary>
    public T getObject<T>(string className) where T : class
    {
        Type type = Type.GetType(className);
        return Activator.CreateInstance(type) as T;
    }

    /// <summary>
    /// The interrupt/pause/prevent rules of each unit skill by skill class name. This game's units run no skill
    /// that has rules, so it holds none.
    /// </summary>
    public Dictionary<string, SkillConfigObject> unitSkillConfig = new Dictionary<string, SkillConfigObject>();

    // Pools of the dictionaries, lists and arrays that units take and give back every time they are popped or pushed.
    private readonly Stack<Dictionary<string, object>> _dicts = new Stack<Dictionary<string, object>>();
    private readonly Stack<ExtendList<SkeletonPartGroup>> _saPartGroups = new Stack<ExtendList<SkeletonPartGroup>>();
    private readonly Stack<ExtendList<SkeletonPartFixture>> _saPartFixtures = new Stack<ExtendList<SkeletonPartFixture>>();
    private readonly Stack<float[]> _skeletonVerts = new Stack<float[]>();
    private readonly Stack<Vector2[]> _skeletonVectors = new Stack<Vector2[]>();
    private readonly Stack<ContactPoint2D[]> _contactPoints = new Stack<ContactPoint2D[]>();

    private static T pop<T>(Stack<T> pool, Func<T> create)
    {
        return pool.Count > 0 ? pool.Pop() : create();
    }

    private static void push<T>(Stack<T> pool, T item)
    {
        if (item != null && !pool.Contains(item))
        {
            pool.Push(item);
        }
    }

    public Dictionary<string, object> popDict()
    {
        return pop(_dicts, () => new Dictionary<string, object>());
    }

    public void pushDict(Dictionary<string, object> dict, bool clear)
    {
        if (dict != null && clear)
        {
            dict.Clear();
        }
        push(_dicts, dict);
    }

    /// <summary>
    /// The appended-collider list of a unit; units never give it back, so each is new.
    /// </summary>
    public ExtendList<Collider2D> popCollider2D()
    {
        return new ExtendList<Collider2D>();
    }

    public ExtendList<SkeletonPartGroup> popSaPartGroup()
    {
        return pop(_saPartGroups, () => new ExtendList<SkeletonPartGroup>());
    }

    public void pushSaPartGroup(ExtendList<SkeletonPartGroup> list, bool clear)
    {
        if (list != null && clear)
        {
            list.Clear();
        }
        push(_saPartGroups, list);
    }

    public ExtendList<SkeletonPartFixture> popSaPartFixture()
    {
        return pop(_saPartFixtures, () => new ExtendList<SkeletonPartFixture>());
    }

    public void pushSaPartFixture(ExtendList<SkeletonPartFixture> list, bool clear)
    {
        if (list != null && clear)
        {
            list.Clear();
        }
        push(_saPartFixtures, list);
    }

    /// <summary>
    /// Room for the 4 corners (x, y) of a region attachment.
    /// </summary>
    public float[] popSkeletonVerts()
    {
        return pop(_skeletonVerts, () => new float[8]);
    }

    public void pushSkeletonVerts(float[] verts, bool clear)
    {
        if (verts != null && clear)
        {
            Array.Clear(verts, 0, verts.Length);
        }
        push(_skeletonVerts, verts);
    }

    public Vector2[] popSkeletonVertors()
    {
        return pop(_skeletonVectors, () => new Vector2[4]);
    }

    public void pushSkeletonVertors(Vector2[] vectors, bool clear)
    {
        if (vectors != null && clear)
        {
            Array.Clear(vectors, 0, vectors.Length);
        }
        push(_skeletonVectors, vectors);
    }

    public ContactPoint2D[] popContactPoint2D()
    {
        return pop(_contactPoints, () => new ContactPoint2D[4]);
    }

    public void pushContactPoint2D(ContactPoint2D[] contacts, bool clear)
    {
        if (contacts != null && clear)
        {
            Array.Clear(contacts, 0, contacts.Length);
        }
        push(_contactPoints, contacts);
    }

    // Names of the unit methods that handle a contact with a unit of the given type, e.g. "beginContactIdol".
    private readonly Dictionary<string, string> _beginContacts = new Dictionary<string, string>();
    private readonly Dictionary<string, string> _presolveContacts = new Dictionary<string, string>();
    private readonly Dictionary<string, string> _endContacts = new Dictionary<string, string>();

    private static string contactName(Dictionary<string, string> names, string prefix, string unitType)
    {
        string name;
        if (!names.TryGetValue(unitType, out name))
        {
            name = prefix + unitType;
            names[unitType] = name;
        }
        return name;
    }

    public string getBeginContact(string unitType)
    {
        return contactName(_beginContacts, "beginContact", unitType);
    }

    public string getPresolveContact(string unitType)
    {
        return contactName(_presolveContacts, "presolveContact", unitType);
    }

    public string getEndContact(string unitType)
    {
        return contactName(_endContacts, "endContact", unitType);
    }

    /// <summary>
    /// The instance method of obj named name (public or not) that takes one parameter if withParameter, else
    /// none; null if there is none.
    /// </summary>
    public static MethodInfo getMethod(object obj, string name, bool withParameter)
    {
        return findMethod(obj, name, withParameter ? 1 : 0);
    }

    /// <summary>
    /// The instance method of obj named name (public or not) that takes as many parameters as ps holds.
    /// </summary>
    public static MethodInfo getMethod(object obj, string name, object[] ps)
    {
        return findMethod(obj, name, ps == null ? 0 : ps.Length);
    }

    private static MethodInfo findMethod(object obj, string name, int count)
    {
        if (obj == null || string.IsNullOrEmpty(name))
        {
            return null;
        }
        foreach (MethodInfo info in obj.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            if (info.Name == name && info.GetParameters().Length == count)
            {
                return info;
            }
        }
        return null;
    }
}
