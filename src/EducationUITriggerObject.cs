/// <summary>
/// Keyed flag object whose triggerAction clears trigger and then invokes any action subscribers.
/// </summary>
public class EducationUITriggerObject
{
    public int key;
    public bool trigger;
    public event System.Action action;

    public void triggerAction()
    {
        trigger = false;
        if (action != null)
        {
            action();
        }
    }
}
