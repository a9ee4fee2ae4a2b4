/*
 * Builds each seismic spectrum frame on a new spectrum object and checks that typed text and
 * picked combo items reach the spectrum's fields, while bad text turns the edit red. Two tests
 * open map dialogs from the EC8 frame through User scopes. The user-defined frame's tests use its
 * input check event and its clipboard import. Type gives the frame a focused edit, and Pick raises
 * OnChange for items set in code.
 */
using System;
using System.Linq;
using Borland.Vcl;
using Diamonds;
using Xunit;

namespace Tests.DlgFireCurve
{
	/// <summary>Each seismic frame writes what is typed into its spectrum and marks bad input red.</summary>
	[Collection("027 dialogs")]
	public class SeismicFrameTests
	{
		/// <summary>Types Text into Edit as a user does: the edit has the focus.</summary>
		static void Type(TEdit Edit, string Text) { Edit.SetFocus(); Edit.Text = Text; }
		/// <summary>
		/// Sets the item in code, then raises OnChange, which setting the item in code does not do.
		/// </summary>
		static void Pick(TComboBox Combo, int Index) { Combo.ItemIndex = Index; Combo.OnChange(Combo); }

		[Fact]
		public void AsceFrame()
		{
			var s = new TSRSpectrum_ASCE { Ss = 1, S1 = 0.6, Tl = 8 };
			var f = new Frm_SeismicASCE.TSeismicASCEFrame(null, s);
			int changed = 0;
			// Counts each time the frame reports a change.
			f.OnDataChanged = () => changed++;
			Type(f.eSs, "1.5");
			Type(f.eRhov, "1.3");
			// Moving the focus from eSs to eRhov formats eSs to three decimals; eRhov still has
			// the focus and keeps the text as typed.
			Assert.Equal(("1.3", "1.500"), (f.eRhov.Text, f.eSs.Text));
			Pick(f.cbSiteClass, (int)ESiteClass.D);
			Assert.Equal((1.5, 1.3, ESiteClass.D), (s.Ss, s.Rhov, s.SiteClass));
			Type(f.eSs, "-2");
			// After four inputs, the last of them refused, the change count is 3.
			Assert.Equal((TColor.clRed, 3), (f.eSs.Color, changed));
		}

		[Fact]
		public void CirsocFrame()
		{
			var s = new TSRSpectrum_CIRSOC();
			var f = new Frm_SeismicCIRSOC.TSeismicCIRSOCFrame(null, s);
			Pick(f.cbSeismicZone, 3);
			Type(f.eGlobalDuctility, "4");
			Assert.Equal((ECIRSOC_SeismicZone.Zone3, 4.0), (s.SeismicZone, s.GlobalDuctility));
			Type(f.eGlobalDuctility, "x");
			// Unreadable text turns the edit red and sets GlobalDuctility to 1, not back to the 4
			// typed before.
			Assert.Equal((TColor.clRed, 1.0), (f.eGlobalDuctility.Color, s.GlobalDuctility));
		}

		[Fact]
		public void CsFrame()
		{
			var s = new TSRSpectrum_CS();
			var f = new Frm_SeismicCS.TSeismicCSFrame(null, s);
			Type(f.eAa, "0.25");
			Pick(f.cbUseGroup, (int)ECS_UseGroup.III);
			Assert.Equal((0.25, ECS_UseGroup.III), (s.Aa, s.UseGroup));
			Type(f.eAa, "0");
			// Zero is bad input for Aa.
			Assert.Equal(TColor.clRed, f.eAa.Color);
		}

		[Fact]
		public void Ec8Frame()
		{
			var s = new TSRSpectrum_EC8();
			var f = new Frm_SeismicEC8.TSeismicEC8Frame(null, s);
			Type(f.eGroundAcceleration, "2.5");
			Pick(f.cbGroundType, (int)EEC8GroundType.C);
			Assert.Equal((2.5, EEC8GroundType.C), (s.GroundAccelerationRef, s.GroundType));
			Type(f.eGroundAcceleration, "abc");
			Assert.Equal(TColor.clRed, f.eGroundAcceleration.Color);
		}

		[Fact]
		public void Ec8MapsGiveAZoneAndAGroundAcceleration()
		{
			var s = new TSRSpectrum_EC8 { NADEN = 4 };
			var f = new Frm_SeismicEC8.TSeismicEC8Frame(null, s);
			using (new User<Dlg_ZonesRO.TZonesROForm>(m => m.Panel4.Click()))
				f.sbMapZones.Click();
			// Panel4 on the zone map gives combo item 1 and FR_Zone 2.
			Assert.Equal((1, 2), (f.cbZoneRO.ItemIndex, s.FR_Zone));
			// The value panels of the map show their accelerations (in g); the user clicks one.
			using (new User<Dlg_agrRO.TAgrROForm>(m => { m.Panel3.Caption = "0.2"; m.Panel3.Click(); }))
				f.sbMapagr.Click();
			// The 0.2 g on the panel is stored as 0.2 * 9.8 = 1.96, checked to nine decimals.
			Assert.Equal(1.96, s.GroundAccelerationRef, 9);
			using (new User<Dlg_agrRO.TAgrROForm>(m => m.bCancel.Click()))
				f.sbMapagr.Click();
			// Cancelling the map keeps the 1.96.
			Assert.Equal(1.96, s.GroundAccelerationRef, 9);
		}

