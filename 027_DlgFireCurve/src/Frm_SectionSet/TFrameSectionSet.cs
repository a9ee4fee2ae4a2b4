/*
 * Provides class data for TFrameSectionSet. The shared MetaTFrameSectionSet holds the frame's type
 * handle and parent link. Its builder makes a frame from an owner, a section set, a section info
 * and a default material ID.
 */
using System;
using Functions_GUI;
using Functions_SectionTools;
using Borland.Vcl;
using static Borland.Vcl.Units.WinUtils;
using DiaUtils;
using Functions_TaalBox;
using System.ComponentModel;

using System.Runtime.InteropServices;

namespace Frm_SectionSet
{
	/// <summary>
	/// Summary description for TFrameSectionSet.
	/// </summary>
    [Borland.Delphi.TUnitName("Frm_SectionSet")]
    public partial class TFrameSectionSet : Borland.Vcl.TFrame
    {
        #region VCL class implementation
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTFrameSectionSet : Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6
        {
            public static MetaTFrameSectionSet Instance;

            public MetaTFrameSectionSet()
            {
                FInstanceTypeHandle = typeof(TFrameSectionSet).TypeHandle;
                FClassParent = Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6.__nb235c1e93c71e7796b98d39c;
            }
            static MetaTFrameSectionSet()
            {
                Instance = new TFrameSectionSet.MetaTFrameSectionSet();
                // Reached only after Instance is set, so the frame type's static setup sees this
                // class data.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFrameSectionSet).TypeHandle);
            }
            /// <summary>
            /// A new virtual overload rather than an override, so it is called through
            /// MetaTFrameSectionSet or a derived meta class. All four arguments go to the frame
            /// constructor unchanged.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(System.ComponentModel.Component Owner, Diamonds.TSectionSet SectionSet,Diamonds.TSectionInfo info,Guid defaultMaterialID)
            {
                object result = new TFrameSectionSet(Owner, SectionSet, info, defaultMaterialID);
                return result;
            }
        }
        #endregion VCL class implementation
    }
}
