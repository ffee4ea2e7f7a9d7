public interface IObjectCount : IObject
{
    double count { get; }
}
