namespace PlatformSupport.Collections.Specialized
{
    /// <summary>
    /// Describes the action that caused a CollectionChanged event.
    /// </summary>
    public enum NotifyCollectionChangedAction
    {
        Add,
        Remove,
        Replace,
        Move,
        /// <summary>
        /// Reset means the whole list changed, so listeners reload it instead of applying a single
        /// change.
        /// </summary>
        Reset
    }
}
