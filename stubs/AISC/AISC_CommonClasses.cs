// Stand-in for the AISC calculation library's unit AISC_CommonClasses (the design-check engine is not in the
// repository). Plain: its elements keep the geometry, materials and forces they are given; it checks nothing,
// so every usage ratio stays 0.
using System;
using System.Collections.Generic;
using Enumerators;

namespace AISC_CommonClasses
{
	public struct TVerticalDimension
	{
		public double Pos;
		public double Size;
	}

	public enum EEdgeType { eNone }

	public class TMaterialProperties
	{
		public double Fy, Fu, E, v;
	}

	/// <summary>A design check; nothing is checked here, so its ratio stays 0.</summary>
	public class TCheck
	{
		public double Ratio;
		public double UsageRatio() => Ratio;
	}

	public partial class TSteelElement
	{
		readonly Dictionary<EDimensions, double> FDimensions = new Dictionary<EDimensions, double>();
		public TMaterialProperties MaterialProperties = new TMaterialProperties();
		public TCalculationOptions CalculationOptions;
		public TCheck CriticalCheck = new TCheck();
		public double NormalForce, ShearForce;

		public double get_Dimension(EDimensions Dimension) => FDimensions.TryGetValue(Dimension, out var value) ? value : 0;
		public void set_Dimension(EDimensions Dimension, double Value) => FDimensions[Dimension] = Value;

		public virtual void SetForce(double Normal, double Shear)
		{
			NormalForce = Normal;
			ShearForce = Shear;
		}
	}

	public class TSteelSection
	{
		public TMaterialProperties FlangeProperties = new TMaterialProperties();
		public TMaterialProperties WebProperties = new TMaterialProperties();
		public double FlangeWidth, Depth, WebThickness, FlangeThickness, Fillet;
		public bool UpperCope, LowerCope;
		public double UpperCopeLength, UpperCopeHeight, LowerCopeLength, LowerCopeHeight;

		public void SetGeometry(double B, double H, double tw, double tf, double r)
		{
			FlangeWidth = B; Depth = H; WebThickness = tw; FlangeThickness = tf; Fillet = r;
		}

		public void SetCopedFlanges(bool Upper, double UpperLength, double UpperHeight, bool Lower, double LowerLength, double LowerHeight)
		{
			UpperCope = Upper; UpperCopeLength = UpperLength; UpperCopeHeight = UpperHeight;
			LowerCope = Lower; LowerCopeLength = LowerLength; LowerCopeHeight = LowerHeight;
		}
	}

	public class TWebDoublerPlate
	{
		public bool Present, DoubleSided;
		public double Thickness;
	}

	/// <summary>A beam or column of a connection.</summary>
	public class TMember : TSteelElement
	{
		public TSteelSection Section = new TSteelSection();
		public TWebDoublerPlate WebDoublerPlate = new TWebDoublerPlate();
		public EColumnOrientation Orientation;
		public double UpperLength, AngleOfInclination;
		public TVector2D Corner = new TVector2D();

		public void SetLowerLeftCorner(double X, double Y) => Corner.SetCoordinates(X, Y);
		public void SetUpperLeftCorner(double X, double Y) => Corner.SetCoordinates(X, Y);
	}

	public class TWelds
	{
		public double EffectiveThroat, ElectrodeStrength, DistanceToColumnEnd;
		public EWeldType WeldType;
		readonly Dictionary<int, double> FLongitudes = new Dictionary<int, double>();

		public void set_Longitude(int Index, double Value) => FLongitudes[Index] = Value;
	}

	/// <summary>Fillet welds along straight lines.</summary>
	public class TWeldGroup : TSteelElement
	{
		public readonly List<TLineSegment2D> Lines = new List<TLineSegment2D>();

		public void AddStraightFillet(TPoint2D Start, TPoint2D Finish, double Strength, double Size, int Segments, bool Intermittent)
		{
			var line = new TLineSegment2D();
			line.SetPointA(Start);
			line.SetPointB(Finish);
			Lines.Add(line);
		}
	}

	/// <summary>A face of a connecting stub (a leg of an angle, a flange or web of a tee).</summary>
	public class TStubFace : TSteelElement
	{
		public AISC_BoltGroup.TBoltGroup BoltGroup = new AISC_BoltGroup.TBoltGroup();
		public TMember Beam, Column;

