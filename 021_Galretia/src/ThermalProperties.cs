/*
 * Holds a named table of x/y nodes with an interpolation mode and turns it into evaluators that
 * return y for any x. The table can be saved and loaded through two XML node APIs and a plain text
 * file. Each format stores the name, a version, the interpolation mode, a node count and then one
 * x and one y per node. Readers treat a missing version as an older layout in which the mode is an
 * integer. Static Convert methods move nodes to and from PropertyFunction, scaling each axis by
 * its SI conversion factor.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Galretia;
using Galretia.Units;
using GalreTia.UBSM.Analysis;
using GalreTia.UBSM.Math;

namespace GalreTia {
	[Serializable]
	[TUnitName("GalreTia.ThermalProperties")]
	public class TFunctionData : System.ICloneable {
		internal const byte VERSION = 1;
		internal const string VERSIONSTRING = "Version";
		public string Name;
		public doublexy[] Data;
		public Interpolation Interpolation;

		/// <summary>
		/// Every computed coordinate passes through here, so a NaN or infinite result raises
		/// OverflowException instead of being stored.
		/// </summary>
		internal static double CheckFinite(double value) {
			if (double.IsNaN(value) || double.IsInfinity(value)) throw new OverflowException();
			return value;
		}

		internal int getNumberOfNodes() {
			int result;
			result = Data != null ? Data.Length : 0;
			return result;
		}

		internal double getInterval() {
			double result = 0;
			// Only the first and last x are used and nodes are not sorted, so nodes at x=20 and
			// x=300 give 280; with fewer than two nodes the interval is 0.
			if (Data?.Length >= 2) result = CheckFinite(Data[Data.Length - 1].x - Data[0].x);
			return result;
		}

		internal void setNumberOfNodes([In] int Value) {
			// A negative count is ignored; growing keeps existing nodes and appends default-valued
			// entries, and shrinking drops nodes from the end.
			if (Value >= 0) Array.Resize(ref Data, Value);
		}

		internal string VersionStringTxt() {
			var result = "Version=";
			return result;
		}

		internal string VersionStringTxt(int v) {
			// SysUtils.Format uses Delphi-style specifiers, so a version of 1 produces
			// "Version=1".
			var result = VersionStringTxt() + "%d";
			return SysUtils.Format(result, new object[] { v });
		}

		internal Interpolation ConvertInterpolation(int Value) {
			Interpolation result;
			// Legacy files stored the mode as an integer: 1 maps to Spline, and any other value,
			// including the -1 read default, maps to Linear.
			if (Value == 1)
				result = Interpolation.Spline;
			else
				result = Interpolation.Linear;
			return result;
		}

		[Browsable(false)]
		public int NumberOfNodes
		{
			get {
				int result;
				result = getNumberOfNodes();
				return result;
			}
			[param: In]
			set => setNumberOfNodes(value);
		}

		[Browsable(false)]
		public double Interval {
			get {
				double result;
				result = getInterval();
				return result;
			}
		}

		public void WriteToXMLDocument(IXMLNode Objet) {
			// A null Name is written as an empty string so the Name key is always present.
			if (Name != null)
				GeneralTools.WriteStringInXMLFile(Objet, "Name", Name);
			else
				GeneralTools.WriteStringInXMLFile(Objet, "Name", "");
			GeneralTools.WriteIntegerInXMLFile(Objet, VERSIONSTRING, VERSION);
			// The mode is stored by enum name rather than by number, which is what makes a
			// versioned file readable by Enum.Parse.
			GeneralTools.WriteStringInXMLFile(Objet, "Interpolation", TypInfo.GetEnumName(typeof(Interpolation),
				(int)Interpolation));
			GeneralTools.WriteIntegerInXMLFile(Objet, "Nodes", Data != null ? Data.Length : 0);
			// Nodes are written under numbered keys X0, Y0, X1, Y1 and so on, matching the keys
			// the readers request.
			for (var i = 0; i <= (Data != null ? Data.Length : 0) - 1; i++) {
				GeneralTools.WriteDoubleInXMLFile(Objet, "X" + SysUtils.IntToStr(i), Data[i].x);
				GeneralTools.WriteDoubleInXMLFile(Objet, "Y" + SysUtils.IntToStr(i), Data[i].y);
			}
		}

		public void ReadFromXMLDocument(IXMLNode Objet) {
			int j, k;
			Name = GeneralTools.ReadStringInXMLFile(Objet, "Name", "");
			//  Set Interpolation to match the method load from the file
			//  Different versions may have different number of values for this
			//  property so we need to convert the method accordingly
			var versionFile = GeneralTools.ReadIntegerInXMLFile(Objet, VERSIONSTRING, -1);
			// A missing Version key means a legacy file, whose Interpolation value is read as an
			// integer.
			if (versionFile == -1) {
				var methodInt = GeneralTools.ReadIntegerInXMLFile(Objet, "Interpolation", -1);
				Interpolation = ConvertInterpolation(methodInt);
			}
			else {
				// If the key is absent, the name of enum value 0 is used; an unrecognised name
				// makes Enum.Parse throw.
				var methodStr = GeneralTools.ReadStringInXMLFile(Objet, "Interpolation",
					TypInfo.GetEnumName(typeof(Interpolation), 0));
				Interpolation = (Interpolation)Enum.Parse(typeof(Interpolation), methodStr);
			}

			k = GeneralTools.ReadIntegerInXMLFile(Objet, "Nodes", 0);
			// A negative count leaves Data as it was, and the loop below then reads no nodes.
			if (k >= 0) Array.Resize(ref Data, k);
			for (j = 0; j <= k - 1; j++) {
				Data[j].x = GeneralTools.ReadDoubleInXMLFile(Objet, "X" + SysUtils.IntToStr(j));
				Data[j].y = GeneralTools.ReadDoubleInXMLFile(Objet, "Y" + SysUtils.IntToStr(j));
			}
		}

		public void WriteToXMLDoc(TXmlNode Objet) {
			if (Name != null) GeneralTools.WriteStringInXML(Objet, "Name", Name);
			else GeneralTools.WriteStringInXML(Objet, "Name", "");

			// This mirrors WriteToXMLDocument key for key against the TXmlNode API, so either
			// reader pair can load what its matching writer produced.
			GeneralTools.WriteIntegerInXML(Objet, VERSIONSTRING, VERSION);
			GeneralTools.WriteStringInXML(Objet, "Interpolation", TypInfo.GetEnumName(typeof(Interpolation),
				(int)Interpolation));
			GeneralTools.WriteIntegerInXML(Objet, "Nodes", Data != null ? Data.Length : 0);
			for (var i = 0; i <= (Data != null ? Data.Length : 0) - 1; i++) {
				GeneralTools.WriteDoubleInXML(Objet, "X" + SysUtils.IntToStr(i), Data[i].x);
				GeneralTools.WriteDoubleInXML(Objet, "Y" + SysUtils.IntToStr(i), Data[i].y);
			}
		}

		public void ReadFromXMLDoc(TXmlNode Objet) {
			int j, k;
			Name = GeneralTools.ReadStringInXML(Objet, "Name", "");

			//  Set Interpolation to match the method load from the file
			//  Different versions may have different number of values for this
			//  property so we need to convert the method accordingly
			var versionFile = GeneralTools.ReadIntegerInXML(Objet, VERSIONSTRING, -1);
			// Legacy handling is the same as in ReadFromXMLDocument: a missing Version means an
			// integer Interpolation value.
			if (versionFile == -1) {
				var methodInt = GeneralTools.ReadIntegerInXML(Objet, "Interpolation", -1);
				Interpolation = ConvertInterpolation(methodInt);
			}
			else {
				var methodStr = GeneralTools.ReadStringInXML(Objet, "Interpolation",
					TypInfo.GetEnumName(typeof(Interpolation), 0));
				Interpolation = (Interpolation)Enum.Parse(typeof(Interpolation), methodStr);
			}


			k = GeneralTools.ReadIntegerInXML(Objet, "Nodes", 0);
			// As in the other XML reader, a negative count leaves Data unchanged and reads no
			// nodes.
			if (k >= 0) Array.Resize(ref Data, k);
			for (j = 0; j <= k - 1; j++) {
				Data[j].x = GeneralTools.ReadDoubleInXML(Objet, "X" + SysUtils.IntToStr(j));
				Data[j].y = GeneralTools.ReadDoubleInXML(Objet, "Y" + SysUtils.IntToStr(j));
			}
		}

		public void Assign(TFunctionData FunctionData) {
			int i;
			Name = FunctionData.Name;
			Interpolation = FunctionData.Interpolation;
			// Data is resized on this instance rather than set to the source's array reference, so
			// later edits to the source's array do not appear here; a null source throws on the
			// first access.
			Array.Resize(ref Data, FunctionData.Data != null ? FunctionData.Data.Length : 0);
			for (i = 0; i <= (FunctionData.Data != null ? FunctionData.Data.Length : 0) - 1; i++)
				Data[i] = FunctionData.Data[i];
		}

		public object Clone() {
			object result;
			// The copy is built through Assign, so it has its own node array.
			result = new TFunctionData();
			(result as TFunctionData).Assign(this);
			return result;
		}

		public void AddNode(int LeftNode) {
			int i, k;
			doublexy[] P;
			// Valid positions run from 0 to NumberOfNodes - 2, because a right neighbour must
			// exist; any other position leaves Data unchanged.
			if (LeftNode > -1 && LeftNode < NumberOfNodes - 1) {
				P = new doublexy[NumberOfNodes + 1];
				k = 0;
				for (i = 0; i <= NumberOfNodes - 1; i++) {
					P[k].x = Data[i].x;
					P[k].y = Data[i].y;
					k++;
					if (i == LeftNode) {
						// The new node is the midpoint of its two neighbours: for (0,10) and
						// (2,30) with LeftNode 0, (1,20) is inserted between them.
						P[k].x = CheckFinite(0.5 * (Data[i].x + Data[i + 1].x));
						P[k].y = CheckFinite(0.5 * (Data[i].y + Data[i + 1].y));
						k++;
					}
				}

				Data = P;
			}
		}

		public void RemoveNode(int Index) {
			int i, k;
			doublexy[] P = null;
			if (Data != null) {
				// Removal needs more than two nodes, so a table never drops below two by this
				// call; an out-of-range index does nothing.
				if (Index > -1 && Index < NumberOfNodes && NumberOfNodes > 2) {
					P = new doublexy[NumberOfNodes - 1];
					k = 0;
					for (i = 0; i <= NumberOfNodes - 1; i++)
						if (i != Index) {
							P[k].x = Data[i].x;
							P[k].y = Data[i].y;
							k++;
						}

					Data = P;
				}
			}
		}

		/// <summary>
		/// Writes one value per line in this order: name, the "Version=N" header, the mode's enum
		/// name, the node count, then x and y on alternating lines.
		/// </summary>
		public void SaveTXT(string path) {
			int i;
			StreamWriter F = null;
			try {
				F = new StreamWriter(path);
				F.WriteLine(Name);
				F.WriteLine(VersionStringTxt(VERSION));
				F.WriteLine(TypInfo.GetEnumName(typeof(Interpolation), (int)Interpolation));
				F.WriteLine(SysUtils.Format("%d", new[] { (Data != null ? Data.Length : 0) as object }));
				for (i = 0; i <= (Data != null ? Data.Length : 0) - 1; i++) {
					F.WriteLine(SysUtils.Format("%f", new[] { Data[i].x as object }));
					F.WriteLine(SysUtils.Format("%f", new[] { Data[i].y as object }));
				}
			}
			finally {
				// Closing in finally releases the file even when a write throws; F stays null if
				// the constructor failed.
				F?.Close();
			}
		}

		public void LoadTXT(string path) {
			int i, k;
			StreamReader F = null;
			try {
				F = new StreamReader(path);
				Name = F.ReadLine();
				var readVersion = F.ReadLine();
				int versionFile;
				// The second line is either a "Version=N" header or, in legacy files, the integer
				// mode itself.
				if (readVersion.StartsWith(VersionStringTxt())) {
					var versionText = readVersion.Substring(VersionStringTxt().Length);
					// A header whose number is not an integer is treated as a legacy file, so the
					// line read next is parsed as an integer mode.
					versionFile = GeneralTools.IsInteger(versionText)
						? SysUtils.StrToInt(versionText)
						: -1;
					// Only a versioned file has a separate mode line; in a legacy file readVersion
					// already holds the mode.
					readVersion = F.ReadLine();
				}
				else
					versionFile = -1;

				//  Set Interpolation to match the method load from the file
				//  Different versions may have different number of values for this
				//  property so we need to convert the method accordingly
				if (versionFile == -1) {
					var methodInt = SysUtils.StrToInt(readVersion);
					Interpolation = ConvertInterpolation(methodInt);
				}
				else
					Interpolation = (Interpolation)Enum.Parse(typeof(Interpolation), readVersion);

				k = SysUtils.StrToInt(F.ReadLine());
				// A negative count produces an empty table and the loop reads no lines.
				Array.Resize(ref Data, k < 0 ? 0 : k);
				for (i = 0; i <= k - 1; i++) {
					Data[i].x = SysUtils.StrToFloat(F.ReadLine());
					Data[i].y = SysUtils.StrToFloat(F.ReadLine());
				}
			}
			finally {
				F?.Close();
			}
		}

		public TFunctionData() => Name = "";

		public static TFunctionData Convert(string name, PropertyFunction data, TAxisXY axisProperties) {
			int i;
			double ux, uy;
			var result = new TFunctionData();
			result.Name = name;
			result.Interpolation = data.InterpolationMethod;
			Array.Resize(ref result.Data, data.Points.Count);

			// Points are multiplied by each axis's factor, so X=2 with a factor of 1000 is stored
			// as 2000.
			ux = TGalretiaParameters.SIConversionFactor(TBasicUnits.et.re, axisProperties.get_Units(TAxisType.atXAxis));
			uy = TGalretiaParameters.SIConversionFactor(TBasicUnits.et.re, axisProperties.get_Units(TAxisType.atYAxis));
			for (i = 0; i <= data.Points.Count - 1; i++) {
				result.Data[i].x = CheckFinite(data.Points[i].X * ux);
				result.Data[i].y = CheckFinite(data.Points[i].Y * uy);
			}

			return result;
		}

		public static void Convert(TFunctionData value, ref string name, ref PropertyFunction data,
		                           TAxisXY axisProperties) {
			int i;
			double ux, uy;
			name = value.Name;
			data = new PropertyFunction();
			data.InterpolationMethod = value.Interpolation;
			Vector2 p2;

			// Stored values are divided by the same factors that the other Convert multiplies by,
			// which makes the two conversions inverses; a zero factor gives an infinite or NaN
			// result, and CheckFinite then throws.
			ux = TGalretiaParameters.SIConversionFactor(TBasicUnits.et.re, axisProperties.get_Units(TAxisType.atXAxis));
			uy = TGalretiaParameters.SIConversionFactor(TBasicUnits.et.re, axisProperties.get_Units(TAxisType.atYAxis));
			for (i = 0; i <= (value.Data != null ? value.Data.Length : 0) - 1; i++) {
				p2 = new Vector2();
				p2.X = CheckFinite(value.Data[i].x / ux);
				p2.Y = CheckFinite(value.Data[i].y / uy);
				data.Points.Add(p2);
			}
		}
	}

	[TUnitName("GalreTia.ThermalProperties")]
	public abstract class TXYFunction : IXYFunction {
		public abstract double GetValue(double x);

		public abstract void SetData(TFunctionData data);

		/// <summary>
		/// SetData runs from this base constructor before any subclass constructor body, so
		/// subclasses must set up their state inside SetData.
		/// </summary>
		public TXYFunction(TFunctionData data) => SetData(data);

		public static TXYFunction GetFunction(TFunctionData data) {
			TXYFunction result;
			//  Make the function value vary linearly
			result = new TLinearFunction(data);
			return result;
		}
	}

	[TUnitName("GalreTia.ThermalProperties")]
	public class TSplineFunction : TXYFunction {
		internal TCubicSpline spline;

		public override double GetValue(double x) {
			double result;
			result = spline.Value(x);
			return result;
		}

		/// <summary>
		/// The spline is built once from the current nodes, so later edits to the TFunctionData do
		/// not change its results.
		/// </summary>
		public override void SetData(TFunctionData data) => spline = new TCubicSpline(data.Data);

		public TSplineFunction(TFunctionData data) : base(data) { }
	}

	[TUnitName("GalreTia.ThermalProperties")]
	public class TSteppedFunction : TXYFunction {
		public TFunctionData data;

		/// <summary>
		/// Returns the y of the nearest node at or to the left of x, and expects x to ascend: with
		/// nodes (0,5), (10,7), (20,9), x=15 gives 7, x=25 gives 9 and x=-3 gives 5. With no nodes
		/// the result is 0.
		/// </summary>
		public override double GetValue(double x) {
			int i;
			bool F;
			double result = default;
			if ((data.Data != null ? data.Data.Length : 0) > 0) {
				if (!GeneralTools.IsGreaterThan(x, data.Data[0].x)) result = data.Data[0].y;
				else {
					F = false;
					// The scan runs from the last node downward and stops at the first node whose
					// x does not exceed the query.
					for (i = (data.Data != null ? data.Data.Length : 0) - 1; i >= 0 && !F; i--)
						if (!GeneralTools.IsGreaterThan(data.Data[i].x, x)) {
							F = true;
							result = data.Data[i].y;
						}
				}
			}

			return result;
		}

		/// <summary>
		/// Only a reference is kept, so later edits to the table's nodes change what GetValue
		/// returns.
		/// </summary>
		public override void SetData(TFunctionData data) => this.data = data;

		public TSteppedFunction(TFunctionData data) : base(data) { }
	}
}
