/*
 * Defines the element kinds as an ordinal enum and as a byte flags set, plus a delegate mapping an
 * object to an IItem.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using GalreTia.Gateway.Client;
using GalreTia.UBSM;

namespace ViewModelCommon
{
    [TUnitName("ViewModelCommon")]
    public enum EUBSMElements : byte
    {
        eMaterial, eParametricsection, eCustomsection, eVariablesection, eSectionSet
    }
    [Serializable]
    [TUnitName("ViewModelCommon")]
    [Flags]
    [TSetElementType(typeof(EUBSMElements))]
    public enum SUBSMElements : byte
    {
        /// <summary>
        /// Each bit is 1 shifted by the kind's ordinal, so eSectionSet (4) is 16.
        /// </summary>
        eMaterial = 1 << 0,
        eParametricsection = 1 << 1,
        eCustomsection = 1 << 2,
        eVariablesection = 1 << 3,
        eSectionSet = 1 << 4
    }
    [TUnitName("ViewModelCommon")]
    public delegate IItem TDelegateGetOverviewItem(object value);
}
