/*
 * Turns one exchange-model connection (bars with their connected angles, tees and plates, in
 * millimetres and kilonewtons) into a flexible moment connection in inches, kips and ksi, then
 * checks it. ExtractData sorts the bars into a beam and a column, files the beam's elements into
 * web, upper-flange and lower-flange slots, and builds the connection in order: beam, column, web
 * part, stub links, then the upper and lower stubs. ExtractAngle, ExtractTee and ExtractPlate each
 * fill one flange stub with geometry, material strengths, welds and bolts. Calculate rebuilds the
 * model, loads it once per load combination, runs the LRFD or ASD check and returns the largest
 * usage ratio. Finite guards derived values by throwing OverflowException on NaN or infinity.
 */
using System;
using AISC_CommonClasses;
using AISC_Exchange_Common_SSC_FMC;
using AISC_FMC;
using GalreTia.UBSM.General;
using Galretia;
using Galretia.PowerConnect;
using Galretia.Units;
using Enumerators;

namespace AISC_Exchange_FMC
{
	public class TExchange_FMC : TExchange_Common_SSC_FMC
	{
		/// <summary>
		/// Bar-type codes from the exchange model: codes 1 and 2 both count as the beam, and 3 is
		/// the column.
		/// </summary>
		private const int BarTypeFirstBeam = 1;
		private const int BarTypeLastBeam = 2;
		private const int BarTypeColumn = 3;

		/// <summary>
		/// Position codes that put a connected element into the web, upper-flange or lower-flange
		/// slot in ExtractData.
		/// </summary>
		private const int PositionWeb = 0;
		private const int PositionUpperFlange = 1;
		private const int PositionLowerFlange = 2;

		/// <summary>
		/// Only sub-code 1 selects design method 1 (LRFD); every other sub-code index runs design
		/// method 2 (ASD).
		/// </summary>
		private const int SubCodeLrfd = 1;
		private const short DesignMethodLrfd = 1;
		private const short DesignMethodAsd = 2;

		/// <summary>
		/// Returns the value unchanged, or throws OverflowException for NaN or ±infinity. Nothing
		/// in this class catches it, so it leaves Calculate.
		/// </summary>
		private static double Finite(double value)
		{
			if (double.IsNaN(value) || double.IsInfinity(value))
				throw new OverflowException();
			return value;
		}

		/// <summary>
		/// Millimetres to inches. ToKsi, ToKip and ToKipInch follow the same pattern, all passing
		/// the same first argument to the PCDecl conversion routine.
		/// </summary>
		private static double ToInch(double millimetres)
		{
			return PCDecl.Basic.UnitConversion.MMToInch(PCDecl.Basic.UnitConversion.__n8a7283a3764fe1ff35fd802d.__nb235c1e93c71e7796b98d39c, millimetres);
		}

		private static double ToKsi(double newtonPerSquareMillimetre)
		{
			return PCDecl.Basic.UnitConversion.NPermm2ToKsi(PCDecl.Basic.UnitConversion.__n8a7283a3764fe1ff35fd802d.__nb235c1e93c71e7796b98d39c, newtonPerSquareMillimetre);
		}

		private static double ToKip(double kiloNewton)
		{
			return PCDecl.Basic.UnitConversion.KNToKip(PCDecl.Basic.UnitConversion.__n8a7283a3764fe1ff35fd802d.__nb235c1e93c71e7796b98d39c, kiloNewton);
		}

		private static double ToKipInch(double kiloNewtonMetre)
		{
			return PCDecl.Basic.UnitConversion.KNmToKipIn(PCDecl.Basic.UnitConversion.__n8a7283a3764fe1ff35fd802d.__nb235c1e93c71e7796b98d39c, kiloNewtonMetre);
		}

		/// <summary>
		/// Reads point `index`, then appends a copy with x negated and y kept. Appending only grows
		/// the outline, so earlier indices stay valid while the mirror loop runs.
		/// </summary>
		private static void AddMirroredPoint(TPolygon2D outline, int index)
		{
			// The mirrored x goes through Finite, so a non-finite x on the right half throws here.
			double mirroredX = Finite(-((TVector2D)outline.GetPoint(index)).X);
			outline.AddPoint(mirroredX, ((TVector2D)outline.GetPoint(index)).Y);
		}

