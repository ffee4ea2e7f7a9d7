public sealed partial class CostConfig
{
    /// <summary>
    /// First entry of List; reading it throws when List is empty.
    /// </summary>
    public ObjectKeyCount FirstCost { get { return List[0]; } }
}
