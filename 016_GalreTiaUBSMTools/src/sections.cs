using System;
using System.Collections.Generic;
using System.Linq;
using GalreTia.Math.LinAlg;
using GalreTia.Math.Geometry;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Physical;

namespace GalreTia.UBSM.Tools {
    using Math = System.Math;
  /// <summary>
  /// Static class that contains methods for working with ParametricSections
  /// </summary>
  public static partial class Sections {
    /// <summary>
    /// Double representing a size that is zero
    /// </summary>
    internal const double ZeroSize = 0.0;
    /// <summary>
    /// Const of type Quantity with value ANGLE_QTY
    /// </summary>
    public const Quantity ANGLE_QTY = Quantity.PlaneAngle;
    /// <summary>
    /// Const of type Quantity with value LENGTH_QTY
    /// </summary>
    public const Quantity LENGTH_QTY = Quantity.Length;
    /// <summary>
    /// Const of type Quantity with value SCALAR_QTY
    /// </summary>
    public const Quantity SCALAR_QTY = Quantity.Scalar;

    /// <summary>
    /// Parameter names exactly as they appear in Measurement.Name. Several differ only by case
    /// ("bt"/"Bt", "bb"/"Bb"), so every lookup against them has to stay case-sensitive.
    /// </summary>
    private const string _B_WIDTH = "B";
    private const string _H_HEIGHT = "H";
    private const string _TF_FLANGE_THICKNESS = "tf";
    private const string _TW_WEB_THICKNESS = "tw";
    private const string _R_FILLET_RADIUS = "r";
    private const string _ATL_TOP_FLANGE_LEFT_BULGE_WIDTH = "atl";
    private const string _BTL_TOP_FLANGE_LEFT_BULGE_HEIGHT = "btl";
    private const string _ATR_TOP_FLANGE_RIGHT_BULGE_WIDTH = "atr";
    private const string _BTR_TOP_FLANGE_RIGHT_BULGE_HEIGHT = "btr";
    private const string _ABL_BOTTOM_FLANGE_LEFT_BULGE_WIDTH = "abl";
    private const string _BBL_BOTTOM_FLANGE_LEFT_BULGE_HEIGHT = "bbl";
    private const string _ABR_BOTTOM_FLANGE_RIGHT_BULGE_WIDTH = "abr";
    private const string _BBR_BOTTOM_FLANGE_RIGHT_BULGE_HEIGHT = "bbr";
    private const string _R1_FILLET_RADIUS = "r1";
    private const string _R2_FILLET_RADIUS = "r2";
    private const string _T_THICKNESS = "t";
    private const string _T_TOP_WEB_THICKNESS = "twt";
    private const string _T_BOTTOM_WEB_THICKNESS = "twb";
    private const string _CTL_CANTILEVER_TOP_LEFT = "ctl";
    private const string _CTR_CANTILEVER_TOP_RIGHT = "ctr";
    private const string _BT_TOP_WIDTH = "Bt";
    private const string _BB_BOTTOM_WIDTH = "Bb";
    private const string _HT_TOP_HEIGHT = "Ht";
    private const string _HB_BOTTOM_HEIGHT = "Hb";
    private const string _TFB_BOTTOM_FLANGE_THICKNESS = "tfb";
    private const string _TFT_TOP_FLANGE_THICKNESS = "tft";
    private const string _OR_OUTER_RADIUS = "or";
    private const string _IR_INNER_RADIUS = "ir";
    private const string _N_NUMBER_OF_SIDES = "N";
    private const string _RF_RADIUS_AT_FLANGE_END = "rf";
    private const string _RW_RADIUS_AT_WEB_END = "rw";
    private const string _CTF_DISTANCE_FOR_TF_FROM_FLANGE_END = "ctf";
    private const string _CTW_DISTANCE_FOR_TW_FROM_WEB_END = "ctw";
    private const string _SW_WEB_SLOPE_ANGLE = "sw";
    private const string _SF_FLANGE_SLOPE_ANGLE = "sf";
    private const string _RT_TOP_FILLET_RADIUS = "rt";
    private const string _RB_BOTTOM_FILLET_RADIUS = "rb";
    private const string _C_LIP = "c";
    private const string _CT_TOP_LIP = "ct";
    private const string _CB_BOTTOM_LIP = "cb";
    private const string _CB_HEIGHT_LIP = "ch";
    private const string _C_FIRST_LIP = "c1";
    private const string _C_SECOND_LIP = "c2";
    private const string _S_FIRST_LIP_ANGLE = "s1";
    private const string _S_SECOND_LIP_ANGLE = "s2";
    private const string _SFT_TOP_FLANGE_SLOPE_ANGLE = "sft";
    private const string _SFB_BOTTOM_FLANGE_SLOPE_ANGLE = "sfb";
    private const string _SFW_WEB_SLOPE_ANGLE = "sfw";
    private const string _SCT_TOP_LIP_SLOPE_ANGLE = "sct";
    private const string _SCB_BOTTOM_LIP_SLOPE_ANGLE = "scb";
    private const string _CCT_TOP_DOUBLE_LIP = "cct";
    private const string _CCB_BOTTOM_DOUBLE_LIP = "ccb";
    private const string _AT_TOP_FLANGE_BULGE_WIDTH = "at";
    private const string _BT_TOP_FLANGE_BULGE_HEIGHT = "bt";
    private const string _AB_BOTTOM_FLANGE_BULGE_WIDTH = "ab";
    private const string _BB_BOTTOM_FLANGE_BULGE_HEIGHT = "bb";
    private const string _WD_WEB_INDENT = "wd";
    private const string _A_WIDTH = "a";
    private const string _S_ANGLE = "s";
    private const string _D_PLATE_WIDTH = "d";

