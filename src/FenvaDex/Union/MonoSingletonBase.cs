using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// Single MonoBehaviour of its type, created on a kept GameObject on first use.
    /// </summary>
    public class MonoSingletonBase<T> : MonoBehaviour where T : MonoSingletonBase<T>
    {
        private static T _instance;

        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    var go = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<T>();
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
    }
}
