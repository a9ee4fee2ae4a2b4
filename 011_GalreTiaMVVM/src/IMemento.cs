namespace GalreTia.MVVM
{
    /// <summary>
    /// A saved state on the undo/redo stacks of a MementoManager, with the description of the
    /// operation that led to it.
    /// </summary>
    public interface IMemento<T>
    {
        T State { get; }

        MementoDescription DescriptionKey { get; }
    }
}
