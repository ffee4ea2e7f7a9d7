using System;
using System.Collections.Generic;

/// <summary>
/// A small status machine: setting status runs the leave action of the old status, then the action of the new
/// one (again on the same value, unless ignoreSameState); update runs the update action of the current status,
/// else the default one.
/// </summary>
public class StatusObject
{
    public Dictionary<int, Action> statusActions { get; private set; }
    public Dictionary<int, Action<float>> updateActions { get; private set; }
    public Dictionary<int, Action> leaveActions { get; private set; }
    public Action<float> defaultUpdateAction;
    public bool ignoreSameState;

    private int _status;

    public StatusObject()
    {
        statusActions = new Dictionary<int, Action>();
        updateActions = new Dictionary<int, Action<float>>();
        leaveActions = new Dictionary<int, Action>();
    }

    public int status
    {
        get { return _status; }
        set
        {
            if (ignoreSameState && _status == value)
            {
                return;
            }

            Action action;
            if (leaveActions.TryGetValue(_status, out action) && action != null)
            {
                action();
            }

            _status = value;

            if (statusActions.TryGetValue(_status, out action) && action != null)
            {
                action();
            }
        }
    }

    public void update(float dt)
    {
        Action<float> action;
        if (updateActions.TryGetValue(_status, out action) && action != null)
        {
            action(dt);
        }
        else if (defaultUpdateAction != null)
        {
            defaultUpdateAction(dt);
        }
    }

    public void clearAction()
    {
        statusActions.Clear();
        updateActions.Clear();
        leaveActions.Clear();
        defaultUpdateAction = null;
    }
}
