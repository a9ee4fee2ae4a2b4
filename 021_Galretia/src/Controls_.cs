#pragma warning disable 1591, 1573, 1574, 1570

namespace GalreTia {
	using System;
	using Borland.Delphi;
	using Borland.Delphi.System;
	using Borland.Vcl;
	using System.Runtime.InteropServices;
	
	
	/// <summary>
	/// The WGL delegates use int for device-context, rendering-context and pbuffer handles, and use
	/// arrays for values the native call writes back. A caller passes an array long enough for the
	/// results rather than a single variable.
	/// </summary>
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate bool TwglGetPixelFormatAttribivARB(int hdc, int iPixelFormat, int iLayerPlane, uint nAttributes, int[] piAttributes, int[] piValues);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate bool TwglGetPixelFormatAttribivEXT(int hdc, int iPixelFormat, int iLayerPlane, uint nAttributes, int[] piAttributes, int[] piValues);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate nint TwglGetProcAddress(string ProcName);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate int TwglGetSwapIntervalEXT();
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate bool TwglGetSyncValuesOML(int hdc, long[] ust, long[] msc, long[] sbc);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate bool TwglIsEnabledFrameLockI3D(ref bool pFlag);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate bool TwglIsEnabledGenlockI3D(int hDC, ref bool pFlag);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate ByteBool TwglLoadDisplayColorTableEXT(ushort[] table, uint length);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate bool TwglMakeContextCurrentARB(int hDrawDC, int hReadDC, int hglrc);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate bool TwglMakeContextCurrentEXT(int hDrawDC, int hReadDC, int hglrc);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate LongBool TwglMakeCurrent(int DC, int p2);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate bool TwglQueryFrameLockMasterI3D(ref bool pFlag);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate bool TwglQueryFrameTrackingI3D(uint[] pFrameCount, uint[] pMissedFrames, float[] pLastMissedUsage);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate bool TwglQueryGenlockMaxSourceDelayI3D(int hDC, uint[] uMaxLineDelay, uint[] uMaxPixelDelay);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate bool TwglQueryPbufferARB(int hPbuffer, int iAttribute, int[] piValue);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate bool TwglQueryPbufferEXT(int hPbuffer, int iAttribute, int[] piValue);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate LongBool TwglRealizeLayerPalette(int p1, int p2, LongBool p3);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate bool TwglReleaseImageBufferEventsI3D(int hDC, nint pAddress, uint count);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate int TwglReleasePbufferDCARB(int hPbuffer, int hDC);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate int TwglReleasePbufferDCEXT(int hPbuffer, int hDC);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate bool TwglReleaseTexImageARB(int hPbuffer, int iBuffer);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate bool TwglRestoreBufferRegionARB(int hRegion, int x, int y, int width, int height, int xSrc, int ySrc);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate bool TwglSaveBufferRegionARB(int hRegion, int x, int y, int width, int height);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate bool TwglSetDigitalVideoParametersI3D(int hDC, int iAttribute, int[] piValue);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate bool TwglSetGammaTableI3D(int hDC, int iEntries, ushort[] puRed, ushort[] puGreen, ushort[] puBlue);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate bool TwglSetGammaTableParametersI3D(int hDC, int iAttribute, int[] piValue);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate int TwglSetLayerPaletteEntries(int p1, int p2, int p3, int p4, ref object pcr);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate bool TwglSetPbufferAttribARB(int hPbuffer, int[] piAttribList);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate LongBool TwglShareLists(int p1, int p2);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate long TwglSwapBuffersMscOML(int hdc, long target_msc, long divisor, long remainder);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate bool TwglSwapIntervalEXT(int interval);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate LongBool TwglSwapLayerBuffers(int p1, uint p2);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate long TwglSwapLayerBuffersMscOML(int hdc, int fuPlanes, long target_msc, long divisor, long remainder);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate uint TwglSwapMultipleBuffers(uint p1, ref _WGLSWAP p2);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate LongBool TwglUseFontBitmaps(int DC, uint p2, uint p3, uint p4);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate LongBool TwglUseFontBitmapsA(int DC, uint p2, uint p3, uint p4);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate LongBool TwglUseFontBitmapsW(int DC, uint p2, uint p3, uint p4);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate LongBool TwglUseFontOutlines(int p1, uint p2, uint p3, uint p4, float p5, float p6, int p7, TGlyphMetricsFloat p8);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate LongBool TwglUseFontOutlinesA(int p1, uint p2, uint p3, uint p4, float p5, float p6, int p7, TGlyphMetricsFloat p8);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate LongBool TwglUseFontOutlinesW(int p1, uint p2, uint p3, uint p4, float p5, float p6, int p7, TGlyphMetricsFloat p8);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate bool TwglWaitForMscOML(int hdc, long target_msc, long divisor, long remainder, long[] ust, long[] msc, long[] sbc);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.dglOpenGL")]
	public delegate bool TwglWaitForSbcOML(int hdc, long target_sbc, long[] ust, long[] msc, long[] sbc);
}

