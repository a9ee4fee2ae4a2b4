// The main program's fire curves and section sets (see Model.cs): a store of nominal and user-defined
// temperature-time curves, and the sets of derived (fire) sections of a parent section.
using System;
using System.Collections.Generic;

namespace Diamonds
{
	/// <summary>The nominal curves of EN 1991-1-2 (3.2), then a curve given by points.</summary>
	public enum EFireCurveType { fctISO834, fctExternal, fctHydrocarbon, fctCustomFunction }

	/// <summary>A temperature-time curve (time in minutes, temperature in °C) kept in a fire store.</summary>
	public partial class TFireCurve
	{
		public int ID;
		public EFireCurveType CurveType;
		/// <summary>The curve's index in its store.</summary>
		public int IndexOnStore = -1;

		public virtual double getTemperature(double Time)
		{
			double t = Math.Max(0, Time);
			switch (CurveType)
			{
				case EFireCurveType.fctExternal: return 660 * (1 - 0.687 * Math.Exp(-0.32 * t) - 0.313 * Math.Exp(-3.8 * t)) + 20;
				case EFireCurveType.fctHydrocarbon: return 1080 * (1 - 0.325 * Math.Exp(-0.167 * t) - 0.675 * Math.Exp(-2.5 * t)) + 20;
				default: return 20 + 345 * Math.Log10(8 * t + 1);
			}
		}

		/// <summary>The highest temperature between the times T0 and T1 (sampled each tenth of a minute).</summary>
		public double getReferenceOnRange(double T0, double T1)
		{
			double max = getTemperature(T0);
			int n = Math.Max(1, (int)Math.Ceiling((T1 - T0) * 10));
			for (int i = 1; i <= n; i++) max = Math.Max(max, getTemperature(T0 + (T1 - T0) * i / n));
			return max;
		}

		public virtual TFireCurve Clone() => new TFireCurve { ID = ID, CurveType = CurveType, IndexOnStore = IndexOnStore };
	}

	/// <summary>A user-defined curve: its temperatures at the given times, linear between them.</summary>
	public partial class TCustomFireCurve : TFireCurve
	{
		public string Name = "";
		public double[] Times = new double[0];
		public double[] Temperatures = new double[0];

		/// <summary>The point selected for editing (-1: none).</summary>
		public int CurrentNode = -1;
		public int NumberOfNodes => Times.Length;
		public double get_NodeTime(int Index) => Times[Index];
		public double get_NodeTemperature(int Index) => Temperatures[Index];

		public TCustomFireCurve() { CurveType = EFireCurveType.fctCustomFunction; }

		public override double getTemperature(double Time)
		{
			int n = Times.Length;
			if (n == 0) return 20;
			if (Time <= Times[0]) return Temperatures[0];
			for (int i = 1; i < n; i++)
				if (Time <= Times[i])
					return Temperatures[i - 1] + (Temperatures[i] - Temperatures[i - 1]) * (Time - Times[i - 1]) / (Times[i] - Times[i - 1]);
			return Temperatures[n - 1];
		}

		public void Assign(TCustomFireCurve Source)
		{
			ID = Source.ID; IndexOnStore = Source.IndexOnStore; Name = Source.Name;
			Times = (double[])Source.Times.Clone(); Temperatures = (double[])Source.Temperatures.Clone();
		}

		public override TFireCurve Clone() { var c = new TCustomFireCurve(); c.Assign(this); return c; }
	}

	/// <summary>The project's fire curves; IDs are given out by the store.</summary>
	public partial class TFireStore
	{
		readonly List<TFireCurve> FCurves = new List<TFireCurve>();
		/// <summary>The results of the fire calculations made with these curves.</summary>
		public TFireResults FireResults = new TFireResults();
		int FNextID = 1;

		public int NumberOfCurves => FCurves.Count;
		public TFireCurve get_FireCurve(int Index) => FCurves[Index];

		public void AddFireCurve(TFireCurve Curve)
		{
			if (Curve.ID <= 0) Curve.ID = FNextID;
			FNextID = Math.Max(FNextID, Curve.ID + 1);
			Curve.IndexOnStore = FCurves.Count;
			FCurves.Add(Curve);
		}

