// Stand-in for TrashMan (object pooling): recycle bins of engine objects, one per prefab name. Spawn takes an
// inactive pooled copy or instantiates the prefab.
using System.Collections.Generic;
using UnityEngine;

public class TrashManRecycleBin
{
    public GameObject prefab;
    public int instancesToPreallocate = 1;
    public bool cullExcessPrefabs;
    internal readonly Stack<GameObject> pooled = new Stack<GameObject>();
}

public class TrashMan : MonoBehaviour
{
    public static TrashMan instance;
    readonly Dictionary<string, TrashManRecycleBin> bins = new Dictionary<string, TrashManRecycleBin>();

    void Awake()
    {
        if (instance == null) instance = this;
    }

    void OnDestroy()
    {
        if (instance == this) instance = null;
    }

    /// <summary>The scene's TrashMan; a hidden one is made when the scene has none.</summary>
    static TrashMan Current
    {
        get
        {
            if (instance == null) new GameObject("TrashMan").AddComponent<TrashMan>();
            return instance;
        }
    }

    public static TrashManRecycleBin recycleBinForGameObjectName(string gameObjectName)
    {
        TrashManRecycleBin bin;
        return instance != null && instance.bins.TryGetValue(gameObjectName, out bin) ? bin : null;
    }

    public static void manageRecycleBin(TrashManRecycleBin recycleBin)
    {
        TrashMan man = Current;
        // A second bin for a prefab name already managed is dropped silently, where TrashMan logs
        // an error for it.
        if (recycleBin == null || recycleBin.prefab == null || man.bins.ContainsKey(recycleBin.prefab.name)) return;
        man.bins[recycleBin.prefab.name] = recycleBin;
        for (int i = 0; i < recycleBin.instancesToPreallocate; i++) recycleBin.pooled.Push(man.NewInstance(recycleBin));
    }

    GameObject NewInstance(TrashManRecycleBin bin)
    {
        GameObject go = Instantiate(bin.prefab);
        go.name = bin.prefab.name;
        go.SetActive(false);
        return go;
    }

    public static GameObject spawn(string gameObjectName, Vector3 position = default(Vector3), Quaternion rotation = default(Quaternion))
    {
        TrashManRecycleBin bin = recycleBinForGameObjectName(gameObjectName);
        // A name with no bin gives null without a log, where TrashMan logs an error first.
        if (bin == null) return null;
        GameObject go = null;
        while (go == null && bin.pooled.Count > 0) go = bin.pooled.Pop();
        if (go == null) go = instance.NewInstance(bin);
        go.transform.position = position;
        bool noRotation = rotation.x == 0f && rotation.y == 0f && rotation.z == 0f && rotation.w == 0f;
        go.transform.rotation = noRotation ? Quaternion.identity : rotation;
        go.SetActive(true);
        return go;
    }
}
