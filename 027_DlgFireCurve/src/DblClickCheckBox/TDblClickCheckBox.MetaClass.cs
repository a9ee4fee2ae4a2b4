/*
 * Supplies the class data object for TDblClickCheckBox, a TCheckBox subclass. One shared
 * MetaTDblClickCheckBox is built by its static constructor. It records the check box type handle
 * and a link to its parent's class data, and it builds new check boxes for a given owner.
 */
using System;
using The_Class;
using BaseGraphics;
using static Borland.Vcl.Units.WinUtils;
using Functions_GUI;
using Frm_DBParameters;
using Borland.Vcl;
using DiaUtils;
using Functions_TaalBox;
using Functions_NumUtils;
using SettingsClass;
using SharedBaseTypes;
using System.ComponentModel;

using System.Runtime.InteropServices;

namespace DblClickCheckBox
{
	/// <summary>
	/// Summary description for TDblClickCheckBox.
	/// </summary>
    [Borland.Delphi.TUnitName("DblClickCheckBox")]
    public partial class TDblClickCheckBox : Borland.Vcl.TCheckBox
    {
        #region VCL class implementation
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class MetaTDblClickCheckBox : Borland.Vcl.TCheckBox.__n0f88f974a697c0c66d749be4
        {
            public static MetaTDblClickCheckBox Instance;

            public MetaTDblClickCheckBox()
            {
                FInstanceTypeHandle = typeof(TDblClickCheckBox).TypeHandle;
                FClassParent = Borland.Vcl.TCheckBox.__n0f88f974a697c0c66d749be4.__nb235c1e93c71e7796b98d39c;
            }
            static MetaTDblClickCheckBox()
            {
                // Instance is assigned before the outer class's static constructor is forced to
                // run. Any static setup in TDblClickCheckBox that reads Instance therefore already
                // finds it set.
                Instance = new TDblClickCheckBox.MetaTDblClickCheckBox();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDblClickCheckBox).TypeHandle);
            }
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                object result = new TDblClickCheckBox(AOwner);
                return result;
            }
        }
        #endregion VCL class implementation
    }
}
