/// <summary>
/// A unit's state machine (only units with needStateMachine have one; none in this game does). It holds the
/// current state and passes the unit's frames and events to it.
/// </summary>
public class StateMachine
{
    public Unit unit;
    public UnitState currentState { get; private set; }

    public StateMachine()
    {
        currentState = new UnitState();
    }

    public void Update(float dt)
    {
        currentState.update(dt);
    }

    public void End(bool dispose)
    {
        currentState = new UnitState();
    }
}
