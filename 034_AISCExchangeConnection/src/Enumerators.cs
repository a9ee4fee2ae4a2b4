namespace Enumerators
{
	/// <summary>Kind of a simple shear connection (type code 700), read from the elements it holds.</summary>
	public enum EConnectionType
	{
		Unknown,
		LateralTorquilFreeConnection,
		ConnectngTeeAtColumn,
		FlexibleEndPlate,
		FinPlate
	}

	/// <summary>Dimensions of a steel element of the AISC design rules.</summary>
	public enum EDimensions
	{
		edWidth, edHeight, edDepth, edLength, edFlangeThickness, edWebThickness, edKDistance, edCorner, edAnchorGap,
		Width, Height, Thickness,
		eb, eH, etp, eThickness, eLength, eLongDepth, eShortDepth, eChamfer, eCope, eFillet
	}

	/// <summary>How the column (or supporting member) stands to the connected beam.</summary>
	public enum EColumnOrientation
	{
		Strong, Weak,
		coStrongAxis, coWeakAxis, coSlabEdge,
		eColumnStandard, eColumnRotated, eColumnBeamAtEnd,
		eSTStrongAxis, eSTWeakAxis,
		ecoLongitudinal, ecoTransverse,
		soMajor, soMinor, soBeam
	}

	public enum EConnectionMethod { cmBolt, cmWeld, AISC_FlexBased }

	/// <summary>Weld types, in the order of the joint file's weld type numbers.</summary>
	public enum EWeldType { wtNone, wtFillet, wtDoubleFillet, wtButt }

	public enum EStubType { stFrontSide, stBothSides, FM_ConnectingAngle, FM_ConnectingTee, FM_ConnectingPlate }

	/// <summary>Plate kinds, in the order of the joint file's plate type numbers.</summary>
	public enum EPlateType { FM_ConnectingPlate, FM_ConnectingAngle, FM_GussetPlate }

	public enum TCalculationOptions { None, UseAxialShearInteraction, eConsiderAxialShearInteraction, kAxialLocalForceRotation }
}
