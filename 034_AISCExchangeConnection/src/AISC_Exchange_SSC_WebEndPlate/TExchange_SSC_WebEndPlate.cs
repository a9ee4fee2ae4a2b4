/*
 * Turns a connection model into an AISC web end plate object and checks it for every load
 * combination. Calculate calls ExtractData, which finds the column, the beam and the beam's
 * flexible end plate. It converts their mm and N/mm² values to inches and ksi and fills in the
 * plate, the bolt pairs, the beam, the column and the welds. Calculate then turns each
 * combination's N and V into the plate's axes, passes them to that same object and keeps the
 * highest usage ratio. The WebEndPlate field is the state the two methods share, and ExtractData
 * must run before any force is set.
 */
using System;
using System.Collections;
using Galretia.PowerConnect;
using AISC_Exchange_Connection;

namespace AISC_Exchange_SSC_WebEndPlate
{
	public class TExchange_SSC_WebEndPlate : TExchangeConnection
	{
		public TExchange_SSC_WebEndPlate(ArrayList matList, ArrayList sectionList) : base(matList, sectionList)
		{
		}
		
		/// <summary>
		/// Created anew by each ExtractData call, then reused by Calculate for every load
		/// combination.
		/// </summary>
		internal AISC_SSC_WebEndPlate.TWebEndPlate_SSC WebEndPlate;
		
