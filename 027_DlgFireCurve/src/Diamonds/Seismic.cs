// The main program's seismic response spectra (Diamonds.Units.Seismic) that 027's seismic frames
// read and write: each code's parameters, and the values the code derives from them.
using System;
using System.Collections.Generic;
using Galretia;

namespace Diamonds
{
	public enum ESeismicDirection { U, V, W }
	public enum ESiteClass { A, B, C, D, E, F }
	public enum ECS_GroundType { A, B, C, D, E, F, Custom }
	public enum ECS_UseGroup { I, II, III, IV }
	public enum ECIRSOC_GroundType { I, II, III }
	public enum ECIRSOC_SeismicZone { Zone0, Zone1, Zone2, Zone3, Zone4 }
	public enum ECIRSOC_CCategory { A0, A, B }
	public enum EEC8GroundType { A, B, C, D, E }
	public enum EEC8ImportanceClass { I, II, III, IV }
	public enum EEC8SpectrumType { I, II, IInelastic }
	public enum ENCH433_GroundType { I, II, III, IV }
	public enum ENCH433_SeismicZone { Zone1, Zone2, Zone3 }
	public enum ENCH433_BCathegory { A, B, C, D }
	public enum NCSE02TerrainType { tI, tII, tIII, tIV, tCustom }
	public enum NCSE02Importance { Normal, Special }
	public enum SI413SoilType { A, B, C, D, E }
	public enum SI413StructureType { Regular, Irregular }

	/// <summary>What a structure's seismic analysis takes into account.</summary>
	public partial class TSeismicProperties
	{
		public bool WithVerticalComponent;
	}

	/// <summary>ASCE 7: SDS = 2/3 Fa Ss and SD1 = 2/3 Fv S1.</summary>
	public partial class TSRSpectrum_ASCE
	{
		public double Ss, S1, Tl, Fa = 1, Fv = 1, ImportanceFactor = 1, Ru = 1, Rv = 1, Cdu = 1, Cdv = 1, Omega0u = 1, Omega0v = 1, Rhou = 1, Rhov = 1;
		public ESiteClass SiteClass;
		public bool SameBehaviourUV = true, WithOverstrengthFactor;
		public double SDS => 2.0 / 3.0 * Fa * Ss;
		public double SD1 => 2.0 / 3.0 * Fv * S1;
	}

	public partial class TSRSpectrum_CIRSOC
	{
		public ECIRSOC_GroundType GroundType;
		public ECIRSOC_SeismicZone SeismicZone;
		public ECIRSOC_CCategory ConstructionCathegory;
		public double GlobalDuctility = 1, RiskFactor = 1, T1, T2, ag, b, fv;
	}

	public partial class TSRSpectrum_CS
	{
		public double Aa, Av, Fa = 1, Fv = 1, Ic = 1, Ru = 1, Rv = 1, R0u = 1, R0v = 1, Omega0u = 1, Omega0v = 1, Phiau = 1, Phiav = 1, Phipu = 1, Phipv = 1, Phiru = 1, Phirv = 1;
		public ECS_GroundType GroundType;
		public ECS_UseGroup UseGroup;
		public bool SameDissipationUV = true;
	}

	/// <summary>EN 1998-1 with its national annex (NADEN, 0 = recommended values).</summary>
	public partial class TSRSpectrum_EC8
	{
		public int NADEN, FR_Zone;
		public EEC8GroundType GroundType;
		public EEC8ImportanceClass ImportanceClass = EEC8ImportanceClass.II;
		public EEC8SpectrumType SpectrumType;
		public double GroundAccelerationRef, ImportanceFactor = 1, LowerBoundFactor = 0.2, DisplacementBehaviorFactor = 1, Sh = 1, TBh, TCh, TDh, TBv, TCv, TDv, agvRto;
		public doublexyz BehaviorFactors;
	}

	public partial class TSRSpectrum_NCH433
	{
		public ENCH433_GroundType GroundType;
		public ENCH433_SeismicZone SeismicZone;
		public ENCH433_BCathegory BCathegory;
		public double R0 = 1, A0, I = 1, S = 1, T0, p;
	}