		public void RemoveFireCurve(int Index)
		{
			FCurves.RemoveAt(Index);
			for (int i = 0; i < FCurves.Count; i++) FCurves[i].IndexOnStore = i;
		}

		/// <summary>The curve with ID, or null.</summary>
		public TFireCurve GetFireCurveWithID(int ID) => FCurves.Find(c => c.ID == ID);

		public TFireStore Clone()
		{
			// The curves are copied; the results stay the project's one set (the fire dialog drops
			// the results of the bars it changes there).
			var s = new TFireStore { FNextID = FNextID, FireResults = FireResults };
			foreach (var c in FCurves) s.FCurves.Add(c.Clone());
			return s;
		}
	}

	/// <summary>The results of a project's fire calculations: the paint (coating) results per bar and material.</summary>
	public partial class TFireResults
	{
		public readonly HashSet<(int, Guid)> PaintResults = new HashSet<(int, Guid)>();
		public void DeletePaintResult(int ElementNumber, Guid MaterialID) => PaintResults.Remove((ElementNumber, MaterialID));
	}

	/// <summary>A derived (fire) section made from a parent section.</summary>
	public partial class TDerivedFireSection
	{
		public Guid ID = Guid.NewGuid();
		public string Name = "";
		public TDerivedFireSection Clone() => new TDerivedFireSection { ID = ID, Name = Name };
	}

	/// <summary>The derived sections of one parent section.</summary>
	public partial class TSectionSet
	{
		public Guid ParentSectionID;
		public readonly List<TDerivedFireSection> Sections = new List<TDerivedFireSection>();
		public void Assign(TSectionSet Source)
		{
			ParentSectionID = Source.ParentSectionID;
			Sections.Clear();
			foreach (var d in Source.Sections) Sections.Add(d.Clone());
		}
	}

	/// <summary>The project's section sets, one per parent section.</summary>
	public partial class TSectionSetsDatabase
	{
		public readonly List<TSectionSet> Sets = new List<TSectionSet>();

		/// <summary>The set of the parent section, made (empty) when there is none.</summary>
		public TSectionSet GetSet(Guid ParentSectionID)
		{
			var set = Sets.Find(s => s.ParentSectionID == ParentSectionID);
			if (set == null) { set = new TSectionSet { ParentSectionID = ParentSectionID }; Sets.Add(set); }
			return set;
		}

		public void Assign(TSectionSetsDatabase Source)
		{
			Sets.Clear();
			foreach (var s in Source.Sets) { var c = new TSectionSet(); c.Assign(s); Sets.Add(c); }
		}

		public TSectionSetsDatabase Clone() { var d = new TSectionSetsDatabase(); d.Assign(this); return d; }
	}

	/// <summary>A bar's section as the fire dialogs see it: its parent section, the derived section chosen, its length.</summary>
	public partial class TSectionInfo
	{
		public Guid ParentSectionID;
		/// <summary>The chosen derived section, Guid.Empty for the parent section itself.</summary>
		public Guid DerivedSectionID;
		public double Length;
		public void Assign(TSectionInfo Source) { ParentSectionID = Source.ParentSectionID; DerivedSectionID = Source.DerivedSectionID; Length = Source.Length; }
		public TSectionInfo Clone() { var i = new TSectionInfo(); i.Assign(this); return i; }
	}
}

namespace Diamonds.Units
{
	public sealed partial class FireCurves
	{
		/// <summary>The name of a nominal curve (Short: its short form).</summary>
		public static string GetFireCurveName(EFireCurveType CurveType, bool Short)
		{
			switch (CurveType)
			{
				case EFireCurveType.fctISO834: return Short ? "ISO 834" : "Standard temperature-time curve (ISO 834)";
				case EFireCurveType.fctExternal: return Short ? "External" : "External fire curve";
				case EFireCurveType.fctHydrocarbon: return Short ? "Hydrocarbon" : "Hydrocarbon curve";
				default: return Short ? "Custom" : "User-defined curve";
			}
		}
	}
}
