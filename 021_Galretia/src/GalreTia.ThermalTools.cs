/*
 * Works out fire-protection values from a material's tabulated thermal data: thermal conductivity
 * blended between thickness tables, and intumescent coating thickness or critical temperature read
 * from a grid of tables indexed by fire exposure time and temperature. Each public entry point
 * picks a table family from the profile type (I, C or R) and builds keys such as
 * "IntumescentPaint_<family>_<time>_<temp>" for MatTools to resolve. The interpolation rests on
 * GetFunctionValue, which does piecewise-linear lookup and returns -1 when it has no answer.
 * Callers use -1 and -2 as "no value" results rather than exceptions. Every arithmetic result
 * passes through CheckFinite, so a NaN or infinity aborts with an OverflowException instead of
 * spreading.
 */
#pragma warning disable 108

using System;

using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;

using Borland.Vcl.Units;
using System.Runtime.InteropServices;
using Galretia;
using GalreTia.Units;
using GalreTia.UBSM;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Math;
using GalreTia.UBSM.Analysis;

namespace GalreTia
{
[TUnitNameAttribute("GalreTia.ThermalTools")]
public partial class TUBSMThermalTools
{
   /// <summary>
   /// Linear lookup on a PropertyFunction, whose points are expected in ascending X order. It scans
   /// segments from the start and uses the first one whose closed range [X(i), X(i+1)] contains
   /// XValue. With points (0,10) and (10,30), XValue 5 gives 10 + 20*5/10 = 20. The result is -1
   /// when F is null, has fewer than two points, is not linear, or XValue lies outside every
   /// segment.
   /// </summary>
   [TMethodAttribute(TMethodKind.mkNormal)]
   internal static double GetFunctionValue(hm Self, PropertyFunction F, double XValue)
   {
      double _result = -1.0;

      if ((F != null) && (F.Points.Count >= 2))
      {
         Interpolation X = F.InterpolationMethod;
         if (X == Interpolation.Linear)
         {
            int i = 0;
            int _final = (F.Points.Count-2);
            while (i <= _final)
            {
               if ((XValue >= F.Points[i].X) && (XValue <= F.Points[(i + 1)].X))
               {
                  // A negative Y at either end marks a missing table entry, so the whole segment
                  // reports -1 rather than blending real data with the marker.
                  if ((F.Points[i].Y < 0f) || (F.Points[(i + 1)].Y < 0f))
                     _result = -1.0;
                  else
                     _result = CheckFinite(F.Points[i].Y + (F.Points[(i + 1)].Y - F.Points[i].Y) * (XValue - F.Points[i].X) / (F.Points[(i + 1)].X - F.Points[i].X));
                  // The stop matters where XValue sits on a shared breakpoint: the earlier segment
                  // wins, and at its right end it returns that point's Y exactly.
                  break;
               }

               checked { ++i; }
            }
         }
      }

      return _result;
   }


   /// <summary>
   /// Same segment search as the PropertyFunction overload, over the x/y pairs of a TFunctionData.
   /// It has no negative-Y check, so stored -1 markers are interpolated like ordinary values. A
   /// null object, null or short Data, non-linear interpolation or an out-of-range XValue all give
   /// -1.
   /// </summary>
   [TMethodAttribute(TMethodKind.mkNormal)]
   internal static double GetFunctionValue(hm Self, TFunctionData F, double XValue)
   {
      double _result = -1.0;

      if (F != null)
      {
         if ((F.Data != null) && (F.Data.Length >= 2))
         {
            Interpolation X = F.Interpolation;
            if (X == Interpolation.Linear)
            {
               int i = 0;
               int _final = (F.Data.Length-2);
               while (i <= _final)
               {
                  if ((XValue >= F.Data[i].x) && (XValue <= F.Data[(i + 1)].x))
                  {
                     _result = CheckFinite(F.Data[i].y + (F.Data[(i + 1)].y - F.Data[i].y) * (XValue - F.Data[i].x) / (F.Data[(i + 1)].x - F.Data[i].x));
                     break;
                  }

                  checked { ++i; }
               }
            }
         }
      }

      return _result;
   }


   /// <summary>
   /// Copies a function and puts a point (0, first Y) in front of its points. A lookup below the
   /// first tabulated X then returns the first Y rather than -1. For (50,1.2),(100,2.0) the copy is
   /// (0,1.2),(50,1.2),(100,2.0), and X 30 gives 1.2. With fewer than two points the copy keeps the
   /// ID and interpolation method but has no points. A null input gives null.
   /// </summary>
   [TMethodAttribute(TMethodKind.mkNormal)]
   internal static PropertyFunction ExtendFunction(hm Self, PropertyFunction a)
   {
      PropertyFunction result = null;

      if (a != null)
      {
         result = new PropertyFunction();
         result.ID = a.ID;
         result.InterpolationMethod = a.InterpolationMethod;
         if (a.Points.Count >= 2)
         {
            Vector2 AS = new Vector2();
            AS.X = 0.0;
            AS.Y = a.Points[0].Y;
            result.Points.Add(AS);

            int i = 0;
            int _final = (a.Points.Count-1);
            while (i <= _final)
            {
               result.Points.Add(a.Points[i]);

               checked { ++i; }
            }
         }
      }

      return result;
   }


