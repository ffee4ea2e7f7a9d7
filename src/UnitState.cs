/// <summary>
/// A state of a unit's StateMachine. This one is idle: it does nothing on a frame, a hit, a heal or a click.
/// </summary>
public class UnitState
{
    public virtual void update(float dt)
    {
    }

    public virtual void hurt(float count)
    {
    }

    public virtual void cure(float count)
    {
    }

    public virtual void click()
    {
    }
}
