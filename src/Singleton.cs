using UnityEngine;

/// <summary>
/// A MonoBehaviour of which one lives for the whole run: made on first use on a GameObject of
/// its own that survives scene loads.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : Singleton<T>
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(go);
                T component = go.AddComponent<T>();
                // Awake runs inside AddComponent and normally sets it already.
                if (_instance == null)
                {
                    _instance = component;
                }
            }
            return _instance;
        }
    }

    protected virtual void Awake()
    {
        if (_instance == null)
        {
            _instance = (T)this;
        }
    }

    protected virtual void OnApplicationQuit()
    {
    }

    protected virtual void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }
}