    /// <summary>
    /// A literal approximation of pi, used only for the fillet area and centroid. The angle checks
    /// in validation use Math.PI instead.
    /// </summary>
    private static readonly double _PI = 3.14159265358979;
    /// <summary>
    /// Validation tolerance: it widens each angle bound by 1e-5 and makes GREATER_THAN_ZERO require
    /// a value above 1e-5 rather than above 0.
    /// </summary>
    private static readonly double _TOL = 1e-5;

    /// <summary>
    /// The first three literals equal the values of _R_FILLET_RADIUS, _R1_FILLET_RADIUS and
    /// _R2_FILLET_RADIUS.
    /// </summary>
    private static readonly List<string> _RADIUSPARAMETERS = new List<string>() { "r", "r1", "r2", _RF_RADIUS_AT_FLANGE_END, _RW_RADIUS_AT_WEB_END };
    private static readonly List<string> _ANGLEPARAMETERS = new List<string>() { _SW_WEB_SLOPE_ANGLE, _SF_FLANGE_SLOPE_ANGLE, _S_FIRST_LIP_ANGLE, _S_SECOND_LIP_ANGLE, _SFT_TOP_FLANGE_SLOPE_ANGLE, _SFB_BOTTOM_FLANGE_SLOPE_ANGLE, _SFW_WEB_SLOPE_ANGLE, _SCT_TOP_LIP_SLOPE_ANGLE, _SCB_BOTTOM_LIP_SLOPE_ANGLE, _S_ANGLE };

    /// <summary>
    /// Check if a section type is a symmetric I profile
    /// </summary>
    /// <param name="sectionType">Section type</param>
    /// <returns>True if the section type is symmetric I, false if otherwise</returns>
    public static bool IsSymmetricI(ParametricSectionType sectionType) {
      return (sectionType == ParametricSectionType.SECTION_DOUBLE_SYMMETRIC_I);
    }
    /// <summary>
    /// Check if a section type is an assymetric I profile
    /// </summary>
    /// <param name="sectionType">Section type</param>
    /// <returns>True if the section type is asymmetric I, false if otherwise</returns>
    public static bool IsAsymmetricI(ParametricSectionType sectionType) {
      return (sectionType == ParametricSectionType.SECTION_ASYMMETRIC_I);
    }

    /// <summary>
    /// Get the value of a parameter on a list of measurements
    /// </summary>
    /// <param name="measurements">List of measurements</param>
    /// <param name="name">Name of the parameter</param>
    /// <returns>The value of the parameter if it exists, null if otherwise</returns>
    public static double? GetMeasurement(List<Measurement> measurements, string name) {
      // Null entries are skipped, and with duplicate names the first match wins. The
      // invariant-culture comparison is case-sensitive, so "Bt" never matches "bt".
      int i = measurements.FindIndex(item => { return item != null && string.Equals(item.Name, name, StringComparison.InvariantCulture); });
      if (i >= 0) {
        return measurements[i].Value;
      } else {
        return null;
      }
    }