		/// <summary>
		/// Always returns true; when no flexible end plate is found, the result is a fresh object
		/// that has only had SetUpEdges called on it.
		/// </summary>
		protected internal override bool ExtractData(TDLL_Connection ExcConnection)
		{
			bool result;
			WebEndPlate = new AISC_SSC_WebEndPlate.TWebEndPlate_SSC();
			int i;
			TDLL_FlexibleEndPlate EndPlate = null;
			TDLL_Bar BarBeam = null;
			int j;
			TDLL_Element element;
			TDLL_Bar BarColumn = null;
			// search for beam, column and end-plate
			EndPlate = null;
			// Get_NumberOfBars minus one is the last index, so with zero bars the loop body never
			// runs.
			int stop = (int) (ExcConnection.Get_NumberOfBars() - 1);
			for (i = 0; i <= stop; i++) {
				// Bar type 3 or 5 marks the column; if several bars match, the last one is kept.
				if ((ExcConnection.Get_Bar(i).Get_BarType() == 3 || ExcConnection.Get_Bar(i).Get_BarType() == 5)) {
					BarColumn = ExcConnection.Get_Bar(i);
				}
				else if ((1 <= ExcConnection.Get_Bar(i).Get_BarType() && ExcConnection.Get_Bar(i).Get_BarType() < 3)) {
					BarBeam = ExcConnection.Get_Bar(i);
					for (j = 1; j <= BarBeam.GetNumberOfConnectedElements() && EndPlate == null; j++) {
						element = BarBeam.GetConnectedElement(j);
						if (element is TDLL_FlexibleEndPlate) {
							EndPlate = (TDLL_FlexibleEndPlate) element;
						}
					}
				}
			}
			// All of the model setup below depends on the end plate found above.
			if (EndPlate != null) {
				var material = GetMaterial(EndPlate.MaterialID);
				var beamSection = GetParametricSection(BarBeam.SectionID);
				var columnSection = GetParametricSection(BarColumn.SectionID);
				// set end plate
				var plate = WebEndPlate;
				// Width, height and thickness are converted from mm to inches, and the global
				// Units setting is passed along with each value.
				plate.set_Dimension(Enumerators.EDimensions.eb, PCDecl.Basic.UnitConversion.MMToInch(PCDecl.Basic.UnitConversion.Units, EndPlate.Get_Width()));
				plate.set_Dimension(Enumerators.EDimensions.eH, PCDecl.Basic.UnitConversion.MMToInch(PCDecl.Basic.UnitConversion.Units, EndPlate.Get_Height()));
				plate.set_Dimension(Enumerators.EDimensions.etp, PCDecl.Basic.UnitConversion.MMToInch(PCDecl.Basic.UnitConversion.Units, EndPlate.Get_Thickness()));
				// Yield and ultimate strength are looked up for the plate thickness under the AISC
				// standard, then converted from N/mm² to ksi.
				plate.MaterialProperties.Fy = PCDecl.Basic.UnitConversion.NPermm2ToKsi(PCDecl.Basic.UnitConversion.Units, System.Convert.ToDouble(material.Getfy(GalreTia.UBSM.General.Standards.AISC, EndPlate.Get_Thickness())));
				plate.MaterialProperties.Fu = PCDecl.Basic.UnitConversion.NPermm2ToKsi(PCDecl.Basic.UnitConversion.Units, System.Convert.ToDouble(material.Getfu(GalreTia.UBSM.General.Standards.AISC, EndPlate.Get_Thickness())));
				// Each bolt row adds two bolts placed at +x and -x, where x is half the row's
				// horizontal distance. For example, a distance of 100 gives x = 50 and x = -50.
				// The first row's y is the plate height minus its distance, and each later row
				// subtracts its own distance from the previous y. With a height of 300 and
				// distances of 40 and 70, y is 260 and then 190.
				int rows = EndPlate.Get_BoltGroup().GetNumberOfBoltRows();
				double y = 0;
				for (i = 1; i <= rows; i++) {
					double x = 0.5 * EndPlate.Get_BoltGroup().GetBoltRow(i).GetHorizontalDistance(1);
					// Each IsInfinity check in this method throws OverflowException rather than
					// pass an infinite value into the model.
					if (double.IsInfinity(x)) {
						throw new System.OverflowException();
					}
					if (i == 1) {
						double x2 = EndPlate.Get_Height() - EndPlate.Get_BoltGroup().GetBoltRow(i).Get_Distance();
						if (double.IsInfinity(x2)) {
							throw new System.OverflowException();
						} else {
							y = x2;
						}
					}
					else {
						double x2 = y - EndPlate.Get_BoltGroup().GetBoltRow(i).Get_Distance();
						if (double.IsInfinity(x2)) {
							throw new System.OverflowException();
						} else {
							y = x2;
						}
					}
					// Both bolts of the pair take their diameters and strengths from the row's
					// first bolt.
					var BoltDiameter = EndPlate.Get_BoltGroup().GetBoltRow(i).GetBolt(1).Get_BoltDiameter();
					var HoleDiameter = EndPlate.Get_BoltGroup().GetBoltRow(i).GetBolt(1).Get_HoleDiameter();
					var Fnv = PCDecl.Basic.UnitConversion.NPermm2ToKsi(PCDecl.Basic.UnitConversion.Units, EndPlate.Get_BoltGroup().GetBoltRow(i).GetBolt(1).Get_Fnv());
					var Fnt = PCDecl.Basic.UnitConversion.NPermm2ToKsi(PCDecl.Basic.UnitConversion.Units, EndPlate.Get_BoltGroup().GetBoltRow(i).GetBolt(1).Get_Fnt());
					WebEndPlate.BoltGroup.AddBolt(PCDecl.Basic.UnitConversion.MMToInch(PCDecl.Basic.UnitConversion.Units, x), PCDecl.Basic.UnitConversion.MMToInch(PCDecl.Basic.UnitConversion.Units, y), Fnv, Fnt, 0.34, PCDecl.Basic.UnitConversion.MMToInch(PCDecl.Basic.UnitConversion.Units, BoltDiameter), PCDecl.Basic.UnitConversion.MMToInch(PCDecl.Basic.UnitConversion.Units, HoleDiameter), 0, 0, 0);
					double x3 = -x;
					if (double.IsInfinity(x3)) {
						throw new System.OverflowException();
					} else {
						x = x3;
					}
					// The mirrored bolt of the pair, with the same arguments as the first except
					// that x has the opposite sign.
					WebEndPlate.BoltGroup.AddBolt(PCDecl.Basic.UnitConversion.MMToInch(PCDecl.Basic.UnitConversion.Units, x), PCDecl.Basic.UnitConversion.MMToInch(PCDecl.Basic.UnitConversion.Units, y), Fnv, Fnt, 0.34, PCDecl.Basic.UnitConversion.MMToInch(PCDecl.Basic.UnitConversion.Units, BoltDiameter), PCDecl.Basic.UnitConversion.MMToInch(PCDecl.Basic.UnitConversion.Units, HoleDiameter), 0, 0, 0);
				}
				// set beam
				material = GetMaterial(BarBeam.MaterialID);
				// The material variable is reused and now holds the beam material. Web and flange
				// strengths are looked up using the section's tw and tf as the thickness.
				WebEndPlate.Beam.Section.WebProperties.Fy = PCDecl.Basic.UnitConversion.NPermm2ToKsi(PCDecl.Basic.UnitConversion.Units, System.Convert.ToDouble(material.Getfy(GalreTia.UBSM.General.Standards.AISC, beamSection["tw"])));
				WebEndPlate.Beam.Section.WebProperties.Fu = PCDecl.Basic.UnitConversion.NPermm2ToKsi(PCDecl.Basic.UnitConversion.Units, System.Convert.ToDouble(material.Getfu(GalreTia.UBSM.General.Standards.AISC, beamSection["tw"])));
				WebEndPlate.Beam.Section.FlangeProperties.Fy = PCDecl.Basic.UnitConversion.NPermm2ToKsi(PCDecl.Basic.UnitConversion.Units, System.Convert.ToDouble(material.Getfy(GalreTia.UBSM.General.Standards.AISC, beamSection["tf"])));
				WebEndPlate.Beam.Section.FlangeProperties.Fu = PCDecl.Basic.UnitConversion.NPermm2ToKsi(PCDecl.Basic.UnitConversion.Units, System.Convert.ToDouble(material.Getfu(GalreTia.UBSM.General.Standards.AISC, beamSection["tf"])));
				// The upper and lower cope flags are passed through unchanged, and the cope
				// lengths and heights are converted to inches.
				WebEndPlate.Beam.Section.SetCopedFlanges(BarBeam.Get_WithUpperCope(), PCDecl.Basic.UnitConversion.MMToInch(PCDecl.Basic.UnitConversion.Units, BarBeam.Get_LengthUpperCope()), PCDecl.Basic.UnitConversion.MMToInch(PCDecl.Basic.UnitConversion.Units, BarBeam.Get_HeightUpperCope()), BarBeam.Get_WithLowerCope(), PCDecl.Basic.UnitConversion.MMToInch(PCDecl.Basic.UnitConversion.Units, BarBeam.Get_LengthLowerCope()), PCDecl.Basic.UnitConversion.MMToInch(PCDecl.Basic.UnitConversion.Units, BarBeam.Get_HeightLowerCope()));
				WebEndPlate.Beam.Section.SetGeometry(PCDecl.Basic.UnitConversion.MMToInch(PCDecl.Basic.UnitConversion.Units, beamSection["B"]), PCDecl.Basic.UnitConversion.MMToInch(PCDecl.Basic.UnitConversion.Units, beamSection["H"]), PCDecl.Basic.UnitConversion.MMToInch(PCDecl.Basic.UnitConversion.Units, beamSection["tw"]), PCDecl.Basic.UnitConversion.MMToInch(PCDecl.Basic.UnitConversion.Units, beamSection["tf"]), PCDecl.Basic.UnitConversion.MMToInch(PCDecl.Basic.UnitConversion.Units, beamSection["r"]));
				// The beam is placed by its lower left corner, at the gap horizontally and at
				// minus the plate's lower distance vertically.
				WebEndPlate.Beam.SetLowerLeftCorner(PCDecl.Basic.UnitConversion.MMToInch(PCDecl.Basic.UnitConversion.Units, BarBeam.Get_Gap()), PCDecl.Basic.UnitConversion.MMToInch(PCDecl.Basic.UnitConversion.Units, -EndPlate.Get_LowerDistance()));
				// The option is only set when the flag is true; otherwise the new object keeps its
				// own starting value.
				if (ExcConnection.UseAxialShearInteraction) {
					WebEndPlate.Beam.CalculationOptions = Enumerators.TCalculationOptions.eConsiderAxialShearInteraction;
				}
				// set column
				WebEndPlate.Column.Section.SetGeometry(PCDecl.Basic.UnitConversion.MMToInch(PCDecl.Basic.UnitConversion.Units, columnSection["B"]), PCDecl.Basic.UnitConversion.MMToInch(PCDecl.Basic.UnitConversion.Units, columnSection["H"]), PCDecl.Basic.UnitConversion.MMToInch(PCDecl.Basic.UnitConversion.Units, columnSection["tw"]), PCDecl.Basic.UnitConversion.MMToInch(PCDecl.Basic.UnitConversion.Units, columnSection["tf"]), PCDecl.Basic.UnitConversion.MMToInch(PCDecl.Basic.UnitConversion.Units, columnSection["r"]));
				material = GetMaterial(BarColumn.MaterialID);
				WebEndPlate.Column.Section.WebProperties.Fy = PCDecl.Basic.UnitConversion.NPermm2ToKsi(PCDecl.Basic.UnitConversion.Units, System.Convert.ToDouble(material.Getfy(GalreTia.UBSM.General.Standards.AISC, columnSection["tw"])));
				WebEndPlate.Column.Section.WebProperties.Fu = PCDecl.Basic.UnitConversion.NPermm2ToKsi(PCDecl.Basic.UnitConversion.Units, System.Convert.ToDouble(material.Getfu(GalreTia.UBSM.General.Standards.AISC, columnSection["tw"])));
				WebEndPlate.Column.Section.FlangeProperties.Fy = PCDecl.Basic.UnitConversion.NPermm2ToKsi(PCDecl.Basic.UnitConversion.Units, System.Convert.ToDouble(material.Getfy(GalreTia.UBSM.General.Standards.AISC, columnSection["tf"])));
				WebEndPlate.Column.Section.FlangeProperties.Fu = PCDecl.Basic.UnitConversion.NPermm2ToKsi(PCDecl.Basic.UnitConversion.Units, System.Convert.ToDouble(material.Getfu(GalreTia.UBSM.General.Standards.AISC, columnSection["tf"])));
				if (BarColumn.Get_BarType() == 5) // top column
				{
					WebEndPlate.Column.Orientation = Enumerators.EColumnOrientation.eColumnBeamAtEnd;
					// For a column of type 5, the upper left corner lies at minus the upper bar
					// length horizontally, and at the plate height plus the upper distance
					// vertically.
					var x1 = -BarColumn.Get_UpperBarLength();
					if (double.IsInfinity(x1))
					{
						throw new System.OverflowException();
					}
					else
					{
						var x2 = EndPlate.Get_Height() + EndPlate.Get_UpperDistance();
						if (double.IsInfinity(x2))
						{
							throw new System.OverflowException();
						}
						else
						{
							WebEndPlate.Column.SetUpperLeftCorner(PCDecl.Basic.UnitConversion.MMToInch(PCDecl.Basic.UnitConversion.Units, x1), PCDecl.Basic.UnitConversion.MMToInch(PCDecl.Basic.UnitConversion.Units, x2));
						}

					}
				}
				else {
					if (BarColumn.Get_WeakAxis()) {
						WebEndPlate.Column.Orientation = Enumerators.EColumnOrientation.eColumnStandard;
						// The column depth H is centred on the plate width. For example, a width
						// of 200 and H = 300 give x1 = -50.
						var x1 = EndPlate.Get_Width() / 2d - columnSection["H"] / 2d;

						if (double.IsInfinity(x1)) {
							throw new System.OverflowException();
						} else {
							var x21 = beamSection["H"] / 2d;
							if (double.IsInfinity(x21))
							{ 
								throw new System.OverflowException();
							}
							else
							{
								// Max(L, H/2) - H/2 is never negative, so the corner is never
								// lower than the plate height plus the upper distance. For
								// example, L = 100 and beam H = 400 give max 200 - 200 = 0.
								var x2 = System.Math.Max(BarColumn.Get_UpperBarLength(), x21) - beamSection["H"] / 2d + EndPlate.Get_Height() + EndPlate.Get_UpperDistance();
								if (double.IsInfinity(x2))
								{
									throw new System.OverflowException();
								}
								else
								{
									WebEndPlate.Column.SetUpperLeftCorner(PCDecl.Basic.UnitConversion.MMToInch(PCDecl.Basic.UnitConversion.Units, x1), PCDecl.Basic.UnitConversion.MMToInch(PCDecl.Basic.UnitConversion.Units, x2));
								}
							}

						}
					}
					else {
						// In the rotated case, UpperLength is set with the same max term and the
						// upper distance. The column width B, rather than its depth, is then
						// centred on the plate width.
						WebEndPlate.Column.Orientation = Enumerators.EColumnOrientation.eColumnRotated;
						var x1 = beamSection["H"] / 2d;
						if (double.IsInfinity(x1))
						{
							throw new System.OverflowException();
						}
						else
						{
							WebEndPlate.Column.UpperLength = PCDecl.Basic.UnitConversion.MMToInch(PCDecl.Basic.UnitConversion.Units, System.Math.Max(BarColumn.Get_UpperBarLength(), x1) - beamSection["H"] / 2d + EndPlate.Get_UpperDistance());
							var x2 = EndPlate.Get_Width() / 2d - columnSection["B"] / 2d;
							if (double.IsInfinity(x2))
							{
								throw new System.OverflowException();
							}
							else
							{ 
								var x3 = beamSection["H"] / 2d;
								if (double.IsInfinity(x3))
								{
									throw new System.OverflowException();
								}
								else
								{
									var x4 = System.Math.Max(BarColumn.Get_UpperBarLength(), x3) - beamSection["H"] / 2d + EndPlate.Get_Height() + EndPlate.Get_UpperDistance();
									if (double.IsInfinity(x4))
									{
										throw new System.OverflowException();
									}
									else
									{
										WebEndPlate.Column.SetUpperLeftCorner(PCDecl.Basic.UnitConversion.MMToInch(PCDecl.Basic.UnitConversion.Units, x2), PCDecl.Basic.UnitConversion.MMToInch(PCDecl.Basic.UnitConversion.Units, x4));
									}
								}

							}

						}
					}
				}
				// set welds
				WebEndPlate.SetWeldData(PCDecl.Basic.UnitConversion.MMToInch(PCDecl.Basic.UnitConversion.Units, BarBeam.GetWelds().GetDistanceBegin(4)), PCDecl.Basic.UnitConversion.MMToInch(PCDecl.Basic.UnitConversion.Units, BarBeam.GetWelds().GetDistanceEnd(4)), BarBeam.GetWelds().GetElectrodeStrength(4), PCDecl.Basic.UnitConversion.MMToInch(PCDecl.Basic.UnitConversion.Units, BarBeam.GetWelds().GetThroat(4)));
			}
			// Called whether or not an end plate was found, after all of the data has been set.
			WebEndPlate.SetUpEdges();
			result = true;
			return result;
		}
		
