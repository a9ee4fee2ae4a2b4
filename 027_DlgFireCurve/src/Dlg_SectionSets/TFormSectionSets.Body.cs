using System;
using System.ComponentModel;
using Borland.Vcl;
using Diamonds;
using Frm_SectionSet;
using Language;

namespace Dlg_SectionSets
{
	/// <summary>
	/// Chooses the derived section of each section shown, one frame each, on copies of the database
	/// and of the section infos (SectionSetsDatabase, SectionsToShow), which the caller takes on OK.
	/// </summary>
	public partial class TFormSectionSets
	{
		public TPanel pnlSets;
		public TButton btnOK, btnCancel;
		public TTaalbox Taalbox1;

		public TSectionSetsDatabase SectionSetsDatabase;
		public TSectionInfo[] SectionsToShow;
		public TFrameSectionSet[] Frames;
		TSectionUtilityRunner FSectionUtilityRunner;

		public TFormSectionSets(Component AOwner, TSectionSetsDatabase SectionSetsDatabase, TSectionInfo[] SectionsToShow, Guid defaultMaterialID) : base(AOwner)
		{
			this.SectionSetsDatabase = SectionSetsDatabase.Clone();
			this.SectionsToShow = Array.ConvertAll(SectionsToShow, s => s.Clone());
			Frames = new TFrameSectionSet[this.SectionsToShow.Length];
			for (int i = 0; i < Frames.Length; i++)
			{
				var info = this.SectionsToShow[i];
				Frames[i] = new TFrameSectionSet(this, this.SectionSetsDatabase.GetSet(info.ParentSectionID), info, defaultMaterialID);
				Frames[i].Parent = pnlSets;
				Frames[i].Top = i * Frames[i].Height;
			}
		}

		public TFormSectionSets(Component AOwner, int Dummy, TCustomForm.__n0be0df517a220723ab663310 CreateMode) : base(AOwner, Dummy, CreateMode) { }

		/// <summary>The section utility the frames' New buttons run.</summary>
		public TSectionUtilityRunner SectionUtilityRunner
		{
			get => FSectionUtilityRunner;
			set { FSectionUtilityRunner = value; foreach (var f in Frames) f.SectionUtilityRunner = value; }
		}

		public void SetUpLanguage(byte Language, string TaalboxPath) => Taalbox1.Execute(Language, false, TaalboxPath);
	}
}