    /// <summary>
    /// Get the values of the symmetric I profile
    /// </summary>
    /// <param name="measurements">List of measurement</param>
    /// <param name="width">Width of the profile (B)</param>
    /// <param name="height">Height of the profile (H)</param>
    public static void GetSymmetricIValues(List<Measurement> measurements, out double? width, out double? height) {
      // Each result is null on its own when that name is missing, so callers must check both.
      width = GetMeasurement(measurements, _B_WIDTH);
      height = GetMeasurement(measurements, _H_HEIGHT);
    }
    /// <summary>
    /// For a fillet of radius r, area is the spandrel between the quarter arc and its square
    /// corner, r²(1 − π/4). gc is the distance along each axis from the arc centre to that
    /// spandrel's centroid, 2r / (3(4 − π)). For example, r = 10 gives area ≈ 21.46 and gc ≈ 7.77.
    /// </summary>
    private static void GetRoundingRadiusData(double radius, out double area, out double gc) {
      area = radius * radius * (1.0 - 0.25 * _PI);
      gc = radius * (2.0 / 3.0) / (4.0 - _PI);
    }
    /// <summary>
    /// Get the values of the asymmetric I profile
    /// </summary>
    /// <param name="measurements">List of measurement</param>
    /// <param name="topWidth">Width of the top flange(Bt)</param>
    /// <param name="bottomWidth">Width of the bottom flange(Bb)</param>
    /// <param name="height">Height of the profile (H)</param>
    public static void GetAsymmetricIValues(List<Measurement> measurements, out double? topWidth, out double? bottomWidth, out double? height, out double? zGCRespectGC) {
      topWidth = GetMeasurement(measurements, _BT_TOP_WIDTH);
      bottomWidth = GetMeasurement(measurements, _BB_BOTTOM_WIDTH);
      height = GetMeasurement(measurements, _H_HEIGHT);
      // The offset stays null unless Bt, Bb, H, tft, tfb and tw are all present and the total area
      // is positive.
      zGCRespectGC = null;
      if (topWidth.HasValue & bottomWidth.HasValue & height.HasValue) {
        double Bt, Bb, H, TFT, TFB, Tw, RT, RB;
        Bt = topWidth.Value;
        Bb = bottomWidth.Value;
        H = height.Value;
        double? tft = GetMeasurement(measurements, _TFT_TOP_FLANGE_THICKNESS);
        if (tft.HasValue) {
          TFT = tft.Value;
          double? tfb = GetMeasurement(measurements, _TFB_BOTTOM_FLANGE_THICKNESS);
          if (tfb.HasValue) {
            TFB = tfb.Value;
            double? tw = GetMeasurement(measurements, _TW_WEB_THICKNESS);
            if (tw.HasValue) {
              Tw = tw.Value;
              double? rt = GetMeasurement(measurements, _RT_TOP_FILLET_RADIUS);
              // A missing fillet radius counts as 0, which gives that fillet zero area and zero
              // offset.
              RT = rt.HasValue ? rt.Value : 0.0;
              double? rb = GetMeasurement(measurements, _RB_BOTTOM_FILLET_RADIUS);
              RB = rb.HasValue ? rb.Value : 0.0;
              // set zGC respect GC
              double ht = H - TFT - TFB;
              double at = Bt * TFT;
              double ab = Bb * TFB;
              double aw = Tw * ht;
              double ar, dr;
              GetRoundingRadiusData(RT, out ar, out dr);
              double br, er;
              GetRoundingRadiusData(RB, out br, out er);
              // Each flange has two fillets, one on either side of the web, hence the factor 2.
              double sumA = at + ab + aw + 2.0 * (ar + br);
              // This guards the division below. If the area is zero or negative, the result stays
              // null.
              if (sumA > 0.0) {
                double sumAZ = at * (H - 0.5 * TFT);
                sumAZ += aw * (TFB + 0.5 * ht);
                // The top fillets' arc centre lies at H − TFT − RT, and their centroid sits dr
                // above it, toward the flange underside. The bottom fillets mirror this from TFB +
                // RB downward.
                sumAZ += 2.0 * ar * (H - TFT - RT + dr);
                sumAZ += 2.0 * br * (TFB + RB - er);
                sumAZ += ab * (0.5 * TFB);
                // The result is the centroid height measured from mid-height, so a positive value
                // means the centroid is above the middle. For example, Bt=200, Bb=100, H=300,
                // tft=tfb=tw=10 and no fillets give 1015000 / 5800 = 175, then 175 − 150 = 25.
                zGCRespectGC = sumAZ / sumA - 0.5 * H;
              }
            }
          }
        }
      }
    }
    /// <summary>
    /// The polyline is widened by half the thickness, so the band is one thickness across. Any
    /// result other than exactly one polygon comes back as an empty polygon.
    /// </summary>
    private static Polygon2D Widen(PolyLine2D polyline, double thickness) {
      double half = 0.5 * thickness;
      List<Polygon2D> polygons = polyline.Widen(half, false);
      if (polygons.Count != 1) {
        return new Polygon2D();
      } else {
        return polygons[0];
      }
    }
    /// <summary>
    /// The plate lies on the concave side of each corner. The outline runs forward along the offset
    /// vertices, then back along the original ones. A polyline with fewer than three vertices skips
    /// the first loop and yields only its original vertices.
    /// </summary>
    private static Polygon2D Offset(PolyLine2D polyline, double thickness) {
      Polygon2D outline = new Polygon2D();

      // add points on 'positive' side of plate
      int h, j;
      Vector2 A, B, C, AB, BC;
      Vector2 translation;
      Vector2 translation1;
      // +1 & -2 for AddVertex
      for (int i = 1; i < polyline.VerticesCount - 1; i++) {
        Path2DTools.PreviousAndNextIndicesInOpenPath(i, polyline.VerticesCount, out h, out j);
        A = polyline.GetVertexLocation(h);
        B = polyline.GetVertexLocation(i);
        C = polyline.GetVertexLocation(j);

        AB = B - A;
        BC = C - B;

        // For segment AB the offset points toward C, and for segment BC it points toward A. Both
        // therefore lie inside the corner angle at B.
        translation = GetOffsetTranslation(A, B, C, thickness);
        translation1 = GetOffsetTranslation(B, C, A, thickness);

        double x, y;
        if (i == 1) {
          Vector2 AB2 = new Vector2(-AB.Y, AB.X);
          // Start cap: the first segment's offset line is intersected with the perpendicular
          // through the first vertex, giving that vertex moved by the offset.
          Vector2.IntersectionOfLines(A.X + translation.X, A.Y + translation.Y, AB.X, AB.Y, A.X, A.Y, AB2.X, AB2.Y, out x, out y);
          outline.AddVertex(new Vector2(x, y));
        }

        // The inner corner point where the offset lines of the two segments meeting at B
        // intersect.
        Vector2.IntersectionOfLines(A.X + translation.X, A.Y + translation.Y, AB.X, AB.Y, B.X + translation1.X, B.Y + translation1.Y, BC.X, BC.Y, out x, out y);
        outline.AddVertex(new Vector2(x, y));

        if (i == polyline.VerticesCount - 2) {
          Vector2 BC2 = new Vector2(-BC.Y, BC.X);
          // End cap: the last segment's offset line is intersected with the perpendicular through
          // the last vertex.
          Vector2.IntersectionOfLines(C.X + translation1.X, C.Y + translation1.Y, BC.X, BC.Y, C.X, C.Y, BC2.X, BC2.Y, out x, out y);
          outline.AddVertex(new Vector2(x, y));
        }
      }

      // add points on 'negative' side of plate
      Vector2 l;
      // The original vertices are added in reverse so the ring closes without crossing itself.
      for (int i = polyline.VerticesCount - 1; i >= 0; i--) {
        l = polyline.GetVertexLocation(i);
        outline.AddVertex(l);
      }

      return outline;
    }