   /// <summary>
   /// Builds a conductivity curve for a given thickness when the material uses custom tables. The Y
   /// values of "CustomConductivity_&lt;family&gt;_Thickness" are thickness breakpoints. Table i of
   /// the family, "CustomConductivity_&lt;family&gt;_i", belongs to breakpoint i. The two tables
   /// around the thickness are blended point by point. The result is null when the conductivity
   /// type differs, a table is missing, or the thickness lies outside the breakpoints.
   /// </summary>
   [TMethodAttribute(TMethodKind.mkNormal)]
   public static TFunctionData GetCustomConductivityDataThicknessDependent(hm Self, Galretia.TMaterial m, TCommonUBSM MatTools, GalreTia.UBSM.General.Standards standard, EThermalTablesProfileType ProfileType, double Thickness)
   {
      TFunctionData _result = null;

      // The thickness is scaled by 1000 before it is compared with the breakpoint values.
      Thickness = CheckFinite(Thickness * 1000.0);
      if (m.get_ConductivityType(standard) == EConductivityType.tcCustomTables)
      {
         string tableString = "";
         // Any profile type other than the three listed leaves the family empty, so the keys
         // contain "__" and resolve only if such tables exist.
         switch (ProfileType)
         {
            case EThermalTablesProfileType.ttptI:
               tableString = "I";
               break;
            case EThermalTablesProfileType.ttptCHS:
               tableString = "C";
               break;
            case EThermalTablesProfileType.ttptRHS:
               tableString = "R";
               break;
         }

         PropertyFunction a = null;
         PropertyFunction b = null;
         PropertyFunction table = MatTools.GetFunction(SysUtils.Format("CustomConductivity_%s_Thickness", new object[] { tableString }), standard);

         if (table != null)
         {
            int tableIndex = -1;
            int _finalTable = (table.Points.Count-2);
            int index = 0;
            while (index <= _finalTable)
            {
               // No break here: when a thickness sits exactly on an inner breakpoint, two segments
               // match and the later index is kept.
               if ((Thickness >= table.Points[index].Y) && (Thickness <= table.Points[(index + 1)].Y))
                  tableIndex = index;

               checked { ++index; }
            }

            if (tableIndex > -1)
            {
               a = MatTools.GetFunction(SysUtils.Format("CustomConductivity_%s_%d", new object[] { tableString, tableIndex }), standard);
               b = MatTools.GetFunction(SysUtils.Format("CustomConductivity_%s_%d", new object[] { tableString, tableIndex + 1 }), standard);
            }

            if ((a != null) && (b != null))
            {
               PropertyFunction NewFunction = new PropertyFunction();
               NewFunction.Key = "CustomConductivity";
               NewFunction.InterpolationMethod = a.InterpolationMethod;
               // Each output point keeps table a's X and blends a's Y toward table b's value at
               // that X by the thickness fraction. With breakpoints 5 and 10 and thickness 7.5 the
               // fraction is 0.5, so a.Y 40 and b value 30 give 35. Table b is read with
               // GetFunctionValue, so it may be -1 where b does not cover a's X.
               int i = 0;
               int _final = (a.Points.Count-1);
               while (i <= _final)
               {
                  Vector2 AS = new Vector2();
                  AS.X = a.Points[i].X;
                  double value = GetFunctionValue(Self, b, AS.X);
                  AS.Y = CheckFinite(a.Points[i].Y + (value - a.Points[i].Y) * (Thickness - table.Points[tableIndex].Y) / (table.Points[(tableIndex + 1)].Y - table.Points[tableIndex].Y));
                  NewFunction.Points.Add(AS);

                  checked { ++i; }
               }

               TAxisXY ax = Galretia.TMaterial.GetAxis(TObjectHelper.ClassType(m) as Galretia.TMaterial.gm, "CustomConductivityFunction");

               _result = TFunctionData.Convert("CustomConductivityName", NewFunction, ax);
            }
         }
      }

      return _result;
   }


   /// <summary>
   /// Returns the thickness table of the family itself, copying each point's X and Y into a
   /// TFunctionData. Callers can then see the thickness breakpoints that conductivity is defined
   /// for. The result is null under the same conditions on conductivity type and table presence as
   /// the thickness-dependent method.
   /// </summary>
   [TMethodAttribute(TMethodKind.mkNormal)]
   public static TFunctionData GetCustomConductivityDataThicknessDependentValues(hm Self, Galretia.TMaterial m, TCommonUBSM MatTools, GalreTia.UBSM.General.Standards standard, EThermalTablesProfileType ProfileType)
   {
      TFunctionData _result = null;

      if (m.get_ConductivityType(standard) == EConductivityType.tcCustomTables)
      {
         string tableString = "";
         switch (ProfileType)
         {
            case EThermalTablesProfileType.ttptI:
               tableString = "I";
               break;
            case EThermalTablesProfileType.ttptCHS:
               tableString = "C";
               break;
            case EThermalTablesProfileType.ttptRHS:
               tableString = "R";
               break;
         }

         PropertyFunction table = MatTools.GetFunction(SysUtils.Format("CustomConductivity_%s_Thickness", new object[] { tableString }), standard);

         if (table != null)
         {
            _result = new TFunctionData();
            _result.Name = "CustomConductivityName";
            _result.Interpolation = table.InterpolationMethod;
            Galretia.doublexy[] data = _result.Data;
            // Array.Resize allocates a new array when Data is null. The array is then written back
            // because Resize only updates the local reference.
            System.Array.Resize(ref data, table.Points.Count);
            _result.Data = data;

            int i = 0;
            int _final = (table.Points.Count-1);
            while (i <= _final)
            {
               _result.Data[i].x = table.Points[i].X;
               _result.Data[i].y = table.Points[i].Y;

               checked { ++i; }
            }
         }
      }

      return _result;
   }