namespace GalreTia.Material {
	using System;
	using Borland.Delphi;
	using Borland.Delphi.System;
	using Borland.Vcl;
	using System.Runtime.InteropServices;
	
	
	/// <summary>
	/// Both delegates turn a number into a string. TUnitsDel takes a bool flag as its second
	/// argument and TUserUnitsDel takes a double, so the two cannot be used in place of each other.
	/// </summary>
	[Borland.Delphi.TUnitNameAttribute("GalreTia.Material.Report")]
	public delegate string TUnitsDel(int i, bool b);
	[Borland.Delphi.TUnitNameAttribute("GalreTia.Material.Report")]
	public delegate string TUserUnitsDel(int i, double d);
}

namespace Galretia {
	using GalreTia.Gateway.Client.Services;
	using Rectangle = System.Drawing.RectangleF;
	using System;
	using System.Drawing;
	using GalreTia.UBSM.General;
	using System.Runtime.InteropServices;
	using System.Collections;
	using System.ComponentModel;
	using Borland.Delphi;
	using Borland.Delphi.System;
	using Borland.Vcl;
	
	
	/// <summary>
	/// Height comes before width. Both are int, so a caller passing width first compiles without
	/// error and draws with the sizes swapped. The result is a TStream, not a bitmap object.
	/// </summary>
	[Borland.Delphi.TUnitNameAttribute("Galretia.Section")]
	public delegate TStream DSectionPainter(TSection value, int H, int W, TColor BackGroundColor, double GlobalScale, Standards standard, Guid materialID, bool NormControl);
	/// <summary>
	/// The ordinals run from 0 for lPreProgram to 5 for lSearch, so comparing two levels
	/// numerically follows the declared order.
	/// </summary>
	[Borland.Delphi.TUnitNameAttribute("Galretia.DefinitionType")]
	public enum EFilterLevels : byte {
		
		lPreProgram = 0,
		lProgram = 1,
		lDatabase = 2,
		lPreSelection = 3,
		lSelection = 4,
		lSearch = 5,
	}
	
	/// <summary>
	/// Each value is the Unicode code point of the lowercase Greek letter named. For example,
	/// casting glAlpha (945, hex 3B1) to char yields α, so a member converts straight to
	/// displayable text.
	/// </summary>
	[Borland.Delphi.TUnitNameAttribute("Galretia.GeneralTools")]
	public enum EGreekLetters : ushort {
		
		glAlpha = 945,
		glBeta = 946,
		glGamma = 947,
		glDelta = 948,
		glEpsilon = 949,
		glZeta = 950,
		glEta = 951,
		glTheta = 952,
		glIota = 953,
		glKappa = 954,
		glLambda = 955,
		glMu = 956,
		glNu = 957,
		glXi = 958,
		glOmicron = 959,
		glPi = 960,
		glRho = 961,
		/// <summary>
		/// glFSigma is 962, the final-form sigma ς. It sits between rho and sigma because the
		/// values follow Unicode order, not the alphabet's 24 letters.
		/// </summary>
		glFSigma = 962,
		glSigma = 963,
		glTau = 964,
		glUpsilon = 965,
		glPhi = 966,
		glChi = 967,
		glPsi = 968,
		glOmega = 969,
	}
	
	[Borland.Delphi.TUnitNameAttribute("Galretia.DefinitionType")]
	public enum ELTBSupport : byte {
		
