/// <summary>
/// A plain object of which one is made, on first use; OnInit runs once it exists.
/// </summary>
public class SingletonData<T> where T : SingletonData<T>, new()
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new T();
                _instance.OnInit();
            }
            return _instance;
        }
    }

    protected virtual void OnInit()
    {
    }
}