		[Fact]
		public void Nch433Frame()
		{
			var s = new TSRSpectrum_NCH433();
			var f = new Frm_SeismicNCH433.TSeismicNCh433Frame(null, s);
			Type(f.eR0, "8");
			Pick(f.cbGroundType, (int)ENCH433_GroundType.III);
			Assert.Equal((8.0, ENCH433_GroundType.III), (s.R0, s.GroundType));
			Type(f.eR0, "-1");
			Assert.Equal(TColor.clRed, f.eR0.Color);
		}

		/// <summary>The frame shows the stored R0, and a combo change keeps it.</summary>
		[Fact]
		public void Nch433FrameKeepsTheStoredR0()
		{
			var s = new TSRSpectrum_NCH433 { R0 = 5 };
			var f = new Frm_SeismicNCH433.TSeismicNCh433Frame(null, s);
			Pick(f.cbGroundType, (int)ENCH433_GroundType.II);
			// The stored 5 is shown as 5.000 and survives the combo change.
			Assert.Equal(("5.000", 5.0), (f.eR0.Text, s.R0));
		}

		[Fact]
		public void Ncse02Frame()
		{
			var s = new TSRSpectrum_NCSE02();
			var f = new Frm_SeismicNCSE02.TSeismicNCSE02Frame(null, s);
			Type(f.eab, "0.98");
			Pick(f.cbTerrainType, (int)NCSE02TerrainType.tIII);
			// Typed 0.98 is stored as 0.98 / 9.8 = 0.1, and rounding to nine decimals removes the
			// floating-point remainder. Terrain tIII sets C to 1.6.
			Assert.Equal((0.1, 1.6), (Math.Round(s.ab, 9), s.C));
			Type(f.eab, "?");
			Assert.Equal(TColor.clRed, f.eab.Color);
		}

		[Fact]
		public void Npr9998Frame()
		{
			var s = new TSRSpectrum_NPR9998();
			var f = new Frm_SeismicNPR9998.TSeismicNPR9998Frame(null, s);
			Type(f.eGroundAcceleration, "1.2");
			Assert.Equal(1.2, s.GroundAccelerationRef);
			Type(f.eGroundAcceleration, "-");
			Assert.Equal(TColor.clRed, f.eGroundAcceleration.Color);
		}

		[Fact]
		public void Npr9998_2018Frame()
		{
			var s = new TSRSpectrum_NPR9998_2018();
			var f = new Frm_SeismicNPR9998_2018.TSeismicNPR9998_2018Frame(null, s);
			Type(f.eGroundAcceleration, "1.7");
			// This frame writes the typed value into agS.
			Assert.Equal(1.7, s.agS);
			Type(f.eGroundAcceleration, "0");
			Assert.Equal(TColor.clRed, f.eGroundAcceleration.Color);
		}

		[Fact]
		public void Si413Frame()
		{
			var s = new TSRSpectrum_SI413();
			var f = new Frm_SeismicSI413.TSeismicSI413Frame(null, s);
			Type(f.eZ, "0.3");
			Pick(f.cbSoilType, (int)SI413SoilType.C);
			Assert.Equal((0.3, SI413SoilType.C), (s.Z, s.SoilType));
			Type(f.eZ, "z");
			Assert.Equal(TColor.clRed, f.eZ.Color);
		}

		[Fact]
		public void UserDefinedSpectrumFrame()
		{
			var s = new TSRSpectrum_UserDefined();
			var f = new Frm_CustomSpectrum.TCustomSpectrumFrame(null, s);
			bool? valid = null;
			f.OnInputCheck = v => valid = v;
			// The text is set without giving the edit focus; the frame still stores it and reports
			// valid through OnInputCheck.
			f.eAcceleration.Text = "3.2";
			Assert.Equal((3.2, true), (s.Acceleration_Ref, valid));
			f.ePeriod.Text = "no";
			// Bad period text turns the edit red and reports false.
			Assert.Equal((TColor.clRed, false), (f.ePeriod.Color, valid));
		}

		/// <summary>Points pasted as a spreadsheet copies them (ending in a line break): y is scaled to at most 1, no point is added.</summary>
		[Fact]
		public void UserDefinedSpectrumImportsPastedPoints()
		{
			var s = new TSRSpectrum_UserDefined();
			var f = new Frm_CustomSpectrum.TCustomSpectrumFrame(null, s);
			// Three rows of tab-separated x and y, ending with a line break.
			Borland.Vcl.Units.Clipbrd.Clipboard().AsText = "0\t1\n0.5\t3\n1\t2\n";
			f.CustomFunctionFrame.tbImportDataClick(null);
			var t = s.Spectrum;
			// Each y is divided by the largest, 3, so 1 becomes 1/3, 3 becomes 1 and 2 becomes
			// 2/3. The trailing line break adds no fourth point.
			Assert.Equal(new[] { (0.0, 1 / 3.0), (0.5, 1.0), (1.0, 2 / 3.0) },
				Enumerable.Range(0, t.DataCount).Select(i => (t.get_tParameter(i), t.get_aParameter(i))));
		}
	}
}
