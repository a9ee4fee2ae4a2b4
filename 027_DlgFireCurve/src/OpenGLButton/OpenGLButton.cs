/*
 * Sets up class data for two panel types, TOpenGLSurface and TOpenGLButton. Each gets its own meta
 * class with one shared instance made in a static constructor. That constructor records the type
 * handle, links to the base panel class data, and then forces the panel type's static constructor
 * to run. Both builders override the base panel builder and create the panel for a given owner.
 */
using System;
using System.ComponentModel;

using System.Runtime.InteropServices;

namespace OpenGLButton
{
	/// <summary>
	/// Summary description for TOpenGLSurface.
	/// </summary>
    [Borland.Delphi.TUnitName("OpenGLButton")]
    public partial class TOpenGLSurface : Borland.Vcl.TPanel
    {
        #region VCL class implementation
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTOpenGLSurface : Borland.Vcl.TPanel.__n861fcff202ffccfb11eab08b
        {
            /// <summary>
            /// Each of the two meta classes has its own Instance; they are independent and are set
            /// up when their own class is first used.
            /// </summary>
            public static MetaTOpenGLSurface Instance;

            public MetaTOpenGLSurface()
            {
                FInstanceTypeHandle = typeof(TOpenGLSurface).TypeHandle;
                FClassParent = Borland.Vcl.TPanel.__n861fcff202ffccfb11eab08b.__nb235c1e93c71e7796b98d39c;
            }
            static MetaTOpenGLSurface()
            {
                Instance = new TOpenGLSurface.MetaTOpenGLSurface();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOpenGLSurface).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                object result = new TOpenGLSurface(AOwner);
                return result;
            }
        }
        #endregion VCL class implementation
    }

	/// <summary>
	/// Summary description for TOpenGLButton.
	/// </summary>
    [Borland.Delphi.TUnitName("OpenGLButton")]
    public partial class TOpenGLButton : Borland.Vcl.TPanel
    {
        #region VCL class implementation
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTOpenGLButton : Borland.Vcl.TPanel.__n861fcff202ffccfb11eab08b
        {
            public static MetaTOpenGLButton Instance;

            public MetaTOpenGLButton()
            {
                FInstanceTypeHandle = typeof(TOpenGLButton).TypeHandle;
                // Same parent link as the surface's class data: both panels point at the same base
                // panel class data member.
                FClassParent = Borland.Vcl.TPanel.__n861fcff202ffccfb11eab08b.__nb235c1e93c71e7796b98d39c;
            }
            static MetaTOpenGLButton()
            {
                Instance = new TOpenGLButton.MetaTOpenGLButton();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOpenGLButton).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                // A call through the base panel class data lands here only when made on
                // MetaTOpenGLButton.Instance; the surface's instance builds a TOpenGLSurface
                // instead.
                object result = new TOpenGLButton(AOwner);
                return result;
            }
        }
        #endregion VCL class implementation
    }
}
