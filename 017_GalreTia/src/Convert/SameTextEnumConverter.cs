/*
 * Converts one enum type into another by matching member names, ignoring case. Update always
 * throws instead of changing an existing value.
 */
using System;
using GalreTia.Validation;

namespace GalreTia.Convert
{
    public class SameTextEnumConverter<TIn, TOut> : IConverter<TIn, TOut>
        where TIn : struct, IConvertible, IFormattable
        where TOut : struct, IConvertible, IFormattable
    {
        public TOut Convert(TIn obj)
        {
            string s = obj.ToString();
            // Enum.Parse throws ArgumentException when the text names no member of TOut.
            return (TOut)Enum.Parse( typeof(TOut), s, true );
        }

        public void Update( TIn obj, TOut existing)
        {
            throw new InvalidOperationException( "can't update existing enumeration values" );
        }
    }
}
