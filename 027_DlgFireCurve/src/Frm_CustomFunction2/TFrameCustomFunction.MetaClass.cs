/*
 * Gives the TFrameCustomFunction frame a class data object: one MetaTFrameCustomFunction kept in
 * Instance. It holds the frame's type handle and parent link, and its single builder makes a frame
 * for a given owner.
 */
using System;
using System.ComponentModel;

using System.Runtime.InteropServices;

namespace Frm_CustomFunction2
{
	/// <summary>
	/// Summary description for TFrameCustomFunction.
	/// </summary>
    [Borland.Delphi.TUnitName("Frm_CustomFunction2")]
    public partial class TFrameCustomFunction : Borland.Vcl.TFrame
    {
        #region VCL class implementation
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class MetaTFrameCustomFunction : Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6
        {
            public static MetaTFrameCustomFunction Instance;

            public MetaTFrameCustomFunction()
            {
                FInstanceTypeHandle = typeof(TFrameCustomFunction).TypeHandle;
                FClassParent = Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6.__nb235c1e93c71e7796b98d39c;
            }
            static MetaTFrameCustomFunction()
            {
                Instance = new TFrameCustomFunction.MetaTFrameCustomFunction();
                // Reached only after Instance is set.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFrameCustomFunction).TypeHandle);
            }
            /// <summary>
            /// Overrides the base builder, so code that creates frames through the base frame class
            /// data gets a TFrameCustomFunction. AOwner is forwarded without checks, null included.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                object result = new TFrameCustomFunction(AOwner);
                return result;
            }
        }
        #endregion VCL class implementation
    }
}
