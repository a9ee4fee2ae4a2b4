/*
 * Computes vertical distances above and below the center of a column-to-beam connection, using the
 * parametric sections of its bars and of the elements attached to them.
 * DistanceFromConnectionCenterToTop and DistanceFromConnectionCenterToBottom treat bar 0 of a
 * connection as the column and bar 1 as the beam. They also take an optional second connection,
 * whose bar 1 is a second beam, and return the larger of the two beams' values. The top side reads
 * beam depth and flange thickness through GetBarContactDimension. The bottom side adds up the
 * beam's lower attachments through BottomAuxiliar. No state is kept between calls.
 */
using System;
using AISC_Exchange_Connection;
using Galretia;
using Galretia.PowerConnect;
using DelphiSystem = Borland.Delphi.Units.System;
using GeneralTools = Galretia.Units.GeneralTools;
using StrUtils = Borland.Vcl.Units.StrUtils;

namespace PwCLibraryExchange.Extensions.Units
{
	/// <summary>
	/// Holds only static helpers; every call gets the exchange connection that resolves section IDs
	/// to parametric sections.
	/// </summary>
	public sealed class Bar
	{
		/// <summary>
		/// Returns a named section measurement, divided by cos(Angle2 − π/2) when the condition
		/// below holds; otherwise the value is returned unchanged.
		/// </summary>
		public static double GetBarContactDimension(TExchangeConnection xCon, TDLL_Bar Bar, string measurementName)
		{
			// The raw value is looked up by name in the section's parameter table.
			double dimension = xCon.GetParametricSection(Bar.SectionID)[measurementName];
			// Only inclined tubes (rectangular hollow sections) have their depth-related measurements ("H", "tf", "r")
			// scaled; a bar at pi/2 within 0.0001 keeps the raw value.
			if (!GeneralTools.CompareReal(System.Math.PI / 2.0, Bar.Get_Angle2(), 0.0001) && ((TSection)xCon.GetParametricSection(Bar.SectionID)).SectionType == Galretia.ESectionType.RectangularHollow && StrUtils.MatchStr(measurementName, new string[3]
			{
				"H",
				"tf",
				"r"
			}))
			{
				// For example, Angle2 = 2π/3 gives an angle of π/6 and a cosine of about 0.866, so
				// H = 200 becomes about 230.9.
				double angle = Bar.Get_Angle2() - Math.PI / 2.0;
				// The cosine is near zero when Angle2 is near 0 or π, which would make the
				// division blow up, so the method throws instead.
				if (GeneralTools.CompareReal(DelphiSystem.Cos(angle), 0.0, 0.001))
				{
					throw new InvalidOperationException("internal error: division by zero");
				}
				dimension = dimension / DelphiSystem.Cos(angle);
			}
			return dimension;
		}