   /// <summary>
   /// Finds the coating thickness needed for a time and critical temperature by bilinear
   /// interpolation over the grid
   /// "IntumescentPaint_&lt;family&gt;_&lt;timeIndex&gt;_&lt;tempIndex&gt;". Each grid cell gives
   /// thickness against section factor. The Y values of the Time table are exposure-time
   /// breakpoints and those of the Temperature table are temperature breakpoints. The result is
   /// divided by 1000. It is -2 when no table set fits or the inputs fall outside the grid, and -1
   /// when the time or temperature table is missing. TableInfo gets the joined text notes of the
   /// four corner cells. CheckNoCoatingSufficient is set when the critical temperature lies above
   /// the temperature table.
   /// </summary>
   [TMethodAttribute(TMethodKind.mkNormal)]
   public static double GetIntumescentCoatingThickness(hm Self, Galretia.TMaterial m, TCommonUBSM MatTools, GalreTia.UBSM.General.Standards standard, EThermalTablesProfileType ProfileType, bool Beam, bool ThreeSided, double FireExposureTime, double CriticalTemperature, double SectionFactor, ref string TableInfo, ref bool CheckNoCoatingSufficient)
   {
      double _result = -1.0;

      CheckNoCoatingSufficient = false;
      TableInfo = "No Information";
      string tableString = "";
      switch (ProfileType)
      {
         case EThermalTablesProfileType.ttptI:
            tableString = "I";
            break;
         case EThermalTablesProfileType.ttptCHS:
            tableString = "C";
            break;
         case EThermalTablesProfileType.ttptRHS:
            tableString = "R";
            break;
      }

      // Key resolution narrows step by step. The plain family is tried first, then with B or C for
      // beam or column, then with 3 or 4 for the exposed sides. So "I" may become "IB" and then
      // "IB3". Once a key exists, later checks also find it, and nothing more is added.
      if (MatTools.Exists(SysUtils.Format("IntumescentPaint_%s_Time", new object[] { tableString }), standard, false, false) == false)
      {
         if (Beam)
            tableString += "B";
         else
            tableString += "C";
      }

      if (MatTools.Exists(SysUtils.Format("IntumescentPaint_%s_Time", new object[] { tableString }), standard, false, false) == false)
      {
         if (ThreeSided)
            tableString += "3";
         else
            tableString += "4";
      }

      if (MatTools.Exists(SysUtils.Format("IntumescentPaint_%s_Time", new object[] { tableString }), standard, false, false) == false)
      {
         _result = -2.0;
      }
      else
      {
         PropertyFunction time = MatTools.GetFunction(SysUtils.Format("IntumescentPaint_%s_Time", new object[] { tableString }), standard);
         PropertyFunction temp = null;
         // A shared "IntumescentPaint_Temperature" table takes priority over a per-family one. The
         // Format call on the shared key has no placeholder, so its argument is ignored.
         if (MatTools.Exists("IntumescentPaint_Temperature", standard, false, false))
            temp = MatTools.GetFunction(SysUtils.Format("IntumescentPaint_Temperature", new object[] { tableString }), standard);
         else
            temp = MatTools.GetFunction(SysUtils.Format("IntumescentPaint_%s_Temperature", new object[] { tableString }), standard);

         if ((time != null) && (temp != null))
         {
            int timeIndex = -1;
            int _finalTime = (time.Points.Count-2);
            int index = 0;
            while (index <= _finalTime)
            {
               // As with the thickness table, the last matching segment is kept when the time sits
               // on an inner breakpoint.
               if ((FireExposureTime >= time.Points[index].Y) && (FireExposureTime <= time.Points[(index + 1)].Y))
                  timeIndex = index;

               checked { ++index; }
            }

            // A time beyond the last breakpoint ends the lookup with -2.
            if ((timeIndex == -1) && (FireExposureTime > time.Points[(time.Points.Count-1)].Y))
            {
               _result = -2.0;
               TableInfo = "Temperature above table limits";
            }
            else
            {
               // A time before the first breakpoint uses the first segment. The time interpolation
               // further down then extrapolates below it with a negative fraction.
               if ((timeIndex == -1) && (FireExposureTime < time.Points[0].Y))
                  timeIndex = 0;

               int tempIndex = -1;
               int _finalTemp = (temp.Points.Count-2);
               index = 0;
               while (index <= _finalTemp)
               {
                  if ((CriticalTemperature >= temp.Points[index].Y) && (CriticalTemperature <= temp.Points[(index + 1)].Y))
                     tempIndex = index;

                  checked { ++index; }
               }

               // A temperature above the table is clamped to the top segment and flagged. At the
               // end the result comes only from the top temperature column, without interpolating
               // in temperature.
               if ((tempIndex == -1) && (CriticalTemperature > temp.Points[(temp.Points.Count-1)].Y))
               {
                  tempIndex = (temp.Points.Count-2);
                  CheckNoCoatingSufficient = true;
               }

               if ((tempIndex == -1) && (CriticalTemperature < temp.Points[0].Y))
               {
                  _result = -2.0;
                  TableInfo = "Temperature below table limits";
               }
               else if ((MatTools.GetFunction(SysUtils.Format("IntumescentPaint_%s_%d_%d", new object[] { tableString, timeIndex, tempIndex }), standard) != null)
                  && (MatTools.GetFunction(SysUtils.Format("IntumescentPaint_%s_%d_%d", new object[] { tableString, timeIndex, tempIndex + 1 }), standard) != null)
                  && (MatTools.GetFunction(SysUtils.Format("IntumescentPaint_%s_%d_%d", new object[] { tableString, timeIndex + 1, tempIndex }), standard) != null)
                  && (MatTools.GetFunction(SysUtils.Format("IntumescentPaint_%s_%d_%d", new object[] { tableString, timeIndex + 1, tempIndex + 1 }), standard) != null))
               {
                  // Corner values are required thicknesses at the section factor, read through the
                  // extended functions. A cell that resolves to null becomes -1 through
                  // ExtendFunction and GetFunctionValue. value00 and value10 share the lower
                  // temperature at the two bracketing times; value01 and value11 share the upper
                  // temperature.
                  double value00 = GetFunctionValue(Self, ExtendFunction(MatTools.GetFunction(SysUtils.Format("IntumescentPaint_%s_%d_%d", new object[] { tableString, timeIndex, tempIndex }), standard)), SectionFactor);
                  double value01 = GetFunctionValue(Self, ExtendFunction(MatTools.GetFunction(SysUtils.Format("IntumescentPaint_%s_%d_%d", new object[] { tableString, timeIndex, tempIndex + 1 }), standard)), SectionFactor);
                  double value10 = GetFunctionValue(Self, ExtendFunction(MatTools.GetFunction(SysUtils.Format("IntumescentPaint_%s_%d_%d", new object[] { tableString, timeIndex + 1, tempIndex }), standard)), SectionFactor);
                  double value11 = GetFunctionValue(Self, ExtendFunction(MatTools.GetFunction(SysUtils.Format("IntumescentPaint_%s_%d_%d", new object[] { tableString, timeIndex + 1, tempIndex + 1 }), standard)), SectionFactor);

                  // In the first time segment, a missing lower-time cell is replaced by the next
                  // later time row that has a value, searching at most as many steps as there are
                  // time points. The same value then fills both time ends, so the time
                  // interpolation yields a constant.
                  if ((value00 < 0f) && (timeIndex == 0))
                  {
                     int step = 0;
                     while ((value00 < 0f) && (step < time.Points.Count))
                     {
                        checked { ++step; }
                        value00 = GetFunctionValue(Self, ExtendFunction(MatTools.GetFunction(SysUtils.Format("IntumescentPaint_%s_%d_%d", new object[] { tableString, timeIndex + step, tempIndex }), standard)), SectionFactor);
                     }
                     value10 = value00;
                  }

                  if ((value01 < 0f) && (timeIndex == 0))
                  {
                     int step = 0;
                     while ((value01 < 0f) && (step < time.Points.Count))
                     {
                        checked { ++step; }
                        value01 = GetFunctionValue(Self, ExtendFunction(MatTools.GetFunction(SysUtils.Format("IntumescentPaint_%s_%d_%d", new object[] { tableString, timeIndex + step, tempIndex + 1 }), standard)), SectionFactor);
                     }
                     value11 = value01;
                  }

                  // If a corner at this temperature is missing, time interpolation is impossible.
                  // A value is taken only when the time matches one of the two breakpoints within
                  // 0.01, and -1 otherwise.
                  double ThicknessLow;
                  if ((value00 < 0f) || (value10 < 0f))
                  {
                     if (System.Math.Abs(CheckFinite(FireExposureTime - time.Points[timeIndex].Y)) < 0.01)
                        ThicknessLow = value00;
                     else if (System.Math.Abs(CheckFinite(FireExposureTime - time.Points[(timeIndex + 1)].Y)) < 0.01)
                        ThicknessLow = value10;
                     else
                        ThicknessLow = -1.0;
                  }
                  else
                  {
                     // Normal case. For times 30 and 60 and exposure 45, corners 1.0 and 2.0 give
                     // 1.5.
                     ThicknessLow = CheckFinite(value00 + (value10 - value00) * (FireExposureTime - time.Points[timeIndex].Y) / (time.Points[(timeIndex + 1)].Y - time.Points[timeIndex].Y));
                  }

                  double ThicknessHigh;
                  if ((value01 < 0f) || (value11 < 0f))
                  {
                     if (System.Math.Abs(CheckFinite(FireExposureTime - time.Points[timeIndex].Y)) < 0.01)
                        ThicknessHigh = value01;
                     else if (System.Math.Abs(CheckFinite(FireExposureTime - time.Points[(timeIndex + 1)].Y)) < 0.01)
                        ThicknessHigh = value11;
                     else
                        ThicknessHigh = -1.0;
                  }
                  else
                  {
                     ThicknessHigh = CheckFinite(value01 + (value11 - value01) * (FireExposureTime - time.Points[timeIndex].Y) / (time.Points[(timeIndex + 1)].Y - time.Points[timeIndex].Y));
                  }

                  // A missing temperature side is replaced by the other side when the critical
                  // temperature sits on that side's breakpoint within 0.001... within 0.01. Only
                  // then is the missing side not needed.
                  if ((ThicknessLow < 0f) && (System.Math.Abs(CheckFinite(CriticalTemperature - temp.Points[(tempIndex + 1)].Y)) < 0.01))
                     ThicknessLow = ThicknessHigh;
                  if ((ThicknessHigh < 0f) && (System.Math.Abs(CheckFinite(CriticalTemperature - temp.Points[tempIndex].Y)) < 0.01))
                     ThicknessHigh = ThicknessLow;

                  if ((ThicknessLow < 0f) || (ThicknessHigh < 0f))
                  {
                     _result = -2.0;
                  }
                  else
                  {
                     // The last step interpolates in temperature. A zero-width temperature segment
                     // (under 0.001 apart) uses the upper value to avoid dividing by zero. With
                     // temperatures 500 and 550, critical 525, and sides 1.5 and 1.2, the result
                     // is 1.35, then 0.00135 after scaling.
                     if (CheckNoCoatingSufficient)
                        _result = ThicknessHigh;
                     else if (System.Math.Abs(CheckFinite(temp.Points[(tempIndex + 1)].Y - temp.Points[tempIndex].Y)) < 0.001)
                        _result = ThicknessHigh;
                     else
                        _result = CheckFinite(ThicknessLow + (ThicknessHigh - ThicknessLow) * (CriticalTemperature - temp.Points[tempIndex].Y) / (temp.Points[(tempIndex + 1)].Y - temp.Points[tempIndex].Y));

                     _result = CheckFinite(_result / 1000.0);

                     // Duplicate notes among the four cells are dropped before joining with " & ".
                     TableInfo = AddVariedStrings(
                        MatTools.GetTextValue(SysUtils.Format("IntumescentPaint_%s_%d_%d", new object[] { tableString, timeIndex, tempIndex }), standard),
                        MatTools.GetTextValue(SysUtils.Format("IntumescentPaint_%s_%d_%d", new object[] { tableString, timeIndex, tempIndex + 1 }), standard),
                        MatTools.GetTextValue(SysUtils.Format("IntumescentPaint_%s_%d_%d", new object[] { tableString, timeIndex + 1, tempIndex }), standard),
                        MatTools.GetTextValue(SysUtils.Format("IntumescentPaint_%s_%d_%d", new object[] { tableString, timeIndex + 1, tempIndex + 1 }), standard));
                  }
               }
            }
         }
      }

      return _result;
   }


