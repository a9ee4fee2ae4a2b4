/*
 * Supplies class data for the internal TPopupListEx, a TPopupList subclass. It has one shared
 * MetaTPopupListEx with its type handle and parent link, and a builder that takes no arguments.
 */
using System;
using Borland.Vcl;
using static Borland.Vcl.Units.WinUtils;

using System.Runtime.InteropServices;

namespace PopupListEx
{
	/// <summary>
	/// Summary description for TPopupListEx.
	/// </summary>
    internal partial class TPopupListEx : Borland.Vcl.TPopupList
    {
        #region VCL class implementation
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTPopupListEx : Borland.Vcl.TPopupList.__n22f2949ce131e9932b1e4102
        {
            public static MetaTPopupListEx Instance;

            public MetaTPopupListEx()
            {
                FInstanceTypeHandle = typeof(TPopupListEx).TypeHandle;
                FClassParent = Borland.Vcl.TPopupList.__n22f2949ce131e9932b1e4102.__nb235c1e93c71e7796b98d39c;
            }
            static MetaTPopupListEx()
            {
                Instance = new TPopupListEx.MetaTPopupListEx();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPopupListEx).TypeHandle);
            }
            /// <summary>
            /// Declared virtual with no parameters, not as an override. It calls the parameterless
            /// TPopupListEx constructor and returns the list as object. The meta class is public
            /// even though TPopupListEx is internal.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                object result = new TPopupListEx();
                return result;
            }
        }
        #endregion VCL class implementation
    }
}
