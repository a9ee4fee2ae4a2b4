using System;
using System.ComponentModel;
using Borland.Vcl;
using Diamonds;

namespace Frm_SectionSet
{
	/// <summary>
	/// Chooses the section of one bar section (info): the parent section itself (first item) or one
	/// of the derived sections of its set. btnNew makes a derived section through SectionUtilityRunner
	/// and adds it to the set.
	/// </summary>
	public partial class TFrameSectionSet
	{
		public TLabel lblSection;
		public TComboBox cbSections;
		public TButton btnNew;

		public TSectionSet SectionSet;
		public TSectionInfo Info;
		public Guid DefaultMaterialID;
		public TSectionUtilityRunner SectionUtilityRunner;

		public TFrameSectionSet(Component AOwner, TSectionSet SectionSet, TSectionInfo info, Guid defaultMaterialID) : base(AOwner)
		{
			this.SectionSet = SectionSet;
			Info = info;
			DefaultMaterialID = defaultMaterialID;
			lblSection.Caption = Borland.Vcl.Units.SysUtils.GUIDToString(info.ParentSectionID);
			FillSections();
		}

		void FillSections()
		{
			cbSections.Items.Clear();
			cbSections.Items.Add("-");
			int index = 0;
			for (int i = 0; i < SectionSet.Sections.Count; i++)
			{
				cbSections.Items.Add(SectionSet.Sections[i].Name);
				if (SectionSet.Sections[i].ID == Info.DerivedSectionID) index = i + 1;
			}
			cbSections.ItemIndex = index;
		}

		public void cbSectionsChange(object Sender)
		{
			int i = cbSections.ItemIndex;
			Info.DerivedSectionID = i <= 0 ? Guid.Empty : SectionSet.Sections[i - 1].ID;
		}

		/// <summary>A new derived section, made by the section utility; nothing is added when it makes none.</summary>
		public void btnNewClick(object Sender)
		{
			if (SectionUtilityRunner == null) return;
			TDerivedFireSection section = null;
			SectionUtilityRunner(ref section);
			if (section == null) return;
			SectionSet.Sections.Add(section);
			Info.DerivedSectionID = section.ID;
			FillSections();
		}
	}
}