		ltbFree = 0,
		ltbFixed = 1,
	}
	
	[Borland.Delphi.TUnitNameAttribute("Galretia.DefinitionType")]
	public enum ELockType : byte {
		
		/// <summary>
		/// The members have explicit values 0 to 4. Adding a state means appending a new value, not
		/// inserting one between existing members.
		/// </summary>
		ltInvisible = 0,
		ltClosed = 1,
		ltOpen = 2,
		ltObjectNotUnused = 3,
		ltLockInvisibleObjectDisabled = 4,
	}
	
	/// <summary>
	/// The values 0 to 4 give the upper, lower, left and right faces and then the transverse
	/// reinforcement, so code indexing by this enum needs five slots.
	/// </summary>
	[Borland.Delphi.TUnitNameAttribute("Galretia.Section")]
	public enum EReinforcement : byte {
		
		reinfUpper = 0,
		reinfLower = 1,
		reinfLeft = 2,
		reinfRight = 3,
		reinfTrans = 4,
	}
	
	[Borland.Delphi.TUnitNameAttribute("Galretia.Section")]
	public enum ESectionCalculationOption : byte {
		
		/// <summary>
		/// Three calculation options, numbered 0 to 2, with All as the default zero value.
		/// </summary>
		All = 0,
		OnlyArea = 1,
		AllExceptLambdaUV = 2,
	}
	
	[Borland.Delphi.TUnitNameAttribute("Galretia.Section")]
	public enum ESectionType : byte {
		
		None = 0,
		Custom = 1,
		SolidRectangular = 2,
		T = 3,
		SymmetricI = 4,
		UnequalI = 5,
		L = 6,
		SolidZ = 7,
		Channel = 8,
		RectangularHollow = 9,
		SolidCircular = 10,
		CircularHollow = 11,
		TriangularHollow = 12,
		RoundedRectangularHollow = 13,
		S = 14,
		Sigma = 15,
		AsymmetricI = 16,
		LippedZ = 17,
		C = 18,
		SolidSymmetricQuadrilateral = 19,
		SlopedT = 20,
		OctagonalHollow = 21,
		CSL1 = 22,
		CSL2 = 23,
		CSL3 = 24,
		CSL4 = 25,
		CSL5 = 26,
		CSL6 = 27,
		OSL1 = 28,
		OSL2 = 29,
		OSL3 = 30,
		OSL4 = 31,
		OSL5 = 32,
		OSL6 = 33,
		LippedC = 34,
		DoubleLippedC = 35,
		U = 36,
		LippedSigma = 37,
		Delta = 38,
		Rail = 39,
		NotSupported = 40,
		// The kinds that 027's fire-coating frames name and no member above stands for, appended
		// with numbers of their own so that the stored values above stay.
		stGShape = 41, stSquareTube, stAngles2, stWShape, stZShape, stUSlotted, stISlottedSteelJoist, stUEASlotted, stOther,
		/// <summary>
		/// These members have no explicit value, so each takes the previous value plus one.
		/// stSquareTube is 42, stOther is 49, Plate is 50 and FlangePlate_C is 57. Inserting a
		/// member anywhere in this run shifts every member after it.
		/// </summary>
		Plate, Plate_Slim, Plate_Slim_C, GERBER_COLUMN_PLATE, GERBER_COLUMN_PLATE_SLIM, HalfFlangePlate, IFlangePlate, FlangePlate_C,
		HEA_PLATE, HEA_PLATE_SLIM, HEA_PLATE_ROTATED, HEB_PLATE, HEB_PLATE_SLIM, HEM_PLATE, HEM_PLATE_SLIM,
		/// <summary>
		/// HoneyCombTee_HEM_PLATE ends at 66, well inside the byte range of 0 to 255. New kinds go
		/// after it to keep the earlier numbers unchanged.
		/// </summary>
		HoneyCombTee_HEA_PLATE, HoneyCombTee_HEM_PLATE,
	}
	
	[Borland.Delphi.TUnitNameAttribute("Galretia.Section")]
	public enum ESheetingType : byte {
		
		stNone = 0,
		stCementFiber = 1,
		stTrapezoidal = 2,
		stSandwich = 3,
	}
	
