/*
 * Produces the class data for TFrameLoads: a shared MetaTFrameLoads, made in the static
 * constructor, that holds the frame's type handle and its parent frame class data link. Static
 * setup runs in a set order: Instance first, then the frame type's static constructor.
 */
using System;
using BaseGraphics;
using Functions_GUI;
using Functions_TaalBox;
using GeneralTypes;
using Borland.Vcl;
using static Borland.Vcl.Units.WinUtils;
using DiaUtils;
using Functions_DiaBD;
using Dlg_TrainLibrary;
using Dlg_TrainDefinition;
using System.ComponentModel;

using System.Runtime.InteropServices;

namespace Frm_Loads
{
	/// <summary>
	/// Summary description for TFrameLoads.
	/// </summary>
    [Borland.Delphi.TUnitName("Frm_Loads")]
    public partial class TFrameLoads : Borland.Vcl.TFrame
    {
        #region VCL class implementation
        /// <summary>
        /// Holds the class data for TFrameLoads. Its create method overrides the inherited one.
        /// </summary>
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTFrameLoads : Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6
        {
            public static MetaTFrameLoads Instance;

            public MetaTFrameLoads()
            {
                FInstanceTypeHandle = typeof(TFrameLoads).TypeHandle;
                FClassParent = Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6.__nb235c1e93c71e7796b98d39c;
            }
            static MetaTFrameLoads()
            {
                Instance = new TFrameLoads.MetaTFrameLoads();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFrameLoads).TypeHandle);
            }
            /// <summary>
            /// Returns a new TFrameLoads for Owner as object, and the cast back to TFrameLoads is
            /// left to the caller. Owner is not checked, so a null owner goes straight to the frame
            /// constructor.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component Owner)
            {
                object result = new TFrameLoads(Owner);
                return result;
            }
        }
        #endregion VCL class implementation
    }
}