		/// <summary>
		/// Returns 0 unless the connection has exactly two bars and bar 0 has bar type 3. Each
		/// beam's value is built from half its corrected depth, plus its slope rise across half the
		/// column depth and the end plate, plus the larger of stiffener excess and connector
		/// height, plus haunch height, minus eccentricity.
		/// </summary>
		public static double DistanceFromConnectionCenterToTop(TExchangeConnection xCon, TDLL_Connection Connection, TDLL_Connection Connection2)
		{
			double result = 0;
			if (Connection.Get_NumberOfBars() == 2)
			{
				TDLL_Bar column = Connection.Get_Bar(0);
				TDLL_Bar beam = Connection.Get_Bar(1);
				double distance = 0.0;
				if (column.Get_BarType() == 3)
				{
					double columnDepth;
					// A weak-axis column uses its web thickness as the depth; otherwise its full
					// section height is used.
					if (column.Get_WeakAxis())
					{
						columnDepth = xCon.GetParametricSection(column.SectionID)["tw"];
					}
					else
					{
						columnDepth = xCon.GetParametricSection(column.SectionID)["H"];
					}
					double plateThickness = 0.0;
					double connectorHeight = 0.0;
					// The connector height comes from the first element kind found, in the order
					// 2, 5, 16, 17. A negative index means none was found, which leaves plate
					// thickness and connector height at 0. Only kind 2 supplies a plate thickness.
					int index = beam.GetNumberOfAConnectedElement(2, -1);
					if (index > -1)
					{
						TDLL_EndPlate endPlate = (TDLL_EndPlate)beam.GetConnectedElement(index);
						plateThickness = endPlate.Get_Thickness();
						connectorHeight = endPlate.Get_UpperDistance();
					}
					else
					{
						index = beam.GetNumberOfAConnectedElement(5, 1);
						if (index > -1)
						{
							TDLL_AngleCleat angleCleat = (TDLL_AngleCleat)beam.GetConnectedElement(index);
							connectorHeight = xCon.GetParametricSection(angleCleat.SectionID)["B"];
						}
						else
						{
							index = beam.GetNumberOfAConnectedElement(16, 1);
							if (index > -1)
							{
								TDLL_ConnectingTee connectingTee = (TDLL_ConnectingTee)beam.GetConnectedElement(index);
								connectorHeight = 0.5 * xCon.GetParametricSection(connectingTee.SectionID)["B"] + 0.5 * xCon.GetParametricSection(connectingTee.SectionID)["tw"];
							}
							else
							{
								index = beam.GetNumberOfAConnectedElement(17, 1);
								if (index > -1)
								{
									TDLL_ConnectingPlate connectingPlate = (TDLL_ConnectingPlate)beam.GetConnectedElement(index);
									connectorHeight = connectingPlate.Thickness + 50.0;
								}
							}
						}
					}
					double stiffenerExcess = 0.0;
					double flangeThickness;
					// With a kind 1 element (a haunch), its flange thickness is divided by the
					// cosine of the haunch's upper flange angle. Without one, the beam's own
					// flange thickness from GetBarContactDimension is used.
					index = beam.GetNumberOfAConnectedElement(1, 1);
					if (index > -1)
					{
						TDLL_Haunch haunch = (TDLL_Haunch)beam.GetConnectedElement(index);
						flangeThickness = xCon.GetParametricSection(haunch.SectionID)["tf"] / DelphiSystem.Cos(Haunch.GetFlangeAngle(xCon, haunch, beam, true));
					}
					else
					{
						flangeThickness = GetBarContactDimension(xCon, beam, "tf");
					}
					index = column.GetNumberOfAConnectedElement(3, 1);
					if (index > -1)
					{
						TDLL_Stiffener stiffener = (TDLL_Stiffener)column.GetConnectedElement(index);
						// This is half of any stiffener thickness beyond the flange thickness. For
						// example, a stiffener of 12 on a flange of 10 gives 1, and a thinner
						// stiffener gives 0.
						stiffenerExcess = Math.Max((stiffener.Get_Thickness() - flangeThickness) / 2.0, 0.0);
					}
					double secondDistance = 0.0;
					// For example, take H = 300, a horizontal beam (Angle1 = π/2, so the tangent
					// term is 0), connector height 40, stiffener excess 1 and eccentricity 0. The
					// distance is 150 + 0 + 40 − 0 = 190.
					distance = GetBarContactDimension(xCon, beam, "H") / 2.0 + (columnDepth / 2.0 + plateThickness) * Math.Tan(beam.Get_Angle1() - Math.PI / 2.0) + Math.Max(stiffenerExcess, connectorHeight) - beam.Get_Eccentricity();
					index = beam.GetNumberOfAConnectedElement(1, 1);
					if (index > -1)
					{
						TDLL_Haunch haunch = (TDLL_Haunch)beam.GetConnectedElement(index);
						distance = distance + haunch.Get_height();
					}
					// Repeats the same sum for the second connection's bar 1, reusing this
					// column's depth and stiffener. For the second beam, the connector height only
					// checks kinds 2 and 5.
					if (Connection2 != null)
					{
						TDLL_Bar secondBeam = Connection2.Get_Bar(1);
						stiffenerExcess = 0.0;
						index = secondBeam.GetNumberOfAConnectedElement(1, 1);
						if (index > -1)
						{
							TDLL_Haunch haunch = (TDLL_Haunch)secondBeam.GetConnectedElement(index);
							flangeThickness = xCon.GetParametricSection(haunch.SectionID)["tf"] / DelphiSystem.Cos(Haunch.GetFlangeAngle(xCon, haunch, secondBeam, true));
						}
						else
						{
							flangeThickness = GetBarContactDimension(xCon, secondBeam, "tf");
						}
						index = column.GetNumberOfAConnectedElement(3, 1);
						if (index > -1)
						{
							TDLL_Stiffener stiffener = (TDLL_Stiffener)column.GetConnectedElement(index);
							if (stiffener.Get_Thickness() > flangeThickness)
							{
								stiffenerExcess = (stiffener.Get_Thickness() - flangeThickness) / 2.0;
							}
						}
						index = secondBeam.GetNumberOfAConnectedElement(2, -1);
						plateThickness = 0.0;
						connectorHeight = 0.0;
						if (index > -1)
						{
							TDLL_EndPlate endPlate = (TDLL_EndPlate)secondBeam.GetConnectedElement(index);
							plateThickness = endPlate.Get_Thickness();
							connectorHeight = endPlate.Get_UpperDistance();
						}
						else
						{
							index = secondBeam.GetNumberOfAConnectedElement(5, 1);
							if (index > -1)
							{
								TDLL_AngleCleat angleCleat = (TDLL_AngleCleat)secondBeam.GetConnectedElement(index);
								connectorHeight = xCon.GetParametricSection(angleCleat.SectionID)["B"];
							}
						}
						secondDistance = GetBarContactDimension(xCon, secondBeam, "H") / 2.0 + (columnDepth / 2.0 + plateThickness) * Math.Tan(secondBeam.Get_Angle1() - Math.PI / 2.0) + Math.Max(stiffenerExcess, connectorHeight) - secondBeam.Get_Eccentricity();
						index = secondBeam.GetNumberOfAConnectedElement(1, 1);
						if (index > -1)
						{
							TDLL_Haunch haunch = (TDLL_Haunch)secondBeam.GetConnectedElement(index);
							secondDistance = secondDistance + haunch.Get_height();
						}
					}
					// secondDistance stays 0 when there is no second connection, so a negative
					// first distance becomes 0 here.
					distance = Math.Max(secondDistance, distance);
					index = column.GetNumberOfAConnectedElement(4, -1);
					if (index > -1)
					{
						TDLL_WebPlate webPlate = (TDLL_WebPlate)column.GetConnectedElement(index);
						// Adds the web plate's extension above plus the weld throat times √2.
						distance = distance + webPlate.Get_ExtentionAbove() + webPlate.Get_Welds().GetThroat(1) * DelphiSystem.Sqrt(2.0);
					}
				}
				result = distance;
			}
			return result;
		}

