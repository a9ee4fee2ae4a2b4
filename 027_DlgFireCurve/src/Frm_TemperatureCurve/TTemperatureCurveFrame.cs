/*
 * Holds class data for TTemperatureCurveFrame. One shared MetaTTemperatureCurveFrame stores the
 * frame's type handle and parent class data. It builds a new frame for a given owner when asked
 * through this meta class or through the base frame class data.
 */
using System;
using The_Class;
using Functions_GUI;
using BaseGraphics;
using static Borland.Vcl.Units.WinUtils;
using Borland.Vcl;
using Functions_DiaBD;
using System.ComponentModel;

using System.Runtime.InteropServices;

namespace Frm_TemperatureCurve
{
	/// <summary>
	/// Summary description for TTemperatureCurveFrame.
	/// </summary>
    [Borland.Delphi.TUnitName("Frm_TemperatureCurve")]
    public partial class TTemperatureCurveFrame : Borland.Vcl.TFrame
    {
        #region VCL class implementation
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class MetaTTemperatureCurveFrame : Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6
        {
            public static MetaTTemperatureCurveFrame Instance;

            public MetaTTemperatureCurveFrame()
            {
                FInstanceTypeHandle = typeof(TTemperatureCurveFrame).TypeHandle;
                // Links to a static member of the frame meta class this one derives from; reading
                // it may run that class's static constructor first.
                FClassParent = Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6.__nb235c1e93c71e7796b98d39c;
            }
            static MetaTTemperatureCurveFrame()
            {
                // The instance constructor runs here, inside the static constructor, so Instance
                // is ready before the frame type is initialised.
                Instance = new TTemperatureCurveFrame.MetaTTemperatureCurveFrame();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTemperatureCurveFrame).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                object result = new TTemperatureCurveFrame(AOwner);
                return result;
            }
        }
        #endregion VCL class implementation
    }
}
