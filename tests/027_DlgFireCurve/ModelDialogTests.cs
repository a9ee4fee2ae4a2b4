/*
 * Runs the section sets and parametric connection dialogs through their entry functions, with each
 * shown form answered by a User scope. The first test checks that a derived section made in the
 * dialog reaches both the database and the shown info, and that a cancelled run changes neither.
 * The second checks which change flags come back, and that passing true disables the frame and OK.
 */
using System;
using Borland.Vcl;
using Diamonds;
using Dlg_ParametricConnection;
using Dlg_SectionSets;
using Xunit;

namespace Tests.DlgFireCurve
{
	[Collection("027 dialogs")]
	public class ModelDialogTests
	{
		[Fact]
		public void SectionSetsDialogChoosesAndMakesDerivedSections()
		{
			var parent = Guid.NewGuid();
			var db = new TSectionSetsDatabase();
			// The parent's set holds one section before the dialog opens.
			var existing = new TDerivedFireSection { Name = "HEA 200 + 20 mm" };
			db.GetSet(parent).Sections.Add(existing);
			var shown = new[] { new TSectionInfo { ParentSectionID = parent } };
			// Passed to the dialog as its utility; after New, the dialog ends up with a section
			// named new.
			TSectionUtilityRunner utility = (ref TDerivedFireSection s) => s = new TDerivedFireSection { Name = "new" };
			using (new User<TFormSectionSets>(f =>
			{
				// Each frame's combo lists a dash entry first, then the set's sections.
				Assert.Equal(new[] { "-", "HEA 200 + 20 mm" }, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Cast<string>(f.Frames[0].cbSections.Items)));
				f.Frames[0].btnNew.Click();
				f.btnOK.Click();
			}))
				Assert.True(Dlg_SectionSets.Units.Dlg_SectionSets.ShowSectionSetsForm(db, shown, Guid.Empty, utility, 0, ""));
			Assert.Equal(2, db.Sets[0].Sections.Count);
			// The shown info now points at the section New added, the second in the set.
			Assert.Equal(db.Sets[0].Sections[1].ID, shown[0].DerivedSectionID);

			// Cancelled: neither the database nor the infos change.
			using (new User<TFormSectionSets>(f => { f.Frames[0].cbSections.ItemIndex = 1; f.Frames[0].cbSectionsChange(null); }))
				Assert.False(Dlg_SectionSets.Units.Dlg_SectionSets.ShowSectionSetsForm(db, shown, Guid.Empty, utility, 0, ""));
			// There is no OK click, so the pick of item 1 is dropped and the info keeps the new
			// section.
			Assert.Equal(db.Sets[0].Sections[1].ID, shown[0].DerivedSectionID);
			// With no section infos, the dialog returns false.
			Assert.False(Dlg_SectionSets.Units.Dlg_SectionSets.ShowSectionSetsForm(db, new TSectionInfo[0], Guid.Empty, utility, 0, ""));
		}

		[Fact]
		public void ParametricConnectionDialogReportsWhatChanged()
		{
			var connection = new TParametricConnection { Stiffness = 1000 };
			bool stiffness, limitation;
			using (new User<TParametricConnectionForm>(f =>
			{
				Assert.Equal("1000", f.ParametricConnectionFrame.Edit1.Text);
				f.ParametricConnectionFrame.CheckBox1.Checked = true;
				f.ParametricConnectionFrame.Edit2.Text = "250";
				f.btnOK.Click();
			}))
				Assert.True(Dlg_ParametricConnection.Units.Dlg_ParametricConnection.ShowParametricConnectionForm(ref connection, false, out stiffness, out limitation));
			// Only the limitation was touched, so only its flag is set.
			Assert.Equal((false, true, 250.0), (stiffness, limitation, connection.Limitations.MaxValue));

			using (new User<TParametricConnectionForm>(f => { f.ParametricConnectionFrame.Edit1.Text = "2000"; f.btnOK.Click(); }))
				Assert.True(Dlg_ParametricConnection.Units.Dlg_ParametricConnection.ShowParametricConnectionForm(ref connection, false, out stiffness, out limitation));
			Assert.Equal((true, false, 2000.0), (stiffness, limitation, connection.Stiffness));

			using (var user = new User<TParametricConnectionForm>(f => { }))
			{
				Assert.False(Dlg_ParametricConnection.Units.Dlg_ParametricConnection.ShowParametricConnectionForm(ref connection, true, out stiffness, out limitation));
				// With true as the second argument, the frame and OK are disabled and the call
				// returns false.
				Assert.False(user.Seen.ParametricConnectionFrame.Enabled || user.Seen.btnOK.Enabled);
			}
		}
	}
}
