using System;
using System.IO;
using System.Linq;
using Diamonds;
using Dlg_FireCurve;
using FenbeBex;
using Frm_FireCoatings;
using Frm_SectionCoating;
using Galretia;
using Tests.GatewayDelphi;
using Xunit;
using DelphiModel = GalreTia.Gateway.Client.Delphi.Model;

namespace Tests.DlgFireCurve
{
	/// <summary>A bar of the main program's model, as it hands its selected bars to the fire dialog.</summary>
	sealed class Bar : IModelBar, IModelElement
	{
		public TFireInfo FireInfo { get; set; } = new TFireInfo();
		public int ElementNumber { get; set; }
		public Guid SectionID => Guid.Empty;
		public double Length => 5;
		public TSection GetSection() => null;
		public object GetMaterial() => null;
		public IModelBar Clone() => new Bar { FireInfo = FireInfo.Clone(), ElementNumber = ElementNumber };
	}

	[Collection("027 dialogs")]
	public class FireCurveDialogTests
	{
		/// <summary>OK copies the chosen curve and exposure time into the bars' fire infos and drops their paint results.</summary>
		[Fact]
		public void FireCurveDialogGivesTheBarsTheChosenCurveAndTime()
		{
			var store = new TFireStore();
			store.AddFireCurve(new TFireCurve { CurveType = EFireCurveType.fctISO834 });
			store.AddFireCurve(new TFireCurve { CurveType = EFireCurveType.fctHydrocarbon });
			int iso = store.get_FireCurve(0).ID, hydrocarbon = store.get_FireCurve(1).ID;
			IModelBar[] bars = { new Bar { ElementNumber = 1 }, new Bar { ElementNumber = 2 } };
			foreach (Bar b in bars) { b.FireInfo.FireCurveID = iso; b.FireInfo.ExposureTime = 30; b.FireInfo.ParentBarNumber = b.ElementNumber; }
			store.FireResults.PaintResults.Add((1, Guid.Empty));
			store.FireResults.PaintResults.Add((3, Guid.Empty));
			using (new User<TFireCurveForm>(f =>
			{
				Assert.Equal(("Hydrocarbon curve", 3), (f.cbFireCurve.Items[1], f.cbFireCurve.Items.Count));
				Assert.Equal(0, f.cbFireCurve.ItemIndex);
				f.cbFireCurve.ItemIndex = 1;
				f.cbFireCurveChange(f.cbFireCurve);
				f.eFireResistance.Text = "90";
				f.eFireResistanceChange(f.eFireResistance);
				f.btnOk.Click();
			}))
				Assert.True(Dlg_FireCurve.Units.Dlg_FireCurve.ShowFireCurveDialog(ref store, ref bars, new TSectionSetsDatabase(), 0, "", 0));
			foreach (var b in bars) Assert.Equal((hydrocarbon, 90.0), (b.FireInfo.FireCurveID, b.FireInfo.ExposureTime));
			// Bar 1's paint result went with its curve; bar 3 was not selected.
			Assert.Equal(new[] { (3, Guid.Empty) }, store.FireResults.PaintResults);
		}

		/// <summary>With the blank entry chosen, Remove and Edit do nothing.</summary>
		[Fact]
		public void RemoveAndEditWithTheBlankEntryDoNothing()
		{
			var store = new TFireStore();
			store.AddFireCurve(new TCustomFireCurve());
			IModelBar[] bars = { new Bar() };
			var f = new TFireCurveForm(store, bars, new TSectionSetsDatabase(), 0, "", 0);
			f.cbFireCurve.ItemIndex = 1;
			f.sbRemoveFunctionClick(f);
			f.sbEditFunctionClick(f);
			Assert.Equal(1, f.FireStore.NumberOfCurves);
			f.Free();
		}
	}

	/// <summary>The coating frames use the library's material filters: they run one at a time with the other library users.</summary>
	[Collection("Gateway")]
	public class FireCoatingFrameTests
	{
		/// <summary>One section frame per kind of section that has coatings; a coating chosen there reaches that kind's fire infos only.</summary>
		[Fact]
		public void CoatingFramesSetTheCoatingOfTheirKindOfSection()
		{
			// The main program's translation file (the frames' texts 32..36), beside the program.
			var texts = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TaalStr.Txt");
			if (!File.Exists(texts)) File.WriteAllLines(texts, Enumerable.Range(0, 40).Select(i => "Strings|s" + i + "\tText " + i));
			TLib.Start(TLib.MetaTLib.Instance, new DelphiModel(new Host(), GalreTia.Gateway.Client.HostType.TypeDll, "coatings"),
				new TLibOpSettings { libSettings = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml"), defaultLibSettings = "" });
			try
			{
				var infos = new[] { ESectionType.SymmetricI, ESectionType.SymmetricI, ESectionType.Plate, ESectionType.None }
					.Select(t => new TFireInfo { SectionProperties = { SectionType = t } }).ToArray();
				var frame = new TFrameFireCoating(null, infos);
				Assert.Equal(1, frame.sbxPanels.ControlCount);
				var iFrame = (TFrameSectionCoating)frame.FindComponent("scfSymmetricI");
				iFrame.sbCoating2.Down = true;
				bool[] paintRemoved = null;
				frame.CopyUnlockedInfo(ref paintRemoved);
				Assert.Equal(new[] { EBoundaryType.TwoHorizontalTwoVerticalLowerTop, EBoundaryType.TwoHorizontalTwoVerticalLowerTop, EBoundaryType.None, EBoundaryType.None },
					infos.Select(i => i.SectionProperties.CoatingType).ToArray());
				Assert.Equal(new[] { true, true, false, false }, paintRemoved);
				frame.Destroy();
			}
			finally { TLib.Stop(TLib.MetaTLib.Instance); }
		}
	}
}
