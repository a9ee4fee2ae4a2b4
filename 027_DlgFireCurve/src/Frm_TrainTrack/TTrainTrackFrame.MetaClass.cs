/*
 * Defines the TTrainTrackFrame class data. A shared MetaTTrainTrackFrame records the frame's type
 * handle and a parent link, and makes new track frames for an owner.
 */
using System;
using FormDiaBD;
using Borland.Vcl;
using Functions_TaalBox;
using Functions_GUI;
using BaseGraphics;
using Functions_DiaBD;
using The_Class;
using static Borland.Vcl.Units.WinUtils;
using GeneralTypes;
using DiaUtils;
using SharedBaseTypes;
using GUIDeclarations;
using System.ComponentModel;

using System.Runtime.InteropServices;

namespace Frm_TrainTrack
{
	/// <summary>
	/// Summary description for TTrainTrackFrame.
	/// </summary>
    [Borland.Delphi.TUnitName("Frm_TrainTrack")]
    public partial class TTrainTrackFrame : Borland.Vcl.TFrame
    {
        #region VCL class implementation
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class MetaTTrainTrackFrame : Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6
        {
            /// <summary>
            /// Assigned only in the static constructor below.
            /// </summary>
            public static MetaTTrainTrackFrame Instance;

            public MetaTTrainTrackFrame()
            {
                FInstanceTypeHandle = typeof(TTrainTrackFrame).TypeHandle;
                FClassParent = Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6.__nb235c1e93c71e7796b98d39c;
            }
            static MetaTTrainTrackFrame()
            {
                Instance = new TTrainTrackFrame.MetaTTrainTrackFrame();
                // Forces TTrainTrackFrame's static constructor to run now if it has not yet run,
                // after Instance is assigned.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTrainTrackFrame).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                // Override of the base frame builder: returns a new TTrainTrackFrame built with
                // AOwner, typed as object for the caller to cast.
                object result = new TTrainTrackFrame(AOwner);
                return result;
            }
        }
        #endregion VCL class implementation
    }
}
