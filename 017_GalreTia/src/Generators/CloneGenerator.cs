/*
 * Base class for typed cloners. The untyped Clone checks the object's runtime type and forwards it
 * to the typed Clone that subclasses supply.
 */
using System;

namespace GalreTia.Generators
{
    public abstract class CloneGenerator<T> : ICloneGenerator, ICloneGenerator<T>
    {  
        public abstract T Clone(T original);

        public object Clone(object original)
        {
            T typedObject;
            // A null original fails the type test and is rejected with ArgumentException, even
            // when T is a reference type.
            if (original is T)
            {
                typedObject = (T)original;
            }
            else
            {
                throw new ArgumentException( "incorrect type" );
            }
            return Clone( typedObject );
        }
    }
}
