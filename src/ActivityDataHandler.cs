/// <summary>
/// Registers the activity module under the key "activity", adding no other behavior.
/// </summary>
public class ActivityDataHandler:SimpleDataHandler<ActivityConfigRoot,ActivityDataRoot,ActivityDataHandler>
{
    public override string module
    {
        get
        {
            return "activity";
        }
    }
}