   /// <summary>
   /// Evaluates the temperature-against-time curve from GetTemperatureForIntumescentCoatingInTime
   /// at the exposure time. It passes hTime -1 and discards the limit outputs. The result is -1
   /// when the curve is null, not linear, or the time lies outside its breakpoints.
   /// </summary>
   [TMethodAttribute(TMethodKind.mkNormal)]
   public static double GetTemperatureForIntumescentCoating(hm Self, Galretia.TMaterial m, TCommonUBSM MatTools, GalreTia.UBSM.General.Standards standard, EThermalTablesProfileType ProfileType, bool Beam, bool ThreeSided, double FireExposureTime, double CoatingThickness, double SectionFactor, ref double TablesUntillTime, ref double LatestMinTemperature)
   {
      double minLimit = 0.0;
      double maxLimit = 0.0;
      double _result = GetFunctionValue(Self, GetTemperatureForIntumescentCoatingInTime(Self, m, MatTools, standard, ProfileType, Beam, ThreeSided, CoatingThickness, SectionFactor, -1, ref minLimit, ref maxLimit, ref TablesUntillTime
         , ref LatestMinTemperature), FireExposureTime);

      return _result;
   }


   /// <summary>
   /// Inverts the coating grid. For every time breakpoint it finds the temperature at which the
   /// given coating thickness meets the required thickness, and returns a curve of time (x) against
   /// temperature (y). Rows with no match get -1 and are then filled from later rows. It also
   /// reports where the tables first fail to cover the coating: TablesUntillTime,
   /// LatestMinTemperature, and thickness limits from the row reached at hTime. The result is null
   /// when no table set or time/temperature table is found.
   /// </summary>
   [TMethodAttribute(TMethodKind.mkNormal)]
   public static TFunctionData GetTemperatureForIntumescentCoatingInTime(hm Self, Galretia.TMaterial m, TCommonUBSM MatTools, GalreTia.UBSM.General.Standards standard, EThermalTablesProfileType ProfileType, bool Beam, bool ThreeSided, double CoatingThickness, double SectionFactor, int hTime
      , ref double MinLimit, ref double MaxLimit, ref double TablesUntillTime, ref double LatestMinTemperature)
   {
      bm Tables = default(bm);
      TFunctionData result = null;

      // -1 on these outputs means "not found". It also acts as the "not yet recorded" marker
      // tested in the row loop below.
      TablesUntillTime = -1.0;
      LatestMinTemperature = -1.0;
      // The coating thickness is scaled by 1000 to compare it with the grid's thickness values.
      CoatingThickness = CheckFinite(CoatingThickness * 1000.0);
      string tableString = "";
      switch (ProfileType)
      {
         case EThermalTablesProfileType.ttptI:
            tableString = "I";
            break;
         case EThermalTablesProfileType.ttptCHS:
            tableString = "C";
            break;
         case EThermalTablesProfileType.ttptRHS:
            tableString = "R";
            break;
      }

      if (MatTools.Exists(SysUtils.Format("IntumescentPaint_%s_Time", new object[] { tableString }), standard, false, false) == false)
      {
         if (Beam)
            tableString += "B";
         else
            tableString += "C";
      }

      if (MatTools.Exists(SysUtils.Format("IntumescentPaint_%s_Time", new object[] { tableString }), standard, false, false) == false)
      {
         if (ThreeSided)
            tableString += "3";
         else
            tableString += "4";
      }

      if (MatTools.Exists(SysUtils.Format("IntumescentPaint_%s_Time", new object[] { tableString }), standard, false, false))
      {
         PropertyFunction time = MatTools.GetFunction(SysUtils.Format("IntumescentPaint_%s_Time", new object[] { tableString }), standard);
         PropertyFunction temp = null;
         if (MatTools.Exists("IntumescentPaint_Temperature", standard, false, false))
            temp = MatTools.GetFunction(SysUtils.Format("IntumescentPaint_Temperature", new object[] { tableString }), standard);
         else
            temp = MatTools.GetFunction(SysUtils.Format("IntumescentPaint_%s_Temperature", new object[] { tableString }), standard);

         if ((time != null) && (temp != null))
         {
            bool TablesComplete = false;
            MinLimit = -1.0;
            MaxLimit = -1.0;
            result = new TFunctionData();
            result.Name = "CustomConductivityName";
            result.Interpolation = time.InterpolationMethod;
            Galretia.doublexy[] data = result.Data;
            System.Array.Resize(ref data, time.Points.Count);
            result.Data = data;

            double Res = -1.0;
            int i = 0;
            int _final = (time.Points.Count-1);
            while (i <= _final)
            {
               result.Data[i].x = time.Points[i].Y;
               // TablesComplete turns true at the first time breakpoint at or above hTime, or at
               // the last row. With hTime -1, any breakpoint at or above -1 already sets it.
               if (time.Points[i].Y >= hTime)
                  TablesComplete = true;
               if (i == (time.Points.Count-1))
                  TablesComplete = true;
               // ThicknessArray is reallocated for every time row, so it always holds only the
               // current row, one entry per temperature breakpoint.
               Tables.ThicknessArray = new double[temp.Points.Count];

               int index = 0;
               int _finalTemp = (temp.Points.Count-1);
               while (index <= _finalTemp)
               {
                  // Required thickness for this time row and temperature column at the section
                  // factor, or -1 when the cell does not exist.
                  if (MatTools.FunctionExists(SysUtils.Format("IntumescentPaint_%s_%d_%d", new object[] { tableString, i, index }), standard, true, true)
                     && (MatTools.GetFunction(SysUtils.Format("IntumescentPaint_%s_%d_%d", new object[] { tableString, i, index }), standard) != null))
                  {
                     Tables.ThicknessArray[index] = GetFunctionValue(Self, ExtendFunction(Self, MatTools.GetFunction(SysUtils.Format("IntumescentPaint_%s_%d_%d", new object[] { tableString, i, index }), standard)), SectionFactor);
                  }
                  else
                  {
                     Tables.ThicknessArray[index] = -1.0;
                  }

                  checked { ++index; }
               }

               bool Found = false;
               index = 0;
               int _finalThickness = (Tables.ThicknessArray.Length-1);
               while (index <= _finalThickness)
               {
                  if (Found == false)
                  {
                     // The first column whose positive requirement is below the coating, or equals
                     // it within 0.001, decides the temperature. Later columns are skipped once
                     // Found is set.
                     if (((Tables.ThicknessArray[index] > 0f) && (CoatingThickness > Tables.ThicknessArray[index])) || (System.Math.Abs(CheckFinite(CoatingThickness - Tables.ThicknessArray[index])) < 0.001))
                     {
                        // With no usable column before the match, the temperature is that column's
                        // own breakpoint.
                        if (index == 0)
                        {
                           Res = (temp.Points[index].Y);
                           Found = true;
                        }
                        else if (Tables.ThicknessArray[(index - 1)] < 0f)
                        {
                           Res = (temp.Points[index].Y);
                           Found = true;
                        }
                        else if (Tables.ThicknessArray[(index - 1)] < CoatingThickness)
                        {
                           // If the previous column also needs less than the coating, its lower
                           // temperature is used and no interpolation is done.
                           Res = (temp.Points[(index - 1)].Y);
                           Found = true;
                        }
                        else
                        {
                           // Otherwise the temperature is interpolated between the two columns by
                           // thickness. With 500 and 550 needing 2.0 and 1.0, coating 1.5 gives
                           // 500 + 50*(1.5-2.0)/(1.0-2.0) = 525.
                           Res = CheckFinite(temp.Points[(index - 1)].Y + (temp.Points[index].Y - temp.Points[(index - 1)].Y) * (CoatingThickness - Tables.ThicknessArray[(index - 1)]) / (Tables.ThicknessArray[index] - Tables.ThicknessArray[(index - 1)]));
                           Found = true;
                        }
                     }
                  }

                  checked { ++index; }
               }

               if (Found)
               {
                  result.Data[i].y = (Res);
               }
               else
               {
                  result.Data[i].y = -1.0;
                  // Recorded only while TablesUntillTime is still -1. Then, when the coating is
                  // thinner than the last column's requirement, LatestMinTemperature is set to the
                  // last temperature breakpoint and TablesUntillTime to the previous time
                  // breakpoint. On row 0 the time stays -1, so a later failing row can record
                  // again.
                  if (System.Math.Abs(CheckFinite(TablesUntillTime + 1.0)) < 0.001)
                  {
                     if (CoatingThickness < Tables.ThicknessArray[(Tables.ThicknessArray.Length-1)])
                     {
                        LatestMinTemperature = (temp.Points[(Tables.ThicknessArray.Length-1)].Y);
                        if (i > 0)
                           TablesUntillTime = (time.Points[(i - 1)].Y);
                     }
                  }
                  // Limits are taken once, from the first failing row at or after TablesComplete.
                  // Rows that find a temperature never set them.
                  if (TablesComplete && (System.Math.Abs(CheckFinite(MinLimit + 1.0)) < 0.001) && (System.Math.Abs(CheckFinite(MaxLimit + 1.0)) < 0.001))
                  {
                     MinLimit = GetSmallestTablesThickness(ref Tables);
                     MaxLimit = GetBiggestTablesThickness(ref Tables);
                  }
               }

               checked { ++i; }
            }

            // Fill pass: each -1 entry takes the y of the first later positive entry. After that
            // it is no longer negative, so later candidates are ignored. Entries with no positive
            // successor stay -1.
            i = 1;
            _final = (result.Data.Length);
            while (i <= _final)
            {
               if (result.Data[(i - 1)].y < 0f)
               {
                  int nextIndex = (i + 1);
                  while (nextIndex <= _final)
                  {
                     if ((result.Data[(nextIndex - 1)].y > 0f) && (result.Data[(i - 1)].y < 0f))
                        result.Data[(i - 1)].y = (result.Data[(nextIndex - 1)].y);

                     checked { ++nextIndex; }
                  }
               }

               checked { ++i; }
            }
         }
      }

      return result;
   }


