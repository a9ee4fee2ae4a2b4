using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace GalreTia
{
    /// <summary>
    /// Carries an object through a window message: GetHandle pins it and gives the handle that
    /// goes into WParam or LParam, GetData on the receiving side takes the object back and frees
    /// the handle (the message's field is cleared). A null object travels as a zero handle.
    /// </summary>
    [TUnitName("GalreTia.MessageWrapper")]
    public partial class TMessageWrapper
    {
        public static IntPtr GetHandle(object value) => value == null ? IntPtr.Zero : GCHandle.ToIntPtr(GCHandle.Alloc(value));

        [TMethod(4)]
        public static IntPtr GetHandle(__na21253d601aa31a4612b438b Self, object value) => GetHandle(value);

        public static object GetData(ref IntPtr handle)
        {
            if (handle == IntPtr.Zero)
                return null;
            GCHandle h = GCHandle.FromIntPtr(handle);
            object value = h.Target;
            h.Free();
            handle = IntPtr.Zero;
            return value;
        }

        [TMethod(4)]
        public static object GetData(__na21253d601aa31a4612b438b Self, ref IntPtr handle) => GetData(ref handle);

        /// <summary>The metaclass, under the spellings its callers use.</summary>
        public partial class __nb8e81a11c35838f1b36a8d1c : __na21253d601aa31a4612b438b
        {
            public static readonly __nb8e81a11c35838f1b36a8d1c __nb235c1e93c71e7796b98d39c = new __nb8e81a11c35838f1b36a8d1c();
            public __nb8e81a11c35838f1b36a8d1c() { FInstanceTypeHandle = typeof(TMessageWrapper).TypeHandle; }
        }

        public partial class MetaClass : __nb8e81a11c35838f1b36a8d1c
        {
            public static readonly MetaClass Instance = new MetaClass();
        }

        public partial class gc : __nb8e81a11c35838f1b36a8d1c
        {
            public static readonly gc sl = new gc();
        }
    }
}