    /// <summary>
    /// The segment direction is rotated by +90° and flipped if the reference point lies on the
    /// other side, then normalised and scaled. For example, (0,0)→(10,0) with the point (5,−3)
    /// rotates to (0,10), gives dot = −30, flips to (0,−10) and ends as (0,−offsetDistance). A dot
    /// of exactly 0 keeps the left-hand normal.
    /// </summary>
    private static Vector2 GetOffsetTranslation(Vector2 v1, Vector2 v2, Vector2 pointOnOffsetSide, double offsetDistance) {
      Vector2 translation = new Vector2();
      // get unit vector on concrete edge
      Vector2 beam = v2 - v1;
      double x = beam.X;
      beam.X = -beam.Y;
      beam.Y = x;
      Vector2 temp = pointOnOffsetSide - v1;
      double dot = temp.DotProduct(beam);
      if (dot < 0.0) {
        beam *= -1.0;
      }
      beam.Normalize();
      // get translation vector
      translation.X = beam.X * offsetDistance;
      translation.Y = beam.Y * offsetDistance;
      return translation;
    }

    private static void AddPointsFromRegularPolygon(int numberOfPoints, double size, double filletRadius, int numberOfSegmentsInFilletRadius, ref Polygon2D outline) {
      // Filleting runs after the polygon points are added, so the corners exist before they are
      // rounded.
      Polygon2DTools.AddRegularPolygonPoints(numberOfPoints, size, ref outline);
      outline.SetFilletedToAllVertices(filletRadius, numberOfSegmentsInFilletRadius);
    }

