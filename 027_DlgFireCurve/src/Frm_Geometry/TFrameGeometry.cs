/*
 * Sets up the class data for TFrameGeometry. The single MetaTFrameGeometry is built in its static
 * constructor and stores the frame's type handle and the link to its parent frame class data. The
 * static constructor then forces the frame type's own static constructor to run.
 */
using System;
using FormDiaBD;
using Borland.Vcl;
using Functions_TaalBox;
using Functions_GUI;
using BaseGraphics;
using The_Class;
using Functions_DiaBD;
using static Borland.Vcl.Units.WinUtils;
using DiaUtils;
using DiaType;
using GUIDeclarations;
using System.ComponentModel;

using System.Runtime.InteropServices;

namespace Frm_Geometry
{
	/// <summary>
	/// Summary description for TFrameGeometry.
	/// </summary>
    [Borland.Delphi.TUnitName("Frm_Geometry")]
    public partial class TFrameGeometry : Borland.Vcl.TFrame
    {
        #region VCL class implementation
        /// <summary>
        /// Holds the class data for TFrameGeometry. Its create method overrides the inherited one
        /// and takes only the owner.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class MetaTFrameGeometry : Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6
        {
            /// <summary>
            /// Written only by the static constructor. The runtime runs that constructor before the
            /// field is read, so reads from other code find the shared instance.
            /// </summary>
            public static MetaTFrameGeometry Instance;

            public MetaTFrameGeometry()
            {
                FInstanceTypeHandle = typeof(TFrameGeometry).TypeHandle;
                FClassParent = Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6.__nb235c1e93c71e7796b98d39c;
            }
            static MetaTFrameGeometry()
            {
                Instance = new TFrameGeometry.MetaTFrameGeometry();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFrameGeometry).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component Owner)
            {
                // Owner goes to the frame constructor unchanged, and the new frame is returned
                // typed as object.
                object result = new TFrameGeometry(Owner);
                return result;
            }
        }
        #endregion VCL class implementation
    }
}