   /// <summary>
   /// True when the material reports an "IntumescentPaintTables" entry for the standard. MatTools
   /// is not used.
   /// </summary>
   [TMethodAttribute(TMethodKind.mkNormal)]
   public static bool IntumescentCoatingTablesExist(hm Self, Galretia.TMaterial m, TCommonUBSM MatTools, GalreTia.UBSM.General.Standards standard)
   {
      bool result = false;

      result = m.Exists("IntumescentPaintTables", standard, true, true);

      return result;
   }


   /// <summary>
   /// Conductivity types that do not depend on thickness are always valid. Custom tables are valid
   /// only when a blended curve can be built for this thickness. Any other type gives false.
   /// </summary>
   [TMethodAttribute(TMethodKind.mkNormal)]
   public static bool ConductivityValidForThickness(hm Self, Galretia.TMaterial m, TCommonUBSM MatTools, GalreTia.UBSM.General.Standards standard, EThermalTablesProfileType ProfileType, double Thickness)
   {
      bool _result = false;

      switch (m.get_ConductivityType(standard))
      {
         case EConductivityType.tcValue:
         case EConductivityType.tcTemperatureFunction:
         case EConductivityType.tcCustomSteel2008:
         case EConductivityType.tcCustomCastIron:
         case EConductivityType.tcCustomEC4Part12:
         case EConductivityType.tcCustomEC4Part12High:
            _result = true;
            break;
         case EConductivityType.tcCustomTables:
            if ((GetCustomConductivityDataThicknessDependent(Self, m, MatTools, standard, ProfileType, Thickness)) != null)
               _result = true;
            break;
      }

      return _result;
   }


