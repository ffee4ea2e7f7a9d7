using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// Singleton script that sits on the demo's common canvas; its panels are created under that canvas.
    /// </summary>
    public class CommonCanvasScript<T> : MonoSingletonBase<T> where T : CommonCanvasScript<T>
    {
        protected Transform _commonCanvasTransform;

        protected override void Awake()
        {
            base.Awake();
            _commonCanvasTransform = transform;
        }
    }
}
