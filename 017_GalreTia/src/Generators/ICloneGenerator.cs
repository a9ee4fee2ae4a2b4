/*
 * Declares copiers that clone a given object, untyped or as T.
 */
namespace GalreTia.Generators
{
    public interface ICloneGenerator
    {
        object Clone(object original);
    }

    public interface ICloneGenerator<T>
    {
        T Clone(T original);
    }
}
