/*
 * Defines a byte-sized flags set whose six members each take one distinct bit, so values combine
 * with bitwise OR, for example sConstant | sCustom gives 5.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using GalreTia.UBSM;
using ViewModelCommon;

namespace FenbeBex.ViewModel
{
    [Serializable]
    [TUnitName("FenbeBex.ViewModel.LocalSectionSelection")]
    [Flags]
    [TSetElementType(typeof(EOverviewStatus))]
    public enum SOverviewStatus : byte
    {
        sConstant = 1,
        sVariable = 2,
        sCustom = 4,
        sUserDefined = 8,
        sCalculated = 16,
        sInvalidSectionType = 32
    }


}
