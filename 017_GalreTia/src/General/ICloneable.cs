/*
 * Declares a typed copy: Clone returns a T rather than an object.
 */
namespace GalreTia.General
{
    public interface ICloneable<T>
    {
        T Clone();
    }
}