		/// <summary>
		/// Segments 1 to pointCount−1 join outline point i to i+1. Segment pointCount joins the
		/// last point back to point 1, closing the shape. Outline points are addressed from 1.
		/// </summary>
		private static void BuildBoundary(TPlate plate, TPolygon2D outline, int pointCount)
		{
			for (int index = 1; index < pointCount; index++)
			{
				var segment = plate.PlateBoundary.get_Segment(index);
				((TLineSegment2D)segment).SetPointA(outline.GetPoint(index));
				((TLineSegment2D)segment).SetPointB(outline.GetPoint(index + 1));
				// No boundary edge gets a special edge type.
				segment.EdgeType = EEdgeType.eNone;
				// Called after each filled segment inside the loop. The closing segment is filled
				// after the loop without a further AddSegment.
				plate.PlateBoundary.AddSegment();
			}
			var closingSegment = plate.PlateBoundary.get_Segment(pointCount);
			((TLineSegment2D)closingSegment).SetPointA(outline.GetPoint(pointCount));
			((TLineSegment2D)closingSegment).SetPointB(outline.GetPoint(1));
			closingSegment.EdgeType = EEdgeType.eNone;
		}

		/// <summary>
		/// Overwrites the two shared point objects with the given coordinates, then adds a straight
		/// fillet using the plate's column weld strength and size, split into segmentCount pieces.
		/// </summary>
		private static void AddColumnWeld(TPlate plate, TPoint2D start, TPoint2D finish, double startX, double startY, double endX, double endY, int segmentCount)
		{
			((TVector2D)start).SetCoordinates(startX, startY);
			((TVector2D)finish).SetCoordinates(endX, endY);
			// The caller picks segmentCount, so column welds can have a different number of
			// segments than the fixed-count flange welds.
			plate.ColumnWeldGroup.AddStraightFillet(start, finish, plate.ColumnWeldStrength, plate.ColumnWeldSize, segmentCount, false);
		}

		/// <summary>
		/// Same as AddColumnWeld but uses the plate's flange weld group, strength and size, always
		/// with 30 segments.
		/// </summary>
		private static void AddFlangeWeld(TPlate plate, TPoint2D start, TPoint2D finish, double startX, double startY, double endX, double endY)
		{
			((TVector2D)start).SetCoordinates(startX, startY);
			((TVector2D)finish).SetCoordinates(endX, endY);
			plate.FlangeWeldGroup.AddStraightFillet(start, finish, plate.FlangeWeldStrength, plate.FlangeWeldSize, 30, false);
		}

		/// <summary>
		/// Fills a flange stub from an angle cleat: leg B becomes the frontal face, leg H the
		/// adjacent face, both with thickness t and the angle's length. Fy and Fu are read at the
		/// frontal face's thickness, so the face geometry must be set before them.
		/// </summary>
		internal void ExtractAngle(TFlangeConnectingStub FlangeConnectingStub, TDLL_AngleCleat ConnectingAngle)
		{
			TMaterial material = GetMaterial(((TDLL_Element)ConnectingAngle).MaterialID);
			GalreTia.TParametricSection section = GetParametricSection(ConnectingAngle.SectionID);
			FlangeConnectingStub.StubType = EStubType.FM_ConnectingAngle;
			((TStubFace)FlangeConnectingStub.FrontalFace).SetUpGeometry(ToInch(ConnectingAngle.Get_Length()), ToInch(section["B"]), ToInch(section["t"]));
			((TStubFace)FlangeConnectingStub.AdjacentFace).SetUpGeometry(ToInch(ConnectingAngle.Get_Length()), ToInch(section["H"]), ToInch(section["t"]));
			((TSteelElement)FlangeConnectingStub).MaterialProperties.Fy = ToKsi(material.Getfy(Standards.AISC, ((TSteelElement)FlangeConnectingStub.FrontalFace).get_Dimension(EDimensions.eThickness)));
			((TSteelElement)FlangeConnectingStub).MaterialProperties.Fu = ToKsi(material.Getfu(Standards.AISC, ((TSteelElement)FlangeConnectingStub.FrontalFace).get_Dimension(EDimensions.eThickness)));
			// Exactly two bolt rows are read, one per leg. Each row gets two bolts, whatever the
			// row holds.
			for (int row = 1; row <= 2; row++)
			{
				// The row's first horizontal distance is used as the gauge between the two bolts
				// of the row.
				double gauge = ConnectingAngle.Get_BoltGroup().GetBoltRow(row).GetHorizontalDistance(1);
				double edgeDistance = ConnectingAngle.Get_BoltGroup().GetBoltRow(row).Get_Distance();
				// Bolt properties come from the row's first bolt and are applied to both bolts
				// placed.
				double boltDiameter = ConnectingAngle.Get_BoltGroup().GetBoltRow(row).GetBolt(1).Get_BoltDiameter();
				double holeDiameter = ConnectingAngle.Get_BoltGroup().GetBoltRow(row).GetBolt(1).Get_HoleDiameter();
				// Head and nut heights are converted when read; diameters and positions are
				// converted only at AddBolt.
				double headHeight = ToInch(ConnectingAngle.Get_BoltGroup().GetBoltRow(row).GetBolt(1).Get_HeadHeight());
				double nutHeight = ToInch(ConnectingAngle.Get_BoltGroup().GetBoltRow(row).GetBolt(1).Get_NutHeight());
				double shearStrength = ToKsi(ConnectingAngle.Get_BoltGroup().GetBoltRow(row).GetBolt(1).Get_Fnv());
				double tensileStrength = ToKsi(ConnectingAngle.Get_BoltGroup().GetBoltRow(row).GetBolt(1).Get_Fnt());

				// The first bolt row lies in the frontal leg, the second in the adjacent leg.
				TStubFace face = row == 1 ? (TStubFace)FlangeConnectingStub.FrontalFace : (TStubFace)FlangeConnectingStub.AdjacentFace;
				string legKey = row == 1 ? "B" : "H";

				// The two bolts sit half a gauge either side of mid-length. Example: length 200 mm
				// and gauge 140 mm give positions 30 mm and 170 mm.
				double firstPosition = Finite(0.5 * ConnectingAngle.Get_Length() - 0.5 * gauge);
				// Offset across the leg is the leg size minus the row distance. Example: B = 100
				// mm with distance 40 mm gives 60 mm. Row 2 uses H instead.
				double legOffset = Finite(section[legKey] - edgeDistance);
				face.BoltGroup.AddBolt(ToInch(firstPosition), ToInch(legOffset), shearStrength, tensileStrength, 0.34, ToInch(boltDiameter), ToInch(holeDiameter), headHeight, nutHeight, 0.0);
				double secondPosition = Finite(0.5 * ConnectingAngle.Get_Length() + 0.5 * gauge);
				face.BoltGroup.AddBolt(ToInch(secondPosition), ToInch(legOffset), shearStrength, tensileStrength, 0.34, ToInch(boltDiameter), ToInch(holeDiameter), headHeight, nutHeight, 0.0);
			}
		}