		public void SetUpGeometry(double Length, double Width, double Thickness)
		{
			set_Dimension(EDimensions.eLength, Length);
			set_Dimension(EDimensions.eb, Width);
			set_Dimension(EDimensions.eThickness, Thickness);
		}
	}

	public partial class TPlate : TSteelElement
	{
		public EPlateType PlateType;
		public EConnectionMethod ConnectionMethod;
		public TMember Beam, Column;
		public TWeldGroup ColumnWeldGroup = new TWeldGroup();
		public TWeldGroup FlangeWeldGroup = new TWeldGroup();
		public double ColumnWeldSize, ColumnWeldStrength, FlangeWeldLength, FlangeWeldReturn, FlangeWeldSize, FlangeWeldStrength;
		public TSegments2D PlateBoundary = new TSegments2D(true);
		public AISC_BoltGroup.TBoltGroup BoltGroup = new AISC_BoltGroup.TBoltGroup();

		/// <summary>The boundary serves the checks only, which this stand-in does not run.</summary>
		public void SetUpBoundary()
		{
		}
	}

	public partial class TFlangeConnectingStub : TSteelElement
	{
		public EStubType StubType;
		public TSteelElement FrontalFace = new TStubFace();
		public TSteelElement AdjacentFace = new TStubFace();
		public TPlate Plate = new TPlate();
	}

	public class TVector2D
	{
		public double X, Y;

		public void SetCoordinates(double AX, double AY)
		{
			X = AX;
			Y = AY;
		}
	}

	public class TPoint2D : TVector2D
	{
		public static TPoint2D At(double X, double Y)
		{
			var point = new TPoint2D();
			point.SetCoordinates(X, Y);
			return point;
		}
	}

	/// <summary>A closed outline; points are numbered from 1.</summary>
	public class TPolygon2D
	{
		readonly List<TPoint2D> FPoints = new List<TPoint2D>();

		public void AddPoint(double X, double Y) => FPoints.Add(TPoint2D.At(X, Y));
		public TPoint2D GetPoint(int Index) => FPoints[Index - 1];

		/// <summary>Adds Count points on the arc from Start to Finish that turns through Angle (radians).</summary>
		public void AddCircularPath(TPoint2D Start, TPoint2D Finish, double Angle, int Count)
		{
			double dx = Finish.X - Start.X, dy = Finish.Y - Start.Y;
			double chord = Math.Sqrt(dx * dx + dy * dy);
			double radius = chord / (2 * Math.Sin(Math.Abs(Angle) / 2));
			double toCentre = radius * Math.Cos(Angle / 2) * Math.Sign(Angle);
			double cx = (Start.X + Finish.X) / 2 - dy / chord * toCentre, cy = (Start.Y + Finish.Y) / 2 + dx / chord * toCentre;
			double startAngle = Math.Atan2(Start.Y - cy, Start.X - cx);
			for (int i = 0; i < Count; i++)
			{
				double a = startAngle + Angle * i / (Count - 1);
				AddPoint(cx + radius * Math.Cos(a), cy + radius * Math.Sin(a));
			}
		}
	}

	public class TSegment2D
	{
		public EEdgeType EdgeType;
	}

	public class TLineSegment2D : TSegment2D
	{
		public TPoint2D PointA, PointB;
		public void SetPointA(TPoint2D Point) => PointA = Point;
		public void SetPointB(TPoint2D Point) => PointB = Point;
	}

	/// <summary>The boundary of a plate, as a list of line segments numbered from 1.</summary>
	public class TSegments2D
	{
		readonly List<TLineSegment2D> FSegments = new List<TLineSegment2D>();

		/// <param name="WithFirstSegment">Starts with one empty segment to fill.</param>
		public TSegments2D(bool WithFirstSegment)
		{
			if (WithFirstSegment)
				AddSegment();
		}

		public TLineSegment2D AddSegment()
		{
			var segment = new TLineSegment2D();
			FSegments.Add(segment);
			return segment;
		}

		public TSegment2D get_Segment(int Index) => FSegments[Index - 1];
	}
}