		/// <summary>
		/// Returns 0 unless there are exactly two bars and bar 0 has bar type 3. For each beam, the
		/// horizontal run is half the column height plus any end plate thickness. The slope term
		/// over that run, the eccentricity and BottomAuxiliar's sum together give that beam's
		/// value.
		/// </summary>
		public static double DistanceFromConnectionCenterToBottom(TExchangeConnection xCon, TDLL_Connection Connection, TDLL_Connection Connection2)
		{
			if (Connection.Get_NumberOfBars() == 2)
			{
				TDLL_Bar column = Connection.Get_Bar(0);
				TDLL_Bar beam = Connection.Get_Bar(1);
				if (column.Get_BarType() == 3)
				{
					double distance = 0.0;
					double secondDistance = 0.0;
					double horizontalDistance = xCon.GetParametricSection(column.SectionID)["H"] / 2.0;
					int index = beam.GetNumberOfAConnectedElement(2, -1);
					if (index > -1)
					{
						TDLL_EndPlate endPlate = (TDLL_EndPlate)beam.GetConnectedElement(index);
						horizontalDistance += endPlate.Get_Thickness();
					}
					distance -= horizontalDistance * Math.Tan(beam.Get_Angle1() - Math.PI / 2.0);
					distance += beam.Get_Eccentricity();
					distance += BottomAuxiliar(xCon, beam);
					if (Connection2 != null)
					{
						beam = Connection2.Get_Bar(1);
						horizontalDistance = xCon.GetParametricSection(column.SectionID)["H"] / 2.0;
						index = beam.GetNumberOfAConnectedElement(2, -1);
						if (index > -1)
						{
							TDLL_EndPlate endPlate = (TDLL_EndPlate)beam.GetConnectedElement(index);
							horizontalDistance += endPlate.Get_Thickness();
						}
						secondDistance += horizontalDistance * Math.Tan(beam.Get_Angle1() - Math.PI / 2.0);
						secondDistance += beam.Get_Eccentricity();
						secondDistance += BottomAuxiliar(xCon, beam);
					}
					// Both values are clamped at 0, so if the only beam, or both beams, give a
					// negative value, the method returns 0.
					return Math.Max(0.0, Math.Max(distance, secondDistance));
				}
				return 0;
			}
			return 0;
		}