   /// <summary>
   /// Reports the first and last thickness breakpoints, in table order, for custom-table
   /// conductivity. min and max are left unchanged when the method returns false.
   /// </summary>
   [TMethodAttribute(TMethodKind.mkNormal)]
   public static bool ConductivityForThicknessLimits(hm Self, Galretia.TMaterial m, TCommonUBSM MatTools, GalreTia.UBSM.General.Standards standard, EThermalTablesProfileType ProfileType, ref double min, ref double max)
   {
      bool _result = false;

      if (m.get_ConductivityType(standard) == EConductivityType.tcCustomTables)
      {
         string tableString = "";
         switch (ProfileType)
         {
            case EThermalTablesProfileType.ttptI:
               tableString = "I";
               break;
            case EThermalTablesProfileType.ttptCHS:
               tableString = "C";
               break;
            case EThermalTablesProfileType.ttptRHS:
               tableString = "R";
               break;
         }

         PropertyFunction table = MatTools.GetFunction(SysUtils.Format("CustomConductivity_%s_Thickness", new object[] { tableString }), standard);

         if ((table != null) && (table.Points.Count > 0))
         {
            _result = true;
            min = (table.Points[0].Y);
            max = (table.Points[(table.Points.Count-1)].Y);
         }
      }

      return _result;
   }


