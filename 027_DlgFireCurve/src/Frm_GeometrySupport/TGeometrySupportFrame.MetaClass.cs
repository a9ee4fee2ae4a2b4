/*
 * Defines the class data for TGeometrySupportFrame. One MetaTGeometrySupportFrame, held in
 * Instance, records the frame's type handle and parent link and makes new frames for an owner.
 */
using System;
using FormDiaBD;
using Borland.Vcl;
using Functions_TaalBox;
using Functions_GUI;
using BaseGraphics;
using static Borland.Vcl.Units.WinUtils;
using DiaUtils;
using GUIDeclarations;
using System.ComponentModel;

using System.Runtime.InteropServices;

namespace Frm_GeometrySupport
{
	/// <summary>
	/// Summary description for TGeometrySupportFrame.
	/// </summary>
    [Borland.Delphi.TUnitName("Frm_GeometrySupport")]
    public partial class TGeometrySupportFrame : Borland.Vcl.TFrame
    {
        #region VCL class implementation
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class MetaTGeometrySupportFrame : Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6
        {
            public static MetaTGeometrySupportFrame Instance;

            public MetaTGeometrySupportFrame()
            {
                // Stores the runtime handle of the frame type this class data builds. typeof does
                // not run the frame's static constructor; RunClassConstructor in the static
                // constructor below does that.
                FInstanceTypeHandle = typeof(TGeometrySupportFrame).TypeHandle;
                FClassParent = Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6.__nb235c1e93c71e7796b98d39c;
            }
            static MetaTGeometrySupportFrame()
            {
                Instance = new TGeometrySupportFrame.MetaTGeometrySupportFrame();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TGeometrySupportFrame).TypeHandle);
            }
            /// <summary>
            /// An override, so building through the base frame class data yields a
            /// TGeometrySupportFrame.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component Owner)
            {
                object result = new TGeometrySupportFrame(Owner);
                return result;
            }
        }
        #endregion VCL class implementation
    }
}