		/// <summary>
		/// Adds the beam's vertical half-depth, H / 2 / cos(Angle1 − π/2), to the bottom-side
		/// attachments found for each element kind. Each kind is looked up separately, so several
		/// can add together. For example, H = 300 at Angle1 = π/2 gives 150 before any attachments.
		/// </summary>
		internal static double BottomAuxiliar(TExchangeConnection xCon, TDLL_Bar Poutre)
		{
			double result = xCon.GetParametricSection(Poutre.SectionID)["H"] / 2.0 / DelphiSystem.Cos(Poutre.Get_Angle1() - System.Math.PI / 2.0);
			int index = Poutre.GetNumberOfAConnectedElement(1, 2);
			if (index > -1)
			{
				TDLL_Haunch haunch = (TDLL_Haunch)Poutre.GetConnectedElement(index);
				result += haunch.Get_height();
			}
			index = Poutre.GetNumberOfAConnectedElement(5, 2);
			if (index > -1)
			{
				TDLL_AngleCleat angleCleat = (TDLL_AngleCleat)Poutre.GetConnectedElement(index);
				result += xCon.GetParametricSection(angleCleat.SectionID)["B"];
			}
			index = Poutre.GetNumberOfAConnectedElement(16, 2);
			if (index > -1)
			{
				TDLL_ConnectingTee connectingTee = (TDLL_ConnectingTee)Poutre.GetConnectedElement(index);
				result += 0.5 * (xCon.GetParametricSection(connectingTee.SectionID)["B"] + xCon.GetParametricSection(connectingTee.SectionID)["tw"]);
			}
			index = Poutre.GetNumberOfAConnectedElement(17, 2);
			if (index > -1)
			{
				TDLL_ConnectingPlate connectingPlate = (TDLL_ConnectingPlate)Poutre.GetConnectedElement(index);
				result += connectingPlate.Thickness + 50.0;
			}
			// With an end plate, a kind 6 stiffener only counts where it is taller than the
			// plate's lower distance. Without an end plate, the stiffener height alone is added.
			index = Poutre.GetNumberOfAConnectedElement(2, -1);
			if (index > -1)
			{
				TDLL_EndPlate endPlate = (TDLL_EndPlate)Poutre.GetConnectedElement(index);
				index = Poutre.GetNumberOfAConnectedElement(6, 2);
				if (index > -1)
				{
					TDLL_EndPlateStiffener endPlateStiffener = (TDLL_EndPlateStiffener)Poutre.GetConnectedElement(index);
					result += Math.Max(endPlateStiffener.Get_Height(), endPlate.Get_LowerDistance());
				}
				else
				{
					result += endPlate.Get_LowerDistance();
				}
			}
			else
			{
				index = Poutre.GetNumberOfAConnectedElement(6, 2);
				if (index > -1)
				{
					TDLL_EndPlateStiffener endPlateStiffener = (TDLL_EndPlateStiffener)Poutre.GetConnectedElement(index);
					result += endPlateStiffener.Get_Height();
				}
			}
			return result;
		}
	}
}