	public partial class TSRSpectrum_NCSE02
	{
		public NCSE02TerrainType TerrainType;
		public NCSE02Importance Importance;
		public double C = 1, ab, K = 1, Risk = 1, Amplification = 1, DuctilityU = 1, DuctilityV = 1, DuctilityW = 1;
	}

	public partial class TSRSpectrum_NPR9998
	{
		public int SoilConditions = 1;
		public double GroundAccelerationRef, Kag = 1, TB, TC, TBv, TCv;
		public doublexyz BehaviorFactors;
	}

	public partial class TSRSpectrum_NPR9998_2018
	{
		public double Importance = 1, agS, agSvert, p, TB, TC, TD, TBv, TCv, TDv;
		/// <summary>The spectrum of the vertical direction, as a variation.</summary>
		public TTimeVariation Spectrum_W = new TTimeVariation();
		public doublexyz BehaviorFactors;
	}

	public partial class TSRSpectrum_SI413
	{
		public SI413SoilType SoilType;
		public SI413StructureType StructureType;
		public double Z, I = 1, K = 1, S = 1;
	}

	/// <summary>A spectrum given as a function per direction (U, V, W), scaled by the reference values.</summary>
	public partial class TSRSpectrum_UserDefined
	{
		public TSeismicProperties SeismicProps = new TSeismicProperties();
		public ESeismicDirection SelectedDirection;
		public double Acceleration_Ref = 1, Period_Ref = 1, DisplacementFactor = 1;
		readonly TTimeVariation[] FSpectra = { new TTimeVariation(), new TTimeVariation(), new TTimeVariation() };
		/// <summary>The spectrum of the selected direction.</summary>
		public TTimeVariation Spectrum => FSpectra[(int)SelectedDirection];
	}
}

namespace Diamonds
{
	public enum EInterpolationMethod { LinearSpline, CubicSpline }

	/// <summary>
	/// A variation over a normalised period (t from 0 to 1) of an amplification a: the points of a
	/// user-defined spectrum, one of them selected, joined linearly or by a cubic spline.
	/// </summary>
	public partial class TTimeVariation
	{
		readonly List<doublexy> FPoints = new List<doublexy>();
		public EInterpolationMethod InterpolationMethod;
		public int SelectedPoint;
		public int DataCount => FPoints.Count;
		public double get_tParameter(int Index) => FPoints[Index].x;
		public double get_aParameter(int Index) => FPoints[Index].y;
		public void set_tParameter(int Index, double Value) { var p = FPoints[Index]; p.x = Value; FPoints[Index] = p; }
		public void set_aParameter(int Index, double Value) { var p = FPoints[Index]; p.y = Value; FPoints[Index] = p; }
		public void ClearParameters() { FPoints.Clear(); SelectedPoint = 0; }
		public void LoadParameters(doublexy[] Points) => FPoints.AddRange(Points);

		/// <summary>
		/// A point halfway to the neighbour before (Before) or after the selected one (to t = 0 or 1
		/// at the ends); it becomes the selected point. The first point of an empty variation is (0, 1).
		/// </summary>
		public void AddDataPoint(bool Before)
		{
			var p = new doublexy();
			if (FPoints.Count == 0) { p.x = 0; p.y = 1; FPoints.Add(p); SelectedPoint = 0; return; }
			int s = Math.Max(0, Math.Min(SelectedPoint, FPoints.Count - 1));
			var cur = FPoints[s];
			int other = Before ? s - 1 : s + 1;
			bool inside = other >= 0 && other < FPoints.Count;
			double t = inside ? FPoints[other].x : (Before ? 0 : 1);
			double a = inside ? FPoints[other].y : cur.y;
			p.x = (cur.x + t) / 2; p.y = (cur.y + a) / 2;
			int at = Before ? s : s + 1;
			FPoints.Insert(at, p);
			SelectedPoint = at;
		}

		public void DeleteDataPoint(int Index)
		{
			if (Index < 0 || Index >= FPoints.Count) return;
			FPoints.RemoveAt(Index);
			SelectedPoint = Math.Min(SelectedPoint, FPoints.Count - 1);
		}
	}
}
