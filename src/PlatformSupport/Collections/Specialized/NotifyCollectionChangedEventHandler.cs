namespace PlatformSupport.Collections.Specialized
{
    /// <summary>
    /// Represents the method that will handle the <see cref="INotifyCollectionChanged.CollectionChanged"/> event raised when a collection changes.
    /// </summary>
    public delegate void NotifyCollectionChangedEventHandler(object sender, NotifyCollectionChangedEventArgs e);
}
