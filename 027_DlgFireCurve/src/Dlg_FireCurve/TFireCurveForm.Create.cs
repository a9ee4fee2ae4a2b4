using System;
using Borland.Vcl;
using Diamonds;
using Frm_FireCoatings;

namespace Dlg_FireCurve
{
	public partial class TFireCurveForm
	{
		/// <summary>
		/// The fire dialog for the selected bars: it works on a copy of the store and of the section
		/// sets; the first bar's fire info is shown (FOriginalFireInfo) and edited (FLocalFireInfo),
		/// and CopyUnlockedInfo takes the unlocked values into all the bars' fire infos. View mode 0
		/// shows the curve, 1 the curve and the coatings, 2 the coatings only.
		/// </summary>
		public TFireCurveForm(TFireStore FireStore, IModelBar[] SelectedBars, TSectionSetsDatabase SectionSetsDatabase, byte Language, string TaalboxPath, int ViewMode) : base(Borland.Vcl.Units.Forms.Application)
		{
			FFireStore = FireStore != null ? FireStore.Clone() : new TFireStore();
			FSelectedBars = SelectedBars ?? new IModelBar[0];
			FSelectedFireInfos = new TFireInfo[FSelectedBars.Length];
			for (int i = 0; i < FSelectedBars.Length; i++)
			{
				if (FSelectedBars[i].FireInfo == null) FSelectedBars[i].FireInfo = new TFireInfo();
				FSelectedFireInfos[i] = FSelectedBars[i].FireInfo;
			}
			FOriginalFireInfo = FSelectedFireInfos.Length > 0 ? FSelectedFireInfos[0].Clone() : new TFireInfo();
			FLocalFireInfo = FOriginalFireInfo.Clone();
			FSectionSetsDatabase = SectionSetsDatabase != null ? SectionSetsDatabase.Clone() : new TSectionSetsDatabase();
			FLanguage = Language;
			FTaalboxPath = TaalboxPath;
			FViewMode = ViewMode;
			Taalbox.Execute(Language, false, TaalboxPath);
			FDefaultMaterial = GetFirstMaterial();
			if (ViewMode >= 1)
			{
				FFrameFireCoating = new TFrameFireCoating(this, FSelectedFireInfos);
				FFrameFireCoating.Parent = this;
			}
			ReloadCombo();
			// As the coating frames do: a value the selected bars do not share is locked.
			FireCurveLocked = Array.Exists(FSelectedFireInfos, i => i.FireCurveID != FOriginalFireInfo.FireCurveID);
			ExposureTimeLocked = Array.Exists(FSelectedFireInfos, i => i.ExposureTime != FOriginalFireInfo.ExposureTime);
			ShowData();
		}
	}
}
