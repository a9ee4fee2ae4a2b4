// The main program's model classes that 027's dialogs take and edit (the main program is not in the
// repository): each with the members the dialogs call and the plainest behaviour those calls show.
using System;
using System.Collections.Generic;

namespace Diamonds
{
	public enum TResultType { }
	public enum EResultType { rtNone, rtFEM }
	public enum EBoundaryType { btNone, btPaint }
	public enum STemperatureLoadsAllowed { tlaPositive, tlaNegative, tlaGradientY, tlaGradientZ }
	public partial class TFireStore { }
	public partial class TCustomFireCurve { }
	public partial class TFireCurve : TCustomFireCurve { }
	public partial class TFireInfo { }
	public partial interface IModelBar { }
	public partial class TFireSectionProperties { }
	public partial class TSectionSetsDatabase { }
	public partial class TSectionSet { }
	public partial class TSectionInfo { }
	public partial class TTrain { }
	public partial class TTrainElement { }
	public partial class TTrainTrack { }
	public partial class TTrainSet { }
	public partial class TSoilLayer { }
	public partial class TSoilLayersProfile { }
	public partial class TGeometrySupport { }
	public partial class TXYFunction { }
	public partial class TXYFunctionCollection { }
	public partial class TInteractionFormula { }
	public partial class TParametricConnection { }
	public partial class TTimeVariation { }
	public partial class TFireResult { }
	public partial interface IEvolutionForm { }
	public partial class TBoundaryDescription { }
	public partial class TSectionUtilityCaller { }
	public partial class TSectionUtilityRunner { }
	public partial class TCubicSpline { }
	public partial class TDrawingParameters { }
	public partial class TDerivedFireSection { }
	public partial class TResultConverter { }
	public partial class TSRSpectrum_ASCE { }
	public partial class TSRSpectrum_CIRSOC { }
	public partial class TSRSpectrum_CS { }
	public partial class TSRSpectrum_EC8 { }
	public partial class TSRSpectrum_NCH433 { }
	public partial class TSRSpectrum_NCSE02 { }
	public partial class TSRSpectrum_NPR9998 { }
	public partial class TSRSpectrum_NPR9998_2018 { }
	public partial class TSRSpectrum_SI413 { }
	public partial class TSRSpectrum_UserDefined { }
}
