/*
 * Gives TSupportTypeFrame its class data object. A single MetaTSupportTypeFrame, created on first
 * use of the class, records the frame's type handle and parent link and builds a frame for a given
 * owner.
 */
using System;
using FormDiaBD;
using Borland.Vcl;
using Functions_DiaBD;
using Functions_TaalBox;
using Functions_GUI;
using BaseGraphics;
using Functions_Math;
using DiaUtils;
using static Borland.Vcl.Units.WinUtils;
using GUIDeclarations;
using System.ComponentModel;

using System.Runtime.InteropServices;

namespace Frm_SupportTypes
{
	/// <summary>
	/// Summary description for TSupportTypeFrame.
	/// </summary>
    [Borland.Delphi.TUnitName("Frm_SupportTypes")]
    public partial class TSupportTypeFrame : Borland.Vcl.TFrame
    {
        #region VCL class implementation
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTSupportTypeFrame : Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6
        {
            public static MetaTSupportTypeFrame Instance;

            public MetaTSupportTypeFrame()
            {
                FInstanceTypeHandle = typeof(TSupportTypeFrame).TypeHandle;
                FClassParent = Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6.__nb235c1e93c71e7796b98d39c;
            }
            static MetaTSupportTypeFrame()
            {
                // Setting Instance before RunClassConstructor means that static initialisation in
                // TSupportTypeFrame which reads this Instance sees it set rather than null.
                Instance = new TSupportTypeFrame.MetaTSupportTypeFrame();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSupportTypeFrame).TypeHandle);
            }
            /// <summary>
            /// Overrides the base builder; the result is a new TSupportTypeFrame typed as object,
            /// built with AOwner as given.
            /// </summary>
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                object result = new TSupportTypeFrame(AOwner);
                return result;
            }
        }
        #endregion VCL class implementation
    }
}
