namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// The kinds of change that <see cref="ObservableCollection{T}"/> reports.
    /// </summary>
    public enum NotifyCollectionChangedAction
    {
        Add,
        Remove,
        Replace,
        Reset,
        Update
    }

    public delegate void NotifyCollectionChangedEventHandler(object sender, NotifyCollectionChangedEventArgs e);
}
