/*
 * Clones objects by calling their own ICloneable<T> Clone method.
 */
using GalreTia.General;

namespace GalreTia.Generators
{
    public class CloneableClassCloneGenerator<T> : CloneGenerator<T> where T : ICloneable<T>
    {
        public override T Clone(T original)
        {
            return original.Clone();
        }
    }
}
