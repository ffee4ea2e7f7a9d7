/*
 * Queues actions with a due time and runs them from the Update of one kept GameObject, which the
 * first queue call creates.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// Runs work on the main thread, from the Update of a kept object, once its delay has passed.
    /// </summary>
    public class UnitThreadUtil : MonoBehaviour
    {
        private static UnitThreadUtil _instance;
        private static readonly List<KeyValuePair<float, Action>> _queued = new List<KeyValuePair<float, Action>>();

        public static void QueueOnMainThread(Action action, float delay)
        {
            lock (_queued)
            {
                // The due time is Time.time plus delay, so an action queued at 10.0 with delay 0.5
                // runs on the first frame at or after 10.5.
                _queued.Add(new KeyValuePair<float, Action>(Time.time + delay, action));
            }
            if (_instance == null)
            {
                var go = new GameObject("UnitThreadUtil");
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<UnitThreadUtil>();
            }
        }

        private void Update()
        {
            var due = new List<Action>();
            lock (_queued)
            {
                // The loop walks backwards so RemoveAt doesn't shift unvisited entries, and
                // Insert(0) keeps the due actions in queue order.
                for (int i = _queued.Count - 1; i >= 0; i--)
                {
                    if (_queued[i].Key <= Time.time)
                    {
                        due.Insert(0, _queued[i].Value);
                        _queued.RemoveAt(i);
                    }
                }
            }
            // Actions run after the lock is released. If one queues another, the new action goes
            // into _queued and runs on a later frame at the earliest.
            foreach (var action in due)
            {
                action();
            }
        }
    }
}