    private static bool CheckIfParametersAreDefinedAndPositive(List<Measurement> measurements, ParametricSectionType type) {
      bool result = true;
      
      // check if all needed parameters are available
      result = true;
      int i = 0;
      List<KeyValuePair<string, List<ValidationCriteria>>> parameters = GetParameterList(type);
      // First pass: every name returned for the type must be present. The loop stops at the first
      // missing name.
      while (result && i < parameters.Count) {
        // This uses the == operator, a case-sensitive ordinal comparison, unlike GetMeasurement's
        // invariant-culture comparison. The lambda reads i while the loop runs, so it sees the
        // current index.
        result &= measurements.Exists(m => {
          return m.Name == parameters[i].Key;
        });
        i++;
      }
      // check whether not only defined but also valid
      if (parameters.Count > 0) {
        Measurement m;
        List<ValidationCriteria> criteria;
        int j;
        i = 0;
        // Second pass: it walks the measurements rather than the parameter list, so each duplicate
        // of a name is checked. The pass stops at the next measurement once any check has failed.
        while (result && i < measurements.Count) {
          m = measurements[i];
          // A measurement whose name is not in the list gets the default pair, whose Value is
          // null, so no criteria are applied to it.
          criteria = parameters.Find(item => {
            return item.Key == m.Name;
          }).Value;
          for (j = 0; criteria != null && j < criteria.Count; j++) {
            switch (criteria[j]) {
              case ValidationCriteria.NOT_NEGATIVE:
                // The zero bound is exact here, with no tolerance.
                result &= m.Value >= ZeroSize;
                break;
              case ValidationCriteria.GREATER_THAN_ZERO:
                // A value must exceed 1e-5, so 0.000005 fails even though it is positive.
                result &= m.Value > _TOL;
                break;
              case ValidationCriteria.GREATER_THAN_QUARTERPI:
                // Angle bounds are multiples of π, so angle values are compared as radians. For
                // example, this accepts anything at or above about 0.785388.
                result &= m.Value >= (0.25 * Math.PI - _TOL);
                break;
              case ValidationCriteria.GREATER_THAN_HALFPI:
                result &= m.Value >= (0.5 * Math.PI - _TOL);
                break;
              case ValidationCriteria.LESS_THAN_HALFPI:
                result &= m.Value <= (0.5 * Math.PI + _TOL);
                break;
              case ValidationCriteria.LESS_THAN_QUARTERPI:
                result &= m.Value <= (0.25 * Math.PI + _TOL);
                break;
              case ValidationCriteria.LESS_THAN_PI:
                result &= m.Value <= (Math.PI + _TOL);
                break;
              // Criteria not listed here always pass.
              default:
                break;
            }
          }
          i++;
        }
      }

      return result;
    }
  }
}
