// The main program's model classes that 027's dialogs take and edit (the main program is not in the
// repository): each with the members the dialogs call and the plainest behaviour those calls show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Borland.Vcl;

namespace Diamonds
{
	/// <summary>The kinds of result the program draws (the first ones here; the program has more).</summary>
	public enum TResultType { TempAboveParentGroupSuppliedOrIToverridenVal }
	public enum EResultType { rtNone, rtFEM }
	/// <summary>The temperature loads a bar allows (a set: the frame tests each one as a flag).</summary>
	[Flags] public enum STemperatureLoadsAllowed { tlaPositive = 1, tlaNegative = 2, tlaGradientY = 4, tlaGradientZ = 8 }

	/// <summary>One soil layer of a soil profile.</summary>
	public partial class TSoilLayer
	{
		public double LayerThickness, C, A, OCR, Perc, alpha, E, GammaDry, GammaHumid;
		public void Assign(TSoilLayer Source)
		{
			LayerThickness = Source.LayerThickness; C = Source.C; A = Source.A; OCR = Source.OCR; Perc = Source.Perc;
			alpha = Source.alpha; E = Source.E; GammaDry = Source.GammaDry; GammaHumid = Source.GammaHumid;
		}
	}

	/// <summary>
	/// One load of a load train: its position along the train (d2; d1 is the train's length less it)
	/// and its six load components, indexed 0..6 in that order (d2, Fx, Fy, Fz, Mx, My, Mz), as the
	/// train-definition grid reads and writes them.
	/// </summary>
	public partial class TTrainElement
	{
		public readonly double[] Values = new double[7];
		public double Distance { get => Values[0]; set => Values[0] = value; }
		public double IndexedValue(int Index) => Values[Index];
		public void SetIndexedValue(int Index, double Value) => Values[Index] = Value;
		public void Assign(TTrainElement Source) => Array.Copy(Source.Values, Values, Values.Length);
		/// <summary>True when the element carries a load (a force or moment other than zero).</summary>
		public bool HasLoad() { for (int i = 1; i < 7; i++) if (Values[i] != 0) return true; return false; }
	}

	/// <summary>The unit categories (TBasicUnits' category numbers) of a train's values.</summary>
	public static class displType
	{
		public const int dLength = (int)Galretia.EUnitType.uDimension;
		public const int dLoad = (int)Galretia.EUnitType.uConcentredLoad;
		public const int dMoment = (int)Galretia.EUnitType.uMoment;
	}

	/// <summary>
	/// A load train: a named set of loads over a length L. Its text file holds the name, the length, 1
	/// or 0 for the global coordinate system, then one line per load with its seven values, separated
	/// by tabs, numbers with a decimal point.
	/// </summary>
	public partial class TTrain
	{
		public string Name = "";
		double FL;
		bool FGlobal;
		public TTrainElement[] Elements = new TTrainElement[0];
		public TNotifyEvent OnChange;

		public double L { get => FL; set { FL = value; Changed(); } }
		public bool InGlobalCoordinateSystem { get => FGlobal; set { FGlobal = value; Changed(); } }
		void Changed() => OnChange?.Invoke(this);

		/// <summary>Resizes the loads to Count; new loads stand at Length.</summary>
		public void ChangeLength(int Count, double Length)
		{
			int old = Elements.Length;
			Array.Resize(ref Elements, Math.Max(0, Count));
			for (int i = old; i < Elements.Length; i++)
			{
				Elements[i] = new TTrainElement();
				Elements[i].Values[0] = Length;
			}
			Changed();
		}

		/// <summary>Moves every load's position by Delta.</summary>
		public void OffsetElements(double Delta)
		{
			foreach (var e in Elements) e.Values[0] += Delta;
			Changed();
		}

		public bool ContainsLoads()
		{
			foreach (var e in Elements) if (e.HasLoad()) return true;
			return false;
		}

		public TTrain Clone()
		{
			var t = new TTrain { Name = Name, FL = FL, FGlobal = FGlobal };
			t.ChangeLength(Elements.Length, 0);
			for (int i = 0; i < Elements.Length; i++) t.Elements[i].Assign(Elements[i]);
			return t;
		}

		static string Num(double v) => v.ToString("R", CultureInfo.InvariantCulture);
		static double Num(string s) => double.Parse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);

		public void WriteToFile(string FileName)
		{
			var lines = new List<string> { Name, Num(FL), FGlobal ? "1" : "0" };
			foreach (var e in Elements) lines.Add(string.Join("\t", Array.ConvertAll(e.Values, Num)));
			File.WriteAllLines(FileName, lines);
		}

