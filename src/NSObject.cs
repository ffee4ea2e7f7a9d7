/// <summary>
/// Base of the game's plain objects. init runs once, on construction.
/// </summary>
public class NSObject
{
    public NSObject()
    {
        init();
    }

    public virtual void init()
    {
    }
}