		/// <summary>
		/// Fills a flange stub from a connecting tee: the tee flange becomes the frontal face and
		/// the tee web the adjacent face.
		/// </summary>
		internal void ExtractTee(TFlangeConnectingStub FlangeConnectingStub, TDLL_ConnectingTee ConnectingTee)
		{
			TMaterial material = GetMaterial(((TDLL_Element)ConnectingTee).MaterialID);
			GalreTia.TParametricSection section = GetParametricSection(ConnectingTee.SectionID);
			FlangeConnectingStub.StubType = EStubType.FM_ConnectingTee;
			((TStubFace)FlangeConnectingStub.FrontalFace).SetUpGeometry(ToInch(ConnectingTee.Length), ToInch(Finite(0.5 * (section["B"] + section["tw"]))), ToInch(section["tf"]));
			((TStubFace)FlangeConnectingStub.AdjacentFace).SetUpGeometry(ToInch(ConnectingTee.Length), ToInch(ConnectingTee.Depth), ToInch(section["tw"]));
			((TSteelElement)FlangeConnectingStub).MaterialProperties.Fy = ToKsi(material.Getfy(Standards.AISC, ((TSteelElement)FlangeConnectingStub.FrontalFace).get_Dimension(EDimensions.eThickness)));
			((TSteelElement)FlangeConnectingStub).MaterialProperties.Fu = ToKsi(material.Getfu(Standards.AISC, ((TSteelElement)FlangeConnectingStub.FrontalFace).get_Dimension(EDimensions.eThickness)));

			// Every web bolt row and every bolt in it goes onto the adjacent face. Each bolt sits
			// at its own Coordinate along the length, and the row origin's x is used as the
			// offset.
			int webRowCount = ConnectingTee.WebBoltGroup.GetNumberOfBoltRows();
			for (int row = 1; row <= webRowCount; row++)
			{
				doublexyz origin = ConnectingTee.WebBoltGroup.GetBoltRow(row).Origin;
				double rowOffset = origin.x;
				double boltDiameter = ConnectingTee.WebBoltGroup.GetBoltRow(row).GetBolt(1).Get_BoltDiameter();
				double holeDiameter = ConnectingTee.WebBoltGroup.GetBoltRow(row).GetBolt(1).Get_HoleDiameter();
				double headHeight = ToInch(ConnectingTee.WebBoltGroup.GetBoltRow(row).GetBolt(1).Get_HeadHeight());
				double nutHeight = ToInch(ConnectingTee.WebBoltGroup.GetBoltRow(row).GetBolt(1).Get_NutHeight());
				double shearStrength = ToKsi(ConnectingTee.WebBoltGroup.GetBoltRow(row).GetBolt(1).Get_Fnv());
				double tensileStrength = ToKsi(ConnectingTee.WebBoltGroup.GetBoltRow(row).GetBolt(1).Get_Fnt());
				int boltCount = ConnectingTee.WebBoltGroup.GetBoltRow(row).GetNumberOfBolts();
				for (int bolt = 1; bolt <= boltCount; bolt++)
				{
					double position = ConnectingTee.WebBoltGroup.GetBoltRow(row).GetBolt(bolt).Coordinate;
					((TStubFace)FlangeConnectingStub.AdjacentFace).BoltGroup.AddBolt(ToInch(position), ToInch(rowOffset), shearStrength, tensileStrength, 0.34, ToInch(boltDiameter), ToInch(holeDiameter), headHeight, nutHeight, 0.0);
				}
			}

			// Only the first bolt row of the tee flange is taken over.
			doublexyz flangeOrigin = ConnectingTee.FlangeBoltGroup.GetBoltRow(1).Origin;
			// Example: flange row origin z = 50 mm with tw = 10 mm gives an offset of 55 mm.
			double flangeOffset = Finite(flangeOrigin.z + 0.5 * section["tw"]);
			double flangeBoltDiameter = ConnectingTee.FlangeBoltGroup.GetBoltRow(1).GetBolt(1).Get_BoltDiameter();
			double flangeHoleDiameter = ConnectingTee.FlangeBoltGroup.GetBoltRow(1).GetBolt(1).Get_HoleDiameter();
			double flangeHeadHeight = ToInch(ConnectingTee.FlangeBoltGroup.GetBoltRow(1).GetBolt(1).Get_HeadHeight());
			double flangeNutHeight = ToInch(ConnectingTee.FlangeBoltGroup.GetBoltRow(1).GetBolt(1).Get_NutHeight());
			double flangeShearStrength = ToKsi(ConnectingTee.FlangeBoltGroup.GetBoltRow(1).GetBolt(1).Get_Fnv());
			double flangeTensileStrength = ToKsi(ConnectingTee.FlangeBoltGroup.GetBoltRow(1).GetBolt(1).Get_Fnt());
			// Each bolt of that first flange row is placed on the frontal face at its own
			// Coordinate.
			int flangeBoltCount = ConnectingTee.FlangeBoltGroup.GetBoltRow(1).GetNumberOfBolts();
			for (int bolt = 1; bolt <= flangeBoltCount; bolt++)
			{
				double position = ConnectingTee.FlangeBoltGroup.GetBoltRow(1).GetBolt(bolt).Coordinate;
				((TStubFace)FlangeConnectingStub.FrontalFace).BoltGroup.AddBolt(ToInch(position), ToInch(flangeOffset), flangeShearStrength, flangeTensileStrength, 0.34, ToInch(flangeBoltDiameter), ToInch(flangeHoleDiameter), flangeHeadHeight, flangeNutHeight, 0.0);
			}
		}

