/*
 * Tracks up to two touches on the host and turns their distance into a scale relative to the
 * distance when the second finger landed. The first touch only records p1. The second fixes the
 * start distance, resets scale and delta, and dispatches onPinchBegin. While the pinch runs, each
 * move of a tracked finger updates its point and dispatches onPinchAction. Lifting a tracked
 * finger makes the remaining finger the first and, if a pinch was running, dispatches onPinchEnd.
 * Enable(false) forgets both touches and detaches the handlers.
 */
using FairyGUI;
using UnityEngine;

/// <summary>
/// Two-finger pinch on a host object (the company scene's touch layer). p1/p2 are the two touch points in host
/// space; delta is the change of the fingers' distance ratio since the last move (scale - last scale).
/// </summary>
public class WorldMapPinchGesture : EventDispatcher
{
    public GObject host { get; private set; }
    public float scale;
    public float delta;
    public Vector2 p1;
    public Vector2 p2;

    private bool _enabled;
    private bool _started;
    /// <summary>
    /// A touch id of -1 marks an empty slot; the first slot is filled before the second.
    /// </summary>
    private int _touchId1 = -1;
    private int _touchId2 = -1;
    private float _startDistance;

    public EventListener onBegin { get { return GetListener("onPinchBegin"); } }
    public EventListener onAction { get { return GetListener("onPinchAction"); } }

    public WorldMapPinchGesture(GObject host)
    {
        this.host = host;
        Enable(true);
    }

    public void Enable(bool value)
    {
        // This guard keeps repeated Enable(true) calls from adding the handlers twice.
        if (_enabled == value)
        {
            return;
        }
        _enabled = value;
        if (value)
        {
            host.onTouchBegin.Add(__touchBegin);
            host.onTouchMove.Add(__touchMove);
            host.onTouchEnd.Add(__touchEnd);
        }
        else
        {
            _started = false;
            _touchId1 = _touchId2 = -1;
            host.onTouchBegin.Remove(__touchBegin);
            host.onTouchMove.Remove(__touchMove);
            host.onTouchEnd.Remove(__touchEnd);
        }
    }

    private void __touchBegin(EventContext context)
    {
        InputEvent evt = context.inputEvent;
        if (evt == null)
        {
            return;
        }
        // Capturing makes later move and end events of this touch reach the host even after the
        // finger leaves it.
        context.CaptureTouch();
        if (_touchId1 == -1)
        {
            _touchId1 = evt.touchId;
            p1 = host.GlobalToLocal(evt.position);
            return;
        }
        // A third finger, or a repeated begin of the first finger's id, is ignored.
        if (_touchId2 != -1 || evt.touchId == _touchId1)
        {
            return;
        }
        _touchId2 = evt.touchId;
        p2 = host.GlobalToLocal(evt.position);
        // The floor of 1 keeps the divisor above zero when both fingers land on the same point.
        // For example, fingers 100 apart that move to 150 apart give a scale of 1.5.
        _startDistance = Mathf.Max(1f, Vector2.Distance(p1, p2));
        scale = 1f;
        delta = 0f;
        _started = true;
        DispatchEvent("onPinchBegin");
    }

    private void __touchMove(EventContext context)
    {
        InputEvent evt = context.inputEvent;
        if (evt == null)
        {
            return;
        }
        if (evt.touchId == _touchId1)
        {
            p1 = host.GlobalToLocal(evt.position);
        }
        else if (evt.touchId == _touchId2)
        {
            p2 = host.GlobalToLocal(evt.position);
        }
        else
        {
            return;
        }
        if (!_started)
        {
            return;
        }
        float newScale = Vector2.Distance(p1, p2) / _startDistance;
        // Moves that take the scale from 1.2 to 1.5 give a delta of 0.3.
        delta = newScale - scale;
        scale = newScale;
        DispatchEvent("onPinchAction");
    }

    private void __touchEnd(EventContext context)
    {
        InputEvent evt = context.inputEvent;
        // An end event with no input event is treated as the first finger's.
        int id = evt != null ? evt.touchId : _touchId1;
        if (id == _touchId1)
        {
            // The second finger, or -1 if there was none, moves into the first slot, so a new
            // touch can start another pinch.
            _touchId1 = _touchId2;
            p1 = p2;
        }
        else if (id != _touchId2)
        {
            return;
        }
        _touchId2 = -1;
        if (_started)
        {
            _started = false;
            DispatchEvent("onPinchEnd");
        }
    }
}
