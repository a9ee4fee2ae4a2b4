/*
 * Converts between enum types by underlying integer value, so members match by number rather than
 * by name. Update always throws.
 */
using System;
using GalreTia.Validation;

namespace GalreTia.Convert
{
    public class SameValueEnumConverter<TIn, TOut> : IConverter<TIn, TOut>
        where TIn : struct, IConvertible, IFormattable
        where TOut : struct, IConvertible, IFormattable
    {
        public TOut Convert(TIn obj)
        {
            int i = System.Convert.ToInt32(obj);
            // Only values defined as single members of TOut pass this check. A combined flags
            // value such as 3 fails unless TOut declares a member with the value 3.
            Guard.Argument( obj, nameof(obj), (TIn x) => Enum.IsDefined( typeof(TOut), i ), $"There is not corresponding field with value {i}" );
            return (TOut)Enum.ToObject( typeof(TOut), i );
        }

        public void Update( TIn obj, TOut existing)
        {
            throw new InvalidOperationException( "can't update existing enumeration values" );
        }
    }
}