	[Borland.Delphi.TUnitNameAttribute("Galretia.Material")]
	public enum EStainlessSubType : byte {
		
		ferritic = 0,
		austenitic = 1,
		duplex = 2,
	}
	
	[Borland.Delphi.TUnitNameAttribute("Galretia.NormInformation")]
	public enum EStandardName : byte {
		
		snComplete = 0,
		snParent = 1,
		snAnnex = 2,
		snCompact = 3,
	}
	
	/// <summary>
	/// The enum is marked serializable, so a serialized value is written as its number. The
	/// explicit values are what keep a stored uMoment (9) meaning uMoment after the list grows.
	/// </summary>
	[System.SerializableAttribute()]
	[Borland.Delphi.TUnitNameAttribute("Galretia.DefinitionType")]
	public enum EUnitType : byte {
		
		uNone = 0,
		uDimension = 1,
		uAngle = 2,
		uSurface = 3,
		uVolume = 4,
		uDeformation = 5,
		uConcentredLoad = 6,
		uDistributedLoad = 7,
		uSurfaceLoad = 8,
		uMoment = 9,
		uTemperature = 10,
		uMass = 11,
		uMass_Length = 12,
		uDensity = 13,
		uThermicDilatationCoefficient = 14,
		uSectionDimension = 15,
		uSurfaceSection = 16,
		uEModulus = 17,
		uMomentOfInertial = 18,
		uSectionModulusW = 19,
		uRadiusOfIntertial = 20,
		uTorsionConstantIT = 21,
		uWarpingConstantIW = 22,
		uReinforcement = 23,
		uTransverseReinforcement = 24,
		uRigidityCoefficient = 25,
		uRotationRigidityCoefficient = 26,
		uLinearRotationRigidityCoefficient = 27,
		uStress = 28,
		uCrackWidth = 29,
		uElasticitySoilConstant = 30,
		uLinearRigidityCoefficient = 31,
		uMomentOnLine = 32,
		uMassPerSurface = 33,
		uPlateReinforcement = 34,
		uPlateTransverseReinforcement = 35,
		uPercentage = 36,
		uSurfaceReaction = 37,
		uThermalConductivity = 38,
		uThermalCapacity = 39,
		uRatio = 40,
		uDeflectionPerForce = 41,
		uPerRunningMilimeter = 42,
		/// <summary>
		/// uNoFormatting is the last value, 43, and is distinct from uNone (0). Code that treats
		/// unitless values differently has two members to tell apart.
		/// </summary>
		uNoFormatting = 43,
	}
	
	[Borland.Delphi.TUnitNameAttribute("Galretia.DefinitionType")]
	public interface IExpandable {
		
		void Expand();

		void Collapse();

		bool CanExpand();
	}
	
	/// <summary>
	/// Extending INotifyPropertyChanged means implementers raise PropertyChanged for views to
	/// refresh. Items come back as an untyped ArrayList, and the per-item methods take object, so
	/// implementations cast each value themselves.
	/// </summary>
	[Borland.Delphi.TUnitNameAttribute("Galretia.DefinitionType")]
	public interface IItemListViewModel : INotifyPropertyChanged {
		
		string GetName();

		string GetName(object value);

		TBitmap GetBitmap(object value);

		ArrayList GetItems();

		void ItemClicked(object value);
	}
	
	[Borland.Delphi.TUnitNameAttribute("Galretia.GeneralTools")]
	public enum MoveType : byte {
		
		mtTop = 0,
		mtLeft = 1,
		mtTopPos = 2,
		mtLeftPos = 3,
	}
	
	/// <summary>
	/// The grid edit delegates that take Text by ref let a handler replace the cell text before the
	/// grid uses it. TAcceptEditEvent, TEscapeEditEvent, TStartEditEvent and TShowCellHintEvent all
	/// follow this pattern.
	/// </summary>
	[Borland.Delphi.TUnitNameAttribute("Galretia.AdvStringGrid")]
	public delegate void TAcceptEditEvent(object Sender, int ACol, int ARow, ref string Text);
	
	[Borland.Delphi.TUnitNameAttribute("Galretia.DefinitionType")]
	public enum TAxisType : byte {
		
		atXAxis = 0,
		atYAxis = 1,
		atZAxis = 2,
	}
	