		/// <summary>
		/// Fills a flange stub from a connecting plate. It copies the dimensions and weld data,
		/// builds the outline for the angle and gusset plate types, sets strengths, adds column
		/// welds by column orientation and flange welds for the flex-based method, then places the
		/// bolts. It reads plate.Column and plate.Beam, so ExtractData sets those before calling
		/// it.
		/// </summary>
		internal void ExtractPlate(TFlangeConnectingStub FlangeConnectingStub, TDLL_ConnectingPlate ConnectingPlate)
		{
			FlangeConnectingStub.StubType = EStubType.FM_ConnectingPlate;
			TPlate plate = FlangeConnectingStub.Plate;
			// Plate type is converted through a byte cast, so the two enumerations are matched by
			// numeric value.
			plate.PlateType = (EPlateType)(byte)ConnectingPlate.PlateType;
			((TSteelElement)plate).set_Dimension(EDimensions.eLength, ToInch(ConnectingPlate.Length));
			((TSteelElement)plate).set_Dimension(EDimensions.eShortDepth, ToInch(ConnectingPlate.ShortDepth));
			((TSteelElement)plate).set_Dimension(EDimensions.eLongDepth, ToInch(ConnectingPlate.LongDepth));
			((TSteelElement)plate).set_Dimension(EDimensions.eCope, ToInch(ConnectingPlate.Cope));
			((TSteelElement)plate).set_Dimension(EDimensions.eChamfer, ToInch(ConnectingPlate.Chamfer));
			((TSteelElement)plate).set_Dimension(EDimensions.eFillet, ToInch(ConnectingPlate.Fillet));
			((TSteelElement)plate).set_Dimension(EDimensions.eThickness, ToInch(ConnectingPlate.Thickness));
			// Weld return, length and throats are taken from weld 1 of each group only.
			plate.FlangeWeldReturn = ToInch(ConnectingPlate.FlangeWeldGroup.GetDistanceBegin(1));
			plate.FlangeWeldLength = ToInch(ConnectingPlate.FlangeWeldGroup.GetWeldLength(1));
			plate.ColumnWeldSize = ToInch(ConnectingPlate.ColumnWeldGroup.GetThroat(1));
			plate.FlangeWeldSize = ToInch(ConnectingPlate.FlangeWeldGroup.GetThroat(1));
			// Electrode strengths are copied as read, without any unit conversion.
			plate.ColumnWeldStrength = ConnectingPlate.ColumnWeldGroup.GroupElectrodeStrength;
			plate.FlangeWeldStrength = ConnectingPlate.FlangeWeldGroup.GroupElectrodeStrength;

			TPoint2D startPoint = new TPoint2D();
			TPoint2D endPoint = new TPoint2D();
			TPolygon2D outline = new TPolygon2D();
			// A new boundary is created on each call. For plate types other than the two handled
			// below, it receives no segments.
			plate.PlateBoundary = new TSegments2D(true);

			EPlateType plateType = plate.PlateType;
			if (plateType == EPlateType.FM_ConnectingAngle)
			{
				// Corner points of the angle-type outline are built in inches on the right
				// half (positive x), from the bottom chamfer up to the top edge; the whole outline
				// is converted from model units.
				outline.AddPoint(ToInch(Finite(0.5 * ConnectingPlate.LongDepth - ConnectingPlate.Chamfer)), 0.0);
				outline.AddPoint(ToInch(Finite(0.5 * ConnectingPlate.LongDepth)), ToInch(ConnectingPlate.Chamfer));
				outline.AddPoint(ToInch(Finite(0.5 * ConnectingPlate.LongDepth)), ToInch(Finite(ConnectingPlate.Length - ConnectingPlate.Cope)));
				((TVector2D)startPoint).SetCoordinates(ToInch(Finite(0.5 * ConnectingPlate.ShortDepth + ConnectingPlate.Fillet)), ToInch(Finite(ConnectingPlate.Length - ConnectingPlate.Cope + ConnectingPlate.Fillet)));
				((TVector2D)endPoint).SetCoordinates(ToInch(Finite(0.5 * ConnectingPlate.ShortDepth + ConnectingPlate.Fillet)), ToInch(Finite(ConnectingPlate.Length - ConnectingPlate.Cope)));
				// Adds the arc between the two fillet points. startPoint and endPoint are later
				// reused as scratch points by the weld helpers, which overwrite them.
				outline.AddCircularPath(startPoint, endPoint, -System.Math.PI / 2, 10);
				outline.AddPoint(ToInch(Finite(0.5 * ConnectingPlate.ShortDepth)), ToInch(ConnectingPlate.Length));
				// Mirror the 14 points of the right half to close the outline on the left.
				for (int index = 14; index >= 1; index--)
					AddMirroredPoint(outline, index);
				// 28 is twice the 14 right-half points, so the boundary closes from the last
				// mirrored point back to point 1.
				BuildBoundary(plate, outline, 28);
			}
			else if (plateType == EPlateType.FM_GussetPlate)
			{
				outline.AddPoint(ToInch(Finite(0.5 * ConnectingPlate.LongDepth - ConnectingPlate.Chamfer)), 0.0);
				outline.AddPoint(ToInch(Finite(0.5 * ConnectingPlate.LongDepth)), ToInch(ConnectingPlate.Chamfer));
				outline.AddPoint(ToInch(Finite(0.5 * ConnectingPlate.LongDepth)), ToInch(Finite(ConnectingPlate.Length - ConnectingPlate.Cope)));
				outline.AddPoint(ToInch(Finite(0.5 * ConnectingPlate.ShortDepth)), ToInch(ConnectingPlate.Length));
				for (int index = 4; index >= 1; index--)
					AddMirroredPoint(outline, index);
				// Eight points: the four corners plus their four mirrors, closed back to the first
				// corner.
				BuildBoundary(plate, outline, 8);
			}

			plate.ConnectionMethod = (EConnectionMethod)(byte)ConnectingPlate.ConnectionMethod;
			// Fy and Fu are looked up at the plate thickness as already stored on the plate.
			TMaterial material = GetMaterial(((TDLL_Element)ConnectingPlate).MaterialID);
			((TSteelElement)plate).MaterialProperties.Fy = ToKsi(material.Getfy(Standards.AISC, ((TSteelElement)plate).get_Dimension(EDimensions.eThickness)));
			((TSteelElement)plate).MaterialProperties.Fu = ToKsi(material.Getfu(Standards.AISC, ((TSteelElement)plate).get_Dimension(EDimensions.eThickness)));

			switch (plate.Column.Orientation)
			{
				// Strong axis: one web weld centred on x = 0 between the column fillets, plus two
				// flange welds at x = ±half the clear depth, each rising from the chamfer by the
				// flange weld length.
				case EColumnOrientation.eSTStrongAxis:
				{
					double clearDepth = Finite(plate.Column.Section.Depth - 2.0 * plate.Column.Section.FlangeThickness);
					double webWeldLength = Finite(plate.Column.Section.Depth - 2.0 * (plate.Column.Section.Fillet + plate.Column.Section.FlangeThickness));
					// Example: depth 12, flange thickness 0.5, fillet 0.5, flange width 8 and web
					// 0.3 give clearDepth 11, webWeldLength 10 and flangeWeldLength 3.35.
					double flangeWeldLength = Finite(0.5 * (plate.Column.Section.FlangeWidth - plate.Column.Section.WebThickness) - plate.Column.Section.Fillet);
					AddColumnWeld(plate, startPoint, endPoint, Finite(-0.5 * webWeldLength), 0.0, Finite(0.5 * webWeldLength), 0.0, 30);
					double chamfer = ((TSteelElement)plate).get_Dimension(EDimensions.eChamfer);
					// Segments scale with length against 30 for the clear depth. Example: round(30
					// × 3.35 / 11) = round(9.14) = 9. Math.Round rounds halves to even, and a zero
					// clear depth makes Convert.ToInt64 throw OverflowException.
					int flangeSegments = (int)System.Convert.ToInt64(System.Math.Round(30.0 * flangeWeldLength / clearDepth));
					AddColumnWeld(plate, startPoint, endPoint, Finite(0.5 * clearDepth), chamfer, Finite(0.5 * clearDepth), Finite(chamfer + flangeWeldLength), flangeSegments);
					AddColumnWeld(plate, startPoint, endPoint, Finite(-0.5 * clearDepth), chamfer, Finite(-0.5 * clearDepth), Finite(chamfer + flangeWeldLength), flangeSegments);
					break;
				}
				// Weak axis: a single weld centred on x = 0, as long as the plate's long depth.
				// Any other orientation adds no column weld.
				case EColumnOrientation.eSTWeakAxis:
				{
					double weldLength = ((TSteelElement)plate).get_Dimension(EDimensions.eLongDepth);
					AddColumnWeld(plate, startPoint, endPoint, Finite(-0.5 * weldLength), 0.0, Finite(0.5 * weldLength), 0.0, 30);
					break;
				}
			}

			// Flange welds are added only for the flex-based connection method.
			if (plate.ConnectionMethod == EConnectionMethod.AISC_FlexBased)
			{
				EPlateType weldedPlateType = plate.PlateType;
				double plateLength = ((TSteelElement)plate).get_Dimension(EDimensions.eLength);
				// Angle-type plate: three welds trace a U along the top edge y = length. They go
				// down the left side by the flange weld length, across the short depth, and down
				// the right side.
				if (weldedPlateType == EPlateType.FM_ConnectingAngle)
				{
					double shortDepth = ((TSteelElement)plate).get_Dimension(EDimensions.eShortDepth);
					AddFlangeWeld(plate, startPoint, endPoint, Finite(-0.5 * shortDepth), plateLength, Finite(-0.5 * shortDepth), Finite(plateLength - plate.FlangeWeldLength));
					AddFlangeWeld(plate, startPoint, endPoint, Finite(-0.5 * shortDepth), plateLength, Finite(0.5 * shortDepth), plateLength);
					AddFlangeWeld(plate, startPoint, endPoint, Finite(0.5 * shortDepth), plateLength, Finite(0.5 * shortDepth), Finite(plateLength - plate.FlangeWeldLength));
				}
				else if (weldedPlateType == EPlateType.FM_GussetPlate)
				{
					// Gusset plate: two welds at x = ± half the beam flange width, starting one
					// return below the top and running down by the weld length. Example: length
					// 16, return 1 and weld length 6 run from y = 15 to y = 9.
					AddFlangeWeld(plate, startPoint, endPoint, Finite(-0.5 * plate.Beam.Section.FlangeWidth), Finite(plateLength - plate.FlangeWeldReturn), Finite(-0.5 * plate.Beam.Section.FlangeWidth), Finite(plateLength - plate.FlangeWeldReturn - plate.FlangeWeldLength));
					AddFlangeWeld(plate, startPoint, endPoint, Finite(0.5 * plate.Beam.Section.FlangeWidth), Finite(plateLength - plate.FlangeWeldReturn), Finite(0.5 * plate.Beam.Section.FlangeWidth), Finite(plateLength - plate.FlangeWeldReturn - plate.FlangeWeldLength));
				}
			}

			// Plate bolts are placed as for the tee web: every row, each bolt at its Coordinate,
			// offset by the row origin's x.
			int rowCount = ConnectingPlate.BoltGroup.GetNumberOfBoltRows();
			for (int row = 1; row <= rowCount; row++)
			{
				doublexyz origin = ConnectingPlate.BoltGroup.GetBoltRow(row).Origin;
				double rowOffset = origin.x;
				double boltDiameter = ConnectingPlate.BoltGroup.GetBoltRow(row).GetBolt(1).Get_BoltDiameter();
				double holeDiameter = ConnectingPlate.BoltGroup.GetBoltRow(row).GetBolt(1).Get_HoleDiameter();
				double headHeight = ToInch(ConnectingPlate.BoltGroup.GetBoltRow(row).GetBolt(1).Get_HeadHeight());
				double nutHeight = ToInch(ConnectingPlate.BoltGroup.GetBoltRow(row).GetBolt(1).Get_NutHeight());
				double shearStrength = ToKsi(ConnectingPlate.BoltGroup.GetBoltRow(row).GetBolt(1).Get_Fnv());
				double tensileStrength = ToKsi(ConnectingPlate.BoltGroup.GetBoltRow(row).GetBolt(1).Get_Fnt());
				int boltCount = ConnectingPlate.BoltGroup.GetBoltRow(row).GetNumberOfBolts();
				for (int bolt = 1; bolt <= boltCount; bolt++)
				{
					double position = ConnectingPlate.BoltGroup.GetBoltRow(row).GetBolt(bolt).Coordinate;
					plate.BoltGroup.AddBolt(ToInch(position), ToInch(rowOffset), shearStrength, tensileStrength, 0.34, ToInch(boltDiameter), ToInch(holeDiameter), headHeight, nutHeight, 0.0);
				}
			}
		}