		public void ReadFromFile(string FileName)
		{
			var lines = File.ReadAllLines(FileName);
			if (lines.Length < 3) throw new FormatException("'" + FileName + "' is not a load train file");
			Name = lines[0];
			FL = Num(lines[1]);
			FGlobal = lines[2].Trim() == "1";
			var elements = new List<TTrainElement>();
			for (int i = 3; i < lines.Length; i++)
			{
				if (lines[i].Trim() == "") continue;
				var parts = lines[i].Split('\t');
				if (parts.Length != 7) throw new FormatException("Line " + (i + 1) + " of '" + FileName + "' does not hold 7 values");
				var e = new TTrainElement();
				for (int k = 0; k < 7; k++) e.Values[k] = Num(parts[k]);
				elements.Add(e);
			}
			Elements = elements.ToArray();
			Changed();
		}
	}

	/// <summary>A list of load trains (the program's library, a structure's trains).</summary>
	public partial class TTrainList : List<TTrain>
	{
		public TTrainList Clone()
		{
			var l = new TTrainList();
			foreach (var t in this) l.Add(t.Clone());
			return l;
		}
	}

	/// <summary>
	/// A track a train runs along: the structure's point numbers it passes, the stops (indices into
	/// the points, the first and last always included) and the offsets at its start and end.
	/// SegmentLengths holds the length between consecutive points.
	/// </summary>
	public partial class TTrainTrack
	{
		public int[] PointNumbers = new int[0];
		public double[] SegmentLengths = new double[0];
		public double StartOffset, EndOffset;
		public bool MirrorTrain;
		public TNotifyEvent OnStopsChanged;
		int[] FStops = new int[0];

		public int GetNumberOfStops() => FStops.Length;
		public int GetStopIndex(int Index) => FStops[Index];
		public void SetStopIndex(int Index, int Value) { FStops[Index] = Value; OnStopsChanged?.Invoke(this); }
		public void SetNumberOfStops(int Count) { Array.Resize(ref FStops, Math.Max(0, Count)); OnStopsChanged?.Invoke(this); }
		public double TotalLength() { double s = 0; foreach (var l in SegmentLengths) s += l; return s; }
		/// <summary>The length the train can use: the total less both offsets.</summary>
		public double FunctionalLength() => TotalLength() - StartOffset - EndOffset;
	}

	/// <summary>A train running over a set of tracks.</summary>
	public partial class TTrainSet
	{
		public int TrainIndex;
		public TTrainTrack[] Tracks = new TTrainTrack[0];
	}

	/// <summary>An interaction formula (a text the program evaluates).</summary>
	public partial class TInteractionFormula
	{
		public string Formula = "";
		public TInteractionFormula Clone() { var f = new TInteractionFormula(); f.Assign(this); return f; }
		public void Assign(TInteractionFormula Source) => Formula = Source.Formula;
	}

	/// <summary>The limits of a parametric connection's forces.</summary>
	public partial class TConnectionLimitations
	{
		public bool Active;
		public double MinValue, MaxValue;
		public void Assign(TConnectionLimitations Source) { Active = Source.Active; MinValue = Source.MinValue; MaxValue = Source.MaxValue; }
		public bool Compare(TConnectionLimitations Other) => Active == Other.Active && MinValue == Other.MinValue && MaxValue == Other.MaxValue;
	}

	/// <summary>A connection described by its stiffness and its limitations.</summary>
	public partial class TParametricConnection
	{
		public double Stiffness;
		public TConnectionLimitations Limitations = new TConnectionLimitations();
		public TParametricConnection Clone(bool WithLimitations)
		{
			var c = new TParametricConnection { Stiffness = Stiffness };
			if (WithLimitations) c.Limitations.Assign(Limitations);
			return c;
		}
		public void Assign(TParametricConnection Source)
		{
			Stiffness = Source.Stiffness; Limitations.Assign(Source.Limitations);
		}
	}
}

namespace Diamonds
{
	/// <summary>What a running calculation reports its progress to, and asks whether the user stopped it.</summary>
	public partial interface IEvolutionForm
	{
		bool IsStoppedCalculation();
		void StopCalculation();
		void SetProgressPositionForGlobalCalculation(int NewPosition);
		void SetProgressPositionForLocalCalculation(int NewPosition);
		void SetProgressPositionForTopCalculation(int NewPosition);
		void SetCommentForGlobalCalculation(string Text);
		void SetCommentForLocalCalculation(string Text);
		void SetSecondaryComment(string Text);
		void SetCommentForTopCalculation(string Text);
	}
	public delegate void TSectionUtilityRunner(ref TDerivedFireSection Section);
}

