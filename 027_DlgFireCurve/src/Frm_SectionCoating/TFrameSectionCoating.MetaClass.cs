/*
 * Supplies class data for TFrameSectionCoating: one MetaTFrameSectionCoating in Instance, with the
 * frame's type handle and parent link. Its builder takes an owner, an image list and a list of
 * boundary descriptions. The boundary list is copied before the frame sees it, while the image
 * list is passed as is.
 */
using System;
using Functions_GUI;
using Borland.Vcl;
using static Borland.Vcl.Units.WinUtils;
using System.ComponentModel;

using System.Runtime.InteropServices;

namespace Frm_SectionCoating
{
	/// <summary>
	/// Summary description for TFrameSectionCoating.
	/// </summary>
    [Borland.Delphi.TUnitName("Frm_SectionCoating")]
    public partial class TFrameSectionCoating : Borland.Vcl.TFrame
    {
        #region VCL class implementation
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class MetaTFrameSectionCoating : Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6
        {
            public static MetaTFrameSectionCoating Instance;

            public MetaTFrameSectionCoating()
            {
                FInstanceTypeHandle = typeof(TFrameSectionCoating).TypeHandle;
                FClassParent = Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6.__nb235c1e93c71e7796b98d39c;
            }
            static MetaTFrameSectionCoating()
            {
                Instance = new TFrameSectionCoating.MetaTFrameSectionCoating();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFrameSectionCoating).TypeHandle);
            }
            public virtual object __n44d8890f883820620ec58307(System.ComponentModel.Component Owner, Borland.Vcl.TImageList IconsToLoad,params Diamonds.TBoundaryDescription[] BoundaryTypeMapping)
            {
                // clone BoundaryTypeMapping
                if (BoundaryTypeMapping != null) BoundaryTypeMapping = (Diamonds.TBoundaryDescription[])BoundaryTypeMapping.Clone();
                // Given four boundary descriptions, the frame receives a fresh four-element array
                // with the same elements. A caller that later overwrites one of its own slots
                // leaves the frame's array unchanged.
                object result = new TFrameSectionCoating(Owner, IconsToLoad, BoundaryTypeMapping);
                return result;
            }
        }
        #endregion VCL class implementation
    }
}