		/// <summary>
		/// Builds a new connection on each call, discarding the previous one. Bars are indexed from
		/// 0, connected elements from 1. When several bars or elements fill the same slot, the last
		/// one wins. Returns true in every path shown.
		/// </summary>
		protected internal override bool ExtractData(TDLL_Connection ExcConnection)
		{
			FConnection = new TFlexibleMomentConnection();
			TFlexibleMomentConnection connection = (TFlexibleMomentConnection)FConnection;
			TDLL_Bar beam = null;
			TDLL_Bar column = null;
			TDLL_AngleCleat webAngle = null;
			TDLL_AngleCleat upperAngle = null;
			TDLL_AngleCleat lowerAngle = null;
			TDLL_ConnectingTee webTee = null;
			TDLL_ConnectingTee upperTee = null;
			TDLL_ConnectingTee lowerTee = null;
			TDLL_ConnectingPlate upperPlate = null;
			TDLL_ConnectingPlate lowerPlate = null;

			int barCount = ExcConnection.Get_NumberOfBars();
			for (int barIndex = 0; barIndex < barCount; barIndex++)
			{
				int barType = ExcConnection.Get_Bar(barIndex).Get_BarType();
				// Only the beam's connected elements are scanned; elements on the column bar are
				// not read.
				if (barType == BarTypeColumn)
				{
					column = ExcConnection.Get_Bar(barIndex);
				}
				else if (barType >= BarTypeFirstBeam && barType <= BarTypeLastBeam)
				{
					beam = ExcConnection.Get_Bar(barIndex);
					int elementCount = beam.GetNumberOfConnectedElements();
					for (int elementIndex = 1; elementIndex <= elementCount; elementIndex++)
					{
						TDLL_Element element = beam.GetConnectedElement(elementIndex);
						if (element is TDLL_AngleCleat)
						{
							switch (element.Get_Position())
							{
								case PositionWeb:
									webAngle = (TDLL_AngleCleat)element;
									break;
								case PositionUpperFlange:
									upperAngle = (TDLL_AngleCleat)element;
									break;
								case PositionLowerFlange:
									lowerAngle = (TDLL_AngleCleat)element;
									break;
							}
						}
						else if (element is TDLL_ConnectingTee)
						{
							switch (element.Get_Position())
							{
								case PositionWeb:
									webTee = (TDLL_ConnectingTee)element;
									break;
								case PositionUpperFlange:
									upperTee = (TDLL_ConnectingTee)element;
									break;
								case PositionLowerFlange:
									lowerTee = (TDLL_ConnectingTee)element;
									break;
							}
						}
						else if (element is TDLL_ConnectingPlate)
						{
							// Plates have no web case, so a plate at the web position is not
							// picked up.
							switch (element.Get_Position())
							{
								case PositionUpperFlange:
									upperPlate = (TDLL_ConnectingPlate)element;
									break;
								case PositionLowerFlange:
									lowerPlate = (TDLL_ConnectingPlate)element;
									break;
							}
						}
					}
				}
			}

			// Beam and column come first because the stub links below read FConnection.Column and
			// FConnection.CopedBeam.
			ExtractCopedBeam(beam);
			ExtractColumn(column);
			// When there is no web angle, the web tee slot is used.
			if (webAngle != null) {
				ExtractWebAngle(beam, column, webAngle);
			} else {
				ExtractWebTee(beam, column, webTee);
			}
			// These links must be set before ExtractPlate, which reads the column orientation and
			// the beam flange width from the plate.
			connection.UpperStub.Plate.Column = FConnection.Column;
			connection.LowerStub.Plate.Column = FConnection.Column;
			connection.UpperStub.Plate.Beam = FConnection.CopedBeam;
			connection.LowerStub.Plate.Beam = FConnection.CopedBeam;
			((TStubFace)connection.UpperStub.AdjacentFace).Column = FConnection.Column;
			((TStubFace)connection.LowerStub.AdjacentFace).Column = FConnection.Column;
			((TStubFace)connection.UpperStub.AdjacentFace).Beam = FConnection.CopedBeam;
			((TStubFace)connection.LowerStub.AdjacentFace).Beam = FConnection.CopedBeam;
			// Per flange, an angle takes precedence over a tee, and a tee over a plate. With none
			// of them, that stub is left as created.
			if (upperAngle != null) {
				ExtractAngle(connection.UpperStub, upperAngle);
			} else if (upperTee != null) {
				ExtractTee(connection.UpperStub, upperTee);
			} else if (upperPlate != null) {
				ExtractPlate(connection.UpperStub, upperPlate);
			}
			if (lowerAngle != null) {
				ExtractAngle(connection.LowerStub, lowerAngle);
			} else if (lowerTee != null) {
				ExtractTee(connection.LowerStub, lowerTee);
			} else if (lowerPlate != null) {
				ExtractPlate(connection.LowerStub, lowerPlate);
			}
			// Runs only after every part has been filled in.
			FConnection.SetUpGeometricEntities();
			return true;
		}

