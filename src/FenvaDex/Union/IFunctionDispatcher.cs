namespace FenvaDex.Union
{
    /// <summary>
    /// A demo function script: runs the menu item it is given.
    /// </summary>
    public interface IFunctionDispatcher
    {
    }
}
