public interface IObject
{
    ObjectConfig objectConfig { get; }
}
