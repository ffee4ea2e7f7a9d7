/*
 * A base skill that runs an optional status machine each frame until a subclass sets _normalOver.
 * When needStatusObject is true, initialize creates the status object and the accessors forward to
 * it. update drives the status object before calling updateByNormalOver, and stop resets it and
 * drops it.
 */
using System.Collections.Generic;
using System;

public class UnitBaseSkill : SkillInterval
{
    protected bool _normalOver;

    private StatusObject _statusObject;
    public virtual bool needStatusObject => false;
    /// <summary>
    /// These accessors read through _statusObject, so they need needStatusObject to be true and can
    /// be used only between initialize and stop.
    /// </summary>
    public int baseStatus { get => _statusObject.status; set => _statusObject.status = value; }
    public Dictionary<int, Action> statusActions => _statusObject.statusActions;
    public Dictionary<int, Action<float>> updateActions => _statusObject.updateActions;
    public Dictionary<int, Action> leaveActions => _statusObject.leaveActions;
    public Action<float> defaultUpdateAction { get => _statusObject.defaultUpdateAction; set => _statusObject.defaultUpdateAction = value; }
    public Dictionary<int, int> nextStatuses { get; private set; }

    public override void initialize(Dictionary<string, object> parameters)
	{
		base.initialize(parameters);

        if (needStatusObject)
        {
            _statusObject = new StatusObject();
            nextStatuses = new Dictionary<int, int>();
        }
    }

	public override void startWithUnit(Unit unit)
	{
		base.startWithUnit(unit);
		
		_normalOver = false;
	}

    public override void update(float dt)
	{
        base.update(dt);

        // Once the skill reports done, neither the status object nor updateByNormalOver advances.
        if (_normalOver) { return; }

        if (needStatusObject)
        {
            _statusObject.update(dt);
        }

        updateByNormalOver(dt);
    }

    public override void stop()
    {
        if (needStatusObject)
        {
            _statusObject.status = 0;
            _statusObject.clearAction();
            _statusObject = null;
        }

        base.stop();
    }

    protected virtual void updateByNormalOver(float dt) { }

    public override bool isDone()
    {
        return _normalOver;
    }
}
