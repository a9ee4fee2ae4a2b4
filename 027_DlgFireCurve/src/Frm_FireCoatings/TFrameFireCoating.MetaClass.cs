/*
 * Provides class data for TFrameFireCoating frames. One shared MetaTFrameFireCoating records the
 * type handle and parent link. Its builder makes a frame from an owner and a list of selected fire
 * infos, handing the frame its own copy of that list.
 */
using System;
using The_Class;
using Functions_GUI;
using static Borland.Vcl.Units.WinUtils;
using Borland.Vcl;
using System.ComponentModel;

using System.Runtime.InteropServices;

namespace Frm_FireCoatings
{
	/// <summary>
	/// Summary description for TFrameFireCoating.
	/// </summary>
    [Borland.Delphi.TUnitName("Frm_FireCoatings")]
    public partial class TFrameFireCoating : Borland.Vcl.TFrame
    {
        #region VCL class implementation
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class MetaTFrameFireCoating : Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6
        {
            public static MetaTFrameFireCoating Instance;

            public MetaTFrameFireCoating()
            {
                FInstanceTypeHandle = typeof(TFrameFireCoating).TypeHandle;
                FClassParent = Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6.__nb235c1e93c71e7796b98d39c;
            }
            static MetaTFrameFireCoating()
            {
                Instance = new TFrameFireCoating.MetaTFrameFireCoating();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFrameFireCoating).TypeHandle);
            }
            /// <summary>
            /// With params, a call that lists no fire infos passes an empty array, not null. Null
            /// only arrives when a caller passes it explicitly, and then it stays null. Clone gives
            /// a new array holding the same elements.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(System.ComponentModel.Component Owner,params Diamonds.TFireInfo[] SelectedFireInfos)
            {
                // clone SelectedFireInfos
                if (SelectedFireInfos != null) SelectedFireInfos = (Diamonds.TFireInfo[])SelectedFireInfos.Clone();
                object result = new TFrameFireCoating(Owner, SelectedFireInfos);
                return result;
            }
        }
        #endregion VCL class implementation
    }
}
