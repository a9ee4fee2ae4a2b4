// The main program's fire information of the bars (see Fire.cs): a bar's fire curve, exposure time
// and protected section; the section's kind is 021's ESectionType, its section 021's TSection.
using System;
using Galretia;

namespace Diamonds
{
	/// <summary>How a section's fire protection is applied (boxed or contour, sides exposed).</summary>
	public enum EBoundaryType
	{
		// The coatings lie from btPaint up to btNone (the coating frame checks their materials), the
		// plate's from bt1HAllCircuitEff to bt2H2VUpTopEff (a zero thickness uncoats them).
		None, btPaint, SectionUtilityBased, TwoHorizontalOneVertical, bt1HAllCircuitEff, bt1HUpTopEff,
		bt2H1VAllCircuitEff, bt2H1VUpTopEff, TwoHorizontalTwoVerticalLowerTop, bt2H2VUpTopEff, btNone
	}

	/// <summary>The protection of a bar's section: coating material, thickness and kind, and the derived section chosen.</summary>
	public partial class TFireSectionProperties
	{
		public ESectionType SectionType;
		public string SectionTypeName = "";
		public int BeamSetting;
		public Guid CoatingMaterialID;
		public double CoatingThickness;
		public EBoundaryType CoatingType = EBoundaryType.None;
		public TSectionInfo SectionInfo = new TSectionInfo();
		/// <summary>The section factors (exposed perimeter over area) last worked out; none until calculated again.</summary>
		public double[] SectionFactors = new double[0];
		public void RemoveSectionFactors() => SectionFactors = new double[0];
		public void Assign(TFireSectionProperties Source)
		{
			SectionType = Source.SectionType; SectionTypeName = Source.SectionTypeName; BeamSetting = Source.BeamSetting;
			CoatingMaterialID = Source.CoatingMaterialID; CoatingThickness = Source.CoatingThickness; CoatingType = Source.CoatingType;
			SectionInfo = Source.SectionInfo.Clone(); SectionFactors = (double[])Source.SectionFactors.Clone();
		}
	}

	/// <summary>A bar's fire data: the store's curve it is exposed to (-1: none), for how long (minutes), its protection.</summary>
	public partial class TFireInfo
	{
		public int FireCurveID = -1;
		public double ExposureTime;
		public int ParentBarNumber;
		public double Length;
		public TFireSectionProperties SectionProperties = new TFireSectionProperties();
		public TFireInfo Clone()
		{
			var f = new TFireInfo { FireCurveID = FireCurveID, ExposureTime = ExposureTime, ParentBarNumber = ParentBarNumber, Length = Length };
			f.SectionProperties.Assign(SectionProperties);
			return f;
		}
	}

	/// <summary>A model element's number.</summary>
	public partial interface IModelElement
	{
		int ElementNumber { get; }
	}

	/// <summary>A bar of the model as the fire dialog sees it.</summary>
	public partial interface IModelBar
	{
		TFireInfo FireInfo { get; set; }
		Guid SectionID { get; }
		double Length { get; }
		TSection GetSection();
		object GetMaterial();
		IModelBar Clone();
	}

	/// <summary>A boundary of a protected section: its kind, whether it is protected, its length.</summary>
	public partial class TBoundaryDescription
	{
		public EBoundaryType BoundaryType;
		public bool WithProtection;
		public double Length;
		public TBoundaryDescription Clone() => new TBoundaryDescription { BoundaryType = BoundaryType, WithProtection = WithProtection, Length = Length };
	}

	/// <summary>Runs the section utility for a kind of section.</summary>
	public delegate void TSectionUtilityCaller(ESectionType SectionType);
}

namespace Diamonds.Units
{
	public sealed partial class Fire
	{
		/// <summary>
		/// The coatings a kind of section offers, one per button of its coating frame: none for no
		/// section; the section utility's own boundary for a custom section; the plate's boxed and
		/// contour boundaries; the plate-combined sections' top boundary; else a contour paint and
		/// the boxes on three and on four sides.
		/// </summary>
		public static TBoundaryDescription[] GetMapCoatingSection(ESectionType SectionType)
		{
			EBoundaryType[] types;
			if (SectionType == ESectionType.None || SectionType == ESectionType.NotSupported) types = new EBoundaryType[0];
			else if (SectionType == ESectionType.Custom) types = new[] { EBoundaryType.SectionUtilityBased };
			else if (SectionType == ESectionType.Plate)
				types = new[] { EBoundaryType.bt1HAllCircuitEff, EBoundaryType.bt1HUpTopEff, EBoundaryType.bt2H1VAllCircuitEff, EBoundaryType.bt2H1VUpTopEff,
					EBoundaryType.TwoHorizontalOneVertical, EBoundaryType.TwoHorizontalTwoVerticalLowerTop, EBoundaryType.bt2H2VUpTopEff };
			else if (SectionType > ESectionType.Plate) types = new[] { EBoundaryType.bt1HUpTopEff };
			else types = new[] { EBoundaryType.btPaint, EBoundaryType.TwoHorizontalOneVertical, EBoundaryType.TwoHorizontalTwoVerticalLowerTop };
			return System.Array.ConvertAll(types, t => new TBoundaryDescription { BoundaryType = t, WithProtection = true });
		}
	}
}