	[Borland.Delphi.TUnitNameAttribute("Galretia.AdvStringGrid")]
	public delegate void TButtonClickEvent(object Sender, int ACol, int ARow);
	
	/// <summary>
	/// Unlike the edit events, Text is passed by value here, so a handler only sees the new cell
	/// text and cannot change it.
	/// </summary>
	[Borland.Delphi.TUnitNameAttribute("Galretia.AdvStringGrid")]
	public delegate void TChangeCellEvent(object Sender, int ACol, int ARow, string Text);
	
	/// <summary>
	/// Shift carries the modifier keys held during the click, so a handler can treat Ctrl- or
	/// Shift-clicks on a check box differently.
	/// </summary>
	[Borland.Delphi.TUnitNameAttribute("Galretia.AdvStringGrid")]
	public delegate void TCheckBoxClickEvent(object Sender, int ACol, int ARow, bool Checked, TShiftState Shift);
	
	[Borland.Delphi.TUnitNameAttribute("Galretia.DefinitionType")]
	public enum TCombinatieType : byte {
		
		ctZC = 0,
		ctQP = 1,
		ctFC = 2,
		ctAC = 3,
		ctFR = 4,
		ctNull = 5,
		ctAISCStrength = 6,
		ctMode = 7,
		ctInfo = 8,
		ctFI = 9,
		ctAISCStress = 10,
		ctAISCFire = 11,
	}
	
	[Borland.Delphi.TUnitNameAttribute("Galretia.DefinitionType")]
	public enum TCombinationCode : byte {
		
		ccNormal = 0,
		ccAISC = 1,
	}
	
	/// <summary>
	/// Both the selected index and its text are passed, so a handler does not have to look the text
	/// up from the index.
	/// </summary>
	[Borland.Delphi.TUnitNameAttribute("Galretia.AdvStringGrid")]
	public delegate void TComboBoxChangeEvent(object Sender, int ACol, int ARow, int Index, string Text);
	
	[Borland.Delphi.TUnitNameAttribute("Galretia.AdvStringGrid")]
	public enum TEditKind : byte {
		
		ekNormal = 0,
		ekComboBox = 1,
		ekNone = 2,
	}
	
	[Borland.Delphi.TUnitNameAttribute("Galretia.DefinitionType")]
	public delegate void TErrorReceived(ErrorType t, string msg);

	[Borland.Delphi.TUnitNameAttribute("Galretia.AdvStringGrid")]
	public delegate void TEscapeEditEvent(object Sender, int ACol, int ARow, ref string Text);
	
	[Borland.Delphi.TUnitNameAttribute("Galretia.DefinitionType")]
	public enum TIncompatibilityType : byte {
		
		siGeen = 0,
		siAfzonderlijkOptredend = 1,
		siTreinLast = 2,
		siSeismisch = 3,
		siMultimodaal = 4,
	}
	
	[Borland.Delphi.TUnitNameAttribute("Galretia.DefinitionType")]
	public enum TLimitState : byte {
		
		gtGGT = 0,
		gtUGT = 1,
		gtGeenResultaat = 2,
		gtLastenGroep = 3,
		gtEigenVector = 4,
		gtDynamischeLast = 5,
		gtSeismLast = 6,
		gtDynamicMode = 7,
		gtReinforcement = 8,
	}
	
	[Borland.Delphi.TUnitNameAttribute("Galretia.DefinitionType")]
	public enum TLoadCode : byte {
		
		lnEC3 = 0,
		lnNEN = 1,
		lnDIN = 2,
		lnCM66 = 3,
		lnEA95 = 4,
		lnAMS = 5,
		lnBS = 6,
		lnCM66B = 7,
		lnBAEL = 8,
		lnNBN4033 = 9,
		lnEC32003 = 10,
		lnCTE = 11,
		lnAISC = 12,
		lnNSR10 = 13,
	}
	
	[Borland.Delphi.TUnitNameAttribute("Galretia.DefinitionType")]
	public delegate object TPropertyNotFoundEventHandler(object Sender, TPropertyNotFoundEventArgs e);
	
	[Borland.Delphi.TUnitNameAttribute("Galretia.AdvStringGrid")]
	public delegate void TShowCellHintEvent(object Sender, int ACol, int ARow, ref string Text);
	