   /// <summary>
   /// Reads an optional summary label and factor. The label may be set even when the result is
   /// false. The result is true only when a factor was read and is above -0.5; the reset value of
   /// -1 counts as none.
   /// </summary>
   [TMethodAttribute(TMethodKind.mkNormal)]
   public static bool GetIntumescentCoatingTotalSummaryValues(hm Self, Galretia.TMaterial m, TCommonUBSM MatTools, GalreTia.UBSM.General.Standards standard, ref double factor, ref string _label)
   {
      bool _result = default(bool);

      factor = -1.0;
      _label = "";

      if (m.Exists("SummaryLabel", standard, true, true))
      {
         _label = MatTools.GetTextValue("SummaryLabel", standard);
      }

      if (m.Exists("SummaryFactor", standard, true, true))
      {
         factor = MatTools.GetValue("SummaryFactor", standard);
      }

      _result = factor > -.5f;

      return _result;
   }


   /// <summary>
   /// These members forward to TObjectHelper for object lifetime and class information.
   /// </summary>
   public void Free()
   {
      TObjectHelper.Free(this);
   }


   [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
   public __na21253d601aa31a4612b438b ClassType()
   {
      return TObjectHelper.ClassType(this);
   }


   [TMethodAttribute(TMethodKind.mkNormal)]
   public static string ClassName(hm Self)
   {
      return TObjectHelper.ClassName(Self);
   }


   [TMethodAttribute(TMethodKind.mkNormal)]
   public static bool ClassNameIs(hm Self, [In] string Name)
   {
      return TObjectHelper.ClassNameIs(Self, Name);
   }


   [TMethodAttribute(TMethodKind.mkNormal)]
   [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
   public static __na21253d601aa31a4612b438b ClassParent(hm Self)
   {
      return TObjectHelper.ClassParent(Self);
   }


   [TMethodAttribute(TMethodKind.mkNormal)]
   public static Type ClassInfo(hm Self)
   {
      return TObjectHelper.ClassInfo(Self);
   }


   [TMethodAttribute(TMethodKind.mkNormal)]
   public static bool InheritsFrom(hm Self, __na21253d601aa31a4612b438b AClass)
   {
      return TObjectHelper.InheritsFrom(Self, AClass);
   }


   [TMethodAttribute(TMethodKind.mkNormal)]
   public static System.Reflection.MemberInfo MethodAddress(hm Self, [In] string AName)
   {
      return TObjectHelper.MethodAddress(Self, AName);
   }


   [TMethodAttribute(TMethodKind.mkNormal)]
   public static string MethodName(hm Self, System.Reflection.MemberInfo ACode)
   {
      return TObjectHelper.MethodName(Self, ACode);
   }


   public object FieldAddress([In] string AName)
   {
      return TObjectHelper.FieldAddress(this, AName);
   }


   public void Dispatch(ref object Message)
   {
      TObjectHelper.Dispatch(this, ref Message);
   }



   /// <summary>
   /// Blanks out any string equal to an earlier one, treating null as empty, then joins the rest in
   /// order with " &amp; ". ("A","B","A","B") becomes "A &amp; B".
   /// </summary>
   private static string AddVariedStrings(string s1, string s2, string s3, string s4)
   {
      if ((s4 ?? "") == (s3 ?? ""))
         s4 = "";
      if ((s4 ?? "") == (s2 ?? ""))
         s4 = "";
      if ((s4 ?? "") == (s1 ?? ""))
         s4 = "";
      if ((s3 ?? "") == (s2 ?? ""))
         s3 = "";
      if ((s3 ?? "") == (s1 ?? ""))
         s3 = "";
      if ((s2 ?? "") == (s1 ?? ""))
         s2 = "";

      return (((AddString(AddString(AddString(s1, s2), s3), s4))));
   }


   /// <summary>
   /// Joins two strings with " &amp; ", or returns the non-empty one alone when either is null or
   /// empty.
   /// </summary>
   private static string AddString(string s, string s2)
   {
      string result = "";

      if (string.IsNullOrEmpty(s2))
         result = s;
      else if (string.IsNullOrEmpty(s))
         result = s2;
      else
         result = s + " & " + s2;

      return result;
	}



   /// <summary>
   /// Same copy as the ExtendFunction above, without the Self parameter. The first point is
   /// repeated at X 0, so lookups below the first X return the first Y.
   /// </summary>
   private static PropertyFunction ExtendFunction(PropertyFunction a)
   {
      PropertyFunction result = null;

      if (a != null)
      {
         result = new PropertyFunction();
         result.ID = a.ID;
         result.InterpolationMethod = a.InterpolationMethod;
         if (a.Points.Count >= 2)
         {
            Vector2 AS = new Vector2();
            AS.X = 0.0;
            AS.Y = a.Points[0].Y;
            result.Points.Add(AS);

            int i = 0;
            int ForEndVar = (a.Points.Count-1);
            if (ForEndVar >= i)
            {
               do
               {
                  result.Points.Add(a.Points[i]);
                  i++;
               }
               while (i <= ForEndVar);
            }
         }
      }

      return result;
   }



   /// <summary>
   /// Smallest entry of the current ThicknessArray, skipping values equal to -1 within 0.001. It
   /// returns -1 when the array is null, empty or all -1. For [-1, 2.5, 1.2] it gives 1.2.
   /// </summary>
   private static double GetSmallestTablesThickness([In] ref bm Tables)
   {
      double _result = -1.0;

      int i = 1;
      int ForEndVar = (Tables.ThicknessArray == null ? 0 : Tables.ThicknessArray.Length);
      if (ForEndVar >= i)
      {
         do
         {
            if (System.Math.Abs(CheckFinite(Tables.ThicknessArray[(i - 1)] + 1.0)) > 0.001)
            {
               if (System.Math.Abs(CheckFinite(_result + 1.0)) > 0.001)
                  _result = (System.Math.Min(_result, Tables.ThicknessArray[(i - 1)]));
               else
                  _result = (Tables.ThicknessArray[(i - 1)]);
            }
            i++;
         }
         while (i <= ForEndVar);
      }

      return _result;
   }


   /// <summary>
   /// Largest entry, with the same -1 skipping and empty result as the smallest. For [-1, 2.5, 1.2]
   /// it gives 2.5.
   /// </summary>
   private static double GetBiggestTablesThickness([In] ref bm Tables)
   {
      double _result = -1.0;

      int i = 1;
      int ForEndVar = (Tables.ThicknessArray == null ? 0 : Tables.ThicknessArray.Length);
      if (ForEndVar >= i)
      {
         do
         {
            if (System.Math.Abs(CheckFinite(Tables.ThicknessArray[(i - 1)] + 1.0)) > 0.001)
            {
               if (System.Math.Abs(CheckFinite(_result + 1.0)) > 0.001)
                  _result = (System.Math.Max(_result, Tables.ThicknessArray[(i - 1)]));
               else
                  _result = (Tables.ThicknessArray[(i - 1)]);
            }
            i++;
         }
         while (i <= ForEndVar);
      }

      return _result;
   }


   /// <summary>
   /// Throws OverflowException for NaN or infinity. A zero-width segment hit exactly (0/0)
   /// therefore fails loudly instead of returning NaN.
   /// </summary>
   private static double CheckFinite(double value)
   {
      if (double.IsNaN(value) || double.IsInfinity(value))
         throw new OverflowException();

      return value;
   }
}
}
