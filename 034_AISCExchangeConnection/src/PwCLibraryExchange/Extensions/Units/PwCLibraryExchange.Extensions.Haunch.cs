/*
 * Computes the angle of a haunch flange from the haunch height, the haunch length and the parent
 * bar's Angle1. It uses the law of cosines for the diagonal and the law of sines for the angle
 * opposite the height. The triangle is solved four times: for the uncut haunch, for a cut at the
 * end of the height, for a cut at the end of the length, and for both cuts. One result is then
 * chosen by comparing the cut distances with the flange thickness projected by each candidate
 * angle. The haunch section is read through the exchange connection, and no state is kept.
 */
using System;
using AISC_Exchange_Connection;
using GalreTia;
using Galretia.PowerConnect;
using DelphiSystem = Borland.Delphi.Units.System;
using VclMath = Borland.Vcl.Units.Math;

namespace PwCLibraryExchange.Extensions.Units
{
	public sealed class Haunch
	{
		/// <summary>
		/// IsUpper mirrors the bar angle to π − Angle1, while the lower flange uses Angle1
		/// directly. The result is one of the four angles, in radians.
		/// </summary>
		public static double GetFlangeAngle(TExchangeConnection xCon, TDLL_Haunch Haunch, TDLL_Bar ParentBar, bool IsUpper)
		{
			double result = 0;
			TParametricSection parametricSection = xCon.GetParametricSection(Haunch.SectionID);
			double angle;
			if (IsUpper)
			{
				angle = Math.PI - ParentBar.Get_Angle1();
			}
			else
			{
				angle = ParentBar.Get_Angle1();
			}

			// Haunch without cuts
			double height = Haunch.Get_height();
			double length = Haunch.Get_length();
			// For example, with angle π/2, height 3 and length 4, the diagonal is 5 and
			// oppositeAngle is asin(3/5) ≈ 0.6435. Then π − π/2 − 0.6435 ≈ 0.9273, and π/2 −
			// 0.9273 ≈ 0.6435 rad.
			double diagonal = DelphiSystem.Sqrt(height * height + length * length - 2.0 * height * length * DelphiSystem.Cos(angle));
			double oppositeAngle = VclMath.ArcSin(DelphiSystem.Sin(angle) * height / diagonal);
			double angleWithoutCut = Math.PI - angle - oppositeAngle;
			angleWithoutCut = Math.PI / 2.0 - angleWithoutCut;

			// Cut at the end of the height
			height = Haunch.Get_height() + Haunch.Get_CutDistanceAtTheEndOfHeight() * VclMath.Tan(angle - Math.PI / 2.0) - Haunch.Get_ThicknessPlateOnCutAtTheEndOfHeight();
			length = Haunch.Get_length() - Haunch.Get_CutDistanceAtTheEndOfHeight() / DelphiSystem.Cos(angle - Math.PI / 2.0);
			diagonal = DelphiSystem.Sqrt(height * height + length * length - 2.0 * height * length * DelphiSystem.Cos(angle));
			oppositeAngle = VclMath.ArcSin(DelphiSystem.Sin(angle) * height / diagonal);
			double angleHeightCut = Math.PI - angle - oppositeAngle;
			angleHeightCut = Math.PI / 2.0 - angleHeightCut;

			// Cut at the end of the length
			height = Haunch.Get_height() - Haunch.Get_CutDistanceAtTheEndOfLength();
			length = Haunch.Get_length() - Haunch.Get_ThicknessPlateOnCutAtTheEndOfLength() / DelphiSystem.Cos(angle - Math.PI / 2.0);
			diagonal = DelphiSystem.Sqrt(height * height + length * length - 2.0 * height * length * DelphiSystem.Cos(angle));
			oppositeAngle = VclMath.ArcSin(DelphiSystem.Sin(angle) * height / diagonal);
			double angleLengthCut = Math.PI - angle - oppositeAngle;
			angleLengthCut = Math.PI / 2.0 - angleLengthCut;

			// Cuts at both ends
			height = Haunch.Get_height() + Haunch.Get_CutDistanceAtTheEndOfHeight() * VclMath.Tan(angle - Math.PI / 2.0) - Haunch.Get_ThicknessPlateOnCutAtTheEndOfHeight() - Haunch.Get_CutDistanceAtTheEndOfLength();
			length = Haunch.Get_length() - (Haunch.Get_CutDistanceAtTheEndOfHeight() + Haunch.Get_ThicknessPlateOnCutAtTheEndOfLength()) / DelphiSystem.Cos(angle - Math.PI / 2.0);
			diagonal = DelphiSystem.Sqrt(height * height + length * length - 2.0 * height * length * DelphiSystem.Cos(angle));
			oppositeAngle = VclMath.ArcSin(DelphiSystem.Sin(angle) * height / diagonal);
			double angleBothCuts = Math.PI - angle - oppositeAngle;
			angleBothCuts = Math.PI / 2.0 - angleBothCuts;

			bool heightCut = false;
			bool lengthCut = false;
			// The branches are tried in order, and the first one whose cut distance exceeds the
			// flange thickness projected by its angle wins. The both-cuts branch needs both tests
			// to pass and a positive angle. Absolute values keep a negative sine or cosine from
			// flipping the comparison.
			if (Haunch.Get_CutDistanceAtTheEndOfLength() > Math.Abs(parametricSection["tf"] / DelphiSystem.Cos(angleBothCuts)) && Haunch.Get_CutDistanceAtTheEndOfLength() > 0f && Haunch.Get_CutDistanceAtTheEndOfHeight() > Math.Abs(parametricSection["tf"] / DelphiSystem.Sin(angleBothCuts)) && Haunch.Get_CutDistanceAtTheEndOfHeight() > 0f && angleBothCuts > 0f)
			{
				heightCut = true;
				lengthCut = true;
			}
			else if (Haunch.Get_CutDistanceAtTheEndOfLength() > Math.Abs(parametricSection["tf"] / DelphiSystem.Cos(angleLengthCut)) && Haunch.Get_CutDistanceAtTheEndOfLength() > 0f)
			{
				lengthCut = true;
			}
			else if (Haunch.Get_CutDistanceAtTheEndOfHeight() > Math.Abs(parametricSection["tf"] / DelphiSystem.Sin(angleHeightCut)) && Haunch.Get_CutDistanceAtTheEndOfHeight() > 0f && angleHeightCut > 0f)
			{
				heightCut = true;
			}
			// Exactly one of these four assignments runs, because the flags cover every
			// combination. With no qualifying cut, the uncut angle is returned.
			if (heightCut && lengthCut)
			{
				result = angleBothCuts;
			}
			if (heightCut && !lengthCut)
			{
				result = angleHeightCut;
			}
			if (!heightCut && lengthCut)
			{
				result = angleLengthCut;
			}
			if (!heightCut && !lengthCut)
			{
				result = angleWithoutCut;
			}
			return result;
		}
	}
}