	/// <summary>
	/// The combo box itself is handed to the handler along with the current cell text, so the
	/// handler can fill or preselect the items before the combo box is shown.
	/// </summary>
	[Borland.Delphi.TUnitNameAttribute("Galretia.AdvStringGrid")]
	public delegate void TShowInplaceComboBoxEvent(object Sender, int ACol, int ARow, string CellText, TGridComboBox ComboBox);
	
	[Borland.Delphi.TUnitNameAttribute("Galretia.AdvStringGrid")]
	public delegate void TStartEditEvent(object Sender, int ACol, int ARow, ref string Text);
	
	[Borland.Delphi.TUnitNameAttribute("Galretia.DefinitionType")]
	public enum TSteelParameterType : byte {
		
		sptFy = 0,
		sptFu = 1,
	}
	
	[Borland.Delphi.TUnitNameAttribute("Galretia.DefinitionType")]
	public enum TTypeBar : byte {
		
		RightBeamType = 0,
		LeftBeamType = 1,
		ColumnType = 2,
		ColumnBaseType = 3,
		CarrierBeamType = 4,
		MainTube = 5,
		SecondaryTube = 6,
	}
	
	[Borland.Delphi.TUnitNameAttribute("Galretia.DefinitionType")]
	public enum TTypeTextPositon : byte {
		
		TP_LeftDown = 0,
		TP_RightDown = 1,
		TP_MiddleDown = 2,
		TP_LeftTop = 3,
		TP_RightTop = 4,
		TP_MiddleTop = 5,
		TP_MiddleLeft = 6,
		TP_MiddleRight = 7,
		TP_Center = 8,
	}
	
	[Borland.Delphi.TUnitNameAttribute("Galretia.DefinitionType")]
	public enum TUsedCombinationType : byte {
		
		uctWith_Loadgroup = 0,
		uctWith_ULS_FC = 1,
		uctWith_ULS_AC = 2,
		uctWith_SLS_RC = 3,
		uctWith_SLS_FC = 4,
		uctWith_SLS_QP = 5,
		uctWith_ULS_FI = 6,
		uctDum2 = 7,
		uctWithAISCStrength = 8,
		uctWithAISCStress = 9,
		uctWithAISCFire = 10,
	}
	
	/// <summary>
	/// Each flag is 1 shifted left by the ordinal of the same-named TUsedCombinationType member, as
	/// the set-element attribute ties the two enums together. For example, uctWith_ULS_FI is
	/// ordinal 6 and bit 64. Eleven of the sixteen ushort bits are in use, so at most five more
	/// kinds fit.
	/// </summary>
	[Borland.Delphi.TUnitNameAttribute("Galretia.DefinitionType")]
	[Borland.Delphi.TSetElementTypeAttribute(typeof(TUsedCombinationType))]
	[System.FlagsAttribute()]
	[System.SerializableAttribute()]
	public enum TUsedCombinationTypesSet : ushort {
		
		/// <summary>
		/// A set holding uctWith_ULS_FC and uctWith_SLS_QP is 2 | 32 = 34. Testing membership is
		/// (set &amp; flag) != 0, and an empty set is 0.
		/// </summary>
		uctWith_Loadgroup = 1,
		uctWith_ULS_FC = 2,
		uctWith_ULS_AC = 4,
		uctWith_SLS_RC = 8,
		uctWith_SLS_FC = 16,
		uctWith_SLS_QP = 32,
		uctWith_ULS_FI = 64,
		uctDum2 = 128,
		uctWithAISCStrength = 256,
		uctWithAISCStress = 512,
		uctWithAISCFire = 1024,
	}
	
	/// <summary>
	/// LayoutKind.Auto lets the runtime order fields freely, so this record has no fixed memory
	/// layout and cannot be passed to native code as a block.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct bk {
		public TSectionTools.gw[] Polygoon;
	}
	
	/// <summary>
	/// Groups two integer sizes, W and H, with an X range, a Y range and two scale factors. It uses
	/// the same automatic layout as bk, so its fields are reached by name only, never by offset.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct bl {
		public int W;
		public double XMin;
		public double XMax;
		public double scale;
		public int H;
		public double YMin;
		public double YMax;
		public double GlobalScale;
	}
}
