using FairyGUI;
using UnityEngine;

namespace CommonUI 
{
    /// <summary>
    /// Flies an ObjectNode from a start to an end point along a curve. The locus name "locusN"
    /// (N = 0..9) picks how far, and to which side, the curve bows out; the component's
    /// transition of that name gives the flight time.
    /// </summary>
    public class ObjectLocusNode : GComponent
    {
        public ObjectNode obj;
        public bool isDone = false;
        public float delay { get { return _delay; } }
        public const string URL = "ui://qplaitbvnge3taha";

        private float _delay;
        private float _time;
        private Vector2 _start;
        private Vector2 _control;
        private Vector2 _end;

        /// <summary>
        /// Starts the flight; locusName, when given, replaces the locus.
        /// </summary>
        public void Reload(Vector2 startPos, Vector2 endPos, string locus, string locusName = null)
        {
            string name = string.IsNullOrEmpty(locusName) ? locus : locusName;
            int index;
            int.TryParse(name.Replace("locus", string.Empty), out index);
            _start = startPos;
            _end = endPos;
            // Bow out perpendicular to the line: index 0..9 gives -45%..+45% of its length.
            Vector2 line = endPos - startPos;
            Vector2 normal = new Vector2(-line.y, line.x);
            _control = (startPos + endPos) * 0.5f + normal * ((index - 4.5f) * 0.1f);
            _delay = GetTransition(name).totalDuration;
            _time = 0;
            isDone = false;
            obj.xy = startPos;
            Timers.inst.AddUpdate(UpdateLocus);
        }

        private void UpdateLocus(object param)
        {
            _time += Time.deltaTime;
            float t = Mathf.Min(1f, _time / _delay);
            float u = 1f - t;
            obj.xy = _start * (u * u) + _control * (2f * u * t) + _end * (t * t);
            if (t >= 1f)
            {
                isDone = true;
                Timers.inst.Remove(UpdateLocus);
            }
        }

        public void Stop()
        {
            Timers.inst.Remove(UpdateLocus);
            obj = null;
            isDone = false;
            _time = 0;
        }

        public override void Dispose()
        {
            Timers.inst.Remove(UpdateLocus);
            base.Dispose();
        }
    }
}
