// Stand-in for UnityEngine (engine): MonoBehaviour, coroutines and their yield instructions.
using System;
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, enableNotified;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) return null;
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return Engine.StartCoroutine(this, routine);
        }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            object r = value == null ? Engine.Invoke(this, methodName) : Engine.Invoke(this, methodName, value);
            return StartCoroutine(r as IEnumerator);
        }
        /// <summary>
        /// Only the name form and the stop-all form exist in this stub. Unity can also stop one
        /// coroutine given its Coroutine or IEnumerator.
        /// </summary>
        public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, methodName); }
        public void StopAllCoroutines() { Engine.StopCoroutines(this, null); }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object waitingOn;
        internal float resumeAt;
        internal int steppedFrame = -1;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool done;
        internal Action onLoad;   // the scene load this operation waits for
        internal int requestFrame;
        public bool isDone { get { return done; } }
        public bool allowSceneActivation { get; set; } = true;
        public event Action<AsyncOperation> completed
        {
            add { if (done) value(this); else onCompleted += value; }
            remove { onCompleted -= value; }
        }
        internal Action<AsyncOperation> onCompleted;
        internal void Complete()
        {
            done = true;
            Action<AsyncOperation> c = onCompleted;
            onCompleted = null;
            if (c != null) Engine.Guard(() => c(this));
        }
    }

    public class ResourceRequest : AsyncOperation
    {
        internal Object resource;
        public Object asset { get { return resource; } }
    }
}
