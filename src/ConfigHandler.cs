/// <summary>
/// Base of the per-type singletons that hold a config file and no user-data table: the config
/// half of DataHandler (no table name is set, so nothing is read or saved).
/// </summary>
public abstract class ConfigHandler<T> : DataHandler<T> where T : new()
{
}
