/*
 * Builds parametric cross sections from a few dimensions and recognises them again. The shapes are
 * open or closed circular and octagonal strokes, with secondary strips, angle profiles or plates,
 * plus hollow-core slabs with elliptical openings. Each Create* method starts a ParametricSection
 * with Initialize and stores its inputs as named measurements while growing the default name. It
 * then appends variable definitions, which are symbolic expressions over measurement names built
 * by the Get*Variables helpers, and finally path instruction strings that use those variables by
 * name. The Is* methods read the measurements back, rebuild the candidate with the matching
 * Create* method and compare shapes. The class keeps no mutable state; its readonly fields tie
 * measurements, expressions and lookups together.
 */
using GalreTia.Math.Geometry;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Physical;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalreTia.UBSM.Tools.UserDefinedSection
{
    /// <summary>
    /// All members are static. Every Create* call builds a fresh ParametricSection. Every Is* call
    /// builds a throwaway candidate section only to compare geometry against the one it is given,
    /// and returns nothing of that candidate except the measurement values it used.
    /// </summary>
    public static class ParametricUserDefined
    {
        #region Private variables names

        /// <summary>
        /// The measurement names H, B, bo, ho, to, N, tw, t, d and s are used in three places at
        /// once. They are the Measurement.Name values written by GetMeasurement, operands inside
        /// variable expressions such as HalfOf(_HEIGHT), and lookup keys in
        /// TryGetKnownUserDefinedMeasurements. Renaming one changes stored sections, their geometry
        /// expressions and the Is* recognition together, so all three must stay in step.
        /// </summary>
        private static readonly string _HEIGHT = "H";

        /// <summary>
        /// Width B appears only in the hollow-core template. It sets the outer rectangle's width
        /// and, through B/(N + 1), the spacing of the openings.
        /// </summary>
        private static readonly string _WIDTH = "B";

        /// <summary>
        /// Opening width bo is halved into the ellipse radius rx. IsHollowCore reads it back into
        /// its hb output.
        /// </summary>
        private static readonly string _OPENING_WIDTH = "bo";

        /// <summary>
        /// Opening height ho is halved into the ellipse radius ry, and CreateHollowCore also uses
        /// half of it to centre the openings vertically.
        /// </summary>
        private static readonly string _OPENING_HEIGHT = "ho";

        /// <summary>
        /// Distance to from the bottom face of the slab to the bottom of each opening. It enters
        /// the numeric yMid computed in CreateHollowCore.
        /// </summary>
        private static readonly string _OPENING_POSITION = "to";

        /// <summary>
        /// Number of openings N, stored with the Scalar quantity. The other measurements here are
        /// lengths or an angle.
        /// </summary>
        private static readonly string _NUMBEROFOPENINGS = "N";

        /// <summary>
        /// Main stroke thickness tw. It is the thickness instruction of the main circle or octagon
        /// stroke, and it offsets every radius and polygon height: half of it for midlines, all of
        /// it for inner faces.
        /// </summary>
        private static readonly string _MAIN_THICKNESS = "tw";

        /// <summary>
        /// Secondary thickness t. It belongs to strips, angles, plates and the inner ring in the
        /// CSL6 and OSL6 templates.
        /// </summary>
        private static readonly string _SEC_THICKNESS = "t";

        /// <summary>
        /// Secondary size d: the strip length, the angle leg size or the plate length.
        /// </summary>
        private static readonly string _SEC_SIZE = "d";

        /// <summary>
        /// Opening angle s, stored in radians. Half of it becomes the variable hs, which locates
        /// both opening edges.
        /// </summary>
        private static readonly string _OPENING_ANGLE = "s";

        //350º
        private static readonly double _MAX_OPENING_ANGLE = 6.108652381980153;

        /// <summary>
        /// Feeds two places. One is the symbolic variable n = 8. The other is the numeric
        /// GetOctagonParameters, which derives a vertex spacing of π/4 and four vertices per half
        /// from it.
        /// </summary>
        private static readonly int _OCTAGON_NUMBER_OF_SIDES = 8;

        /// <summary>
        /// Tolerance in radians for the flat search in the octagon overloads that place angles,
        /// strips and plates. A half opening angle within 1e-5 of a vertex counts as lying on the
        /// flat that ends at that vertex.
        /// </summary>
        private static readonly double _PREC_EQUAL_ANGLE = 1E-5;

        #endregion

        #region Auxiliar methods

        /// <summary>
        /// Gets the valid opening angle.
        /// </summary>
        /// <param name="openingAngle">The opening angle.</param>
        private static double GetValidOpeningAngle(double openingAngle)
        {
            // Only the upper bound is enforced. A value above the 350º cap is replaced by the cap,
            // while anything at or below it passes unchanged, including zero and negative values.
            // Every Create* method calls this before storing the s measurement, so the stored
            // angle and all derived geometry use the capped value.
            return System.Math.Min(openingAngle, _MAX_OPENING_ANGLE);
        }

        /// <summary>
        /// Initializes the specified default name.
        /// </summary>
        /// <param name="defaultName">Default name.</param>
        /// <param name="materialID">The material identifier.</param>
        /// <param name="productionMethod">The production method.</param>
        private static ParametricSection Initialize(string defaultName, Guid materialID, ProductionMethodType productionMethod)
        {
            // Name is filled through a nested object initializer, which sets Default on the Name
            // object that a new ParametricSection already holds. The trailing hyphen is what
            // AddMeasurementAndUpdateDefaultName builds on, so "CSL1" becomes "CSL1-". A new Guid
            // and a UTC timestamp are taken on each call, so two sections built from identical
            // inputs still differ in ID and LastChanged; the Is* methods compare shapes only.
            return new ParametricSection()
            {
                Name = { Default = defaultName + "-" },
                ID = Guid.NewGuid(),
                LastChanged = DateTime.UtcNow,
                Status = DatabaseStatus.NEW,
                SectionType = ParametricSectionType.UserDefined,
                ProductionMethod = productionMethod,
                ReadOnly = false,
                MaterialID = materialID
            };
        }

        /// <summary>
        /// Selects one of the ten measurement names and quantities in GetMeasurement. It also
        /// selects how, if at all, the value is written into the default name by
        /// MeasurementNameForSectionName.
        /// </summary>
        private enum MeasurementType
        {
            HEIGHT,
            WIDTH,
            OPENING_WIDTH,
            OPENING_HEIGHT,
            OPENING_POSITION,
            NUMBEROFOPENINGS,
            MAIN_THICKNESS,
            SEC_THICKNESS,
            SEC_SIZE,
            OPENING_ANGLE,
        }

        /// <summary>
        /// Gets the measurement.
        /// </summary>
        /// <param name="measurementType">Type of the measurement.</param>
        /// <param name="value">The value.</param>
        private static Measurement GetMeasurement(MeasurementType measurementType, double value)
        {
            string name;
            Quantity quantity;
            // Each case pairs a name constant with a quantity: NUMBEROFOPENINGS is Scalar,
            // OPENING_ANGLE is PlaneAngle, and every other defined member is Length. A value
            // outside the enum falls to the default branch and yields a Length measurement with an
            // empty name.
            switch (measurementType)
            {
                case MeasurementType.HEIGHT:
                    name = _HEIGHT;
                    quantity = Quantity.Length;
                    break;
                case MeasurementType.WIDTH:
                    name = _WIDTH;
                    quantity = Quantity.Length;
                    break;
                case MeasurementType.OPENING_WIDTH:
                    name = _OPENING_WIDTH;
                    quantity = Quantity.Length;
                    break;
                case MeasurementType.OPENING_HEIGHT:
                    name = _OPENING_HEIGHT;
                    quantity = Quantity.Length;
                    break;
                case MeasurementType.OPENING_POSITION:
                    name = _OPENING_POSITION;
                    quantity = Quantity.Length;
                    break;
                case MeasurementType.NUMBEROFOPENINGS:
                    name = _NUMBEROFOPENINGS;
                    quantity = Quantity.Scalar;
                    break;
                case MeasurementType.MAIN_THICKNESS:
                    name = _MAIN_THICKNESS;
                    quantity = Quantity.Length;
                    break;
                case MeasurementType.SEC_THICKNESS:
                    name = _SEC_THICKNESS;
                    quantity = Quantity.Length;
                    break;
                case MeasurementType.SEC_SIZE:
                    name = _SEC_SIZE;
                    quantity = Quantity.Length;
                    break;
                // The opening angle is stored in radians with a PlaneAngle quantity.
                // MeasurementNameForSectionName converts it to degrees only for the name.
                case MeasurementType.OPENING_ANGLE:
                    name = _OPENING_ANGLE;
                    quantity = Quantity.PlaneAngle;
                    break;
                default:
                    name = string.Empty;
                    quantity = Quantity.Length;
                    break;
            }
            // ID is 0 for every measurement built here. Measurements are told apart by Name, which
            // is the field GetValue searches.
            return new Measurement()
            {
                ID = 0,
                Name = name,
                Value = value,
                Quantity = quantity
            };
        }

        /// <summary>
        /// Get the string representing the measurement name to be appended to the section name.
        /// </summary>
        /// <param name="measurementType">Type of the measurement.</param>
        /// <param name="value">The value.</param>
        private static string MeasurementNameForSectionName(MeasurementType measurementType, double value)
        {
            // Only the four lengths listed here and the opening angle produce text. WIDTH and the
            // hollow-core opening measurements return an empty string, so they still receive a
            // separator in the default name but add no number after it.
            switch (measurementType)
            {
                case MeasurementType.HEIGHT:
                case MeasurementType.MAIN_THICKNESS:
                case MeasurementType.SEC_SIZE:
                case MeasurementType.SEC_THICKNESS:
                    // Lengths are multiplied by 1000 before formatting, so 0.3 is written from 300
                    // and 0.012 from 12. The final text is whatever GetValueString produces for
                    // that number.
                    return UserDefinedSectionTools.GetValueString(1000 * value);
                case MeasurementType.OPENING_ANGLE:
                    // The angle is converted from radians to degrees before formatting, and the
                    // extra argument 2 is passed through to GetValueString. For example, π/2
                    // becomes 90, which is wrapped in parentheses with a degree sign.
                    return string.Format("({0}º)", UserDefinedSectionTools.GetValueString(180d * value / System.Math.PI, 2));
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Adds the new measurement and updates the section name.
        /// </summary>
        /// <param name="measurementType">Type of the measurement.</param>
        /// <param name="value">The value.</param>
        /// <param name="section">The section.</param>
        private static void AddMeasurementAndUpdateDefaultName(MeasurementType measurementType, double value, ref ParametricSection section)
        {
            // count is read before the new measurement is added. So the first measurement of a
            // section is appended to the name without a separator, and every later one is preceded
            // by "x".
            List<Measurement> measurements = section.Measurements;
            int count = measurements.Count;
            Measurement measurement = GetMeasurement(measurementType, value);
            measurements.Add(measurement);
            string measurementNameForSectionName = MeasurementNameForSectionName(measurementType, value);
            // Trace for CSL1 with diameter 0.3, thickness 0.01 and opening π/2: "CSL1-" gains the
            // text for 300, then "x" plus the text for 10, then "x(90º)". For HollowCore the first
            // measurement, WIDTH, adds an empty piece and HEIGHT adds "x" plus its number. The
            // four opening measurements then each add a bare "x", so only the height shows up as a
            // number.
            section.Name.Default += (count > 0 ? "x" + measurementNameForSectionName : measurementNameForSectionName);
        }

        /// <summary>
        /// Adds the variables to the section.
        /// </summary>
        /// <param name="section">The section.</param>
        /// <param name="variables">The variables.</param>
        private static void AddVariables(ref ParametricSection section, params Variable[] variables)
        {
            // A null or empty array adds nothing.
            if (variables != null && variables.Length > 0)
            {
                Variable variable;
                string instruction;
                List<Variable> list = new List<Variable>();
                for (int index = 0; index < variables.Length; index++)
                {
                    variable = variables[index];
                    if (!list.Exists(item => item.Name == variable.Name))
                    {
                        // Each variable is serialised by GetInstructionString and stored in
                        // UserDefinedGeometryInstructions, the same list that later receives the
                        // path strings. Storage follows argument order. The builders pass
                        // definitions so that each refers only to measurements or to variables
                        // passed before it, and they add variables before appending the paths that
                        // use them.
                        instruction = variable.GetInstructionString();
                        section.UserDefinedGeometryInstructions.Add(instruction);
                    }
                }
            }
        }

        /// <summary>
        /// Holds one mirrored point made by GetXYVariablesByMirroringExistingTuples: Variable1 is
        /// its x and Variable2 its y.
        /// </summary>
        private class TwoVariables
        {
            internal Variable Variable1 { get; private set; }

            internal Variable Variable2 { get; private set; }

            internal TwoVariables(Variable variable1, Variable variable2)
            {
                Variable1 = variable1;
                Variable2 = variable2;
            }
        }

        /// <summary>
        /// Adds the variables to the section.
        /// </summary>
        /// <param name="section">The section.</param>
        /// <param name="variables">The variables.</param>
        private static void AddVariables(ref ParametricSection section, TwoVariables variables)
        {
            // Writes x before y, matching the order the mirrored pair was built in.
            AddVariables(ref section, variables.Variable1, variables.Variable2);
        }

        /// <summary>
        /// Holds one octagon point built by AddAXYVariables: Variable1 is its angle, Variable2 its
        /// x and Variable3 its y. Code that only draws reads Variable2 and Variable3. The mirroring
        /// code also uses only those two, so the angle variable matters only for its own
        /// definition.
        /// </summary>
        private class ThreeVariables
        {
            internal Variable Variable1 { get; private set; }

            internal Variable Variable2 { get; private set; }

            internal Variable Variable3 { get; private set; }

            internal ThreeVariables(Variable variable1, Variable variable2, Variable variable3)
            {
                Variable1 = variable1;
                Variable2 = variable2;
                Variable3 = variable3;
            }
        }

        /// <summary>
        /// Adds the variables to the section.
        /// </summary>
        /// <param name="section">The section.</param>
        /// <param name="variables">The variables.</param>
        private static void AddVariables(ref ParametricSection section, ThreeVariables variables)
        {
            // Writes the angle first because the x and y expressions are projections at that
            // angle's name.
            AddVariables(ref section, variables.Variable1, variables.Variable2, variables.Variable3);
        }

        /// <summary>
        /// Adds the variables to the section.
        /// </summary>
        /// <param name="section">The section.</param>
        /// <param name="threeVariables">The three variables.</param>
        /// <param name="twoVariables">The two variables.</param>
        private static void AddVariables(ref ParametricSection section, List<ThreeVariables> threeVariables, List<TwoVariables> twoVariables)
        {
            // Every three-variable tuple is written before any two-variable tuple. The mirrored
            // points refer to the x and y names of the axy points, so this order puts each
            // referenced name ahead of its use. A null list is skipped without error.
            if (threeVariables != null)
            {
                for (int index = 0; index < threeVariables.Count; index++)
                {
                    AddVariables(ref section, threeVariables[index]);
                }
            }
            if (twoVariables != null)
            {
                for (int index = 0; index < twoVariables.Count; index++)
                {
                    AddVariables(ref section, twoVariables[index]);
                }
            }
        }

        /// <summary>
        /// Gets the value associated to the measurement with name measurementName.
        /// </summary>
        /// <param name="measurementName"></param>
        /// <param name="measurements"></param>
        private static double? GetValue(string measurementName, List<Measurement> measurements)
        {
            // Returns the value of the first measurement whose name matches according to
            // UserDefinedSectionTools.EqualNames. It returns null when either argument is null or
            // no name matches, and the Is* methods read null as "not this template".
            if (measurementName != null && measurements != null)
            {
                int index = measurements.FindIndex(m => UserDefinedSectionTools.EqualNames(m.Name, measurementName));
                if (index >= 0)
                {
                    return measurements[index].Value;
                }
            }
            return null;
        }

        /// <summary>
        /// This overload covers the circle and octagon templates, which share the names H, tw, s, d
        /// and t. Anything that is not a UserDefined section yields all nulls.
        /// </summary>
        private static void TryGetKnownUserDefinedMeasurements(ParametricSection section, out double? H,
            out double? tw, out double? s, out double? d, out double? t)
        {
            // Only sections flagged as UserDefined are read. Any other section type, or a null
            // section, leaves every output null, so the Is* callers return false before they read
            // section.MaterialID.
            if (section != null && section.SectionType == ParametricSectionType.UserDefined)
            {
                List<Measurement> measurements = section.Measurements;
                H = GetValue(_HEIGHT, measurements);
                tw = GetValue(_MAIN_THICKNESS, measurements);
                s = GetValue(_OPENING_ANGLE, measurements);
                d = GetValue(_SEC_SIZE, measurements);
                t = GetValue(_SEC_THICKNESS, measurements);
            }
            else
            {
                H = tw = s = d = t = null;
            }
        }

        /// <summary>
        /// Hollow-core overload with the same null and type rules. H, B, ho, to and N are read
        /// under their own names, while hb is read under the opening-width name bo. That is how
        /// IsHollowCore receives the opening width through its hb variable.
        /// </summary>
        private static void TryGetKnownUserDefinedMeasurements(ParametricSection section, out double? H, out double? B,
            out double? ho, out double? hb, out double? to, out double? N)
        {
            if (section != null && section.SectionType == ParametricSectionType.UserDefined)
            {
                List<Measurement> measurements = section.Measurements;
                H = GetValue(_HEIGHT, measurements);
                B = GetValue(_WIDTH, measurements);
                ho = GetValue(_OPENING_HEIGHT, measurements);
                hb = GetValue(_OPENING_WIDTH, measurements);
                to = GetValue(_OPENING_POSITION, measurements);
                N = GetValue(_NUMBEROFOPENINGS, measurements);
            }
            else
            {
                H = B = ho = hb = to = N = null;
            }
        }

        /// <summary>
        /// Gets the half opening angle variable.
        /// </summary>
        private static Variable GetHalfOpeningAngleVariable()
        {
            // hs is defined symbolically as half of s rather than as a number, so it follows the
            // stored s. The top opening edge is built at hs, and the bottom edge is obtained by
            // mirroring the top one. For example, s = π/2 gives hs = π/4.
            Variable halfOpeningAngle;
            string half_s = UserDefinedSectionTools.HalfOf(_OPENING_ANGLE);
            halfOpeningAngle = new Variable("hs");
            halfOpeningAngle.AddAddend(half_s);
            return halfOpeningAngle;
        }

        /// <summary>
        /// Gets moved point, according to an angle, from (x,y) to (xMoved,yMoved).
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="offset"></param>
        /// <param name="angle"></param>
        /// <param name="xMoved"></param>
        /// <param name="yMoved"></param>
        private static void GetMovedPoint(Variable x, Variable y, Variable offset, Variable angle, out Variable xMoved, out Variable yMoved)
        {
            // The moved point keeps the source names with an "m" suffix, so x0 and y0 become x0m
            // and y0m. Moving the same source point twice within one section would therefore
            // produce the same names both times.
            string xName = x.Name;
            string yName = y.Name;
            string xMovedName = xName + "m";
            string yMovedName = yName + "m";
            UserDefinedSectionTools.GetMovedPoint(xName, yName, offset.Name, angle.Name, xMovedName, yMovedName, out xMoved, out yMoved);
        }

        /// <summary>
        /// Gets rotated point, according to an angle, from (x,y) to (xRotated,yRotated).
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="angle"></param>
        /// <param name="xRotated"></param>
        /// <param name="yRotated"></param>
        private static void GetRotatedPoint(Variable x, Variable y, Variable angle, out Variable xRotated, out Variable yRotated)
        {
            // Rotated names take an "r" suffix, so xtfb becomes xtfbr.
            // GetNameReplacingCoordTopByCoordBottom relies on these names still beginning with xt
            // or yt.
            string xName = x.Name;
            string yName = y.Name;
            string xRotatedName = xName + "r";
            string yRotatedName = yName + "r";
            UserDefinedSectionTools.GetRotatedPoint(xName, yName, angle.Name, xRotatedName, yRotatedName, out xRotated, out yRotated);
        }

        /// <summary>
        /// Gets the name replacing coordinate top by coordinate bottom.
        /// </summary>
        /// <param name="variable">The variable.</param>
        private static string GetNameReplacingCoordTopByCoordBottom(Variable variable)
        {
            // Builds the bottom-side twin of a name by replacing a leading "xt" or "yt" with "xb"
            // or "yb": xtfbr gives xbfbr and ytcr gives ybcr. Any other name only gains a "b"
            // prefix, so x0 would become bx0.
            string top_des = variable.Name;
            if (top_des.StartsWith("xt"))
            {
                return "xb" + top_des.Substring(2);
            }
            else if (top_des.StartsWith("yt"))
            {
                return "yb" + top_des.Substring(2);
            }
            return "b" + top_des;
        }

        /// <summary>
        /// Gets the name replacing end coordinate top by end coordinate bottom.
        /// </summary>
        /// <param name="variable">The variable.</param>
        private static string GetNameReplacingEndCoordTopByEndCoordBottom(Variable variable)
        {
            // Builds the bottom-side twin from the last letter. A trailing "t" is replaced with
            // "b" (xicht → xichb, yirt → yirb, xt → xb). Otherwise "b" is appended, so x0 → x0b.
            string top_end = variable.Name;
            if (top_end.EndsWith("t"))
            {
                return top_end.Substring(0, top_end.Length - 1) + "b";
            }
            return top_end + "b";
        }

        /// <summary>
        /// Gets the horizontal mirrored point by replacing current name by a new name defined in a function of current name.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <param name="funcGetNameFromVariable">The function get name from variable.</param>
        /// <param name="xMirrored">The x mirrored.</param>
        /// <param name="yMirrored">The y mirrored.</param>
        private static void GetHorizontalMirroredPoint(Variable x, Variable y, Func<Variable, string> funcGetNameFromVariable, out Variable xMirrored, out Variable yMirrored)
        {
            // Copies x and negates y, which reflects the point across the x axis: (xt, yt) yields
            // xb = xt and yb = −yt. Both new variables refer to the source names rather than to
            // values, so they follow whatever the top point evaluates to, including translations
            // added to it afterwards. The passed function decides only the new names.
            string xMirroredName = funcGetNameFromVariable(x);
            string yMirroredName = funcGetNameFromVariable(y);
            xMirrored = new Variable(xMirroredName);
            xMirrored.AddAddend(x.Name);
            yMirrored = new Variable(yMirroredName);
            yMirrored.AddSubtrahend(y.Name);
        }

        /// <summary>
        /// Gets the circle opening variables.
        /// </summary>
        /// <param name="halfOpeningAngle">The half opening angle.</param>
        /// <param name="meanRadius">The mean radius.</param>
        /// <param name="xEndPoint">The endpoint x.</param>
        /// <param name="yEndPointTop">The top endpoint y.</param>
        /// <param name="yEndPointBottom">The bottom endpoint y.</param>
        private static void GetCircleOpeningVariables(out Variable halfOpeningAngle, out Variable meanRadius,
            out Variable xEndPoint, out Variable yEndPointTop, out Variable yEndPointBottom)
        {
            // rm = H/2 − tw/2 is the radius of the main stroke's midline, which is where a stroke
            // of thickness tw must be centred to have its outer face at H/2. For example, H = 0.3
            // and tw = 0.01 give rm = 0.15 − 0.005 = 0.145.
            string half_H = UserDefinedSectionTools.HalfOf(_HEIGHT);
            string half_tw = UserDefinedSectionTools.HalfOf(_MAIN_THICKNESS);

            halfOpeningAngle = GetHalfOpeningAngleVariable();

            meanRadius = new Variable("rm");
            meanRadius.AddAddend(half_H);
            meanRadius.AddSubtrahend(half_tw);

            string deltaX, deltaY;
            // GetRadiusProjections returns only expression strings for the two projections of rm
            // at hs. They become the named variables x and yt just below.
            UserDefinedSectionTools.GetRadiusProjections(meanRadius.Name, halfOpeningAngle.Name, out deltaX, out deltaY);

            xEndPoint = new Variable("x");
            xEndPoint.AddAddend(deltaX);
            yEndPointTop = new Variable("yt");
            yEndPointTop.AddAddend(deltaY);
            yEndPointBottom = new Variable("yb");
            // yb is defined as −yt rather than from its own projection, so the two edges are exact
            // mirror images. Both edge points share the single x variable.
            yEndPointBottom.AddSubtrahend(yEndPointTop.Name);
        }

        /// <summary>
        /// Gets the circle opening variables.
        /// </summary>
        /// <param name="halfOpeningAngle">The half opening angle.</param>
        /// <param name="meanRadiusOuter">The outer mean radius.</param>
        /// <param name="xEndPointOuter">The outer endpoint x.</param>
        /// <param name="yEndPointTopOuter">The outer top endpoint y.</param>
        /// <param name="yEndPointBottomOuter">The outer bottom endpoint y.</param>
        /// <param name="meanRadiusInner">The inner mean radius.</param>
        /// <param name="xEndPointInner">The inner endpoint x.</param>
        /// <param name="yEndPointTopInner">The inner top endpoint y.</param>
        /// <param name="yEndPointBottomInner">The inner bottom endpoint y.</param>
        private static void GetCircleOpeningVariables(out Variable halfOpeningAngle,
            out Variable meanRadiusOuter, out Variable xEndPointOuter, out Variable yEndPointTopOuter, out Variable yEndPointBottomOuter,
            out Variable meanRadiusInner, out Variable xEndPointInner, out Variable yEndPointTopInner, out Variable yEndPointBottomInner)
        {
            // Reuses the single-circle overload for the outer stroke, so hs, rm, x, yt and yb are
            // identical to those of CSL1. It then adds a second midline circle for the inner
            // stroke.
            GetCircleOpeningVariables(out halfOpeningAngle, out meanRadiusOuter, out xEndPointOuter, out yEndPointTopOuter, out yEndPointBottomOuter);

            string half_tw = UserDefinedSectionTools.HalfOf(_MAIN_THICKNESS);
            string half_t = UserDefinedSectionTools.HalfOf(_SEC_THICKNESS);

            // rmi = rm − tw/2 − t/2 places the inner stroke so that its outer face meets the outer
            // stroke's inner face. With H = 0.3, tw = 0.01 and t = 0.008: rm = 0.145, rmi = 0.136,
            // the outer stroke's inner face is 0.145 − 0.005 = 0.14, and the inner stroke's outer
            // face is 0.136 + 0.004 = 0.14.
            meanRadiusInner = new Variable("rmi");
            meanRadiusInner.AddAddend(meanRadiusOuter.Name);
            meanRadiusInner.AddSubtrahend(half_tw);
            meanRadiusInner.AddSubtrahend(half_t);

            string deltaX, deltaY;
            // The inner endpoints use the same hs, so both rings open over the same angle. The
            // names xi, yti and ybi keep them apart from x, yt and yb in the shared variable list.
            UserDefinedSectionTools.GetRadiusProjections(meanRadiusInner.Name, halfOpeningAngle.Name, out deltaX, out deltaY);

            xEndPointInner = new Variable("xi");
            xEndPointInner.AddAddend(deltaX);
            yEndPointTopInner = new Variable("yti");
            yEndPointTopInner.AddAddend(deltaY);
            yEndPointBottomInner = new Variable("ybi");
            yEndPointBottomInner.AddSubtrahend(yEndPointTopInner.Name);
        }

        /// <summary>
        /// Gets radius variables.
        /// </summary>
        /// <param name="innerRadius">The inner radius.</param>
        /// <param name="outerRadius">The outer radius.</param>
        private static void GetRadiusVariables(out Variable innerRadius, out Variable outerRadius)
        {
            // These are face radii, unlike the midline radius rm: ro = H/2 is the outer face and
            // ri = H/2 − tw the inner face. For example, H = 0.3 and tw = 0.01 give ro = 0.15 and
            // ri = 0.14.
            string half_H = UserDefinedSectionTools.HalfOf(_HEIGHT);
            innerRadius = new Variable("ri");
            innerRadius.AddAddend(half_H);
            innerRadius.AddSubtrahend(_MAIN_THICKNESS);
            outerRadius = new Variable("ro");
            outerRadius.AddAddend(half_H);
        }

        /// <summary>
        /// Gets the circle opening variables.
        /// </summary>
        /// <param name="innerRadius">The inner radius.</param>
        /// <param name="outerRadius">The outer radius.</param>
        /// <param name="halfOpeningAngle">The half opening angle.</param>
        /// <param name="meanRadius">The mean radius.</param>
        /// <param name="xEndPoint">The endpoint x.</param>
        /// <param name="yEndPointTop">The top endpoint y.</param>
        /// <param name="yEndPointBottom">The bottom endpoint y.</param>
        /// <param name="xInnerRectTop">The top inner rectangle x.</param>
        /// <param name="yInnerRectTop">The top inner rectangle y.</param>
        /// <param name="xInnerRectBottom">The bottom inner rectangle x.</param>
        /// <param name="yInnerRectBottom">The bottom inner rectangle y.</param>
        /// <param name="xInnerCircleTop">The x of the top inner circle.</param>
        /// <param name="xOuterCircleTop">The x of the top outer circle.</param>
        /// <param name="yCircleTop">The y of the top circle.</param>
        /// <param name="xInnerCircleBottom">The x of the bottom inner circle.</param>
        /// <param name="xOuterCircleBottom">The x of the bottom outer circle.</param>
        /// <param name="yCircleBottom">The y of the bottom circle.</param>
        private static void GetCircleOpeningVariables(
            out Variable innerRadius,
            out Variable outerRadius,
            out Variable halfOpeningAngle,
            out Variable meanRadius,
            out Variable xEndPoint,
            out Variable yEndPointTop,
            out Variable yEndPointBottom,
            out Variable xInnerRectTop,
            out Variable yInnerRectTop,
            out Variable xInnerRectBottom,
            out Variable yInnerRectBottom,
            out Variable xInnerCircleTop,
            out Variable xOuterCircleTop,
            out Variable yCircleTop,
            out Variable xInnerCircleBottom,
            out Variable xOuterCircleBottom,
            out Variable yCircleBottom
            )
        {
            // Needs both the face radii and the midline endpoints. The cut in the ring is found
            // from the faces, while the strip is positioned on the midline endpoint x, yt.
            GetRadiusVariables(out innerRadius, out outerRadius);
            GetCircleOpeningVariables(out halfOpeningAngle, out meanRadius, out xEndPoint, out yEndPointTop, out yEndPointBottom);

            string half_d = UserDefinedSectionTools.HalfOf(_SEC_SIZE);
            string half_t = UserDefinedSectionTools.HalfOf(_SEC_THICKNESS);

            // The strip starts d/2 to the left of the midline endpoint x, with its centreline at
            // yt + t/2. A stroke of thickness t drawn a distance d to the right from here covers
            // yt to yt + t vertically and x − d/2 to x + d/2 horizontally.
            xInnerRectTop = new Variable("xirt");
            xInnerRectTop.AddAddend(xEndPoint.Name);
            xInnerRectTop.AddSubtrahend(half_d);
            yInnerRectTop = new Variable("yirt");
            yInnerRectTop.AddAddend(yEndPointTop.Name);
            yInnerRectTop.AddAddend(half_t);

            // yct = yt + t is the far side of that strip. xict and xoct are the x values
            // GetCircleCoordinate gives for the inner and outer face circles at height yct, so the
            // straight ends of the ring lie on the strip's outer edge instead of on the midline
            // angle.
            yCircleTop = new Variable("yct");
            yCircleTop.AddAddend(yEndPointTop.Name);
            yCircleTop.AddAddend(_SEC_THICKNESS);
            xInnerCircleTop = UserDefinedSectionTools.GetCircleCoordinate(innerRadius.Name, yCircleTop.Name, "xict");
            xOuterCircleTop = UserDefinedSectionTools.GetCircleCoordinate(outerRadius.Name, yCircleTop.Name, "xoct");

            // The bottom points are mirrored by hand instead of through
            // GetHorizontalMirroredPoint: x values are copied, y values negated, and the names
            // xirb, yirb, ycb, xicb and xocb are set directly.
            xInnerRectBottom = new Variable("xirb");
            xInnerRectBottom.AddAddend(xInnerRectTop.Name);
            yInnerRectBottom = new Variable("yirb");
            yInnerRectBottom.AddSubtrahend(yInnerRectTop.Name);

            yCircleBottom = new Variable("ycb");
            yCircleBottom.AddSubtrahend(yCircleTop.Name);
            xInnerCircleBottom = new Variable("xicb");
            xInnerCircleBottom.AddAddend(xInnerCircleTop.Name);
            xOuterCircleBottom = new Variable("xocb");
            xOuterCircleBottom.AddAddend(xOuterCircleTop.Name);
        }

        private static void GetCircleOpeningVariables(
            out Variable innerRadius,
            out Variable outerRadius,
            out Variable halfOpeningAngle,
            out Variable xInnerChamferTop,
            out Variable yInnerChamferTop,
            out Variable xOuterChamferTop,
            out Variable yOuterChamferTop,
            out Variable xInnerRectangleTop,
            out Variable yInnerRectangleTop,
            out Variable xInnerThRectangleTop,
            out Variable yInnerThRectangleTop,
            out Variable yInnerCircleTop,
            out Variable xInnerCircleTop,
            out Variable xInnerChamferBottom,
            out Variable yInnerChamferBottom,
            out Variable xOuterChamferBottom,
            out Variable yOuterChamferBottom,
            out Variable xInnerRectangleBottom,
            out Variable yInnerRectangleBottom,
            out Variable xInnerThRectangleBottom,
            out Variable yInnerThRectangleBottom,
            out Variable yInnerCircleBottom,
            out Variable xInnerCircleBottom)
        {
            // CSL4 variant. The opening edges are built where the hs ray meets the inner and outer
            // faces rather than on the midline, and the rectangles become notches in a single
            // closed outline instead of separate strokes.
            GetRadiusVariables(out innerRadius, out outerRadius);
            halfOpeningAngle = GetHalfOpeningAngleVariable();

            string xProjectionInner, yProjectionInner;
            // The inner chamfer point (xicht, yicht) is where the opening edge at hs crosses the
            // inner face ri. The outer chamfer point (xocht, yocht) is where it crosses the outer
            // face ro, computed just below.
            UserDefinedSectionTools.GetRadiusProjections(innerRadius.Name, halfOpeningAngle.Name, out xProjectionInner, out yProjectionInner);

            xInnerChamferTop = new Variable("xicht");
            xInnerChamferTop.AddAddend(xProjectionInner);
            yInnerChamferTop = new Variable("yicht");
            yInnerChamferTop.AddAddend(yProjectionInner);

            string xProjectionOuter, yProjectionOuter;
            UserDefinedSectionTools.GetRadiusProjections(outerRadius.Name, halfOpeningAngle.Name, out xProjectionOuter, out yProjectionOuter);

            xOuterChamferTop = new Variable("xocht");
            xOuterChamferTop.AddAddend(xProjectionOuter);
            yOuterChamferTop = new Variable("yocht");
            yOuterChamferTop.AddAddend(yProjectionOuter);

            // From the inner chamfer point the outline steps d to the left at the same height
            // (xirt = xicht − d), then up by t (yitrt = yirt + t). It then runs across to the
            // inner face circle at that height, at (xict, yict). Together these steps cut a d × t
            // rectangle into the ring's inner edge next to each opening edge.
            xInnerRectangleTop = new Variable("xirt");
            xInnerRectangleTop.AddAddend(xInnerChamferTop.Name);
            xInnerRectangleTop.AddSubtrahend(_SEC_SIZE);

            yInnerRectangleTop = new Variable("yirt");
            yInnerRectangleTop.AddAddend(yInnerChamferTop.Name);

            xInnerThRectangleTop = new Variable("xitrt");
            xInnerThRectangleTop.AddAddend(xInnerRectangleTop.Name);
            yInnerThRectangleTop = new Variable("yitrt");
            yInnerThRectangleTop.AddAddend(yInnerRectangleTop.Name);
            yInnerThRectangleTop.AddAddend(_SEC_THICKNESS);

            yInnerCircleTop = new Variable("yict");
            yInnerCircleTop.AddAddend(yInnerThRectangleTop.Name);
            xInnerCircleTop = UserDefinedSectionTools.GetCircleCoordinate(innerRadius.Name, yInnerCircleTop.Name, "xict");

            // All five bottom points are mirrored with the end-letter rule, giving names such as
            // xichb, yichb, xirb, xitrb and xicb. All their top names end in t, so none of them is
            // merely suffixed.
            GetHorizontalMirroredPoint(xInnerChamferTop, yInnerChamferTop, GetNameReplacingEndCoordTopByEndCoordBottom,
                out xInnerChamferBottom, out yInnerChamferBottom);

            GetHorizontalMirroredPoint(xOuterChamferTop, yOuterChamferTop, GetNameReplacingEndCoordTopByEndCoordBottom,
                out xOuterChamferBottom, out yOuterChamferBottom);

            GetHorizontalMirroredPoint(xInnerRectangleTop, yInnerRectangleTop, GetNameReplacingEndCoordTopByEndCoordBottom,
                out xInnerRectangleBottom, out yInnerRectangleBottom);

            GetHorizontalMirroredPoint(xInnerThRectangleTop, yInnerThRectangleTop, GetNameReplacingEndCoordTopByEndCoordBottom,
                out xInnerThRectangleBottom, out yInnerThRectangleBottom);

            GetHorizontalMirroredPoint(xInnerCircleTop, yInnerCircleTop, GetNameReplacingEndCoordTopByEndCoordBottom,
                out xInnerCircleBottom, out yInnerCircleBottom);
        }

        /// <summary>
        /// Gets the angular variables.
        /// </summary>
        /// <param name="halfOpeningAngle">The half opening angle.</param>
        /// <param name="innerRadius">The inner radius.</param>
        /// <param name="halfAngularWidth">Half angular width.</param>
        /// <param name="projectedInnerRadius">The projected inner radius.</param>
        /// <param name="xTopAngularFlangeBottom">The x of the bottom of the angular flange.</param>
        /// <param name="yTopAngularFlangeBottom">The y of the bottom of the angular flange.</param>
        /// <param name="xTopAngularCorner">The x of the angular corner.</param>
        /// <param name="yTopAngularCorner">The y of the angular corner.</param>
        /// <param name="xTopAngularFlangeTop">The x of the top of the angular flange.</param>
        /// <param name="yTopAngularFlangeTop">The y of the top of the angular flange.</param>
        /// <param name="deltaAngle">The delta angle.</param>
        /// <param name="rotationAngle">The rotation angle.</param>
        /// <param name="xTopAngularFlangeBottomRotated">The x of the rotated bottom of the angular flange.</param>
        /// <param name="yTopAngularFlangeBottomRotated">The y of the rotated bottom of the angular flange.</param>
        /// <param name="xTopAngularCornerRotated">The x of the rotated angular corner.</param>
        /// <param name="yTopAngularCornerRotated">The y of the rotated angular corner.</param>
        /// <param name="xTopAngularFlangeTopRotated">The x of the rotated top of the angular flange.</param>
        /// <param name="yTopAngularFlangeTopRotated">The y of the rotated top of the angular flange.</param>
        /// <param name="xBottomAngularFlangeBottomRotated">The x of the rotated bottom of the angular flange.</param>
        /// <param name="yBottomAngularFlangeBottomRotated">The y of the rotated bottom of the angular flange.</param>
        /// <param name="xBottomAngularCornerRotated">The x of the rotated angular corner.</param>
        /// <param name="yBottomAngularCornerRotated">The y of the rotated angular corner.</param>
        /// <param name="xBottomAngularFlangeTopRotated">The x of the rotated top of the angular flange.</param>
        /// <param name="yBottomAngularFlangeTopRotated">The y of the rotated top of the angular flange.</param>
        private static void GetAngularVariables(
            Variable halfOpeningAngle,
            out Variable innerRadius,
            out Variable halfAngularWidth,
            out Variable projectedInnerRadius,
            out Variable xTopAngularFlangeBottom,
            out Variable yTopAngularFlangeBottom,
            out Variable xTopAngularCorner,
            out Variable yTopAngularCorner,
            out Variable xTopAngularFlangeTop,
            out Variable yTopAngularFlangeTop,
            out Variable deltaAngle,
            out Variable rotationAngle,
            out Variable xTopAngularFlangeBottomRotated,
            out Variable yTopAngularFlangeBottomRotated,
            out Variable xTopAngularCornerRotated,
            out Variable yTopAngularCornerRotated,
            out Variable xTopAngularFlangeTopRotated,
            out Variable yTopAngularFlangeTopRotated,
            out Variable xBottomAngularFlangeBottomRotated,
            out Variable yBottomAngularFlangeBottomRotated,
            out Variable xBottomAngularCornerRotated,
            out Variable yBottomAngularCornerRotated,
            out Variable xBottomAngularFlangeTopRotated,
            out Variable yBottomAngularFlangeTopRotated)
        {
            // Only the inner face radius ri is needed. The outer radius that GetRadiusVariables
            // also produces is discarded.
            Variable dummy;
            //Initial variables
            GetRadiusVariables(out innerRadius, out dummy);
            string half_d = UserDefinedSectionTools.HalfOf(_SEC_SIZE);
            string half_t = UserDefinedSectionTools.HalfOf(_SEC_THICKNESS);

            //Top variables
            halfAngularWidth = new Variable("hd");
            halfAngularWidth.AddAddend(half_d);
            projectedInnerRadius = UserDefinedSectionTools.GetCircleCoordinate(innerRadius.Name, halfAngularWidth.Name, "rip");

            // The angle profile in local coordinates, as the centreline of a stroke of thickness
            // t. The first leg runs upward at x = rip − t/2, from y = −hd to ytc = −hd + d − t/2.
            // The second leg runs left from that corner to xtft = xtfb − d + t/2. Each leg is d −
            // t/2 long on its centreline, so with half the thickness added its outer extent is d.
            xTopAngularFlangeBottom = new Variable("xtfb");
            xTopAngularFlangeBottom.AddAddend(projectedInnerRadius.Name);
            xTopAngularFlangeBottom.AddSubtrahend(half_t);
            yTopAngularFlangeBottom = new Variable("ytfb");
            yTopAngularFlangeBottom.AddSubtrahend(halfAngularWidth.Name);
            xTopAngularCorner = new Variable("xtc");
            xTopAngularCorner.AddAddend(xTopAngularFlangeBottom.Name);
            yTopAngularCorner = new Variable("ytc");
            yTopAngularCorner.AddAddend(yTopAngularFlangeBottom.Name);
            yTopAngularCorner.AddAddend(_SEC_SIZE);
            yTopAngularCorner.AddSubtrahend(half_t);
            xTopAngularFlangeTop = new Variable("xtft");
            xTopAngularFlangeTop.AddAddend(xTopAngularFlangeBottom.Name);
            xTopAngularFlangeTop.AddSubtrahend(_SEC_SIZE);
            xTopAngularFlangeTop.AddAddend(half_t);
            yTopAngularFlangeTop = new Variable("ytft");
            yTopAngularFlangeTop.AddAddend(yTopAngularCorner.Name);

            // da is built by GetAtang from hd and rip. ra = hs + da is the single rotation applied
            // to all three profile points.
            string arctan = UserDefinedSectionTools.GetAtang(halfAngularWidth.Name, projectedInnerRadius.Name);
            deltaAngle = new Variable("da");
            deltaAngle.AddAddend(arctan);
            rotationAngle = new Variable("ra");
            rotationAngle.AddAddend(halfOpeningAngle.Name);
            rotationAngle.AddAddend(deltaAngle.Name);

            // Rotation yields names ending in "r" (xtfbr, ytfbr, xtcr, ytcr, xtftr, ytftr), which
            // the mirroring below turns into xbfbr, ybfbr and so on. The bottom angle is the
            // rotated top angle reflected across the x axis; it is not rotated separately.
            GetRotatedPoint(xTopAngularFlangeBottom, yTopAngularFlangeBottom, rotationAngle, out xTopAngularFlangeBottomRotated, out yTopAngularFlangeBottomRotated);
            GetRotatedPoint(xTopAngularCorner, yTopAngularCorner, rotationAngle, out xTopAngularCornerRotated, out yTopAngularCornerRotated);
            GetRotatedPoint(xTopAngularFlangeTop, yTopAngularFlangeTop, rotationAngle, out xTopAngularFlangeTopRotated, out yTopAngularFlangeTopRotated);

            GetHorizontalMirroredPoint(xTopAngularFlangeBottomRotated, yTopAngularFlangeBottomRotated, GetNameReplacingCoordTopByCoordBottom,
                out xBottomAngularFlangeBottomRotated, out yBottomAngularFlangeBottomRotated);
            GetHorizontalMirroredPoint(xTopAngularCornerRotated, yTopAngularCornerRotated, GetNameReplacingCoordTopByCoordBottom,
                out xBottomAngularCornerRotated, out yBottomAngularCornerRotated);
            GetHorizontalMirroredPoint(xTopAngularFlangeTopRotated, yTopAngularFlangeTopRotated, GetNameReplacingCoordTopByCoordBottom,
                out xBottomAngularFlangeTopRotated, out yBottomAngularFlangeTopRotated);
        }

        /// <summary>
        /// Gets the plate variables.
        /// </summary>
        /// <param name="halfOpeningAngle">The half opening angle.</param>
        /// <param name="innerRadius">The inner radius.</param>
        /// <param name="halfPlateWidth">Half plate width.</param>
        /// <param name="projectedInnerRadius">Projected inner radius.</param>
        /// <param name="xTopPlateStart">The x of the top of the plate start.</param>
        /// <param name="yTopPlateStart">The y of the top of the plate start.</param>
        /// <param name="xTopPlateEnd">The x of the top of the plate end.</param>
        /// <param name="yTopPlateEnd">The x of the top of the plate end.</param>
        /// <param name="deltaAngle">The delta angle.</param>
        /// <param name="rotationAngle">The rotation angle.</param>
        /// <param name="xTopPlateStartRotated">The x of the rotated top of the plate start.</param>
        /// <param name="yTopPlateStartRotated">The x of the rotated top of the plate start.</param>
        /// <param name="xTopPlateEndRotated">The x of the rotated top of the plate end.</param>
        /// <param name="yTopPlateEndRotated">The y of the rotated top of the plate end.</param>
        /// <param name="xBottomPlateStartRotated">The x of the rotated bottom of the plate start.</param>
        /// <param name="yBottomPlateStartRotated">The x of the rotated bottom of the plate start.</param>
        /// <param name="xBottomPlateEndRotated">The x of the rotated bottom of the plate end.</param>
        /// <param name="yBottomPlateEndRotated">The y of the rotated bottom of the plate end.</param>
        private static void GetPlateVariables(
            Variable halfOpeningAngle,
            out Variable innerRadius,
            out Variable halfPlateWidth,
            out Variable projectedInnerRadius,
            out Variable xTopPlateStart,
            out Variable yTopPlateStart,
            out Variable xTopPlateEnd,
            out Variable yTopPlateEnd,
            out Variable deltaAngle,
            out Variable rotationAngle,
            out Variable xTopPlateStartRotated,
            out Variable yTopPlateStartRotated,
            out Variable xTopPlateEndRotated,
            out Variable yTopPlateEndRotated,
            out Variable xBottomPlateStartRotated,
            out Variable yBottomPlateStartRotated,
            out Variable xBottomPlateEndRotated,
            out Variable yBottomPlateEndRotated)
        {
            // As in GetAngularVariables, only ri is kept and the outer radius is discarded.
            Variable dummy;
            //Initial variables
            GetRadiusVariables(out innerRadius, out dummy);
            string half_d = UserDefinedSectionTools.HalfOf(_SEC_SIZE);
            string half_t = UserDefinedSectionTools.HalfOf(_SEC_THICKNESS);

            //Top variables
            halfPlateWidth = new Variable("hd");
            halfPlateWidth.AddAddend(half_d);
            projectedInnerRadius = UserDefinedSectionTools.GetCircleCoordinate(innerRadius.Name, halfPlateWidth.Name, "rip");

            // The plate centreline in local coordinates is a vertical segment at x = rip − t/2,
            // from y = −hd to y = −hd + d = +hd. It is therefore centred on the x axis, with both
            // ends touching the inner face before rotation.
            xTopPlateStart = new Variable("xtps");
            xTopPlateStart.AddAddend(projectedInnerRadius.Name);
            xTopPlateStart.AddSubtrahend(half_t);
            yTopPlateStart = new Variable("ytps");
            yTopPlateStart.AddSubtrahend(halfPlateWidth.Name);
            xTopPlateEnd = new Variable("xtpe");
            xTopPlateEnd.AddAddend(xTopPlateStart.Name);
            yTopPlateEnd = new Variable("ytpe");
            yTopPlateEnd.AddAddend(yTopPlateStart.Name);
            yTopPlateEnd.AddAddend(_SEC_SIZE);

            // The rotation is built the same way as for the angle: da from hd and rip, then ra =
            // hs + da.
            string arctan = UserDefinedSectionTools.GetAtang(halfPlateWidth.Name, projectedInnerRadius.Name);
            deltaAngle = new Variable("da");
            deltaAngle.AddAddend(arctan);
            rotationAngle = new Variable("ra");
            rotationAngle.AddAddend(halfOpeningAngle.Name);
            rotationAngle.AddAddend(deltaAngle.Name);

            // Rotated names are xtpsr, ytpsr, xtper and ytper. The top-to-bottom rule turns them
            // into xbpsr, ybpsr, xbper and ybper for the mirrored plate.
            GetRotatedPoint(xTopPlateStart, yTopPlateStart, rotationAngle, out xTopPlateStartRotated, out yTopPlateStartRotated);
            GetRotatedPoint(xTopPlateEnd, yTopPlateEnd, rotationAngle, out xTopPlateEndRotated, out yTopPlateEndRotated);

            GetHorizontalMirroredPoint(xTopPlateStartRotated, yTopPlateStartRotated, GetNameReplacingCoordTopByCoordBottom,
                out xBottomPlateStartRotated, out yBottomPlateStartRotated);
            GetHorizontalMirroredPoint(xTopPlateEndRotated, yTopPlateEndRotated, GetNameReplacingCoordTopByCoordBottom,
                out xBottomPlateEndRotated, out yBottomPlateEndRotated);
        }

        /// <summary>
        /// Gets the AXY variable names from given prefixes and point index (from left to right).
        /// 
        /// AXY variables are those whose first letter is 'a' and the next two letters are 'x' and 'y'.
        /// The letter 'a' refers four angle whilst the letters 'x' and 'y' refer to cartesian values.
        /// </summary>
        /// <param name="angleVariablePrefix">The angle variable prefix.</param>
        /// <param name="xVariablePrefix">The x variable prefix.</param>
        /// <param name="yVariablePrefix">The y variable prefix.</param>
        /// <param name="pointIndex">Point index.</param>
        /// <param name="angleVariableName">Name of the angle variable.</param>
        /// <param name="xVariableName">Name of the x variable.</param>
        /// <param name="yVariableName">Name of the y variable.</param>
        private static void GetAXYVariableNames(string angleVariablePrefix, string xVariablePrefix, string yVariablePrefix, int pointIndex, out string angleVariableName, out string xVariableName, out string yVariableName)
        {
            // For example, prefixes a, x and y with index 3 give a3, x3 and y3. The names carry no
            // marker for which stroke they belong to, so every stroke in one section needs its own
            // index range. That is why the octagon builders pass one pointIndex through all their
            // calls.
            string pointIndexNm = pointIndex.ToString();
            angleVariableName = angleVariablePrefix + pointIndexNm;
            xVariableName = xVariablePrefix + pointIndexNm;
            yVariableName = yVariablePrefix + pointIndexNm;
        }

        /// <summary>
        /// Adds the AXY variables to list of AXY tuples.
        /// </summary>
        /// <param name="angleVariablePrefix">The angle variable prefix.</param>
        /// <param name="xVariablePrefix">The x variable prefix.</param>
        /// <param name="yVariablePrefix">The y variable prefix.</param>
        /// <param name="pointIndex">Point index.</param>
        /// <param name="radius">The radius.</param>
        /// <param name="angleExpression">The angle expression.</param>
        /// <param name="axyPoints">The axy points.</param>
        private static void AddAXYVariables(string angleVariablePrefix, string xVariablePrefix, string yVariablePrefix, int pointIndex,
            Variable radius, string angleExpression, ref List<ThreeVariables> axyPoints)
        {
            string angleVariableName;
            string xVariableName;
            string yVariableName;
            GetAXYVariableNames(angleVariablePrefix, xVariablePrefix, yVariablePrefix, pointIndex, out angleVariableName, out xVariableName, out yVariableName);
            string xRadiusProjection;
            string yRadiusProjection;
            // aN holds the angle expression, and xN and yN are the projections of radius at aN.
            // For point 0 the radius is the boundary distance rs at hs; for the vertices it is the
            // vertex radius rp.
            Variable aPoint = new Variable(angleVariableName);
            aPoint.AddAddend(angleExpression);
            UserDefinedSectionTools.GetRadiusProjections(radius.Name, aPoint.Name, out xRadiusProjection, out yRadiusProjection);
            Variable xPoint = new Variable(xVariableName);
            xPoint.AddAddend(xRadiusProjection);
            Variable yPoint = new Variable(yVariableName);
            yPoint.AddAddend(yRadiusProjection);
            axyPoints.Add(new ThreeVariables(aPoint, xPoint, yPoint));
        }

        /// <summary>
        /// Gets the xy variables by mirroring existing axy tuples.
        /// </summary>
        /// <param name="xVariablePrefix">The x variable prefix.</param>
        /// <param name="yVariablePrefix">The y variable prefix.</param>
        /// <param name="axyPoints">The axy points.</param>
        /// <param name="pointIndex">Point index.</param>
        /// <returns></returns>
        private static List<TwoVariables> GetXYVariablesByMirroringExistingTuples(string xVariablePrefix, string yVariablePrefix, List<ThreeVariables> axyPoints, ref int pointIndex)
        {
            // Walks axyPoints from last to first and reflects each point across the x axis,
            // numbering the results from pointIndex on. With a0..a3 and pointIndex 4: x4 = x3 and
            // y4 = −y3, then points 5, 6 and 7 come from points 2, 1 and 0. Walking backwards
            // makes the mirrored points continue the path round the lower half, ending at the
            // mirror of point 0, the bottom opening edge.
            List<TwoVariables> xyPoints = new List<TwoVariables>();
            string dummy = string.Empty;
            ThreeVariables item;
            string angleVariableName, xVariableName, yVariableName;
            Variable xPoint, yPoint;
            for (int index = axyPoints.Count - 1; index >= 0; index--)
            {
                item = axyPoints[index];
                // The angle name is built with an empty prefix and not used; only the x and y
                // names matter. pointIndex is incremented here, so the caller's counter ends one
                // past the last mirrored index.
                GetAXYVariableNames(dummy, xVariablePrefix, yVariablePrefix, pointIndex++, out angleVariableName, out xVariableName, out yVariableName);
                xPoint = new Variable(xVariableName);
                xPoint.AddAddend(item.Variable2.Name);
                yPoint = new Variable(yVariableName);
                yPoint.AddSubtrahend(item.Variable3.Name);
                xyPoints.Add(new TwoVariables(xPoint, yPoint));
            }
            return xyPoints;
        }

        /// <summary>
        /// Chooses the across-flats height that GetOctagonVariables uses. The options are the main
        /// stroke's midline, its inner or outer face, and the inner or outer face of the secondary
        /// ring inside it.
        /// </summary>
        private enum StrokeJustify
        {
            MIDDLE_MAIN,
            INNER_MAIN,
            OUTER_MAIN,
            INNER_SEC,
            OUTER_SEC,
        }

        /// <summary>
        /// Gets the octagon variables.
        /// </summary>
        /// <param name="justify">The justify.</param>
        /// <param name="sectorAngle">The sector angle.</param>
        /// <param name="polygonHeight">Height of the polygon.</param>
        /// <param name="polygonDiagonal">The polygon diagonal.</param>
        /// <param name="polygonRadius">The polygon radius.</param>
        /// <param name="radiusAtRotationAngleName">The name of the radius at rotation angle.</param>
        private static void GetOctagonVariables(StrokeJustify justify, Variable sectorAngle,
            out Variable polygonHeight, out Variable polygonDiagonal, out Variable polygonRadius, out string radiusAtRotationAngleName)
        {
            string polygonAdjacent, polygonDiagonalName, polygonRadiusName;
            // Heights are across-flats widths. MIDDLE_MAIN hm = H − tw is the main midline,
            // INNER_MAIN hi = H − 2tw the main inner face, and OUTER_MAIN ho = H the outer face.
            // INNER_SEC his = H − 2tw − 2t, and OUTER_SEC hos = H − 2tw equals hi, so the
            // secondary ring rests against the main one. With H = 0.4, tw = 0.01 and t = 0.008: hm
            // = 0.39, hi = hos = 0.38 and his = 0.364.
            switch (justify)
            {
                case StrokeJustify.MIDDLE_MAIN:
                    polygonHeight = new Variable("hm");
                    polygonHeight.AddAddend(_HEIGHT);
                    polygonHeight.AddSubtrahend(_MAIN_THICKNESS);
                    polygonDiagonalName = "pd";
                    polygonRadiusName = "rp";
                    // The rs-family names are only chosen here. GetOctagonOpeningVariables creates
                    // the variable under this name once it knows the expression.
                    radiusAtRotationAngleName = "rs";
                    break;
                case StrokeJustify.INNER_MAIN:
                    polygonHeight = new Variable("hi");
                    polygonHeight.AddAddend(_HEIGHT);
                    polygonHeight.AddSubtrahend(UserDefinedSectionTools.TwiceOf(_MAIN_THICKNESS));
                    polygonDiagonalName = "pdi";
                    polygonRadiusName = "rpi";
                    radiusAtRotationAngleName = "rsi";
                    break;
                case StrokeJustify.OUTER_MAIN:
                    polygonHeight = new Variable("ho");
                    polygonHeight.AddAddend(_HEIGHT);
                    polygonDiagonalName = "pdo";
                    polygonRadiusName = "rpo";
                    radiusAtRotationAngleName = "rso";
                    break;
                case StrokeJustify.INNER_SEC:
                    polygonHeight = new Variable("his");
                    polygonHeight.AddAddend(_HEIGHT);
                    polygonHeight.AddSubtrahend(UserDefinedSectionTools.TwiceOf(_MAIN_THICKNESS));
                    polygonHeight.AddSubtrahend(UserDefinedSectionTools.TwiceOf(_SEC_THICKNESS));
                    polygonDiagonalName = "pdis";
                    polygonRadiusName = "rpis";
                    radiusAtRotationAngleName = "rsis";
                    break;
                case StrokeJustify.OUTER_SEC:
                    polygonHeight = new Variable("hos");
                    polygonHeight.AddAddend(_HEIGHT);
                    polygonHeight.AddSubtrahend(UserDefinedSectionTools.TwiceOf(_MAIN_THICKNESS));
                    polygonDiagonalName = "pdos";
                    polygonRadiusName = "rpos";
                    radiusAtRotationAngleName = "rsos";
                    break;
                default:
                    polygonHeight = null;
                    polygonDiagonalName = null;
                    polygonRadiusName = null;
                    radiusAtRotationAngleName = null;
                    break;
            }
            // From the across-flats height and the sector angle a = π/8,
            // GetHypotenuseFromAdjacentSide gives the diagonal pd, and rp = pd/2 is the
            // centre-to-vertex radius. For a regular octagon the across-corner width is the
            // across-flat width divided by cos(π/8) ≈ 0.92388. So hm = 0.39 corresponds to a
            // diagonal of about 0.4221 and rp ≈ 0.2111.
            polygonAdjacent = UserDefinedSectionTools.GetHypotenuseFromAdjacentSide(polygonHeight.Name, sectorAngle.Name);
            polygonDiagonal = new Variable(polygonDiagonalName);
            polygonDiagonal.AddAddend(polygonAdjacent);
            string polygonDiagonalHalf = UserDefinedSectionTools.HalfOf(polygonDiagonal.Name);
            polygonRadius = new Variable(polygonRadiusName);
            polygonRadius.AddAddend(polygonDiagonalHalf);
        }

        /// <summary>
        /// Numeric counterparts of the symbolic octagon angles, used in C# to decide which vertices
        /// and flats exist for a given opening. deltaAngle = 2π/8 = π/4 ≈ 0.7854 is the vertex
        /// spacing. halfDeltaAngle = π/8 ≈ 0.3927 is the first vertex angle. halfOpeningAngle =
        /// s/2, and halfNumberOfVertices = 4 is the number of vertices in the upper half.
        /// </summary>
        private static void GetOctagonParameters(double openingAngle, out double deltaAngle, out double halfDeltaAngle, out double halfOpeningAngle, out int halfNumberOfVertices)
        {
            int numberOfSides = _OCTAGON_NUMBER_OF_SIDES;
            halfOpeningAngle = 0.5 * openingAngle;
            deltaAngle = (2 * System.Math.PI) / numberOfSides;
            halfDeltaAngle = 0.5 * deltaAngle;
            halfNumberOfVertices = numberOfSides / 2;
        }

        /// <summary>
        /// Gets the octagon opening variables.
        /// </summary>
        /// <param name="justify">The justify.</param>
        /// <param name="openingAngle">The opening angle.</param>
        /// <param name="pointIndex">Index of the point current variable will hold.</param>
        /// <param name="halfOpeningAngle">The half opening angle.</param>
        /// <param name="numberOfSides">The number of sides.</param>
        /// <param name="sectorAngle">The sector angle.</param>
        /// <param name="divisionAngle">The division angle.</param>
        /// <param name="polygonHeight">Height of the polygon.</param>
        /// <param name="polygonDiagonal">The polygon diagonal.</param>
        /// <param name="polygonRadius">The polygon radius.</param>
        /// <param name="rotationAngle">The rotation angle.</param>
        /// <param name="modulus">The modulus.</param>
        /// <param name="unitaryRadiusAtRotationAngle">The radius at rotation angle measured from its center.</param>
        /// <param name="radiusAtRotationAngle">The radius at rotation angle.</param>
        /// <param name="axyPoints">The axy points.</param>
        /// <param name="xyPoints">The xy points.</param>
        private static void GetOctagonOpeningVariables(
            StrokeJustify justify,
            double openingAngle,
            ref int pointIndex,
            out Variable halfOpeningAngle,
            out Variable numberOfSides,
            out Variable sectorAngle,
            out Variable divisionAngle,
            out Variable polygonHeight,
            out Variable polygonDiagonal,
            out Variable polygonRadius,
            out Variable rotationAngle,
            out Variable modulus,
            out Variable unitaryRadiusAtRotationAngle,
            out Variable radiusAtRotationAngle,
            out List<ThreeVariables> axyPoints,
            out List<TwoVariables> xyPoints)
        {
            // extNumberOfSides holds 8 for the n variable. GetOctagonParameters later overwrites
            // it with 4, the number of upper-half vertices, which becomes the loop bound.
            int extNumberOfSides = _OCTAGON_NUMBER_OF_SIDES;
            axyPoints = new List<ThreeVariables>();
            halfOpeningAngle = GetHalfOpeningAngleVariable();
            numberOfSides = new Variable("n");
            numberOfSides.AddAddend(extNumberOfSides);
            // a = π/n is half a sector, and da = 2a = π/4 is the angle between neighbouring
            // vertices. Vertices lie at a + k·da (π/8, 3π/8, 5π/8, 7π/8), so the flats are centred
            // on multiples of da (0, π/4, π/2, ...).
            string arcPerAngle = UserDefinedSectionTools.Divide(UserDefinedSectionTools.PI, numberOfSides.Name);
            sectorAngle = new Variable("a"); //angle aIJ
            sectorAngle.AddAddend(arcPerAngle);
            string twiceSectorAngle = UserDefinedSectionTools.TwiceOf(sectorAngle.Name);
            divisionAngle = new Variable("da"); //divAngle
            divisionAngle.AddAddend(twiceSectorAngle);

            string radiusAtRotationAngleName;
            GetOctagonVariables(
                justify,
                sectorAngle,
                out polygonHeight,
                out polygonDiagonal,
                out polygonRadius,
                out radiusAtRotationAngleName);

            // as, mod and alpha give the angle from the centre of the flat that hs lies on: alpha
            // = ((hs + a) mod da) − a. Trace for hs = π/4: as = 3π/8 ≈ 1.1781, mod = 1.1781 mod
            // 0.7854 ≈ 0.3927, and alpha = 0, since π/4 is the middle of a flat.
            rotationAngle = new Variable("as"); //mod(halfOpeningAngle + sectorAngle, divAngle)
            rotationAngle.AddAddend(halfOpeningAngle.Name);
            rotationAngle.AddAddend(sectorAngle.Name);
            string modulus_1 = UserDefinedSectionTools.GetModulus(rotationAngle.Name, divisionAngle.Name);
            modulus = new Variable("mod");
            modulus.AddAddend(modulus_1);
            string alpha = UserDefinedSectionTools.Substract(modulus.Name, sectorAngle.Name);

            // urs = cos(a)/cos(alpha) is the boundary distance at angle hs as a fraction of rp. A
            // flat's apothem is rp·cos(a), and a ray alpha away from the apothem meets the flat at
            // apothem/cos(alpha). At hs = π/4, alpha = 0 and urs ≈ 0.9239. At hs = π/8, a vertex,
            // mod = 0, alpha = −π/8 and urs = 1.
            string cosineSectorAngle = UserDefinedSectionTools.GetCosine(sectorAngle.Name);
            string cosineAlpha = UserDefinedSectionTools.GetCosine(alpha);
            string factor = UserDefinedSectionTools.Divide(cosineSectorAngle, cosineAlpha);
            unitaryRadiusAtRotationAngle = new Variable("urs");
            unitaryRadiusAtRotationAngle.AddAddend(factor);

            // rs (or rsi, rso, rsis, rsos) scales the shared urs by the vertex radius of the
            // chosen face. So the first point of every stroke lies on that face exactly where the
            // hs ray meets it.
            string absoluteRadiusAsRotationAngle = UserDefinedSectionTools.Multiply(unitaryRadiusAtRotationAngle.Name, polygonRadius.Name); //rs
            radiusAtRotationAngle = new Variable(radiusAtRotationAngleName);
            radiusAtRotationAngle.AddAddend(absoluteRadiusAsRotationAngle);

            double deltaAngle, halfDeltaAngle, currAngle;
            // Point 0 is the top opening edge at angle hs with radius rs. It is added
            // unconditionally, before any vertex, and takes the caller's current pointIndex.
            const string a = "a", x = "x", y = "y";
            //1st iteration
            AddAXYVariables(
                a,
                x,
                y,
                pointIndex++,
                radiusAtRotationAngle,
                halfOpeningAngle.Name,
                ref axyPoints);
            // Numeric pass over the four upper vertices. halfDeltaAngle starts at π/8 and grows by
            // π/4 each turn, so on turn index it equals the angle of vertex index. A vertex is
            // kept only when hs is strictly smaller, which means it lies outside the opening.
            GetOctagonParameters(openingAngle, out deltaAngle, out halfDeltaAngle, out currAngle, out extNumberOfSides);
            for (int index = 0; index < extNumberOfSides; index++)
            {
                // Trace for s = π/2 (hs ≈ 0.785): vertex 0 at π/8 ≈ 0.393 is skipped, and vertices
                // 1, 2 and 3 at 3π/8, 5π/8 and 7π/8 are kept as points 1 to 3. At the 350º cap (hs
                // ≈ 3.054) even 7π/8 ≈ 2.749 is skipped, so only point 0 exists. With s = 0 all
                // four vertices are kept. A vertex exactly at hs is skipped because the test is
                // strict.
                if (currAngle < halfDeltaAngle)
                {
                    // The vertex angle is written symbolically as a + index·da, with plain a for
                    // index 0. index counts vertices while pointIndex counts stored points, so the
                    // two differ whenever leading vertices fall inside the opening.
                    string deltaIndex = (index == 0 ? sectorAngle.Name : UserDefinedSectionTools.Sum(sectorAngle.Name, UserDefinedSectionTools.Multiply(index.ToString(), divisionAngle.Name))); //x * divAngle
                    AddAXYVariables(
                        a,
                        x,
                        y,
                        pointIndex++,
                        polygonRadius,
                        deltaIndex,
                        ref axyPoints);
                }
                halfDeltaAngle += deltaAngle;
            }
            // The lower half is the mirror of every upper point in reverse order. A stroke with k
            // upper points therefore ends with 2k points and advances pointIndex by 2k; for s =
            // π/2 that is x0 to x7.
            xyPoints = GetXYVariablesByMirroringExistingTuples(x, y, axyPoints, ref pointIndex);
        }

        /// <summary>
        /// Gets the octagon opening variables.
        /// </summary>
        /// <param name="openingAngle">The opening angle.</param>
        /// <param name="halfOpeningAngle">The half opening angle.</param>
        /// <param name="numberOfSides">The number of sides.</param>
        /// <param name="sectorAngle">The sector angle.</param>
        /// <param name="divisionAngle">The division angle.</param>
        /// <param name="polygonHeightInner">Height of the inner polygon.</param>
        /// <param name="polygonHeightOuter">Height of the outer polygon.</param>
        /// <param name="polygonDiagonalInner">The inner polygon diagonal.</param>
        /// <param name="polygonDiagonalOuter">The outer polygon diagonal.</param>
        /// <param name="polygonRadiusInner">The inner polygon radius.</param>
        /// <param name="polygonRadiusOuter">The outer polygon radius.</param>
        /// <param name="rotationAngle">The rotation angle.</param>
        /// <param name="modulus">The modulus.</param>
        /// <param name="unitaryRadiusAtRotationAngle">The radius at rotation angle measured from its center.</param>
        /// <param name="radiusAtRotationAngleInner">The inner radius at rotation angle.</param>
        /// <param name="radiusAtRotationAngleOuter">The outer radius at rotation angle.</param>
        /// <param name="axyPointsInner">The axy points corresponding to the inner stroke.</param>
        /// <param name="axyPointsOuter">The axy points corresponding to the outer stroke.</param>
        /// <param name="xyPointsInner">The xy points corresponding to the inner stroke.</param>
        /// <param name="xyPointsOuter">The xy points corresponding to the outer stroke.</param>
        /// <param name="xStartPointTop">The x of the start point at top.</param>
        /// <param name="yStartPointTop">The y of the start point at top.</param>
        /// <param name="xStartPointBottom">The x of the start point at bottom.</param>
        /// <param name="yStartPointBottom">The y of the start point at bottom.</param>
        private static void GetOctagonOpeningVariables(double openingAngle,
            out Variable halfOpeningAngle,
            out Variable numberOfSides,
            out Variable sectorAngle,
            out Variable divisionAngle,
            out Variable polygonHeightInner,
            out Variable polygonHeightOuter,
            out Variable polygonDiagonalInner,
            out Variable polygonDiagonalOuter,
            out Variable polygonRadiusInner,
            out Variable polygonRadiusOuter,
            out Variable rotationAngle,
            out Variable modulus,
            out Variable unitaryRadiusAtRotationAngle,
            out Variable radiusAtRotationAngleInner,
            out Variable radiusAtRotationAngleOuter,
            out List<ThreeVariables> axyPointsInner,
            out List<ThreeVariables> axyPointsOuter,
            out List<TwoVariables> xyPointsInner,
            out List<TwoVariables> xyPointsOuter,
            out Variable xStartPointTop,
            out Variable yStartPointTop,
            out Variable xStartPointBottom,
            out Variable yStartPointBottom)
        {
            // One counter is shared by both calls so the outer stroke's points continue after the
            // inner ones, for s = π/2 indices 8 to 15 after 0 to 7. Without it both strokes would
            // define x0, y0 and so on with different expressions.
            int pointIndex = 0;
            GetOctagonOpeningVariables(StrokeJustify.INNER_MAIN,
                openingAngle,
                ref pointIndex,
                out halfOpeningAngle,
                out numberOfSides,
                out sectorAngle,
                out divisionAngle,
                out polygonHeightInner,
                out polygonDiagonalInner,
                out polygonRadiusInner,
                out rotationAngle,
                out modulus,
                out unitaryRadiusAtRotationAngle,
                out radiusAtRotationAngleInner,
                out axyPointsInner,
                out xyPointsInner);
            // The outer call rebuilds hs, n, a, da, as, mod and urs under the same names and with
            // the same expressions. Those copies are discarded, and the inner call's variables are
            // the ones returned and added to the section.
            Variable halfOpeningAngle_dummy, numberOfSides_dummy, sectorAngle_dummy, divisionAngle_dummy,
                rotationAngle_dummy, modulus_dummy, unitaryRadiusAtRotationAngle_dummy;
            GetOctagonOpeningVariables(StrokeJustify.OUTER_MAIN,
                openingAngle,
                ref pointIndex,
                out halfOpeningAngle_dummy,
                out numberOfSides_dummy,
                out sectorAngle_dummy,
                out divisionAngle_dummy,
                out polygonHeightOuter,
                out polygonDiagonalOuter,
                out polygonRadiusOuter,
                out rotationAngle_dummy,
                out modulus_dummy,
                out unitaryRadiusAtRotationAngle_dummy,
                out radiusAtRotationAngleOuter,
                out axyPointsOuter,
                out xyPointsOuter);

            // The strip starts d/2 to the left of the inner stroke's first point (x0, y0), on the
            // inner face at the opening edge, and t/2 above it. A stroke of thickness t drawn d to
            // the right then covers y0 to y0 + t and is centred on x0.
            xStartPointTop = new Variable("xt");
            yStartPointTop = new Variable("yt");
            if (axyPointsInner.Count > 0)
            {
                ThreeVariables firstAxyPoint = axyPointsInner[0];
                Variable xInnerTop = firstAxyPoint.Variable2;
                Variable yInnerTop = firstAxyPoint.Variable3;
                string half_d = UserDefinedSectionTools.HalfOf(_SEC_SIZE);
                string half_t = UserDefinedSectionTools.HalfOf(_SEC_THICKNESS);
                xStartPointTop.AddAddend(xInnerTop.Name);
                xStartPointTop.AddSubtrahend(half_d);
                yStartPointTop.AddAddend(yInnerTop.Name);
                yStartPointTop.AddAddend(half_t);
            }
            else
            {
                // Without any inner point, both start coordinates fall back to the constant 0.
                xStartPointTop.AddAddend(0);
                yStartPointTop.AddAddend(0);
            }
            // xt and yt end in "t", so their mirrored twins are named xb and yb.
            GetHorizontalMirroredPoint(xStartPointTop, yStartPointTop, GetNameReplacingEndCoordTopByEndCoordBottom,
                out xStartPointBottom, out yStartPointBottom);
        }

        /// <summary>
        /// Gets the octagon opening variables.
        /// </summary>
        /// <param name="openingAngle">The opening angle.</param>
        /// <param name="halfOpeningAngle">The half opening angle.</param>
        /// <param name="numberOfSides">The number of sides.</param>
        /// <param name="sectorAngle">The sector angle.</param>
        /// <param name="divisionAngle">The division angle.</param>
        /// <param name="polygonHeight">Height of the polygon.</param>
        /// <param name="polygonDiagonal">The polygon diagonal.</param>
        /// <param name="polygonRadius">The polygon radius.</param>
        /// <param name="rotationAngle">The rotation angle.</param>
        /// <param name="modulus">The modulus.</param>
        /// <param name="unitaryRadiusAtRotationAngle">The radius at rotation angle measured from its center.</param>
        /// <param name="radiusAtRotationAngle">The radius at rotation angle.</param>
        /// <param name="axyPoints">The axy points.</param>
        /// <param name="xyPoints">The xy points.</param>
        /// <param name="rotationAngleAngular">The rotation angle angular.</param>
        /// <param name="thicknessesOffset">The thicknesses offset.</param>
        /// <param name="thicknessesDisplacementAngle">The thicknesses displacement angle.</param>
        /// <param name="xStartPointTopAngular">The x of the start point of the octagon at top.</param>
        /// <param name="yStartPointTopAngular">The y of the start point of the octagon at top.</param>
        /// <param name="xTopAngularFlangeBottom">The x of the angular flange bottom.</param>
        /// <param name="yTopAngularFlangeBottom">The y of the angular flange bottom.</param>
        /// <param name="xTopAngularCorner">The x of the angular corner.</param>
        /// <param name="yTopAngularCorner">The y of the angular corner.</param>
        /// <param name="xTopAngularFlangeTop">The x of the angular flange top.</param>
        /// <param name="yTopAngularFlangeTop">The y of the angular flange top.</param>
        /// <param name="xTopAngularFlangeBottomRotated">The x of the rotated angular flange bottom.</param>
        /// <param name="yTopAngularFlangeBottomRotated">The y of the rotated angular flange bottom.</param>
        /// <param name="xTopAngularCornerRotated">The x of the rotated angular corner.</param>
        /// <param name="yTopAngularCornerRotated">The y of the rotated angular corner.</param>
        /// <param name="xTopAngularFlangeTopRotated">The x of the rotated angular flange top.</param>
        /// <param name="yTopAngularFlangeTopRotated">The y of the rotated angular flange top.</param>
        /// <param name="xBottomAngularFlangeBottomRotated">The x of the rotated angular flange bottom.</param>
        /// <param name="yBottomAngularFlangeBottomRotated">The y of the rotated angular flange bottom.</param>
        /// <param name="xBottomAngularCornerRotated">The x of the rotated angular corner.</param>
        /// <param name="yBottomAngularCornerRotated">The y of the rotated angular corner.</param>
        /// <param name="xBottomAngularFlangeTopRotated">The x of the rotated angular flange top.</param>
        /// <param name="yBottomAngularFlangeTopRotated">The y of the rotated angular flange top.</param>
        private static void GetOctagonOpeningVariables(double openingAngle,
            out Variable halfOpeningAngle,
            out Variable numberOfSides,
            out Variable sectorAngle,
            out Variable divisionAngle,
            out Variable polygonHeight,
            out Variable polygonDiagonal,
            out Variable polygonRadius,
            out Variable rotationAngle,
            out Variable modulus,
            out Variable unitaryRadiusAtRotationAngle,
            out Variable radiusAtRotationAngle,
            out List<ThreeVariables> axyPoints,
            out List<TwoVariables> xyPoints,
            out Variable rotationAngleAngular,
            out Variable thicknessesOffset,
            out Variable thicknessesDisplacementAngle,
            out Variable xStartPointTopAngular,
            out Variable yStartPointTopAngular,
            out Variable xTopAngularFlangeBottom,
            out Variable yTopAngularFlangeBottom,
            out Variable xTopAngularCorner,
            out Variable yTopAngularCorner,
            out Variable xTopAngularFlangeTop,
            out Variable yTopAngularFlangeTop,
            out Variable xTopAngularFlangeBottomRotated,
            out Variable yTopAngularFlangeBottomRotated,
            out Variable xTopAngularCornerRotated,
            out Variable yTopAngularCornerRotated,
            out Variable xTopAngularFlangeTopRotated,
            out Variable yTopAngularFlangeTopRotated,
            out Variable xBottomAngularFlangeBottomRotated,
            out Variable yBottomAngularFlangeBottomRotated,
            out Variable xBottomAngularCornerRotated,
            out Variable yBottomAngularCornerRotated,
            out Variable xBottomAngularFlangeTopRotated,
            out Variable yBottomAngularFlangeTopRotated)
        {
            string half_thicknessTwo = UserDefinedSectionTools.HalfOf(_MAIN_THICKNESS);
            string half_thicknessThr = UserDefinedSectionTools.HalfOf(_SEC_THICKNESS);

            double deltaAngle, halfDeltaAngle, turnAngle;
            int halfNumberOfVertices;
            int pointIndex = 0;
            // The main stroke is built on its midline (MIDDLE_MAIN). The angle is then offset
            // inward from the first point by tw/2 + t/2, so its centreline sits half its thickness
            // inside the stroke's inner face.
            GetOctagonOpeningVariables(StrokeJustify.MIDDLE_MAIN,
                openingAngle,
                ref pointIndex,
                out halfOpeningAngle,
                out numberOfSides,
                out sectorAngle,
                out divisionAngle,
                out polygonHeight,
                out polygonDiagonal,
                out polygonRadius,
                out rotationAngle,
                out modulus,
                out unitaryRadiusAtRotationAngle,
                out radiusAtRotationAngle,
                out axyPoints,
                out xyPoints);

            // Finds the flat that contains hs. On turn i, incr is set to i·da before the test, and
            // the loop stops at the first i whose vertex angle π/8 + i·π/4 is above hs − 1e-5. For
            // hs = 0.5, i = 0 fails (0.5 ≥ 0.393) and i = 1 stops with incr = da, the flat from
            // 22.5º to 67.5º. hs = 3π/8, exactly a vertex, also stops at i = 1 thanks to the
            // tolerance. If no turn stops, as at the 350º cap, incr keeps 3·da from the last turn.
            GetOctagonParameters(openingAngle, out deltaAngle, out halfDeltaAngle, out turnAngle, out halfNumberOfVertices);

            string incr = string.Empty;
            for (int i = 0; i < halfNumberOfVertices; i++)
            {
                if (i > 0)
                {
                    incr = UserDefinedSectionTools.Multiply(i.ToString(), divisionAngle.Name);
                }
                if (turnAngle - _PREC_EQUAL_ANGLE < halfDeltaAngle)
                {
                    break;
                }
                halfDeltaAngle += deltaAngle;
            }
            // ra is 0 when the flat centred on 0 is chosen, because incr is still empty; otherwise
            // it is the incr expression. ra is both the direction of that flat's centre and the
            // rotation applied to the angle profile.
            rotationAngleAngular = new Variable("ra"); //angular rotation angle
            if (string.IsNullOrEmpty(incr))
            {
                rotationAngleAngular.AddAddend(0);
            }
            else
            {
                rotationAngleAngular.AddAddend(incr);
            }
            // tda = ra + π points from the chosen flat back towards the centre, so moving along it
            // goes inward, perpendicular to the flat.
            thicknessesDisplacementAngle = new Variable("tda"); //thicknessesDisplacementAngle
            thicknessesDisplacementAngle.AddAddend(rotationAngleAngular.Name);
            thicknessesDisplacementAngle.AddAddend(UserDefinedSectionTools.PI);

            // Index 0 always exists, because point 0 is added before the vertex loop. It is the
            // opening edge point on the main midline.
            ThreeVariables firstAxyPoint = axyPoints[0];
            Variable xInnerTop = firstAxyPoint.Variable2;
            Variable yInnerTop = firstAxyPoint.Variable3;

            // tso = tw/2 + t/2 is the distance from the main midline to the angle's centreline:
            // half the stroke to reach its inner face, then half the angle thickness. The moved
            // start point is named x0m, y0m.
            thicknessesOffset = new Variable("tso"); //thicknessesOffset
            thicknessesOffset.AddAddend(half_thicknessTwo);
            thicknessesOffset.AddAddend(half_thicknessThr);

            GetMovedPoint(xInnerTop, yInnerTop, thicknessesOffset, thicknessesDisplacementAngle, out xStartPointTopAngular, out yStartPointTopAngular);

            // Here the angle is built at the local origin. The first leg runs from (0, 0) up to
            // (0, d − t/2), and the second leg runs left to (−d + t/2, d − t/2). Each centreline
            // leg is d − t/2 long, as in GetAngularVariables.
            xTopAngularFlangeBottom = new Variable("xtfb");
            xTopAngularFlangeBottom.AddAddend(0);
            yTopAngularFlangeBottom = new Variable("ytfb");
            yTopAngularFlangeBottom.AddAddend(0);
            xTopAngularCorner = new Variable("xtc");
            xTopAngularCorner.AddAddend(xTopAngularFlangeBottom.Name);
            yTopAngularCorner = new Variable("ytc");
            yTopAngularCorner.AddAddend(yTopAngularFlangeBottom.Name);
            yTopAngularCorner.AddAddend(_SEC_SIZE);
            yTopAngularCorner.AddSubtrahend(half_thicknessThr);
            xTopAngularFlangeTop = new Variable("xtft");
            xTopAngularFlangeTop.AddAddend(xTopAngularFlangeBottom.Name);
            xTopAngularFlangeTop.AddSubtrahend(_SEC_SIZE);
            xTopAngularFlangeTop.AddAddend(half_thicknessThr);
            yTopAngularFlangeTop = new Variable("ytft");
            yTopAngularFlangeTop.AddAddend(yTopAngularCorner.Name);

            // Rotating by ra turns the vertical first leg perpendicular to the direction ra, so it
            // runs along the chosen flat. The second leg turns towards ra + π, which points
            // inward.
            GetRotatedPoint(xTopAngularFlangeBottom, yTopAngularFlangeBottom, rotationAngleAngular,
                out xTopAngularFlangeBottomRotated, out yTopAngularFlangeBottomRotated);
            GetRotatedPoint(xTopAngularCorner, yTopAngularCorner, rotationAngleAngular,
                out xTopAngularCornerRotated, out yTopAngularCornerRotated);
            GetRotatedPoint(xTopAngularFlangeTop, yTopAngularFlangeTop, rotationAngleAngular,
                out xTopAngularFlangeTopRotated, out yTopAngularFlangeTopRotated);

            // The translation is appended to the rotated variables after GetRotatedPoint created
            // them, extending their expressions so the local origin lands on x0m, y0m. The
            // mirrored bottom points refer to these names, so they include the translation too.
            xTopAngularFlangeBottomRotated.AddAddend(xStartPointTopAngular.Name);
            yTopAngularFlangeBottomRotated.AddAddend(yStartPointTopAngular.Name);
            xTopAngularCornerRotated.AddAddend(xStartPointTopAngular.Name);
            yTopAngularCornerRotated.AddAddend(yStartPointTopAngular.Name);
            xTopAngularFlangeTopRotated.AddAddend(xStartPointTopAngular.Name);
            yTopAngularFlangeTopRotated.AddAddend(yStartPointTopAngular.Name);

            GetHorizontalMirroredPoint(xTopAngularFlangeBottomRotated, yTopAngularFlangeBottomRotated, GetNameReplacingCoordTopByCoordBottom,
                out xBottomAngularFlangeBottomRotated, out yBottomAngularFlangeBottomRotated);
            GetHorizontalMirroredPoint(xTopAngularCornerRotated, yTopAngularCornerRotated, GetNameReplacingCoordTopByCoordBottom,
                out xBottomAngularCornerRotated, out yBottomAngularCornerRotated);
            GetHorizontalMirroredPoint(xTopAngularFlangeTopRotated, yTopAngularFlangeTopRotated, GetNameReplacingCoordTopByCoordBottom,
                out xBottomAngularFlangeTopRotated, out yBottomAngularFlangeTopRotated);
        }

        /// <summary>
        /// Gets the octagon opening variables.
        /// </summary>
        /// <param name="openingAngle">The opening angle.</param>
        /// <param name="halfOpeningAngle">The half opening angle.</param>
        /// <param name="numberOfSides">The number of sides.</param>
        /// <param name="sectorAngle">The sector angle.</param>
        /// <param name="divisionAngle">The division angle.</param>
        /// <param name="polygonHeight">Height of the polygon.</param>
        /// <param name="polygonDiagonal">The polygon diagonal.</param>
        /// <param name="polygonRadius">The polygon radius.</param>
        /// <param name="rotationAngle">The rotation angle.</param>
        /// <param name="modulus">The modulus.</param>
        /// <param name="unitaryRadiusAtRotationAngle">The radius at rotation angle measured from its center.</param>
        /// <param name="radiusAtRotationAngle">The radius at rotation angle.</param>
        /// <param name="axyPoints">The axy points.</param>
        /// <param name="xyPoints">The xy points.</param>
        /// <param name="thicknessesOffset">The thicknesses offset.</param>
        /// <param name="thicknessesDisplacementAngle">The thicknesses displacement angle.</param>
        /// <param name="xInnerTop">The x of the inner point of the octagon at top.</param>
        /// <param name="yInnerTop">The y of the inner point of the octagon at top.</param>
        /// <param name="xStartPointTop">The x of the start point at top.</param>
        /// <param name="yStartPointTop">The y of the start point at top.</param>
        /// <param name="xStartPointBottom">The x of the start point at bottom.</param>
        /// <param name="yStartPointBottom">The y of the start point at bottom.</param>
        private static void GetOctagonOpeningVariables(double openingAngle,
            out Variable halfOpeningAngle,
            out Variable numberOfSides,
            out Variable sectorAngle,
            out Variable divisionAngle,
            out Variable polygonHeight,
            out Variable polygonDiagonal,
            out Variable polygonRadius,
            out Variable rotationAngle,
            out Variable modulus,
            out Variable unitaryRadiusAtRotationAngle,
            out Variable radiusAtRotationAngle,
            out List<ThreeVariables> axyPoints,
            out List<TwoVariables> xyPoints,
            out Variable thicknessesOffset,
            out Variable thicknessesDisplacementAngle,
            out Variable xInnerTop,
            out Variable yInnerTop,
            out Variable xStartPointTop,
            out Variable yStartPointTop,
            out Variable xStartPointBottom,
            out Variable yStartPointBottom)
        {
            string half_thicknessTwo = UserDefinedSectionTools.HalfOf(_MAIN_THICKNESS);
            string half_thicknessThr = UserDefinedSectionTools.HalfOf(_SEC_THICKNESS);

            double deltaAngle, halfDeltaAngle, turnAngle;
            int halfNumberOfVertices;
            int pointIndex = 0;
            GetOctagonOpeningVariables(StrokeJustify.MIDDLE_MAIN,
                openingAngle,
                ref pointIndex,
                out halfOpeningAngle,
                out numberOfSides,
                out sectorAngle,
                out divisionAngle,
                out polygonHeight,
                out polygonDiagonal,
                out polygonRadius,
                out rotationAngle,
                out modulus,
                out unitaryRadiusAtRotationAngle,
                out radiusAtRotationAngle,
                out axyPoints,
                out xyPoints);

            // Same flat search as the angle overload. Here, though, the strip stays axis-aligned:
            // only the inward direction depends on the chosen flat, and no rotation variable is
            // created.
            GetOctagonParameters(openingAngle, out deltaAngle, out halfDeltaAngle, out turnAngle, out halfNumberOfVertices);
            string incr = string.Empty;
            for (int i = 0; i < halfNumberOfVertices; i++)
            {
                if (i > 0)
                {
                    incr = UserDefinedSectionTools.Multiply(i.ToString(), divisionAngle.Name);
                }
                if (turnAngle - _PREC_EQUAL_ANGLE < halfDeltaAngle)
                {
                    break;
                }
                halfDeltaAngle += deltaAngle;
            }
            // tda is π for the flat centred on 0 and incr + π otherwise, i.e. the inward normal of
            // the flat that holds hs.
            thicknessesDisplacementAngle = new Variable("tda");
            if (string.IsNullOrEmpty(incr))
            {
                thicknessesDisplacementAngle.AddAddend(UserDefinedSectionTools.PI);
            }
            else
            {
                thicknessesDisplacementAngle.AddAddend(incr);
                thicknessesDisplacementAngle.AddAddend(UserDefinedSectionTools.PI);
            }

            ThreeVariables firstAxyPoint = axyPoints[0];
            Variable xFirstPoint = firstAxyPoint.Variable2;
            Variable yFirstPoint = firstAxyPoint.Variable3;

            // Only tw/2 is used, so x0m, y0m lie on the main stroke's inner face rather than on a
            // secondary centreline. They are returned as xInnerTop and yInnerTop.
            thicknessesOffset = new Variable("tso");
            thicknessesOffset.AddAddend(half_thicknessTwo);
            GetMovedPoint(xFirstPoint, yFirstPoint, thicknessesOffset, thicknessesDisplacementAngle,
                out xInnerTop, out yInnerTop);

            // The strip starts a full d to the left of that inner-face point and t/2 above it.
            // CreateOSL4 then draws d to the right, so the strip ends exactly at x0m and covers
            // y0m to y0m + t.
            xStartPointTop = new Variable("xt");
            xStartPointTop.AddAddend(xInnerTop.Name);
            xStartPointTop.AddSubtrahend(_SEC_SIZE);
            yStartPointTop = new Variable("yt");
            yStartPointTop.AddAddend(yInnerTop.Name);
            yStartPointTop.AddAddend(half_thicknessThr);

            GetHorizontalMirroredPoint(xStartPointTop, yStartPointTop, GetNameReplacingEndCoordTopByEndCoordBottom,
                out xStartPointBottom, out yStartPointBottom);
        }

        /// <summary>
        /// Gets the octagon opening variables.
        /// </summary>
        /// <param name="openingAngle">The opening angle.</param>
        /// <param name="halfOpeningAngle">The half opening angle.</param>
        /// <param name="numberOfSides">The number of sides.</param>
        /// <param name="sectorAngle">The sector angle.</param>
        /// <param name="divisionAngle">The division angle.</param>
        /// <param name="polygonHeight">Height of the polygon.</param>
        /// <param name="polygonDiagonal">The polygon diagonal.</param>
        /// <param name="polygonRadius">The polygon radius.</param>
        /// <param name="rotationAngle">The rotation angle.</param>
        /// <param name="modulus">The modulus.</param>
        /// <param name="unitaryRadiusAtRotationAngle">The radius at rotation angle measured from its center.</param>
        /// <param name="radiusAtRotationAngle">The radius at rotation angle.</param>
        /// <param name="axyPoints">The axy points.</param>
        /// <param name="xyPoints">The xy points.</param>
        /// <param name="rotationAnglePlate">The rotation angle plate.</param>
        /// <param name="thicknessesOffset">The thicknesses offset.</param>
        /// <param name="thicknessesDisplacementAngle">The thicknesses displacement angle.</param>
        /// <param name="xStartPointTopPlate">The x of the start point in the octagon at top.</param>
        /// <param name="yStartPointTopPlate">The x of the start point in the octagon at top.</param>
        /// <param name="xTopPlateStart">The x of the angular plate start.</param>
        /// <param name="yTopPlateStart">The y of the angular plate start.</param>
        /// <param name="xTopPlateEnd">The x of the angular plate end.</param>
        /// <param name="yTopPlateEnd">The y of the angular plate end.</param>
        /// <param name="xTopPlateStartRotated">The x of the rotated angular plate start.</param>
        /// <param name="yTopPlateStartRotated">The y of the rotated angular plate start.</param>
        /// <param name="xTopPlateEndRotated">The x of the rotated angular plate end.</param>
        /// <param name="yTopPlateEndRotated">The y of the rotated angular plate end.</param>
        /// <param name="xBottomPlateStartRotated">The x of the rotated angular plate start.</param>
        /// <param name="yBottomPlateStartRotated">The y of the rotated angular plate start.</param>
        /// <param name="xBottomPlateEndRotated">The x of the rotated angular plate end.</param>
        /// <param name="yBottomPlateEndRotated">The y of the rotated angular plate end.</param>
        private static void GetOctagonOpeningVariables(double openingAngle,
            out Variable halfOpeningAngle,
            out Variable numberOfSides,
            out Variable sectorAngle,
            out Variable divisionAngle,
            out Variable polygonHeight,
            out Variable polygonDiagonal,
            out Variable polygonRadius,
            out Variable rotationAngle,
            out Variable modulus,
            out Variable unitaryRadiusAtRotationAngle,
            out Variable radiusAtRotationAngle,
            out List<ThreeVariables> axyPoints,
            out List<TwoVariables> xyPoints,
            out Variable rotationAnglePlate,
            out Variable thicknessesOffset,
            out Variable thicknessesDisplacementAngle,
            out Variable xStartPointTopPlate,
            out Variable yStartPointTopPlate,
            out Variable xTopPlateStart,
            out Variable yTopPlateStart,
            out Variable xTopPlateEnd,
            out Variable yTopPlateEnd,
            out Variable xTopPlateStartRotated,
            out Variable yTopPlateStartRotated,
            out Variable xTopPlateEndRotated,
            out Variable yTopPlateEndRotated,
            out Variable xBottomPlateStartRotated,
            out Variable yBottomPlateStartRotated,
            out Variable xBottomPlateEndRotated,
            out Variable yBottomPlateEndRotated)
        {
            string half_thicknessTwo = UserDefinedSectionTools.HalfOf(_MAIN_THICKNESS);
            string half_thicknessThr = UserDefinedSectionTools.HalfOf(_SEC_THICKNESS);

            double deltaAngle, halfDeltaAngle, turnAngle;
            int halfNumberOfVertices;
            int pointIndex = 0;
            GetOctagonOpeningVariables(StrokeJustify.MIDDLE_MAIN,
                openingAngle,
                ref pointIndex,
                out halfOpeningAngle,
                out numberOfSides,
                out sectorAngle,
                out divisionAngle,
                out polygonHeight,
                out polygonDiagonal,
                out polygonRadius,
                out rotationAngle,
                out modulus,
                out unitaryRadiusAtRotationAngle,
                out radiusAtRotationAngle,
                out axyPoints,
                out xyPoints);

            GetOctagonParameters(openingAngle, out deltaAngle, out halfDeltaAngle, out turnAngle, out halfNumberOfVertices);
            string incr = string.Empty;
            // Same flat search as the angle and strip overloads, producing incr for the flat that
            // holds hs.
            for (int i = 0; i < halfNumberOfVertices; i++)
            {
                if (i > 0)
                {
                    incr = UserDefinedSectionTools.Multiply(i.ToString(), divisionAngle.Name);
                }
                if (turnAngle - _PREC_EQUAL_ANGLE < halfDeltaAngle)
                {
                    break;
                }
                halfDeltaAngle += deltaAngle;
            }
            // ra is the chosen flat's direction. Rotating the vertical plate by it makes the plate
            // run along that flat.
            rotationAnglePlate = new Variable("ra"); //plate rotation angle
            if (string.IsNullOrEmpty(incr))
            {
                rotationAnglePlate.AddAddend(0);
            }
            else
            {
                rotationAnglePlate.AddAddend(incr);
            }
            thicknessesDisplacementAngle = new Variable("tda"); //thicknessesDisplacementAngle
            thicknessesDisplacementAngle.AddAddend(rotationAnglePlate.Name);
            thicknessesDisplacementAngle.AddAddend(UserDefinedSectionTools.PI);

            ThreeVariables firstAxyPoint = axyPoints[0];
            Variable xInnerTop = firstAxyPoint.Variable2;
            Variable yInnerTop = firstAxyPoint.Variable3;

            // The offset tw/2 + t/2 puts the plate's centreline half its thickness inside the main
            // stroke's inner face.
            thicknessesOffset = new Variable("tso");
            thicknessesOffset.AddAddend(half_thicknessTwo);
            thicknessesOffset.AddAddend(half_thicknessThr);
            GetMovedPoint(xInnerTop, yInnerTop, thicknessesOffset, thicknessesDisplacementAngle,
                out xStartPointTopPlate, out yStartPointTopPlate);

            // The plate is a segment from the local origin up to (0, d). After rotation by ra and
            // translation to x0m, y0m, it starts at the moved opening point and runs d along the
            // flat.
            xTopPlateStart = new Variable("xtps");
            xTopPlateStart.AddAddend(0);
            yTopPlateStart = new Variable("ytps");
            yTopPlateStart.AddAddend(0);
            xTopPlateEnd = new Variable("xtpe");
            xTopPlateEnd.AddAddend(xTopPlateStart.Name);
            yTopPlateEnd = new Variable("ytpe");
            yTopPlateEnd.AddAddend(yTopPlateStart.Name);
            yTopPlateEnd.AddAddend(_SEC_SIZE);

            GetRotatedPoint(xTopPlateStart, yTopPlateStart, rotationAnglePlate,
                out xTopPlateStartRotated, out yTopPlateStartRotated);
            GetRotatedPoint(xTopPlateEnd, yTopPlateEnd, rotationAnglePlate,
                out xTopPlateEndRotated, out yTopPlateEndRotated);

            // As with the angle, the translation is appended to the rotated expressions. The
            // mirrored bottom plate refers to these names, so it carries the translation too.
            xTopPlateStartRotated.AddAddend(xStartPointTopPlate.Name);
            yTopPlateStartRotated.AddAddend(yStartPointTopPlate.Name);
            xTopPlateEndRotated.AddAddend(xStartPointTopPlate.Name);
            yTopPlateEndRotated.AddAddend(yStartPointTopPlate.Name);

            GetHorizontalMirroredPoint(xTopPlateStartRotated, yTopPlateStartRotated, GetNameReplacingCoordTopByCoordBottom,
                out xBottomPlateStartRotated, out yBottomPlateStartRotated);
            GetHorizontalMirroredPoint(xTopPlateEndRotated, yTopPlateEndRotated, GetNameReplacingCoordTopByCoordBottom,
                out xBottomPlateEndRotated, out yBottomPlateEndRotated);
        }

        /// <summary>
        /// Gets the octagon opening variables.
        /// </summary>
        /// <param name="openingAngle">The opening angle.</param>
        /// <param name="halfOpeningAngle">The half opening angle.</param>
        /// <param name="numberOfSides">The number of sides.</param>
        /// <param name="sectorAngle">The sector angle.</param>
        /// <param name="divisionAngle">The division angle.</param>
        /// <param name="polygonHeightInnerMain">Height of the inner polygon main.</param>
        /// <param name="polygonHeightOuterMain">Height of the outer polygon main.</param>
        /// <param name="polygonDiagonalInnerMain">The inner polygon main diagonal.</param>
        /// <param name="polygonDiagonalOuterMain">The outer polygon main diagonal.</param>
        /// <param name="polygonRadiusInnerMain">The inner polygon main radius.</param>
        /// <param name="polygonRadiusOuterMain">The outer polygon main radius.</param>
        /// <param name="rotationAngle">The rotation angle.</param>
        /// <param name="modulus">The modulus.</param>
        /// <param name="unitaryRadiusAtRotationAngle">The radius at rotation angle measured from its center.</param>
        /// <param name="radiusAtRotationAngleInnerMain">The inner main radius at rotation angle.</param>
        /// <param name="radiusAtRotationAngleOuterMain">The outer main radius at rotation angle.</param>
        /// <param name="axyPointsInnerMain">The axy points corresponding to the inner stroke main.</param>
        /// <param name="axyPointsOuterMain">The axy points corresponding to the outer stroke main.</param>
        /// <param name="xyPointsInnerMain">The xy points corresponding to the inner stroke main.</param>
        /// <param name="xyPointsOuterMain">The xy points corresponding to the outer stroke main.</param>
        /// <param name="polygonHeightInnerSec">Height of the inner polygon sec.</param>
        /// <param name="polygonHeightOuterSec">Height of the outer polygon sec.</param>
        /// <param name="polygonDiagonalInnerSec">The inner polygon sec diagonal.</param>
        /// <param name="polygonDiagonalOuterSec">The outer polygon sec diagonal.</param>
        /// <param name="polygonRadiusInnerSec">The inner polygon sec radius.</param>
        /// <param name="polygonRadiusOuterSec">The outer polygon sec radius.</param>
        /// <param name="radiusAtRotationAngleInnerSec">The inner sec radius at rotation angle.</param>
        /// <param name="radiusAtRotationAngleOuterSec">The outer sec radius at rotation angle.</param>
        /// <param name="axyPointsInnerSec">The axy points corresponding to the inner stroke sec.</param>
        /// <param name="axyPointsOuterSec">The axy points corresponding to the outer stroke sec.</param>
        /// <param name="xyPointsInnerSec">The xy points corresponding to the inner stroke sec.</param>
        /// <param name="xyPointsOuterSec">The xy points corresponding to the outer stroke sec.</param>
        private static void GetOctagonOpeningVariables(double openingAngle,
            out Variable halfOpeningAngle,
            out Variable numberOfSides,
            out Variable sectorAngle,
            out Variable divisionAngle,
            out Variable polygonHeightInnerMain,
            out Variable polygonHeightOuterMain,
            out Variable polygonDiagonalInnerMain,
            out Variable polygonDiagonalOuterMain,
            out Variable polygonRadiusInnerMain,
            out Variable polygonRadiusOuterMain,
            out Variable rotationAngle,
            out Variable modulus,
            out Variable unitaryRadiusAtRotationAngle,
            out Variable radiusAtRotationAngleInnerMain,
            out Variable radiusAtRotationAngleOuterMain,
            out List<ThreeVariables> axyPointsInnerMain,
            out List<ThreeVariables> axyPointsOuterMain,
            out List<TwoVariables> xyPointsInnerMain,
            out List<TwoVariables> xyPointsOuterMain,
            out Variable polygonHeightInnerSec,
            out Variable polygonHeightOuterSec,
            out Variable polygonDiagonalInnerSec,
            out Variable polygonDiagonalOuterSec,
            out Variable polygonRadiusInnerSec,
            out Variable polygonRadiusOuterSec,
            out Variable radiusAtRotationAngleInnerSec,
            out Variable radiusAtRotationAngleOuterSec,
            out List<ThreeVariables> axyPointsInnerSec,
            out List<ThreeVariables> axyPointsOuterSec,
            out List<TwoVariables> xyPointsInnerSec,
            out List<TwoVariables> xyPointsOuterSec)
        {
            // Four strokes share one counter, so the inner-main, outer-main, inner-secondary and
            // outer-secondary points never share a name. For s = π/2 they take indices 0–7, 8–15,
            // 16–23 and 24–31.
            int pointIndex = 0;
            GetOctagonOpeningVariables(StrokeJustify.INNER_MAIN,
                openingAngle,
                ref pointIndex,
                out halfOpeningAngle,
                out numberOfSides,
                out sectorAngle,
                out divisionAngle,
                out polygonHeightInnerMain,
                out polygonDiagonalInnerMain,
                out polygonRadiusInnerMain,
                out rotationAngle,
                out modulus,
                out unitaryRadiusAtRotationAngle,
                out radiusAtRotationAngleInnerMain,
                out axyPointsInnerMain,
                out xyPointsInnerMain);
            Variable halfOpeningAngle_dummy, numberOfSides_dummy, sectorAngle_dummy, divisionAngle_dummy,
                rotationAngle_dummy, modulus_dummy, unitaryRadiusAtRotationAngle_dummy;
            GetOctagonOpeningVariables(StrokeJustify.OUTER_MAIN,
                openingAngle,
                ref pointIndex,
                out halfOpeningAngle_dummy,
                out numberOfSides_dummy,
                out sectorAngle_dummy,
                out divisionAngle_dummy,
                out polygonHeightOuterMain,
                out polygonDiagonalOuterMain,
                out polygonRadiusOuterMain,
                out rotationAngle_dummy,
                out modulus_dummy,
                out unitaryRadiusAtRotationAngle_dummy,
                out radiusAtRotationAngleOuterMain,
                out axyPointsOuterMain,
                out xyPointsOuterMain);
            // Both secondary calls write their discarded shared variables into the same locals.
            // The second call overwrites the first's copies, and both carry the same names and
            // expressions as the first call's returned ones.
            Variable halfOpeningAngle_dummy2, numberOfSides_dummy2, sectorAngle_dummy2, divisionAngle_dummy2,
                rotationAngle_dummy2, modulus_dummy2, unitaryRadiusAtRotationAngle_dummy2;
            GetOctagonOpeningVariables(StrokeJustify.INNER_SEC,
                openingAngle,
                ref pointIndex,
                out halfOpeningAngle_dummy2,
                out numberOfSides_dummy2,
                out sectorAngle_dummy2,
                out divisionAngle_dummy2,
                out polygonHeightInnerSec,
                out polygonDiagonalInnerSec,
                out polygonRadiusInnerSec,
                out rotationAngle_dummy2,
                out modulus_dummy2,
                out unitaryRadiusAtRotationAngle_dummy2,
                out radiusAtRotationAngleInnerSec,
                out axyPointsInnerSec,
                out xyPointsInnerSec);
            GetOctagonOpeningVariables(StrokeJustify.OUTER_SEC,
                openingAngle,
                ref pointIndex,
                out halfOpeningAngle_dummy2,
                out numberOfSides_dummy2,
                out sectorAngle_dummy2,
                out divisionAngle_dummy2,
                out polygonHeightOuterSec,
                out polygonDiagonalOuterSec,
                out polygonRadiusOuterSec,
                out rotationAngle_dummy2,
                out modulus_dummy2,
                out unitaryRadiusAtRotationAngle_dummy2,
                out radiusAtRotationAngleOuterSec,
                out axyPointsOuterSec,
                out xyPointsOuterSec);
        }

        /// <summary>
        /// Gets the hollow core parameters.
        /// </summary>
        /// <param name="xBeginPointVariable">Variable name for a x coordinate at top right.</param>
        /// <param name="yBeginPointVariable">Variable name for a y coordinate at top right.</param>
        /// <param name="xRadiusVariable">Variable name for a x radius.</param>
        /// <param name="yRadiusVariable">Variable name for a y radius.</param>
        private static void GetHollowCoreVariables(out Variable xBeginPointVariable, out Variable yBeginPointVariable, out Variable xRadiusVariable, out Variable yRadiusVariable)
        {
            // bx = B/2 and by = H/2 are the top-right corner of a rectangle centred on the origin.
            // rx = bo/2 and ry = ho/2 are the ellipse radii shared by every opening. For example,
            // B = 1.2, H = 0.2, bo = 0.15 and ho = 0.14 give bx = 0.6, by = 0.1, rx = 0.075 and ry
            // = 0.07.
            string half_B = UserDefinedSectionTools.HalfOf(_WIDTH);
            string half_H = UserDefinedSectionTools.HalfOf(_HEIGHT);
            string half_bo = UserDefinedSectionTools.HalfOf(_OPENING_WIDTH);
            string half_ho = UserDefinedSectionTools.HalfOf(_OPENING_HEIGHT);
            xBeginPointVariable = new Variable("bx"); //_WIDTH
            xBeginPointVariable.AddAddend(half_B);
            yBeginPointVariable = new Variable("by"); //_HEIGHT
            yBeginPointVariable.AddAddend(half_H);
            xRadiusVariable = new Variable("rx");
            xRadiusVariable.AddAddend(half_bo);
            yRadiusVariable = new Variable("ry");
            yRadiusVariable.AddAddend(half_ho);
        }

        /// <summary>
        /// Initializes the instruction. The first two elements (a modifier and a thickness) 
        /// correspond to a modifier that do not affect other instructions.
        /// For an angular/plate profiles, this instruction will draw a thickness instruction
        /// meanwhile other instructions should overlap a thickness instruction.
        /// </summary>
        /// <param name="thickness">String variable holding a thickness (can be a explicit values or a name of a variable holding the value)</param>
        private static string InitializeInstructionWithThickness(string thickness)
        {
            // Every stroke instruction in this class starts with this call. Filled outlines start
            // from an empty string instead: the CSL2 and CSL4 rings, the two-face octagon bands,
            // and the hollow-core outline and openings.
            return UserDefinedSectionTools.GetThicknessInstruction(new ValueItem(thickness));
        }

        /// <summary>
        /// Concatenates a command instruction.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="instruction">The instruction.</param>
        private static void ConcatCommand(string command, ref string instruction)
        {
            // Commands are joined with single spaces, and the first command on an empty
            // instruction gets no leading space. Joining A and then B to "" gives "A B". A null
            // instruction stays null and a null or empty command is ignored.
            if (!string.IsNullOrEmpty(command) && instruction != null)
            {
                instruction += (instruction.Length > 0 ? " " + command : command);
            }
        }

        /// <summary>
        /// Adds the move command.
        /// </summary>
        /// <param name="xEndPointVariable">The x endpoint variable.</param>
        /// <param name="yEndPointVariable">The y endpoint variable.</param>
        /// <param name="instruction">The instruction.</param>
        /// <param name="absoluteOtherwiseRelative">if set to <c>true</c> [absolute otherwise relative].</param>
        private static void AddMoveCommand(Variable xEndPointVariable, Variable yEndPointVariable, ref string instruction, bool absoluteOtherwiseRelative = true)
        {
            // Coordinates are passed as variable names, not numbers, so each command refers to the
            // section's variables symbolically. Absolute coordinates are the default.
            ValueItem xEndPoint = new ValueItem(xEndPointVariable.Name);
            ValueItem yEndPoint = new ValueItem(yEndPointVariable.Name);
            string command = UserDefinedSectionTools.GetMoveInstruction(absoluteOtherwiseRelative, xEndPoint, yEndPoint);
            ConcatCommand(command, ref instruction);
        }

        /// <summary>
        /// Adds the horizontal line command.
        /// </summary>
        /// <param name="xCoordinateVariable">The x coordinate variable.</param>
        /// <param name="instruction">The instruction.</param>
        /// <param name="absoluteOtherwiseRelative">if set to <c>true</c> [absolute otherwise relative].</param>
        private static void AddHorizontalLineCommand(Variable xCoordinateVariable, ref string instruction, bool absoluteOtherwiseRelative = true)
        {
            ValueItem xCoordinate = new ValueItem(xCoordinateVariable.Name);
            string command = UserDefinedSectionTools.GetHorizontalLineInstruction(absoluteOtherwiseRelative, xCoordinate);
            ConcatCommand(command, ref instruction);
        }

        /// <summary>
        /// Adds the horizontal line command.
        /// </summary>
        /// <param name="displacement">The displacement.</param>
        /// <param name="instruction">The instruction.</param>
        private static void AddHorizontalLineCommand(string displacement, ref string instruction)
        {
            // This overload always writes a relative step. The string is a length expression such
            // as d or -B, not a coordinate.
            ValueItem xCoordinate = new ValueItem(displacement);
            string command = UserDefinedSectionTools.GetHorizontalLineInstruction(false, xCoordinate);
            ConcatCommand(command, ref instruction);
        }

        /// <summary>
        /// Adds the vertical line command.
        /// </summary>
        /// <param name="yCoordinateVariable">The y coordinate variable.</param>
        /// <param name="instruction">The instruction.</param>
        /// <param name="absoluteOtherwiseRelative">if set to <c>true</c> [absolute otherwise relative].</param>
        private static void AddVerticalLineCommand(Variable yCoordinateVariable, ref string instruction, bool absoluteOtherwiseRelative = true)
        {
            ValueItem yCoordinate = new ValueItem(yCoordinateVariable.Name);
            string command = UserDefinedSectionTools.GetVerticalLineInstruction(absoluteOtherwiseRelative, yCoordinate);
            ConcatCommand(command, ref instruction);
        }

        /// <summary>
        /// Adds the vertical line command.
        /// </summary>
        /// <param name="displacement">The displacement.</param>
        /// <param name="instruction">The instruction.</param>
        private static void AddVerticalLineCommand(string displacement, ref string instruction)
        {
            // Always relative, as in the horizontal overload. CreateHollowCore passes "-H" to step
            // down the full height.
            ValueItem xCoordinate = new ValueItem(displacement);
            string command = UserDefinedSectionTools.GetVerticalLineInstruction(false, xCoordinate);
            ConcatCommand(command, ref instruction);
        }

        /// <summary>
        /// Adds the line command.
        /// </summary>
        /// <param name="xEndPointVariable">The x endpoint variable.</param>
        /// <param name="yEndPointVariable">The y endpoint variable.</param>
        /// <param name="instruction">The instruction.</param>
        /// <param name="absoluteOtherwiseRelative">if set to <c>true</c> [absolute otherwise relative].</param>
        private static void AddLineCommand(Variable xEndPointVariable, Variable yEndPointVariable, ref string instruction, bool absoluteOtherwiseRelative = true)
        {
            ValueItem xEndPoint = new ValueItem(xEndPointVariable.Name);
            ValueItem yEndPoint = new ValueItem(yEndPointVariable.Name);
            string command = UserDefinedSectionTools.GetLineInstruction(absoluteOtherwiseRelative, xEndPoint, yEndPoint);
            ConcatCommand(command, ref instruction);
        }

        /// <summary>
        /// Adds the arc command.
        /// </summary>
        /// <param name="meanRadius">The mean radius.</param>
        /// <param name="xEndPointVariable">The x endpoint variable.</param>
        /// <param name="yEndPointVariable">The y endpoint variable.</param>
        /// <param name="isLargeArc">if set to <c>true</c> [is large arc].</param>
        /// <param name="sweepDirection">if set to <c>true</c> [sweep direction].</param>
        /// <param name="instruction">The instruction.</param>
        /// <param name="absoluteOtherwiseRelative">if set to <c>true</c> [absolute otherwise relative].</param>
        private static void AddArcCommand(Variable meanRadius, Variable xEndPointVariable, Variable yEndPointVariable,
            bool isLargeArc, bool sweepDirection, ref string instruction, bool absoluteOtherwiseRelative = true)
        {
            // rb clones ra, so both radii are the same variable and the arc is circular; the
            // x-axis rotation is fixed at 0. The caller's large-arc and sweep flags choose between
            // the possible arcs through the end point.
            ValueItem r1, r2;
            ValueItem ra = new ValueItem(meanRadius.Name);
            ValueItem rb = ra.Clone();
            ValueItem at = new ValueItem(0d);
            r1 = new ValueItem(xEndPointVariable.Name);
            r2 = new ValueItem(yEndPointVariable.Name);
            string command = UserDefinedSectionTools.GetEllipticalArcInstruction(absoluteOtherwiseRelative, ra, rb, at, isLargeArc, sweepDirection, r1, r2);
            ConcatCommand(command, ref instruction);
        }

        private static void AddClosePathCommand(ref string instruction)
        {
            string command = UserDefinedSectionTools.GetCloseInstruction();
            ConcatCommand(command, ref instruction);
        }

        private static void AddOpeningCommand(ref string instruction)
        {
            // CreateHollowCore places this marker first in each opening's own instruction, before
            // the move to the opening centre.
            string command = UserDefinedSectionTools.GetOpeningInstruction();
            ConcatCommand(command, ref instruction);
        }

        /// <summary>
        /// Gets the octagon instruction.
        /// </summary>
        /// <param name="thickness">The thickness.</param>
        /// <param name="axyPoints">The axy points.</param>
        /// <param name="xyPoints">The xy points.</param>
        private static string GetOctagonInstruction(string thickness, List<ThreeVariables> axyPoints, List<TwoVariables> xyPoints)
        {
            // Builds an open stroke. It starts at point 0, the top opening edge, visits the
            // remaining upper points in order, then the mirrored points, and ends at the bottom
            // opening edge. There is no close command, so the gap stays open. For s = π/2 the path
            // runs x0 … x7.
            string instruction = InitializeInstructionWithThickness(thickness);

            ThreeVariables initialAxyPoint = axyPoints[0];
            TwoVariables item;
            Variable x = initialAxyPoint.Variable2;
            Variable y = initialAxyPoint.Variable3;

            //Set an initial move instruction (first axyPoint)
            AddMoveCommand(x,
                y,
                ref instruction,
                true);
            //Add line instructions using the rest points from axyPoints
            for (int i = 1; i < axyPoints.Count; i++)
            {
                initialAxyPoint = axyPoints[i];
                x = initialAxyPoint.Variable2;
                y = initialAxyPoint.Variable3;
                AddLineCommand(x,
                    y,
                    ref instruction,
                    true);
            }
            //Add line instructions using all points from xyPoints
            for (int i = 0; i < xyPoints.Count; i++)
            {
                item = xyPoints[i];
                x = item.Variable1;
                y = item.Variable2;
                AddLineCommand(x,
                    y,
                    ref instruction,
                    true);
            }
            return instruction;
        }

        /// <summary>
        /// Gets the octagon instruction.
        /// </summary>
        /// <param name="axyPointsInner">The axy points for the inner octagonal stroke.</param>
        /// <param name="axyPointsOuter">The axy points for the outer octagonal stroke.</param>
        /// <param name="xyPointsInner">The xy points for the inner octagonal stroke.</param>
        /// <param name="xyPointsOuter">The xy points for the outer octagonal stroke.</param>
        private static string GetOctagonInstruction(List<ThreeVariables> axyPointsInner, List<ThreeVariables> axyPointsOuter, List<TwoVariables> xyPointsInner, List<TwoVariables> xyPointsOuter)
        {
            // Draws a closed band between two octagon faces as one outline with no thickness
            // prefix. It runs along the inner face from the top edge round to the bottom edge,
            // then back along the outer face from its bottom edge to its top edge, and closes to
            // the start. The straight ends of the band therefore lie on the opening edges.
            string instruction = string.Empty;

            ThreeVariables initialAxyPoint = axyPointsInner[0];
            TwoVariables item;
            Variable x = initialAxyPoint.Variable2;
            Variable y = initialAxyPoint.Variable3;

            //Set an initial move instruction (first axyPoint)
            AddMoveCommand(x,
                y,
                ref instruction,
                true);
            //Add line instructions using the rest points from axyPointsInner
            for (int i = 1; i < axyPointsInner.Count; i++)
            {
                initialAxyPoint = axyPointsInner[i];
                x = initialAxyPoint.Variable2;
                y = initialAxyPoint.Variable3;
                AddLineCommand(x,
                    y,
                    ref instruction,
                    true);
            }
            //Add line instructions using remaining points from xyPointsInner
            for (int i = 0; i < xyPointsInner.Count; i++)
            {
                item = xyPointsInner[i];
                x = item.Variable1;
                y = item.Variable2;
                AddLineCommand(x,
                    y,
                    ref instruction,
                    true);
            }
            // Reverse works in place on the caller's lists, so afterwards axyPointsOuter and
            // xyPointsOuter are reversed for the caller too. The builders add those variables
            // before calling here, so the stored definitions keep the original order. Reversing
            // the mirrored list first makes the return start at the mirror of outer point 0, the
            // outer bottom edge.
            axyPointsOuter.Reverse();
            xyPointsOuter.Reverse();
            //Add line instructions using remaining points from xyPointsOuter
            for (int i = 0; i < xyPointsOuter.Count; i++)
            {
                item = xyPointsOuter[i];
                x = item.Variable1;
                y = item.Variable2;
                AddLineCommand(x,
                    y,
                    ref instruction,
                    true);
            }
            //Add line instructions using remaining points from axyPointsOuter
            for (int i = 0; i < axyPointsOuter.Count; i++)
            {
                initialAxyPoint = axyPointsOuter[i];
                x = initialAxyPoint.Variable2;
                y = initialAxyPoint.Variable3;
                AddLineCommand(x,
                    y,
                    ref instruction,
                    true);
            }
            //Closes the path to the start point
            AddClosePathCommand(ref instruction);
            return instruction;
        }

        /// <summary>
        /// Adds the ellipse command.
        /// </summary>
        /// <param name="xRadiusVariable">The x radius variable.</param>
        /// <param name="yRadiusVariable">The y radius variable.</param>
        /// <param name="section">The section.</param>
        /// <param name="instruction">The instruction.</param>
        private static void AddEllipseCommand(Variable xRadiusVariable, Variable yRadiusVariable, ref ParametricSection section, ref string instruction)
        {
            // Draws an ellipse as two half arcs, relative to the current point, which the caller
            // has set to the opening centre. It moves up by ry, arcs down by 2·ry to the lowest
            // point, then arcs up by 2·ry back. With ho = 0.14: ry = 0.07, yBegin = 0.14 and yEnd
            // = −0.14.
            ValueItem r1, r2, at, yBegin, yEnd, x;
            bool largeArc = true;
            bool sweepDirection = false;
            r1 = new ValueItem(xRadiusVariable.Name);
            r2 = new ValueItem(yRadiusVariable.Name);
            at = new ValueItem(0d);

            string temp;

            temp = UserDefinedSectionTools.Multiply("2", yRadiusVariable.Name);
            Variable variable = new Variable("yBegin"); //yBegin
            variable.AddAddend(temp);
            yBegin = new ValueItem(variable.Name);

            Variable variable_1 = new Variable("yEnd"); //yEnd
            variable_1.AddSubtrahend(temp);
            yEnd = new ValueItem(variable_1.Name);

            Variable variable_2 = new Variable("x"); //x
            variable_2.AddAddend(0);
            x = new ValueItem(variable_2.Name);

            // yBegin, yEnd and x are appended to the section each time this runs, which is once
            // per opening, just before that opening's path instruction.
            AddVariables(ref section, variable, variable_1, variable_2);

            //Begin point
            AddMoveCommand(variable_2, yRadiusVariable, ref instruction, false);

            //End point (second round)
            temp = UserDefinedSectionTools.GetEllipticalArcInstruction(false, r1, r2, at, largeArc, sweepDirection, x, yEnd);
            ConcatCommand(temp, ref instruction);

            //Begin point (second round)
            temp = UserDefinedSectionTools.GetEllipticalArcInstruction(false, r1, r2, at, largeArc, sweepDirection, x, yBegin);
            ConcatCommand(temp, ref instruction);
        }

        /// <summary>
        /// CSL1 is an open circular stroke of thickness tw with a gap of angle s. It stores three
        /// measurements (H, tw, s), five variables (hs, rm, x, yt, yb) and one stroke instruction.
        /// </summary>
        public static ParametricSection CreateCSL1(double diameter, double thickness, double openingAngle, Guid materialID, ProductionMethodType productionMethod)
        {
            // Capping happens before the measurement is stored, so IsCSL1 later reads back the
            // capped angle and rebuilds with the same value.
            double extOpeningAngle = GetValidOpeningAngle(openingAngle);
            //Main data
            string name = "CSL1";
            ParametricSection section = Initialize(name, materialID, productionMethod);
            //Measurements
            AddMeasurementAndUpdateDefaultName(MeasurementType.HEIGHT, diameter, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.MAIN_THICKNESS, thickness, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.OPENING_ANGLE, extOpeningAngle, ref section);
            //Variables
            Variable halfOpeningAngle, meanRadius, xEndPoint, yEndPointTop, yEndPointBottom;
            GetCircleOpeningVariables(out halfOpeningAngle, out meanRadius, out xEndPoint, out yEndPointTop, out yEndPointBottom);
            AddVariables(ref section,
                halfOpeningAngle,
                meanRadius,
                xEndPoint,
                yEndPointTop,
                yEndPointBottom);
            //Instruction
            string instruction;
            bool isLargeArc = true;
            bool sweepDirection = false;
            // Single open stroke along the midline circle: move to the top edge (x, yt), then a
            // large arc of radius rm to the bottom edge (x, yb).
            instruction = InitializeInstructionWithThickness(_MAIN_THICKNESS);
            AddMoveCommand(xEndPoint,
                yEndPointTop,
                ref instruction,
                true);
            AddArcCommand(meanRadius,
                xEndPoint,
                yEndPointBottom,
                isLargeArc,
                sweepDirection,
                ref instruction,
                true);
            section.UserDefinedGeometryInstructions.Add(instruction);
            return section;
        }

        /// <summary>
        /// CSL2 is a filled circular ring cut at the strips, plus two horizontal strips of width d
        /// and thickness t, one at each opening edge.
        /// </summary>
        public static ParametricSection CreateCSL2(double circleDiameter, double circleThickness, double openingAngle,
            double rectangleWidth, double rectangleThickness, Guid materialID, ProductionMethodType productionMethod)
        {
            double extOpeningAngle = GetValidOpeningAngle(openingAngle);
            //Main data
            string name = "CSL2";
            ParametricSection section = Initialize(name, materialID, productionMethod);
            //Measurements
            AddMeasurementAndUpdateDefaultName(MeasurementType.HEIGHT, circleDiameter, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.MAIN_THICKNESS, circleThickness, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.OPENING_ANGLE, extOpeningAngle, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.SEC_SIZE, rectangleWidth, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.SEC_THICKNESS, rectangleThickness, ref section);
            //Variables
            Variable halfOpeningAngle, meanRadius, xEndPoint, yEndPointTop, yEndPointBottom,
                innerRadius, outerRadius,
                xRectTop, yRectTop, xRectBottom, yRectBottom,
                yCircleTop, xCircleInnerTop, xCircleOuterTop,
                yCircleBottom, xCircleInnerBottom, xCircleOuterBottom;
            // This overload also builds the midline endpoints, which only position the strips; the
            // ring itself uses the face radii.
            GetCircleOpeningVariables(
                out innerRadius,
                out outerRadius,
                out halfOpeningAngle,
                out meanRadius,
                out xEndPoint,
                out yEndPointTop,
                out yEndPointBottom,
                out xRectTop,
                out yRectTop,
                out xRectBottom,
                out yRectBottom,
                out xCircleInnerTop,
                out xCircleOuterTop,
                out yCircleTop,
                out xCircleInnerBottom,
                out xCircleOuterBottom,
                out yCircleBottom);
            AddVariables(ref section,
                innerRadius,
                outerRadius,
                halfOpeningAngle,
                meanRadius,
                xEndPoint,
                yEndPointTop,
                yEndPointBottom,
                xRectTop,
                yRectTop,
                xRectBottom,
                yRectBottom,
                yCircleTop,
                xCircleInnerTop,
                xCircleOuterTop,
                xCircleInnerBottom,
                xCircleOuterBottom,
                yCircleBottom);
            //Instruction
            string instruction;
            bool largeArc;
            bool sweep;
            // The ring is a filled outline with no thickness prefix. It starts on the inner face
            // at the cut height (xict, yct), runs straight across to the outer face, then takes a
            // large arc on ro down to the mirrored cut. It returns straight to the inner face and
            // takes a large arc on ri back to the start.
            instruction = string.Empty;
            AddMoveCommand(xCircleInnerTop,
                yCircleTop,
                ref instruction,
                true);
            AddHorizontalLineCommand(xCircleOuterTop,
                ref instruction,
                true);
            largeArc = true;
            sweep = false;
            AddArcCommand(outerRadius,
                xCircleOuterBottom,
                yCircleBottom,
                largeArc,
                sweep,
                ref instruction,
                true);
            AddHorizontalLineCommand(xCircleInnerBottom,
                ref instruction,
                true);
            largeArc = true;
            // The sweep flag is flipped for the inner arc because it runs from the bottom cut back
            // to the top cut, the opposite way round the centre.
            sweep = true;
            AddArcCommand(innerRadius,
                xCircleInnerTop,
                yCircleTop,
                largeArc,
                sweep,
                ref instruction,
                true);
            AddClosePathCommand(ref instruction);
            // Each strip is an open stroke of thickness t: an absolute move to its start, then a
            // relative horizontal step of d.
            string instruction2 = InitializeInstructionWithThickness(_SEC_THICKNESS);
            AddMoveCommand(xRectTop,
                yRectTop,
                ref instruction2,
                true);
            AddHorizontalLineCommand(_SEC_SIZE,
                ref instruction2);
            string instruction3 = InitializeInstructionWithThickness(_SEC_THICKNESS);
            AddMoveCommand(xRectBottom,
                yRectBottom,
                ref instruction3,
                true);
            AddHorizontalLineCommand(_SEC_SIZE,
                ref instruction3);
            // The instructions are stored in this order: ring, top strip, bottom strip.
            section.UserDefinedGeometryInstructions.Add(instruction);
            section.UserDefinedGeometryInstructions.Add(instruction2);
            section.UserDefinedGeometryInstructions.Add(instruction3);
            return section;
        }

        /// <summary>
        /// CSL3 is the CSL1 stroke plus two angle profiles of leg size d and thickness t, placed
        /// against the inner face next to the opening.
        /// </summary>
        public static ParametricSection CreateCSL3(double circleDiameter, double circleThickness, double openingAngle, double angularWidth,
            double angularThickness, Guid materialID, ProductionMethodType productionMethod)
        {
            double extOpeningAngle = GetValidOpeningAngle(openingAngle);
            //Main data
            string name = "CSL3";
            ParametricSection section = Initialize(name, materialID, productionMethod);
            //Measurements
            AddMeasurementAndUpdateDefaultName(MeasurementType.HEIGHT, circleDiameter, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.MAIN_THICKNESS, circleThickness, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.OPENING_ANGLE, extOpeningAngle, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.SEC_SIZE, angularWidth, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.SEC_THICKNESS, angularThickness, ref section);
            //Variables
            Variable halfOpeningAngle, meanRadius, xEndPoint, yEndPointTop, yEndPointBottom;
            GetCircleOpeningVariables(out halfOpeningAngle, out meanRadius, out xEndPoint, out yEndPointTop,
                out yEndPointBottom);
            //Variables of the angular
            Variable innerRadius;
            Variable halfAngularWidth;
            Variable projectedInnerRadius;
            Variable xTopAngularFlangeBottom;
            Variable yTopAngularFlangeBottom;
            Variable xTopAngularCorner;
            Variable yTopAngularCorner;
            Variable xTopAngularFlangeTop;
            Variable yTopAngularFlangeTop;
            Variable deltaAngle;
            Variable rotationAngle;
            Variable xTopAngularFlangeBottomRotated;
            Variable yTopAngularFlangeBottomRotated;
            Variable xTopAngularCornerRotated;
            Variable yTopAngularCornerRotated;
            Variable xTopAngularFlangeTopRotated;
            Variable yTopAngularFlangeTopRotated;
            Variable xBottomAngularFlangeBottomRotated;
            Variable yBottomAngularFlangeBottomRotated;
            Variable xBottomAngularCornerRotated;
            Variable yBottomAngularCornerRotated;
            Variable xBottomAngularFlangeTopRotated;
            Variable yBottomAngularFlangeTopRotated;
            // The angle variables come after the circle variables and reuse the hs already built,
            // instead of making a second one.
            GetAngularVariables(halfOpeningAngle, out innerRadius, out halfAngularWidth, out projectedInnerRadius,
                out xTopAngularFlangeBottom, out yTopAngularFlangeBottom, out xTopAngularCorner, out yTopAngularCorner,
                out xTopAngularFlangeTop, out yTopAngularFlangeTop, out deltaAngle, out rotationAngle, out xTopAngularFlangeBottomRotated,
                out yTopAngularFlangeBottomRotated, out xTopAngularCornerRotated, out yTopAngularCornerRotated, out xTopAngularFlangeTopRotated, out yTopAngularFlangeTopRotated,
                out xBottomAngularFlangeBottomRotated, out yBottomAngularFlangeBottomRotated, out xBottomAngularCornerRotated,
                out yBottomAngularCornerRotated, out xBottomAngularFlangeTopRotated, out yBottomAngularFlangeTopRotated);
            AddVariables(ref section,
                halfOpeningAngle,
                meanRadius,
                xEndPoint,
                yEndPointTop,
                yEndPointBottom,
                innerRadius,
                halfAngularWidth,
                projectedInnerRadius,
                xTopAngularFlangeBottom,
                yTopAngularFlangeBottom,
                xTopAngularCorner,
                yTopAngularCorner,
                xTopAngularFlangeTop,
                yTopAngularFlangeTop,
                deltaAngle,
                rotationAngle,
                xTopAngularFlangeBottomRotated,
                yTopAngularFlangeBottomRotated,
                xTopAngularCornerRotated,
                yTopAngularCornerRotated,
                xTopAngularFlangeTopRotated,
                yTopAngularFlangeTopRotated,
                xBottomAngularFlangeBottomRotated,
                yBottomAngularFlangeBottomRotated,
                xBottomAngularCornerRotated,
                yBottomAngularCornerRotated,
                xBottomAngularFlangeTopRotated,
                yBottomAngularFlangeTopRotated);
            //Instruction
            string instruction1, instruction2, instruction3;
            //  Instruction 1 (same logic of CSL1)
            bool isLargeArc = true;
            bool sweepDirection = false;
            instruction1 = InitializeInstructionWithThickness(_MAIN_THICKNESS);
            AddMoveCommand(xEndPoint,
                yEndPointTop,
                ref instruction1,
                true);
            AddArcCommand(meanRadius,
                xEndPoint,
                yEndPointBottom,
                isLargeArc,
                sweepDirection,
                ref instruction1,
                true);
            //  Instruction 2 (angular CSL3, top)
            instruction2 = InitializeInstructionWithThickness(_SEC_THICKNESS);
            // Top angle: an open stroke of thickness t from the end of the first leg, through the
            // corner, to the end of the second leg, all in rotated coordinates.
            AddMoveCommand(xTopAngularFlangeBottomRotated,
                yTopAngularFlangeBottomRotated,
                ref instruction2,
                true);
            AddLineCommand(xTopAngularCornerRotated,
                yTopAngularCornerRotated,
                ref instruction2,
                true);
            AddLineCommand(xTopAngularFlangeTopRotated,
                yTopAngularFlangeTopRotated,
                ref instruction2,
                true);
            //  Instruction 3 (angular CSL3, bottom)
            instruction3 = InitializeInstructionWithThickness(_SEC_THICKNESS);
            // The bottom angle follows the same three steps through the mirrored points.
            AddMoveCommand(xBottomAngularFlangeBottomRotated,
                yBottomAngularFlangeBottomRotated,
                ref instruction3,
                true);
            AddLineCommand(xBottomAngularCornerRotated,
                yBottomAngularCornerRotated,
                ref instruction3,
                true);
            AddLineCommand(xBottomAngularFlangeTopRotated,
                yBottomAngularFlangeTopRotated,
                ref instruction3,
                true);
            section.UserDefinedGeometryInstructions.Add(instruction1);
            section.UserDefinedGeometryInstructions.Add(instruction2);
            section.UserDefinedGeometryInstructions.Add(instruction3);
            return section;
        }

        /// <summary>
        /// CSL4 is one filled outline: a ring with faces ri and ro whose inner edge is notched by a
        /// d × t rectangle at each opening edge.
        /// </summary>
        public static ParametricSection CreateCSL4(double circleDiameter, double circleThickness, double openingAngle, double rectangleWidth,
            double rectangleThickness, Guid materialID, ProductionMethodType productionMethod)
        {
            double extOpeningAngle = GetValidOpeningAngle(openingAngle);
            //Main data
            string name = "CSL4";
            ParametricSection section = Initialize(name, materialID, productionMethod);
            //Measurements
            AddMeasurementAndUpdateDefaultName(MeasurementType.HEIGHT, circleDiameter, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.MAIN_THICKNESS, circleThickness, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.OPENING_ANGLE, extOpeningAngle, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.SEC_SIZE, rectangleWidth, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.SEC_THICKNESS, rectangleThickness, ref section);
            //Variables
            Variable innerRadius, outerRadius, halfOpeningAngle,
                xInnerChamferTop, yInnerChamferTop, xOuterChamferTop, yOuterChamferTop,
                xInnerRectangleTop, yInnerRectangleTop, xInnerThRectangleTop, yInnerThRectangleTop,
                yInnerCircleTop, xInnerCircleTop,
                xInnerChamferBottom, yInnerChamferBottom, xOuterChamferBottom, yOuterChamferBottom,
                xInnerRectangleBottom, yInnerRectangleBottom, xInnerThRectangleBottom, yInnerThRectangleBottom,
                yInnerCircleBottom, xInnerCircleBottom;
            GetCircleOpeningVariables(
                out innerRadius,
                out outerRadius,
                out halfOpeningAngle,
                out xInnerChamferTop,
                out yInnerChamferTop,
                out xOuterChamferTop,
                out yOuterChamferTop,
                out xInnerRectangleTop,
                out yInnerRectangleTop,
                out xInnerThRectangleTop,
                out yInnerThRectangleTop,
                out yInnerCircleTop,
                out xInnerCircleTop,
                out xInnerChamferBottom,
                out yInnerChamferBottom,
                out xOuterChamferBottom,
                out yOuterChamferBottom,
                out xInnerRectangleBottom,
                out yInnerRectangleBottom,
                out xInnerThRectangleBottom,
                out yInnerThRectangleBottom,
                out yInnerCircleBottom,
                out xInnerCircleBottom);
            AddVariables(ref section,
                innerRadius,
                outerRadius,
                halfOpeningAngle,
                xInnerChamferTop,
                yInnerChamferTop,
                xOuterChamferTop,
                yOuterChamferTop,
                xInnerRectangleTop,
                yInnerRectangleTop,
                xInnerThRectangleTop,
                yInnerThRectangleTop,
                yInnerCircleTop,
                xInnerCircleTop,
                xInnerChamferBottom,
                yInnerChamferBottom,
                xOuterChamferBottom,
                yOuterChamferBottom,
                xInnerRectangleBottom,
                yInnerRectangleBottom,
                xInnerThRectangleBottom,
                yInnerThRectangleBottom,
                yInnerCircleBottom,
                xInnerCircleBottom);
            //Instruction
            string instruction;
            bool largeArc;
            bool sweep;
            instruction = string.Empty;
            // The outline starts at the inner chamfer point, goes through the top notch (xirt,
            // then xitrt), then to the inner circle point at the notch height.
            AddMoveCommand(xInnerChamferTop,
                yInnerChamferTop,
                ref instruction,
                true);
            AddLineCommand(xInnerRectangleTop,
                yInnerRectangleTop,
                ref instruction,
                true);
            AddLineCommand(xInnerThRectangleTop,
                yInnerThRectangleTop,
                ref instruction,
                true);
            AddLineCommand(xInnerCircleTop,
                yInnerCircleTop,
                ref instruction,
                true);
            largeArc = true;
            sweep = false;
            // A large arc on ri from the top notch height round to the bottom one.
            AddArcCommand(innerRadius,
                xInnerCircleBottom,
                yInnerCircleBottom,
                largeArc,
                sweep,
                ref instruction,
                true);
            AddLineCommand(xInnerThRectangleBottom,
                yInnerThRectangleBottom,
                ref instruction,
                true);
            AddLineCommand(xInnerRectangleBottom,
                yInnerRectangleBottom,
                ref instruction,
                true);
            AddLineCommand(xInnerChamferBottom,
                yInnerChamferBottom,
                ref instruction,
                true);
            // After the bottom notch the outline crosses the bottom edge from the inner to the
            // outer chamfer. It then takes a large arc on ro back to the top outer chamfer, and
            // the close command returns along the top edge to the start.
            AddLineCommand(xOuterChamferBottom,
                yOuterChamferBottom,
                ref instruction,
                true);
            largeArc = true;
            sweep = true;
            AddArcCommand(outerRadius,
                xOuterChamferTop,
                yOuterChamferTop,
                largeArc,
                sweep,
                ref instruction,
                true);
            AddClosePathCommand(ref instruction);
            section.UserDefinedGeometryInstructions.Add(instruction);
            return section;
        }

        /// <summary>
        /// CSL5 is the CSL1 stroke plus two straight plates of length d and thickness t, rotated to
        /// touch the inner face next to the opening.
        /// </summary>
        public static ParametricSection CreateCSL5(double circleDiameter, double circleThickness, double openingAngle, double plateWidth,
            double plateThickness, Guid materialID, ProductionMethodType productionMethod)
        {
            double extOpeningAngle = GetValidOpeningAngle(openingAngle);
            //Main data
            string name = "CSL5";
            ParametricSection section = Initialize(name, materialID, productionMethod);
            //Measurements
            AddMeasurementAndUpdateDefaultName(MeasurementType.HEIGHT, circleDiameter, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.MAIN_THICKNESS, circleThickness, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.OPENING_ANGLE, extOpeningAngle, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.SEC_SIZE, plateWidth, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.SEC_THICKNESS, plateThickness, ref section);
            //Variables
            Variable halfOpeningAngle, meanRadius, xEndPoint, yEndPointTop, yEndPointBottom;
            GetCircleOpeningVariables(out halfOpeningAngle, out meanRadius, out xEndPoint, out yEndPointTop,
                out yEndPointBottom);
            //Variables of the plate
            Variable innerRadius;
            Variable halfPlateWidth;
            Variable projectedInnerRadius;
            Variable xTopPlateStart;
            Variable yTopPlateStart;
            Variable xTopPlateEnd;
            Variable yTopPlateEnd;
            Variable deltaAngle;
            Variable rotationAngle;
            Variable xTopPlateStartRotated;
            Variable yTopPlateStartRotated;
            Variable xTopPlateEndRotated;
            Variable yTopPlateEndRotated;
            Variable xBottomPlateStartRotated;
            Variable yBottomPlateStartRotated;
            Variable xBottomPlateEndRotated;
            Variable yBottomPlateEndRotated;
            GetPlateVariables(
                halfOpeningAngle,
                out innerRadius,
                out halfPlateWidth,
                out projectedInnerRadius,
                out xTopPlateStart,
                out yTopPlateStart,
                out xTopPlateEnd,
                out yTopPlateEnd,
                out deltaAngle,
                out rotationAngle,
                out xTopPlateStartRotated,
                out yTopPlateStartRotated,
                out xTopPlateEndRotated,
                out yTopPlateEndRotated,
                out xBottomPlateStartRotated,
                out yBottomPlateStartRotated,
                out xBottomPlateEndRotated,
                out yBottomPlateEndRotated);
            AddVariables(ref section,
                halfOpeningAngle,
                meanRadius,
                xEndPoint,
                yEndPointTop,
                yEndPointBottom,
                innerRadius,
                halfPlateWidth,
                projectedInnerRadius,
                xTopPlateStart,
                yTopPlateStart,
                xTopPlateEnd,
                yTopPlateEnd,
                deltaAngle,
                rotationAngle,
                xTopPlateStartRotated,
                yTopPlateStartRotated,
                xTopPlateEndRotated,
                yTopPlateEndRotated,
                xBottomPlateStartRotated,
                yBottomPlateStartRotated,
                xBottomPlateEndRotated,
                yBottomPlateEndRotated);
            //Instruction
            //  Instruction 1 (same logic of CSL1)
            bool isLargeArc = true;
            bool sweepDirection = false;
            string instruction1;
            instruction1 = InitializeInstructionWithThickness(_MAIN_THICKNESS);
            AddMoveCommand(xEndPoint,
                yEndPointTop,
                ref instruction1,
                true);
            AddArcCommand(meanRadius,
                xEndPoint,
                yEndPointBottom,
                isLargeArc,
                sweepDirection,
                ref instruction1,
                true);
            //Instruction 2 (plate CSL5, top)
            string instruction2;
            instruction2 = InitializeInstructionWithThickness(_SEC_THICKNESS);
            // Top plate: an open stroke of thickness t between the rotated start and end points.
            // The bottom plate uses the mirrored pair.
            AddMoveCommand(xTopPlateStartRotated,
                yTopPlateStartRotated,
                ref instruction2,
                true);
            AddLineCommand(xTopPlateEndRotated,
                yTopPlateEndRotated,
                ref instruction2,
                true);
            //Instruction 3 (plate CSL5, bottom)
            string instruction3;
            instruction3 = InitializeInstructionWithThickness(_SEC_THICKNESS);
            AddMoveCommand(xBottomPlateStartRotated,
                yBottomPlateStartRotated,
                ref instruction3,
                true);
            AddLineCommand(xBottomPlateEndRotated,
                yBottomPlateEndRotated,
                ref instruction3,
                true);
            section.UserDefinedGeometryInstructions.Add(instruction1);
            section.UserDefinedGeometryInstructions.Add(instruction2);
            section.UserDefinedGeometryInstructions.Add(instruction3);
            return section;
        }

        /// <summary>
        /// CSL6 is two concentric open strokes with the same opening angle: the outer one of
        /// thickness tw on rm, and the inner one of thickness t on rmi, touching it.
        /// </summary>
        public static ParametricSection CreateCSL6(double outerCircleDiameter, double outerCircleThickness, double openingAngle, double innerCircleThickness,
            Guid materialID, ProductionMethodType productionMethod)
        {
            double extOpeningAngle = GetValidOpeningAngle(openingAngle);
            //Main data
            string name = "CSL6";
            ParametricSection section = Initialize(name, materialID, productionMethod);
            //Measurements
            AddMeasurementAndUpdateDefaultName(MeasurementType.HEIGHT, outerCircleDiameter, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.MAIN_THICKNESS, outerCircleThickness, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.OPENING_ANGLE, extOpeningAngle, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.SEC_THICKNESS, innerCircleThickness, ref section);
            //Variables
            Variable halfOpeningAngle, meanRadiusOuter, xEndPointOuter, yEndPointTopOuter, yEndPointBottomOuter,
                meanRadiusInner, xEndPointInner, yEndPointTopInner, yEndPointBottomInner;
            GetCircleOpeningVariables(out halfOpeningAngle,
                out meanRadiusOuter, out xEndPointOuter, out yEndPointTopOuter, out yEndPointBottomOuter,
                out meanRadiusInner, out xEndPointInner, out yEndPointTopInner, out yEndPointBottomInner);
            // Three calls, but the variables end up in the same order as one call would give: hs,
            // the outer endpoint set, then the inner endpoint set.
            AddVariables(ref section,
                halfOpeningAngle);
            AddVariables(ref section,
                meanRadiusOuter, xEndPointOuter, yEndPointTopOuter, yEndPointBottomOuter);
            AddVariables(ref section,
                meanRadiusInner, xEndPointInner, yEndPointTopInner, yEndPointBottomInner);
            //Instruction
            //  Instruction 1 (same logic of CSL1)
            bool isLargeArc = true;
            bool sweepDirection = false;
            string instruction1;
            instruction1 = InitializeInstructionWithThickness(_MAIN_THICKNESS);
            AddMoveCommand(xEndPointOuter,
                yEndPointTopOuter,
                ref instruction1,
                true);
            AddArcCommand(meanRadiusOuter,
                xEndPointOuter,
                yEndPointBottomOuter,
                isLargeArc,
                sweepDirection,
                ref instruction1,
                true);
            string instruction2;
            // The inner stroke uses the same arc flags as the outer one, from its own top edge to
            // its own bottom edge.
            instruction2 = InitializeInstructionWithThickness(_SEC_THICKNESS);
            AddMoveCommand(xEndPointInner,
                yEndPointTopInner,
                ref instruction2,
                true);
            AddArcCommand(meanRadiusInner,
                xEndPointInner,
                yEndPointBottomInner,
                isLargeArc,
                sweepDirection,
                ref instruction2,
                true);
            section.UserDefinedGeometryInstructions.Add(instruction1);
            section.UserDefinedGeometryInstructions.Add(instruction2);
            return section;
        }

        /// <summary>
        /// Creates an octagon drawn with the rule CSL1 (stroke) at its inner part.
        /// </summary>
        /// <param name="height">Octagon from right to left</param>
        /// <param name="thickness">Stroke</param>
        /// <param name="openingAngle">The angle in radians between first and last line points</param>
        public static ParametricSection CreateOSL1(double height, double thickness, double openingAngle, Guid materialID, ProductionMethodType productionMethod)
        {
            double extOpeningAngle = GetValidOpeningAngle(openingAngle);
            //Main data
            string name = "OSL1";
            ParametricSection section = Initialize(name, materialID, productionMethod);
            //Measurements
            AddMeasurementAndUpdateDefaultName(MeasurementType.HEIGHT, height, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.MAIN_THICKNESS, thickness, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.OPENING_ANGLE, extOpeningAngle, ref section);
            //Variables
            Variable halfOpeningAngle, numberOfSides, sectorAngle, divisionAngle, polygonHeight, polygonDiagonal, polygonRadius, rotationAngle, modulus,
                unitaryRadiusAtRotationAngle, radiusAtRotationAngle;
            List<ThreeVariables> axyPoints;
            List<TwoVariables> xyPoints;
            // Numbering starts at 0, so the points are named x0, y0 upwards. With the default
            // opening they run to x7 when s = π/2.
            int pointIndex = 0;
            GetOctagonOpeningVariables(StrokeJustify.MIDDLE_MAIN,
                extOpeningAngle,
                ref pointIndex,
                out halfOpeningAngle,
                out numberOfSides,
                out sectorAngle,
                out divisionAngle,
                out polygonHeight,
                out polygonDiagonal,
                out polygonRadius,
                out rotationAngle,
                out modulus,
                out unitaryRadiusAtRotationAngle,
                out radiusAtRotationAngle,
                out axyPoints,
                out xyPoints);
            AddVariables(ref section,
                halfOpeningAngle,
                numberOfSides,
                sectorAngle,
                divisionAngle,
                polygonHeight,
                polygonDiagonal,
                polygonRadius,
                rotationAngle,
                modulus,
                unitaryRadiusAtRotationAngle,
                radiusAtRotationAngle);
            // Point variables go after the shared angle and radius variables, which their
            // expressions refer to.
            AddVariables(ref section, axyPoints, xyPoints);
            //Instruction
            string instruction;
            instruction = GetOctagonInstruction(_MAIN_THICKNESS, axyPoints, xyPoints);
            section.UserDefinedGeometryInstructions.Add(instruction);
            return section;
        }

        /// <summary>
        /// Creates an octagon drawn with the rule CSL2 (stroke and two rectangles) at its inner part.
        /// </summary>
        /// <param name="octagonHeight">Octagon from right to left</param>
        /// <param name="octagonThickness">Stroke</param>
        /// <param name="openingAngle">The angle in radians between first and last line points</param>
        public static ParametricSection CreateOSL2(double octagonHeight, double octagonThickness, double openingAngle,
            double rectangleWidth, double rectangleThickness, Guid materialID, ProductionMethodType productionMethod)
        {
            double extOpeningAngle = GetValidOpeningAngle(openingAngle);
            //Main data
            string name = "OSL2";
            ParametricSection section = Initialize(name, materialID, productionMethod);
            //Measurements
            AddMeasurementAndUpdateDefaultName(MeasurementType.HEIGHT, octagonHeight, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.MAIN_THICKNESS, octagonThickness, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.OPENING_ANGLE, extOpeningAngle, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.SEC_SIZE, rectangleWidth, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.SEC_THICKNESS, rectangleThickness, ref section);
            //Variables
            Variable halfOpeningAngle, numberOfSides, sectorAngle, divisionAngle,
                polygonHeightInner, polygonHeightOuter, polygonDiagonalInner, polygonDiagonalOuter, polygonRadiusInner, polygonRadiusOuter,
                rotationAngle, modulus, unitaryRadiusAtRotationAngle, radiusAtRotationAngleInner, radiusAtRotationAngleOuter,
                xStartPointTop, yStartPointTop, xStartPointBottom, yStartPointBottom;
            List<ThreeVariables> axyPointsInner, axyPointsOuter;
            List<TwoVariables> xyPointsInner, xyPointsOuter;
            GetOctagonOpeningVariables(extOpeningAngle,
                out halfOpeningAngle,
                out numberOfSides,
                out sectorAngle,
                out divisionAngle,
                out polygonHeightInner,
                out polygonHeightOuter,
                out polygonDiagonalInner,
                out polygonDiagonalOuter,
                out polygonRadiusInner,
                out polygonRadiusOuter,
                out rotationAngle,
                out modulus,
                out unitaryRadiusAtRotationAngle,
                out radiusAtRotationAngleInner,
                out radiusAtRotationAngleOuter,
                out axyPointsInner,
                out axyPointsOuter,
                out xyPointsInner,
                out xyPointsOuter,
                out xStartPointTop,
                out yStartPointTop,
                out xStartPointBottom,
                out yStartPointBottom);
            AddVariables(ref section,
                halfOpeningAngle,
                numberOfSides,
                sectorAngle,
                divisionAngle,
                polygonHeightInner,
                polygonDiagonalInner,
                polygonRadiusInner,
                rotationAngle,
                modulus,
                unitaryRadiusAtRotationAngle,
                radiusAtRotationAngleInner);
            // The outer polygon variables are added on their own, because the shared angle
            // variables came once with the inner set and the outer copies were discarded.
            AddVariables(ref section,
                polygonHeightOuter,
                polygonDiagonalOuter,
                polygonRadiusOuter,
                radiusAtRotationAngleOuter);
            AddVariables(ref section, axyPointsInner, xyPointsInner);
            AddVariables(ref section, axyPointsOuter, xyPointsOuter);
            AddVariables(ref section,
                xStartPointTop,
                yStartPointTop,
                xStartPointBottom,
                yStartPointBottom);
            //Instruction
            string instruction1, instruction2, instruction3;
            // The band outline is built only after all point variables were added. This matters
            // because building it reverses the outer point lists in place.
            instruction1 = GetOctagonInstruction(axyPointsInner, axyPointsOuter, xyPointsInner, xyPointsOuter);
            //  Instruction 1 (rectangle, top)
            instruction2 = InitializeInstructionWithThickness(_SEC_THICKNESS);
            AddMoveCommand(xStartPointTop,
                yStartPointTop,
                ref instruction2,
                true);
            AddHorizontalLineCommand(_SEC_SIZE,
                ref instruction2);
            // The stored order is band, top strip, bottom strip, the same as in CSL2.
            section.UserDefinedGeometryInstructions.Add(instruction1);
            section.UserDefinedGeometryInstructions.Add(instruction2);
            //  Instruction 2 (rectangle, bottom)
            instruction3 = InitializeInstructionWithThickness(_SEC_THICKNESS);
            AddMoveCommand(xStartPointBottom,
                yStartPointBottom,
                ref instruction3,
                true);
            AddHorizontalLineCommand(_SEC_SIZE,
                ref instruction3);
            section.UserDefinedGeometryInstructions.Add(instruction3);
            return section;
        }

        /// <summary>
        /// Creates an octagon drawn with the rule CSL3 (stroke and two angular profiles) at its inner part.
        /// </summary>
        /// <param name="octagonHeight">Octagon from right to left</param>
        /// <param name="octagonThickness">Stroke</param>
        /// <param name="openingAngle">The angle in radians between first and last line points</param>
        /// <param name="angularWidth">Like in a angle, in reference to the height</param>
        /// <param name="angularThickness">Like in a angle, in reference to the width</param>
        public static ParametricSection CreateOSL3(double octagonHeight, double octagonThickness, double openingAngle,
            double angularWidth, double angularThickness, Guid materialID, ProductionMethodType productionMethod)
        {
            double extOpeningAngle = GetValidOpeningAngle(openingAngle);
            //Main data
            string name = "OSL3";
            ParametricSection section = Initialize(name, materialID, productionMethod);
            //Measurements
            AddMeasurementAndUpdateDefaultName(MeasurementType.HEIGHT, octagonHeight, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.MAIN_THICKNESS, octagonThickness, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.OPENING_ANGLE, extOpeningAngle, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.SEC_SIZE, angularWidth, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.SEC_THICKNESS, angularThickness, ref section);
            //Variables
            Variable halfOpeningAngle, numberOfSides, sectorAngle, divisionAngle, polygonHeight, polygonDiagonal, polygonRadius, rotationAngle, modulus,
                unitaryRadiusAtRotationAngle, radiusAtRotationAngle,
                rotationAngleAngular, thicknessesOffset, thicknessesDisplacementAngle, xStartPointTopAngular, yStartPointTopAngular,
                xTopAngularFlangeBottom, yTopAngularFlangeBottom, xTopAngularCorner, yTopAngularCorner, xTopAngularFlangeTop, yTopAngularFlangeTop,
                xTopAngularFlangeBottomRotated, yTopAngularFlangeBottomRotated, xTopAngularCornerRotated, yTopAngularCornerRotated, xTopAngularFlangeTopRotated, yTopAngularFlangeTopRotated,
                xBottomAngularFlangeBottomRotated, yBottomAngularFlangeBottomRotated, xBottomAngularCornerRotated, yBottomAngularCornerRotated, xBottomAngularFlangeTopRotated, yBottomAngularFlangeTopRotated;
            List<ThreeVariables> axyPoints;
            List<TwoVariables> xyPoints;
            GetOctagonOpeningVariables(extOpeningAngle,
                out halfOpeningAngle,
                out numberOfSides,
                out sectorAngle,
                out divisionAngle,
                out polygonHeight,
                out polygonDiagonal,
                out polygonRadius,
                out rotationAngle,
                out modulus,
                out unitaryRadiusAtRotationAngle,
                out radiusAtRotationAngle,
                out axyPoints,
                out xyPoints,
                out rotationAngleAngular,
                out thicknessesOffset,
                out thicknessesDisplacementAngle,
                out xStartPointTopAngular,
                out yStartPointTopAngular,
                out xTopAngularFlangeBottom,
                out yTopAngularFlangeBottom,
                out xTopAngularCorner,
                out yTopAngularCorner,
                out xTopAngularFlangeTop,
                out yTopAngularFlangeTop,
                out xTopAngularFlangeBottomRotated,
                out yTopAngularFlangeBottomRotated,
                out xTopAngularCornerRotated,
                out yTopAngularCornerRotated,
                out xTopAngularFlangeTopRotated,
                out yTopAngularFlangeTopRotated,
                out xBottomAngularFlangeBottomRotated,
                out yBottomAngularFlangeBottomRotated,
                out xBottomAngularCornerRotated,
                out yBottomAngularCornerRotated,
                out xBottomAngularFlangeTopRotated,
                out yBottomAngularFlangeTopRotated);
            AddVariables(ref section,
                halfOpeningAngle,
                numberOfSides,
                sectorAngle,
                divisionAngle,
                polygonHeight,
                polygonDiagonal,
                polygonRadius,
                rotationAngle,
                modulus,
                unitaryRadiusAtRotationAngle,
                radiusAtRotationAngle);
            AddVariables(ref section, axyPoints, xyPoints);
            AddVariables(ref section,
                rotationAngleAngular,
                thicknessesOffset,
                thicknessesDisplacementAngle,
                xStartPointTopAngular,
                yStartPointTopAngular,
                rotationAngleAngular,
                xTopAngularFlangeBottom,
                yTopAngularFlangeBottom,
                xTopAngularCorner,
                yTopAngularCorner,
                xTopAngularFlangeTop,
                yTopAngularFlangeTop,
                xTopAngularFlangeBottomRotated,
                yTopAngularFlangeBottomRotated,
                xTopAngularCornerRotated,
                yTopAngularCornerRotated,
                xTopAngularFlangeTopRotated,
                yTopAngularFlangeTopRotated,
                xBottomAngularFlangeBottomRotated,
                yBottomAngularFlangeBottomRotated,
                xBottomAngularCornerRotated,
                yBottomAngularCornerRotated,
                xBottomAngularFlangeTopRotated,
                yBottomAngularFlangeTopRotated);
            //Instruction
            string instruction1, instruction2, instruction3;
            // The main stroke instruction is the same as in OSL1.
            instruction1 = GetOctagonInstruction(_MAIN_THICKNESS, axyPoints, xyPoints);
            //  Instruction 1 (angular, top)
            instruction2 = InitializeInstructionWithThickness(_SEC_THICKNESS);
            // Top angle through the rotated and translated points; the bottom angle below uses
            // their mirrors.
            AddMoveCommand(xTopAngularFlangeBottomRotated,
                yTopAngularFlangeBottomRotated,
                ref instruction2,
                true);
            AddLineCommand(xTopAngularCornerRotated,
                yTopAngularCornerRotated,
                ref instruction2,
                true);
            AddLineCommand(xTopAngularFlangeTopRotated,
                yTopAngularFlangeTopRotated,
                ref instruction2,
                true);
            section.UserDefinedGeometryInstructions.Add(instruction1);
            section.UserDefinedGeometryInstructions.Add(instruction2);
            //  Instruction 2 (angular, bottom)
            instruction3 = InitializeInstructionWithThickness(_SEC_THICKNESS);
            AddMoveCommand(xBottomAngularFlangeBottomRotated,
                yBottomAngularFlangeBottomRotated,
                ref instruction3,
                true);
            AddLineCommand(xBottomAngularCornerRotated,
                yBottomAngularCornerRotated,
                ref instruction3,
                true);
            AddLineCommand(xBottomAngularFlangeTopRotated,
                yBottomAngularFlangeTopRotated,
                ref instruction3,
                true);
            section.UserDefinedGeometryInstructions.Add(instruction3);
            return section;
        }

        /// <summary>
        /// Creates an octagon drawn with the rule CSL4 (stroke and two rectangles) at its inner part.
        /// </summary>
        /// <param name="octagonHeight">Octagon from right to left</param>
        /// <param name="octagonThickness">Stroke</param>
        /// <param name="openingAngle">The angle in radians between first and last line points</param>
        public static ParametricSection CreateOSL4(double octagonHeight, double octagonThickness, double openingAngle,
            double rectangleWidth, double rectangleThickness, Guid materialID, ProductionMethodType productionMethod)
        {
            double extOpeningAngle = GetValidOpeningAngle(openingAngle);
            //Main data
            string name = "OSL4";
            ParametricSection section = Initialize(name, materialID, productionMethod);
            //Measurements
            AddMeasurementAndUpdateDefaultName(MeasurementType.HEIGHT, octagonHeight, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.MAIN_THICKNESS, octagonThickness, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.OPENING_ANGLE, extOpeningAngle, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.SEC_SIZE, rectangleWidth, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.SEC_THICKNESS, rectangleThickness, ref section);
            //Variables
            Variable halfOpeningAngle, numberOfSides, sectorAngle, divisionAngle, polygonHeight, polygonDiagonal, polygonRadius, rotationAngle, modulus,
                unitaryRadiusAtRotationAngle, radiusAtRotationAngle, thicknessesOffset, thicknessesDisplacementAngle, xInnerTop, yInnerTop,
                xStartPointTop, yStartPointTop, xStartPointBottom, yStartPointBottom;
            List<ThreeVariables> axyPoints;
            List<TwoVariables> xyPoints;
            GetOctagonOpeningVariables(extOpeningAngle,
                out halfOpeningAngle,
                out numberOfSides,
                out sectorAngle,
                out divisionAngle,
                out polygonHeight,
                out polygonDiagonal,
                out polygonRadius,
                out rotationAngle,
                out modulus,
                out unitaryRadiusAtRotationAngle,
                out radiusAtRotationAngle,
                out axyPoints,
                out xyPoints,
                out thicknessesOffset,
                out thicknessesDisplacementAngle,
                out xInnerTop,
                out yInnerTop,
                out xStartPointTop,
                out yStartPointTop,
                out xStartPointBottom,
                out yStartPointBottom);
            AddVariables(ref section,
                halfOpeningAngle,
                numberOfSides,
                sectorAngle,
                divisionAngle,
                polygonHeight,
                polygonDiagonal,
                polygonRadius,
                rotationAngle,
                modulus,
                unitaryRadiusAtRotationAngle,
                radiusAtRotationAngle);
            AddVariables(ref section, axyPoints, xyPoints);
            AddVariables(ref section,
                thicknessesOffset,
                thicknessesDisplacementAngle,
                xInnerTop,
                yInnerTop,
                xStartPointTop,
                yStartPointTop,
                xStartPointBottom,
                yStartPointBottom);
            //Instruction
            string instruction1, instruction2, instruction3;
            instruction1 = GetOctagonInstruction(_MAIN_THICKNESS, axyPoints, xyPoints);
            //  Instruction 1 (rectangle, top)
            instruction2 = InitializeInstructionWithThickness(_SEC_THICKNESS);
            // The strip starts d to the left of the inner-face point and is drawn d to the right,
            // so it ends on that point.
            AddMoveCommand(xStartPointTop,
                yStartPointTop,
                ref instruction2,
                true);
            AddHorizontalLineCommand(_SEC_SIZE,
                ref instruction2);
            section.UserDefinedGeometryInstructions.Add(instruction1);
            section.UserDefinedGeometryInstructions.Add(instruction2);
            //  Instruction 2 (rectangle, bottom)
            instruction3 = InitializeInstructionWithThickness(_SEC_THICKNESS);
            AddMoveCommand(xStartPointBottom,
                yStartPointBottom,
                ref instruction3,
                true);
            AddHorizontalLineCommand(_SEC_SIZE,
                ref instruction3);
            section.UserDefinedGeometryInstructions.Add(instruction3);
            return section;
        }

        /// <summary>
        /// Creates an octagon drawn with the rule CSL5 (stroke and two plates) at its inner part.
        /// </summary>
        /// <param name="octagonHeight">Octagon from right to left</param>
        /// <param name="octagonThickness">Stroke</param>
        /// <param name="openingAngle">The angle in radians between first and last line points</param>
        /// <param name="plateWidth">Like in a rectangle, in reference to the height</param>
        /// <param name="plateThickness">Like in a rectangle, in reference to the width</param>
        public static ParametricSection CreateOSL5(double octagonHeight, double octagonThickness, double openingAngle, double plateWidth, double plateThickness,
            Guid materialID, ProductionMethodType productionMethod)
        {
            double extOpeningAngle = GetValidOpeningAngle(openingAngle);
            //Main data
            string name = "OSL5";
            ParametricSection section = Initialize(name, materialID, productionMethod);
            //Measurements
            AddMeasurementAndUpdateDefaultName(MeasurementType.HEIGHT, octagonHeight, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.MAIN_THICKNESS, octagonThickness, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.OPENING_ANGLE, extOpeningAngle, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.SEC_SIZE, plateWidth, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.SEC_THICKNESS, plateThickness, ref section);
            //Variables
            Variable halfOpeningAngle, numberOfSides, sectorAngle, divisionAngle, polygonHeight,
                polygonDiagonal, polygonRadius, rotationAngle, modulus, unitaryRadiusAtRotationAngle,
                radiusAtRotationAngle, rotationAnglePlate, thicknessesOffset, thicknessesDisplacementAngle,
                xStartPointTopPlate, yStartPointTopPlate, xTopPlateStart, yTopPlateStart, xTopPlateEnd, yTopPlateEnd,
                xTopPlateStartRotated, yTopPlateStartRotated, xTopPlateEndRotated, yTopPlateEndRotated,
                xBottomPlateStartRotated, yBottomPlateStartRotated, xBottomPlateEndRotated, yBottomPlateEndRotated;
            List<ThreeVariables> axyPoints;
            List<TwoVariables> xyPoints;
            GetOctagonOpeningVariables(extOpeningAngle,
                out halfOpeningAngle,
                out numberOfSides,
                out sectorAngle,
                out divisionAngle,
                out polygonHeight,
                out polygonDiagonal,
                out polygonRadius,
                out rotationAngle,
                out modulus,
                out unitaryRadiusAtRotationAngle,
                out radiusAtRotationAngle,
                out axyPoints,
                out xyPoints,
                out rotationAnglePlate,
                out thicknessesOffset,
                out thicknessesDisplacementAngle,
                out xStartPointTopPlate,
                out yStartPointTopPlate,
                out xTopPlateStart,
                out yTopPlateStart,
                out xTopPlateEnd,
                out yTopPlateEnd,
                out xTopPlateStartRotated,
                out yTopPlateStartRotated,
                out xTopPlateEndRotated,
                out yTopPlateEndRotated,
                out xBottomPlateStartRotated,
                out yBottomPlateStartRotated,
                out xBottomPlateEndRotated,
                out yBottomPlateEndRotated);
            AddVariables(ref section,
                halfOpeningAngle,
                numberOfSides,
                sectorAngle,
                divisionAngle,
                polygonHeight,
                polygonDiagonal,
                polygonRadius,
                rotationAngle,
                modulus,
                unitaryRadiusAtRotationAngle,
                radiusAtRotationAngle);
            AddVariables(ref section, axyPoints, xyPoints);
            AddVariables(ref section,
                rotationAnglePlate,
                thicknessesOffset,
                thicknessesDisplacementAngle,
                xStartPointTopPlate,
                yStartPointTopPlate,
                xTopPlateStart,
                yTopPlateStart,
                xTopPlateEnd,
                yTopPlateEnd,
                xTopPlateStartRotated,
                yTopPlateStartRotated,
                xTopPlateEndRotated,
                yTopPlateEndRotated,
                xBottomPlateStartRotated,
                yBottomPlateStartRotated,
                xBottomPlateEndRotated,
                yBottomPlateEndRotated);
            //Instruction
            string instruction1, instruction2, instruction3;
            instruction1 = GetOctagonInstruction(_MAIN_THICKNESS, axyPoints, xyPoints);
            //  Instruction 1 (plate, top)
            instruction2 = InitializeInstructionWithThickness(_SEC_THICKNESS);
            // Top plate between its rotated and translated ends. The bottom plate below uses their
            // mirrors.
            AddMoveCommand(xTopPlateStartRotated,
                yTopPlateStartRotated,
                ref instruction2,
                true);
            AddLineCommand(xTopPlateEndRotated,
                yTopPlateEndRotated,
                ref instruction2,
                true);
            section.UserDefinedGeometryInstructions.Add(instruction1);
            section.UserDefinedGeometryInstructions.Add(instruction2);
            //  Instruction 2 (plate, bottom)
            instruction3 = InitializeInstructionWithThickness(_SEC_THICKNESS);
            AddMoveCommand(xBottomPlateStartRotated,
                yBottomPlateStartRotated,
                ref instruction3,
                true);
            AddLineCommand(xBottomPlateEndRotated,
                yBottomPlateEndRotated,
                ref instruction3,
                true);
            section.UserDefinedGeometryInstructions.Add(instruction3);
            return section;
        }

        /// <summary>
        /// Creates an OSL6 section (double outer and inner octagon with only stroke profiles).
        /// </summary>
        /// <param name="outerOctagonHeight">Height (from right to left) of the outer octagon.</param>
        /// <param name="outerOctagonThickness">Thickness of the outer octagon stroke.</param>
        /// <param name="openingAngle">Opening angle.</param>
        /// <param name="innerOctagonThickness">Thickness of the inner octagon stroke.</param>
        /// <param name="materialID">The ID of the material.</param>
        /// <param name="productionMethod">The production method.</param>
        public static ParametricSection CreateOSL6(double outerOctagonHeight, double outerOctagonThickness, double openingAngle, double innerOctagonThickness,
            Guid materialID, ProductionMethodType productionMethod)
        {
            double extOpeningAngle = GetValidOpeningAngle(openingAngle);
            //Main data
            string name = "OSL6";
            ParametricSection section = Initialize(name, materialID, productionMethod);
            //Measurements
            AddMeasurementAndUpdateDefaultName(MeasurementType.HEIGHT, outerOctagonHeight, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.MAIN_THICKNESS, outerOctagonThickness, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.OPENING_ANGLE, extOpeningAngle, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.SEC_THICKNESS, innerOctagonThickness, ref section);
            //Variables
            Variable halfOpeningAngle, numberOfSides, sectorAngle, divisionAngle,
                polygonHeightInnerMain, polygonHeightOuterMain, polygonDiagonalInnerMain, polygonDiagonalOuterMain,
                polygonRadiusInnerMain, polygonRadiusOuterMain, rotationAngle, modulus,
                unitaryRadiusAtRotationAngle, radiusAtRotationAngleInnerMain, radiusAtRotationAngleOuterMain,
                polygonHeightInnerSec, polygonHeightOuterSec, polygonDiagonalInnerSec, polygonDiagonalOuterSec,
                polygonRadiusInnerSec, polygonRadiusOuterSec, radiusAtRotationAngleInnerSec, radiusAtRotationAngleOuterSec;
            List<ThreeVariables> axyPointsInnerMain, axyPointsOuterMain, axyPointsInnerSec, axyPointsOuterSec;
            List<TwoVariables> xyPointsInnerMain, xyPointsOuterMain, xyPointsInnerSec, xyPointsOuterSec;
            GetOctagonOpeningVariables(extOpeningAngle,
                out halfOpeningAngle,
                out numberOfSides,
                out sectorAngle,
                out divisionAngle,
                out polygonHeightInnerMain,
                out polygonHeightOuterMain,
                out polygonDiagonalInnerMain,
                out polygonDiagonalOuterMain,
                out polygonRadiusInnerMain,
                out polygonRadiusOuterMain,
                out rotationAngle,
                out modulus,
                out unitaryRadiusAtRotationAngle,
                out radiusAtRotationAngleInnerMain,
                out radiusAtRotationAngleOuterMain,
                out axyPointsInnerMain,
                out axyPointsOuterMain,
                out xyPointsInnerMain,
                out xyPointsOuterMain,
                out polygonHeightInnerSec,
                out polygonHeightOuterSec,
                out polygonDiagonalInnerSec,
                out polygonDiagonalOuterSec,
                out polygonRadiusInnerSec,
                out polygonRadiusOuterSec,
                out radiusAtRotationAngleInnerSec,
                out radiusAtRotationAngleOuterSec,
                out axyPointsInnerSec,
                out axyPointsOuterSec,
                out xyPointsInnerSec,
                out xyPointsOuterSec);
            // Shared angle variables and all main and secondary polygon sizes come first, then the
            // point lists, which refer to them.
            AddVariables(ref section,
                halfOpeningAngle,
                numberOfSides,
                sectorAngle,
                divisionAngle,
                polygonHeightInnerMain,
                polygonHeightOuterMain,
                polygonDiagonalInnerMain,
                polygonDiagonalOuterMain,
                polygonRadiusInnerMain,
                polygonRadiusOuterMain,
                rotationAngle,
                modulus,
                unitaryRadiusAtRotationAngle,
                radiusAtRotationAngleInnerMain,
                radiusAtRotationAngleOuterMain);
            AddVariables(ref section, axyPointsInnerMain, xyPointsInnerMain);
            AddVariables(ref section, axyPointsOuterMain, xyPointsOuterMain);
            AddVariables(ref section,
                polygonHeightInnerSec,
                polygonHeightOuterSec,
                polygonDiagonalInnerSec,
                polygonDiagonalOuterSec,
                polygonRadiusInnerSec,
                polygonRadiusOuterSec,
                radiusAtRotationAngleInnerSec,
                radiusAtRotationAngleOuterSec);
            AddVariables(ref section, axyPointsInnerSec, xyPointsInnerSec);
            AddVariables(ref section, axyPointsOuterSec, xyPointsOuterSec);
            //Instruction
            string instruction1, instruction2;
            // Both bands use the same filled-outline routine. The secondary band's outer face hos
            // equals the main band's inner face hi, so the two bands touch along that face.
            instruction1 = GetOctagonInstruction(axyPointsInnerMain, axyPointsOuterMain, xyPointsInnerMain, xyPointsOuterMain);
            instruction2 = GetOctagonInstruction(axyPointsInnerSec, axyPointsOuterSec, xyPointsInnerSec, xyPointsOuterSec);
            section.UserDefinedGeometryInstructions.Add(instruction1);
            section.UserDefinedGeometryInstructions.Add(instruction2);
            return section;
        }

        /// <summary>
        /// Creates a HollowCore section.
        /// </summary>
        /// <param name="width">Width of the section.</param>
        /// <param name="height">Height of the section.</param>
        /// <param name="openingWidth">Width of each opening.</param>
        /// <param name="openingHeight">Height of each opening.</param>
        /// <param name="heightToBottomOfOpening">Height from the bottom of the section to the bottom of the openings.</param>
        /// <param name="numberOfOpenings">Number of openings.</param>
        /// <param name="materialID">The ID of the material.</param>
        /// <param name="productionMethod">The production method.</param>
        public static ParametricSection CreateHollowCore(double width, double height, double openingWidth, double openingHeight, double heightToBottomOfOpening,
            double numberOfOpenings, Guid materialID, ProductionMethodType productionMethod)
        {
            //Main data
            Variable xBeginPointVariable, yBeginPointVariable, xRadiusVariable, yRadiusVariable;
            // These variables depend only on measurement names, so they can be built before the
            // section exists.
            GetHollowCoreVariables(out xBeginPointVariable, out yBeginPointVariable, out xRadiusVariable, out yRadiusVariable);
            string name = "HollowCore";
            ParametricSection section = Initialize(name, materialID, productionMethod);
            //Measurements
            AddMeasurementAndUpdateDefaultName(MeasurementType.WIDTH, width, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.HEIGHT, height, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.OPENING_WIDTH, openingWidth, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.OPENING_HEIGHT, openingHeight, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.OPENING_POSITION, heightToBottomOfOpening, ref section);
            AddMeasurementAndUpdateDefaultName(MeasurementType.NUMBEROFOPENINGS, numberOfOpenings, ref section);
            AddVariables(ref section,
                xBeginPointVariable,
                yBeginPointVariable,
                xRadiusVariable,
                yRadiusVariable);
            //Base instruction
            string instruction;
            instruction = string.Empty;
            // Outer outline: start at the top-right corner, step −B, −H and +B relatively, then
            // close. This gives the rectangle from (−B/2, −H/2) to (B/2, H/2).
            AddMoveCommand(xBeginPointVariable,
                yBeginPointVariable,
                ref instruction,
                true);
            AddHorizontalLineCommand("-" + _WIDTH,
                ref instruction);
            AddVerticalLineCommand("-" + _HEIGHT,
                ref instruction);
            AddHorizontalLineCommand(_WIDTH,
                ref instruction);
            AddClosePathCommand(ref instruction);
            section.UserDefinedGeometryInstructions.Add(instruction);
            //Openings instructions
            double displacement = width / (numberOfOpenings + 1);
            //Set the variable according to the vertical displacement properties
            //yMid = (-) height/2 (+) heightToBottomOfOpening (+) openingHeight/2
            Variable yMid = new Variable("yMid"); //yMid
            // Unlike the other variables, yMid and each xMid are computed in C# from the arguments
            // and stored as numeric constants, not as expressions over H, to, ho or B. For
            // example, H = 0.2, to = 0.03 and ho = 0.14 give yMid = −0.1 + 0.03 + 0.07 = 0.
            yMid.AddAddend(-height / 2 + heightToBottomOfOpening + openingHeight / 2);
            AddVariables(ref section, yMid);
            // Openings are spaced at B/(N + 1): B = 1.2 and N = 5 give 0.2, so the centres are at
            // −0.4, −0.2, 0, 0.2 and 0.4. The loop compares an int with the double N. N = 0 gives
            // no openings, while N = 2.5 runs for index 0, 1 and 2 with the spacing still based on
            // 3.5.
            for (int index = 0; index < numberOfOpenings; index++)
            {
                string instructionForOpenings = string.Empty;

                //Set the variable according to the horizontal displacement properties
                //xMid$index$ = (-) width/2 (+) ((index + 1) * displacement)
                Variable xMid = new Variable("xMid" + index); //xMid$index$
                // Each centre gets its own name, xMid0, xMid1 and so on. Each is defined before
                // the instruction that moves to it.
                xMid.AddAddend(-width / 2 + ((double)index + 1) * displacement);
                AddVariables(ref section, xMid);

                // Each opening is a separate instruction: the opening marker, an absolute move to
                // (xMidi, yMid), then the ellipse drawn relative to that point.
                AddOpeningCommand(ref instructionForOpenings);
                AddMoveCommand(xMid,
                    yMid,
                    ref instructionForOpenings,
                    true);
                AddEllipseCommand(xRadiusVariable,
                    yRadiusVariable,
                    ref section,
                    ref instructionForOpenings);
                section.UserDefinedGeometryInstructions.Add(instructionForOpenings);
            }
            return section;
        }

        /// <summary>
        /// Determines whether the two doubles in the section are equal according to the given precision.
        /// </summary>
        private static bool AreEqualValues(double value1, double value2)
        {
            // Uses a relative tolerance of 1% of the average, with an absolute floor of 1e-6. So
            // 100 and 100.9 count as equal (average 100.45, tolerance 1.0045), while 100 and 102
            // do not. A zero or negative average falls back to the floor.
            double avg = 0.5 * (value1 + value2);
            double prec = System.Math.Max(1E-6, 0.01 * avg);
            return System.Math.Abs(value1 - value2) < prec;
        }

        private static bool AreEquals(List<Polygon2D> polygons1, List<Polygon2D> polygons2)
        {
            // Difference returns the parts of polygons1 that polygons2 does not cover, and the
            // lists count as equal when that leftover has no area to speak of.
            // AreEqualValues(area, 0) uses a tolerance of max(1e-6, 0.005·area), which is below
            // area for any positive area above 1e-6. So the check passes only when the leftover
            // area is under 1e-6.
            List<Polygon2D> difference = Path2DTools.Difference(polygons1, polygons2);
            if (difference.Count > 0)
            {
                Polygon2D item;
                double area = 0;
                for (int index = 0; index < difference.Count; index++)
                {
                    item = difference[index];
                    // Null entries in the difference count as zero area.
                    area += (item != null ? item.Area : 0d);
                }
                return AreEqualValues(area, 0);
            }
            return true;
        }

        private static bool AreEqualsUserDefinedSections(ParametricSection section1, ParametricSection section2)
        {
            if (section1 != null && section2 != null)
            {
                // Geometry is evaluated from the measurements together with the instruction
                // strings, so two sections compare by shape whatever names or IDs they carry.
                UserDefinedSectionGeomData geomData1 = new UserDefinedSectionGeomData(section1.Measurements, section1.UserDefinedGeometryInstructions);
                UserDefinedSectionGeomData geomData2 = new UserDefinedSectionGeomData(section2.Measurements, section2.UserDefinedGeometryInstructions);
                const Sections.SectionQuality prec = Sections.SectionQuality.High; //NOTE: Do not change this value!
                double width1, height1;
                geomData1.GetDimensions(prec, out width1, out height1);
                double width2, height2;
                geomData2.GetDimensions(prec, out width2, out height2);
                double area1 = geomData1.GetArea(prec);
                double area2 = geomData2.GetArea(prec);
                // Cheap checks come first: bounding width, height and area within AreEqualValues'
                // tolerance. Only when all three match are outlines and openings extracted and
                // compared as polygons.
                if (AreEqualValues(width1, width2) && AreEqualValues(height1, height2) && AreEqualValues(area1, area2))
                {
                    List<Polygon2D> outlines1;
                    List<Polygon2D> openings1;
                    const bool addCorners = true;
                    geomData1.GetOutlinesAndOpenings(prec, addCorners, out outlines1, out openings1);
                    List<Polygon2D> outlines2;
                    List<Polygon2D> openings2;
                    geomData2.GetOutlinesAndOpenings(prec, addCorners, out outlines2, out openings2);
                    // Both sections need at least one outline and the same number of openings.
                    // When neither has openings, the outline comparison decides alone.
                    if (outlines1.Count > 0 && outlines2.Count > 0 && openings1.Count == openings2.Count)
                    {
                        bool equalOutlines = AreEquals(outlines1, outlines2);
                        if (equalOutlines)
                        {
                            return openings1.Count > 0 ? AreEquals(openings1, openings2) : true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Recognises a CSL1 section and returns its diameter, thickness and opening angle.
        /// </summary>
        public static bool IsCSL1(ParametricSection section, out double diameter, out double thickness, out double openingAngle)
        {
            // Outputs start at double.MinValue and are overwritten only on a match, so a false
            // result leaves all of them at that value.
            diameter = thickness = openingAngle = double.MinValue;
            double? H, tw, s, d, t;
            // Reads H, tw, s, d and t by name. This template needs only H, tw and s; d and t are
            // ignored when present.
            TryGetKnownUserDefinedMeasurements(section, out H, out tw, out s, out d, out t);
            if (H.HasValue && H != null && tw.HasValue && tw != null && s.HasValue && s != null)
            {
                double diameter_ = H.Value;
                double thickness_ = tw.Value;
                double openingAngle_ = s.Value;
                // Rebuilds the template from the stored values with the section's own material and
                // production method, then compares shapes. A section that has the same measurement
                // names but different geometry fails here. For example, an OSL1 with the same H,
                // tw and s is rejected, because its octagon does not match the circle.
                ParametricSection section_ = CreateCSL1(diameter_, thickness_, openingAngle_, section.MaterialID, section.ProductionMethod);
                if (AreEqualsUserDefinedSections(section, section_))
                {
                    diameter = diameter_;
                    thickness = thickness_;
                    openingAngle = openingAngle_;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Recognises CSL2 from H, tw, s, d and t; all five must be present. The rebuilt section is
        /// a filled ring with two strips, so a CSL4 with the same values does not match.
        /// </summary>
        public static bool IsCSL2(ParametricSection section, out double circleDiameter, out double circleThickness, out double openingAngle, out double rectangleWidth, out double rectangleThickness)
        {
            circleDiameter = circleThickness = openingAngle = rectangleWidth = rectangleThickness = double.MinValue;
            double? H, tw, s, d, t;
            TryGetKnownUserDefinedMeasurements(section, out H, out tw, out s, out d, out t);
            if (H.HasValue && H != null && tw.HasValue && tw != null && s.HasValue && s != null && d.HasValue && d != null && t.HasValue && t != null)
            {
                double circleDiameter_ = H.Value;
                double circleThickness_ = tw.Value;
                double openingAngle_ = s.Value;
                double rectangleWidth_ = d.Value;
                double rectangleThickness_ = t.Value;
                ParametricSection section_ = CreateCSL2(circleDiameter_, circleThickness_, openingAngle_, rectangleWidth_, rectangleThickness_,
                    section.MaterialID, section.ProductionMethod);
                if (AreEqualsUserDefinedSections(section, section_))
                {
                    circleDiameter = circleDiameter_;
                    circleThickness = circleThickness_;
                    openingAngle = openingAngle_;
                    rectangleWidth = rectangleWidth_;
                    rectangleThickness = rectangleThickness_;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Recognises CSL3 from the same five measurements. It is told apart from CSL2, CSL4 and
        /// CSL5 only by the geometry comparison.
        /// </summary>
        public static bool IsCSL3(ParametricSection section, out double circleDiameter, out double circleThickness, out double openingAngle, out double angularWidth, out double angularThickness)
        {
            circleDiameter = circleThickness = openingAngle = angularWidth = angularThickness = double.MinValue;
            double? H, tw, s, d, t;
            TryGetKnownUserDefinedMeasurements(section, out H, out tw, out s, out d, out t);
            if (H.HasValue && H != null && tw.HasValue && tw != null && s.HasValue && s != null && d.HasValue && d != null && t.HasValue && t != null)
            {
                double circleDiameter_ = H.Value;
                double circleThickness_ = tw.Value;
                double openingAngle_ = s.Value;
                double angularWidth_ = d.Value;
                double angularThickness_ = t.Value;
                ParametricSection section_ = CreateCSL3(circleDiameter_, circleThickness_, openingAngle_, angularWidth_, angularThickness_,
                    section.MaterialID, section.ProductionMethod);
                if (AreEqualsUserDefinedSections(section, section_))
                {
                    circleDiameter = circleDiameter_;
                    circleThickness = circleThickness_;
                    openingAngle = openingAngle_;
                    angularWidth = angularWidth_;
                    angularThickness = angularThickness_;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Recognises CSL4 from H, tw, s, d and t, by rebuilding the notched single outline and
        /// comparing it.
        /// </summary>
        public static bool IsCSL4(ParametricSection section, out double circleDiameter, out double circleThickness, out double openingAngle, out double rectangleWidth, out double rectangleThickness)
        {
            circleDiameter = circleThickness = openingAngle = rectangleWidth = rectangleThickness = double.MinValue;
            double? H, tw, s, d, t;
            TryGetKnownUserDefinedMeasurements(section, out H, out tw, out s, out d, out t);
            if (H.HasValue && H != null && tw.HasValue && tw != null && s.HasValue && s != null && d.HasValue && d != null && t.HasValue && t != null)
            {
                double circleDiameter_ = H.Value;
                double circleThickness_ = tw.Value;
                double openingAngle_ = s.Value;
                double rectangleWidth_ = d.Value;
                double rectangleThickness_ = t.Value;
                ParametricSection section_ = CreateCSL4(circleDiameter_, circleThickness_, openingAngle_, rectangleWidth_, rectangleThickness_,
                    section.MaterialID, section.ProductionMethod);
                if (AreEqualsUserDefinedSections(section, section_))
                {
                    circleDiameter = circleDiameter_;
                    circleThickness = circleThickness_;
                    openingAngle = openingAngle_;
                    rectangleWidth = rectangleWidth_;
                    rectangleThickness = rectangleThickness_;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Recognises CSL5 from H, tw, s, d and t, by rebuilding the stroke with two plates and
        /// comparing it.
        /// </summary>
        public static bool IsCSL5(ParametricSection section, out double circleDiameter, out double circleThickness, out double openingAngle, out double plateWidth, out double plateThickness)
        {
            circleDiameter = circleThickness = openingAngle = plateWidth = plateThickness = double.MinValue;
            double? H, tw, s, d, t;
            TryGetKnownUserDefinedMeasurements(section, out H, out tw, out s, out d, out t);
            if (H.HasValue && H != null && tw.HasValue && tw != null && s.HasValue && s != null && d.HasValue && d != null && t.HasValue && t != null)
            {
                double circleDiameter_ = H.Value;
                double circleThickness_ = tw.Value;
                double openingAngle_ = s.Value;
                double plateWidth_ = d.Value;
                double plateThickness_ = t.Value;
                ParametricSection section_ = CreateCSL5(circleDiameter_, circleThickness_, openingAngle_, plateWidth_, plateThickness_,
                    section.MaterialID, section.ProductionMethod);
                if (AreEqualsUserDefinedSections(section, section_))
                {
                    circleDiameter = circleDiameter_;
                    circleThickness = circleThickness_;
                    openingAngle = openingAngle_;
                    plateWidth = plateWidth_;
                    plateThickness = plateThickness_;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Recognises CSL6 from H, tw, s and t. d is not required here, and it is ignored if
        /// present.
        /// </summary>
        public static bool IsCSL6(ParametricSection section, out double outerCircleDiameter, out double outerCircleThickness, out double openingAngle, out double innerCircleThickness)
        {
            outerCircleDiameter = outerCircleThickness = openingAngle = innerCircleThickness = double.MinValue;
            double? H, tw, s, d, t;
            TryGetKnownUserDefinedMeasurements(section, out H, out tw, out s, out d, out t);
            if (H.HasValue && H != null && tw.HasValue && tw != null && s.HasValue && s != null && t.HasValue && t != null)
            {
                double outerCircleDiameter_ = H.Value;
                double outerCircleThickness_ = tw.Value;
                double openingAngle_ = s.Value;
                double innerCircleThickness_ = t.Value;
                ParametricSection section_ = CreateCSL6(outerCircleDiameter_, outerCircleThickness_, openingAngle_, innerCircleThickness_,
                    section.MaterialID, section.ProductionMethod);
                if (AreEqualsUserDefinedSections(section, section_))
                {
                    outerCircleDiameter = outerCircleDiameter_;
                    outerCircleThickness = outerCircleThickness_;
                    openingAngle = openingAngle_;
                    innerCircleThickness = innerCircleThickness_;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Recognises OSL1 from H, tw and s. It shares its measurement set with CSL1, so only the
        /// octagon-versus-circle geometry separates the two.
        /// </summary>
        public static bool IsOSL1(ParametricSection section, out double height, out double thickness, out double openingAngle)
        {
            height = thickness = openingAngle = double.MinValue;
            double? H, tw, s, d, t;
            TryGetKnownUserDefinedMeasurements(section, out H, out tw, out s, out d, out t);
            if (H.HasValue && H != null && tw.HasValue && tw != null && s.HasValue && s != null)
            {
                double height_ = H.Value;
                double thickness_ = tw.Value;
                double openingAngle_ = s.Value;
                ParametricSection section_ = CreateOSL1(height_, thickness_, openingAngle_, section.MaterialID, section.ProductionMethod);
                if (AreEqualsUserDefinedSections(section, section_))
                {
                    height = height_;
                    thickness = thickness_;
                    openingAngle = openingAngle_;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Recognises OSL2 from H, tw, s, d and t, by rebuilding the band with strips.
        /// </summary>
        public static bool IsOSL2(ParametricSection section, out double octagonHeight, out double octagonThickness, out double openingAngle, out double rectangleWidth, out double rectangleThickness)
        {
            octagonHeight = octagonThickness = openingAngle = rectangleWidth = rectangleThickness = double.MinValue;
            double? H, tw, s, d, t;
            TryGetKnownUserDefinedMeasurements(section, out H, out tw, out s, out d, out t);
            if (H.HasValue && H != null && tw.HasValue && tw != null && s.HasValue && s != null && d.HasValue && d != null && t.HasValue && t != null)
            {
                double octagonHeight_ = H.Value;
                double octagonThickness_ = tw.Value;
                double openingAngle_ = s.Value;
                double rectangleWidth_ = d.Value;
                double rectangleThickness_ = t.Value;
                ParametricSection section_ = CreateOSL2(octagonHeight_, octagonThickness_, openingAngle_, rectangleWidth_, rectangleThickness_,
                    section.MaterialID, section.ProductionMethod);
                if (AreEqualsUserDefinedSections(section, section_))
                {
                    octagonHeight = octagonHeight_;
                    octagonThickness = octagonThickness_;
                    openingAngle = openingAngle_;
                    rectangleWidth = rectangleWidth_;
                    rectangleThickness = rectangleThickness_;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Recognises OSL3 from H, tw, s, d and t, by rebuilding the midline stroke with two
        /// angles.
        /// </summary>
        public static bool IsOSL3(ParametricSection section, out double octagonHeight, out double octagonThickness, out double openingAngle, out double angularWidth, out double angularThickness)
        {
            octagonHeight = octagonThickness = openingAngle = angularWidth = angularThickness = double.MinValue;
            double? H, tw, s, d, t;
            TryGetKnownUserDefinedMeasurements(section, out H, out tw, out s, out d, out t);
            if (H.HasValue && H != null && tw.HasValue && tw != null && s.HasValue && s != null && d.HasValue && d != null && t.HasValue && t != null)
            {
                double octagonHeight_ = H.Value;
                double octagonThickness_ = tw.Value;
                double openingAngle_ = s.Value;
                double angularWidth_ = d.Value;
                double angularThickness_ = t.Value;
                ParametricSection section_ = CreateOSL3(octagonHeight_, octagonThickness_, openingAngle_, angularWidth_, angularThickness_,
                    section.MaterialID, section.ProductionMethod);
                if (AreEqualsUserDefinedSections(section, section_))
                {
                    octagonHeight = octagonHeight_;
                    octagonThickness = octagonThickness_;
                    openingAngle = openingAngle_;
                    angularWidth = angularWidth_;
                    angularThickness = angularThickness_;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Recognises OSL4 from H, tw, s, d and t, by rebuilding the midline stroke with two
        /// horizontal strips.
        /// </summary>
        public static bool IsOSL4(ParametricSection section, out double octagonHeight, out double octagonThickness, out double openingAngle, out double rectangleWidth, out double rectangleThickness)
        {
            octagonHeight = octagonThickness = openingAngle = rectangleWidth = rectangleThickness = double.MinValue;
            double? H, tw, s, d, t;
            TryGetKnownUserDefinedMeasurements(section, out H, out tw, out s, out d, out t);
            if (H.HasValue && H != null && tw.HasValue && tw != null && s.HasValue && s != null && d.HasValue && d != null && t.HasValue && t != null)
            {
                double octagonHeight_ = H.Value;
                double octagonThickness_ = tw.Value;
                double openingAngle_ = s.Value;
                double rectangleWidth_ = d.Value;
                double rectangleThickness_ = t.Value;
                ParametricSection section_ = CreateOSL4(octagonHeight_, octagonThickness_, openingAngle_, rectangleWidth_, rectangleThickness_,
                    section.MaterialID, section.ProductionMethod);
                if (AreEqualsUserDefinedSections(section, section_))
                {
                    octagonHeight = octagonHeight_;
                    octagonThickness = octagonThickness_;
                    openingAngle = openingAngle_;
                    rectangleWidth = rectangleWidth_;
                    rectangleThickness = rectangleThickness_;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Recognises OSL5 from H, tw, s, d and t, by rebuilding the midline stroke with two
        /// plates.
        /// </summary>
        public static bool IsOSL5(ParametricSection section, out double octagonHeight, out double octagonThickness, out double openingAngle, out double plateWidth, out double plateThickness)
        {
            octagonHeight = octagonThickness = openingAngle = plateWidth = plateThickness = double.MinValue;
            double? H, tw, s, d, t;
            TryGetKnownUserDefinedMeasurements(section, out H, out tw, out s, out d, out t);
            if (H.HasValue && H != null && tw.HasValue && tw != null && s.HasValue && s != null && d.HasValue && d != null && t.HasValue && t != null)
            {
                double octagonHeight_ = H.Value;
                double octagonThickness_ = tw.Value;
                double openingAngle_ = s.Value;
                double plateWidth_ = d.Value;
                double plateThickness_ = t.Value;
                ParametricSection section_ = CreateOSL5(octagonHeight_, octagonThickness_, openingAngle_, plateWidth_, plateThickness_,
                    section.MaterialID, section.ProductionMethod);
                if (AreEqualsUserDefinedSections(section, section_))
                {
                    octagonHeight = octagonHeight_;
                    octagonThickness = octagonThickness_;
                    openingAngle = openingAngle_;
                    plateWidth = plateWidth_;
                    plateThickness = plateThickness_;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Recognises OSL6 from H, tw, s and t, the same required set as CSL6.
        /// </summary>
        public static bool IsOSL6(ParametricSection section, out double outerOctagonHeight, out double outerOctagonThickness,
            out double openingAngle, out double innerOctagonThickness)
        {
            outerOctagonHeight = outerOctagonThickness = openingAngle = innerOctagonThickness = double.MinValue;
            double? H, tw, s, d, t;
            TryGetKnownUserDefinedMeasurements(section, out H, out tw, out s, out d, out t);
            if (H.HasValue && H != null && tw.HasValue && tw != null && s.HasValue && s != null && t.HasValue && t != null)
            {
                double outerCircleDiameter_ = H.Value;
                double outerCircleThickness_ = tw.Value;
                double openingAngle_ = s.Value;
                double innerCircleThickness_ = t.Value;
                ParametricSection section_ = CreateOSL6(outerCircleDiameter_, outerCircleThickness_, openingAngle_, innerCircleThickness_,
                    section.MaterialID, section.ProductionMethod);
                if (AreEqualsUserDefinedSections(section, section_))
                {
                    outerOctagonHeight = outerCircleDiameter_;
                    outerOctagonThickness = outerCircleThickness_;
                    openingAngle = openingAngle_;
                    innerOctagonThickness = innerCircleThickness_;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Recognises a hollow-core section from H, B, ho, bo (read into hb), to and N; all six
        /// must be present.
        /// </summary>
        public static bool IsHollowCore(ParametricSection section, out double height, out double width, out double openingHeight,
            out double openingWidth, out double openingPosition, out double numberOfOpenings)
        {
            height = width = openingHeight = openingWidth = openingPosition = numberOfOpenings = double.MinValue;
            double? H, B, ho, hb, to, N;
            TryGetKnownUserDefinedMeasurements(section, out H, out B, out ho, out hb, out to, out N);
            if (H.HasValue && H != null && B.HasValue && B != null && ho.HasValue && ho != null && hb.HasValue && hb != null && to.HasValue && to != null && N.HasValue && N != null)
            {
                double height_ = H.Value;
                double width_ = B.Value;
                double openingHeight_ = ho.Value;
                double openingWidth_ = hb.Value;
                double openingPosition_ = to.Value;
                double numberOfOpenings_ = N.Value;
                // CreateHollowCore takes width before height and opening width before opening
                // height, so the values read here are passed in that order rather than in the
                // order of this method's outputs.
                ParametricSection section_ = CreateHollowCore(width_, height_, openingWidth_, openingHeight_, openingPosition_,
                    numberOfOpenings_, section.MaterialID, section.ProductionMethod);
                if (AreEqualsUserDefinedSections(section, section_))
                {
                    height = height_;
                    width = width_;
                    openingHeight = openingHeight_;
                    openingWidth = openingWidth_;
                    openingPosition = openingPosition_;
                    numberOfOpenings = numberOfOpenings_;
                    return true;
                }
            }
            return false;
        }

        #endregion
    }
}