		/// <summary>
		/// Returns -1 when there are no bars or the beam has no combinations; otherwise it returns
		/// the largest usage ratio seen, and never less than -1.
		/// </summary>
		public override double Calculate(TDLL_Connection ExcConnection, int SubCodeIndex)
		{
			double result;
			int i;
			double Alpha;
			double va;
			double ha;
			TDLL_Bar BarBeam;
			double vb;
			double vc;
			int j;
			int stop;
			
			result = -1;
			if (ExcConnection.Get_NumberOfBars() > 0 && ExtractData(ExcConnection)) {
				BarBeam = null;
				// Picks the first type 1 or 2 bar, whereas ExtractData keeps the last one; the two
				// are the same bar when only one beam exists.
				for (i = 0; BarBeam == null && i < ExcConnection.Get_NumberOfBars(); i++) {
					if ((1 <= ExcConnection.Get_Bar(i).Get_BarType() && ExcConnection.Get_Bar(i).Get_BarType() < 3)) {
						BarBeam = ExcConnection.Get_Bar(i);
					}
				}
				stop = BarBeam.GetNumberOfCombinations();
				for (j = 1; j <= stop; j++) {
					// The axial and shear forces for combination j are read with false as the
					// second argument, then converted from kN to kip.
					va = PCDecl.Basic.UnitConversion.KNToKip(PCDecl.Basic.UnitConversion.Units, BarBeam.GetN(j, false));
					vb = PCDecl.Basic.UnitConversion.KNToKip(PCDecl.Basic.UnitConversion.Units, BarBeam.GetV(j, false));
					// Alpha is Angle2 minus 90°, and (ha, vc) is (va, vb) rotated by Alpha. At
					// Angle2 = 90°, ha = N and vc = V; at Angle2 = 180°, ha = -V and vc = N.
					Alpha = BarBeam.Get_Angle2() - System.Math.PI / 2;
					ha = va * Galretia.Units.MathTools.CalcCos(Alpha) - vb * Galretia.Units.MathTools.CalcSin(Alpha);
					if (double.IsInfinity(ha)) {
						throw new System.OverflowException();
					}
					vc = vb * Galretia.Units.MathTools.CalcCos(Alpha) + va * Galretia.Units.MathTools.CalcSin(Alpha);
					if (double.IsInfinity(vc)) {
						throw new System.OverflowException();
					}
					// calculate connection
					WebEndPlate.SetForce(ha, vc);
					WebEndPlate.Calculate((short) (SubCodeIndex));
					// result keeps the largest ratio over all combinations, since only the force
					// changes between runs.
					result = Math.Max(result, WebEndPlate.MostCriticalCheck.UsageRatio());
				}
			}
			return result;
		}
		
	}
}