namespace Diamonds
{
	/// <summary>The values of a result over the structure that a scale is drawn for (their range).</summary>
	public partial class TScaleLimitIncl
	{
		public double[] Values = new double[0];
		public void DetermineMinMax(out double Min, out double Max)
		{
			Min = Values.Length == 0 ? 0 : double.MaxValue;
			Max = Values.Length == 0 ? 0 : double.MinValue;
			foreach (var v in Values) { Min = Math.Min(Min, v); Max = Math.Max(Max, v); }
		}
	}
}

namespace Diamonds
{
	/// <summary>A named soil profile: its layers from the top down.</summary>
	public partial class TSoilLayersProfile
	{
		public string Name = "";
		public readonly List<TSoilLayer> Layers = new List<TSoilLayer>();
		public TSoilLayersProfile(System.ComponentModel.Component AOwner) { }
		public void Assign(TSoilLayersProfile Source)
		{
			Name = Source.Name;
			Layers.Clear();
			foreach (var l in Source.Layers) { var c = new TSoilLayer(); c.Assign(l); Layers.Add(c); }
		}
	}

	/// <summary>
	/// The support of a node in one direction: fixed (Value below 0), free (Value 0), a spring
	/// (Value its stiffness, in unit Category), a force-displacement function (FunctionIndex) or a
	/// soil profile (SoilIndex); NoTension/NoCompression take one side away.
	/// </summary>
	public partial class TGeometrySupport
	{
		public int Category;
		public double Value;
		public bool WithFunction, WithSoil, NoTension, NoCompression;
		public int FunctionIndex = -1, SoilIndex = -1;
		public void SetFixed() { Value = -1; WithFunction = WithSoil = false; }
		public void SetFree() { Value = 0; WithFunction = WithSoil = false; }
		public void SetValue(double V) { Value = V; WithFunction = WithSoil = false; }
		public void SetFunction() { WithFunction = true; WithSoil = false; }
		public void SetSoil() { WithSoil = true; WithFunction = false; }
	}
}

namespace Diamonds
{
	/// <summary>The limits a scale shows: the largest and smallest positive and negative values.</summary>
	public partial struct TScaleLimits
	{
		public double MinPos, MaxPos, MinNeg, MaxNeg;
	}

	/// <summary>The program's drawing settings that the result scale reads.</summary>
	public partial class TDrawingParameters
	{
		public bool RESULT_ManualScale, RESULT_TemperatureDetailedResultsOldStyleColors;
		/// <summary>The scale type when none is chosen for a result (2: start at zero).</summary>
		public int SCALE_DefaultScaleType;
		public readonly Dictionary<int, int> ManualScaleTypes = new Dictionary<int, int>();
		public readonly HashSet<TResultType> AbsoluteScales = new HashSet<TResultType>();
		public int GetManualScaleType(int ResultTypeIndex) => ManualScaleTypes.TryGetValue(ResultTypeIndex, out var t) ? t : 0;
		public bool WithAbsoluteScale(TResultType ResultType) => AbsoluteScales.Contains(ResultType);
	}

	/// <summary>Result kinds as indices (the result images are named rt + index) and their unit categories.</summary>
	public partial class TResultConverter
	{
		public class __n633cd7b3d8497cfcf8415999 : Borland.Delphi.TClass
		{
			public static readonly __n633cd7b3d8497cfcf8415999 __nb235c1e93c71e7796b98d39c = new __n633cd7b3d8497cfcf8415999();
			public __n633cd7b3d8497cfcf8415999() : base(typeof(TResultConverter)) { }
		}
		/// <summary>The unit category of each result kind (temperatures: 0 here).</summary>
		public static readonly Dictionary<TResultType, int> UnitsCategories = new Dictionary<TResultType, int>();
		public static int ConvertToResultTypeIndex(TResultType ResultType) => (int)ResultType;
		public static int ConvertToResultTypeIndex(__n633cd7b3d8497cfcf8415999 Self, TResultType ResultType) => ConvertToResultTypeIndex(ResultType);
		public static int ConvertToUnitsCategory(TResultType ResultType) => UnitsCategories.TryGetValue(ResultType, out var c) ? c : 0;
	}

	public static partial class TDrawResultsToolsBase
	{
		/// <summary>The scale limits of the data: its extremes, split at zero.</summary>
		public static TScaleLimits DetermineMinMaxImposed(TScaleLimitIncl Data, TResultType ResultType, TDrawingParameters Parameters)
		{
			Data.DetermineMinMax(out double min, out double max);
			return new TScaleLimits { MinPos = Math.Max(0, min), MaxPos = Math.Max(0, max), MinNeg = Math.Min(0, max), MaxNeg = Math.Min(0, min) };
		}
	}
}
