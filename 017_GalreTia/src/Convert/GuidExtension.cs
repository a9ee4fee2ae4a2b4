/*
 * Turns integers into Guids by writing their bytes, in reversed order, into the tail of an
 * otherwise zero 16-byte array.
 */
using System;
using System.Linq;

namespace GalreTia.Convert
{
    public static class GuidExtension
    {
        public static Guid ToGuid(this long value)
        {
            var bytes = new byte[16];
            // The BitConverter bytes are reversed and placed in bytes 8 to 15, so on a
            // little-endian machine the most significant byte comes first.
            Enumerable.Reverse( BitConverter.GetBytes( value ) ).ToArray().CopyTo( bytes, 8 );
            return new Guid( bytes );
        }

        public static Guid ToGuid(this int value)
        {
            var bytes = new byte[16];
            // An int fills only the last four bytes, 12 to 15.
            Enumerable.Reverse( BitConverter.GetBytes( value ) ).ToArray().CopyTo( bytes, 12 );
            return new Guid( bytes );
        }
    }
}