		/// <summary>
		/// Returns −1 when there are no bars, when ExtractData returns false, or when the beam has
		/// no combinations. Otherwise returns the largest usage ratio over all combinations.
		/// </summary>
		public override double Calculate(TDLL_Connection ExcConnection, int SubCodeIndex)
		{
			double maxUsageRatio = -1.0;
			if (ExcConnection.Get_NumberOfBars() > 0 && ExtractData(ExcConnection))
			{
				TDLL_Bar beam = null;
				TDLL_Bar column = null;
				// This scan stops as soon as both are found, so it keeps the first beam and first
				// column in bar order.
				for (int barIndex = 0; (beam == null || column == null) && barIndex < ExcConnection.Get_NumberOfBars(); barIndex++)
				{
					int barType = ExcConnection.Get_Bar(barIndex).Get_BarType();
					if (barType >= BarTypeFirstBeam && barType <= BarTypeLastBeam)
						beam = ExcConnection.Get_Bar(barIndex);
					else if (barType == BarTypeColumn)
						column = ExcConnection.Get_Bar(barIndex);
				}

				// Load combinations are numbered from 1.
				int combinationCount = beam.GetNumberOfCombinations();
				for (int combination = 1; combination <= combinationCount; combination++)
				{
					double axialForce = ToKip(beam.GetN(combination, false));
					double shearForce = ToKip(beam.GetV(combination, false));
					// Rotates the beam's N and V by Angle2 − π/2 into horizontal and vertical
					// components. Example: Angle2 = π/2 gives H = N and V = V. Angle2 = π gives H
					// = −V and V = N.
					double angle = Finite(beam.Get_Angle2() - System.Math.PI / 2);
					double horizontalForce = Finite(axialForce * MathTools.CalcCos(angle) - shearForce * MathTools.CalcSin(angle));
					double verticalForce = Finite(shearForce * MathTools.CalcCos(angle) + axialForce * MathTools.CalcSin(angle));
					// Beam moment is converted from kN·m to kip·in for the external force.
					double moment = ToKipInch(beam.GetM(combination, false));
					((TFlexibleMomentConnection)FConnection).SetExternalForce(horizontalForce, verticalForce, moment);
					FConnection.WebConnectingStub.SetForce(horizontalForce, verticalForce);
					// The web stub receives both force components but is marked as not carrying
					// normal force.
					FConnection.WebConnectingStub.TakesNormalForce = false;
					((TSteelElement)FConnection.Column).SetForce(ToKip(column.GetN(combination, true)), 0.0);
					if (SubCodeIndex == SubCodeLrfd) {
						FConnection.Calculate(DesignMethodLrfd);
					} else {
						FConnection.Calculate(DesignMethodAsd);
					}
					// Keeps the running maximum of the most critical check across combinations.
					maxUsageRatio = System.Math.Max(maxUsageRatio, FConnection.MostCriticalCheck.UsageRatio());
				}
			}
			return maxUsageRatio;
		}

		/// <summary>
		/// Passes the material and section lists to the base class, which GetMaterial and
		/// GetParametricSection use to look up IDs.
		/// </summary>
		public TExchange_FMC(System.Collections.ArrayList matList, System.Collections.ArrayList sectionList) : base(matList, sectionList)
		{
		}
	}
}
