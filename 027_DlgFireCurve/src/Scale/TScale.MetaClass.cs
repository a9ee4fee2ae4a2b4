/*
 * Defines class data for the TScale frame. The single MetaTScale, created by its static
 * constructor, holds the frame's type handle and parent link and builds a TScale for a given
 * owner.
 */
using System;
using System.ComponentModel;
using Borland.Delphi.System;
using Borland.Vcl;
using GUIDeclarations;

namespace Scale
{
    /// <summary>
    /// Summary description for TScale.
    /// </summary>
    [Borland.Delphi.TUnitName("Scale")]
    public partial class TScale : Borland.Vcl.TFrame
    {
        #region VCL class implementation
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTScale : Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6
        {
            public static MetaTScale Instance;

            public MetaTScale()
            {
                FInstanceTypeHandle = typeof(TScale).TypeHandle;
                FClassParent = Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6.__nb235c1e93c71e7796b98d39c;
            }
            static MetaTScale()
            {
                Instance = new TScale.MetaTScale();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TScale).TypeHandle);
            }
            /// <summary>
            /// Overrides the base frame builder, so creating through the base frame class data with
            /// this Instance gives a TScale; AOwner passes through unchanged.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                object result = new TScale(AOwner);
                return result;
            }
        }
        #endregion VCL class implementation
    }
}
