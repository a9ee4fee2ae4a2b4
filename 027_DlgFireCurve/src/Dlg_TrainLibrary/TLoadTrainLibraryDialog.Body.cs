using System.ComponentModel;
using Borland.Vcl;
using Borland.Vcl.Units;
using Diamonds;

namespace Dlg_TrainLibrary
{
	/// <summary>
	/// Picks a load train from the program's library (FLibLocal, a copy the caller keeps on OK). The
	/// project's trains (FProjLocal) can be added to the library and library trains deleted.
	/// </summary>
	public partial class TLoadTrainLibraryDialog
	{
		public TLabel lblLibrary, lblProject;
		public TListBox lbLibrary, lbProject;
		public TButton btnAddToLibrary, btnDelete, btnOK, btnCancel;

		public TTrainList FLibLocal;
		public TTrainList FProjLocal;

		public TLoadTrainLibraryDialog(Component AOwner) : base(AOwner) { }
		public TLoadTrainLibraryDialog(Component AOwner, int Dummy, TCustomForm.__n0be0df517a220723ab663310 CreateMode) : base(AOwner, Dummy, CreateMode) { }

		public void DlgSetup()
		{
			Fill(lbLibrary, FLibLocal);
			Fill(lbProject, FProjLocal);
			UpdateButtons();
		}

		static void Fill(TListBox Box, TTrainList Trains)
		{
			Box.Items.Clear();
			if (Trains != null) foreach (var t in Trains) Box.Items.Add(t.Name);
		}

		void UpdateButtons()
		{
			btnOK.Enabled = lbLibrary.ItemIndex >= 0;
			btnDelete.Enabled = lbLibrary.ItemIndex >= 0;
			btnAddToLibrary.Enabled = lbProject.ItemIndex >= 0;
		}

		public int SelectedTrainIndex() => lbLibrary.ItemIndex;

		public void lbLibraryClick(object Sender) => UpdateButtons();
		public void lbProjectClick(object Sender) => UpdateButtons();

		/// <summary>A copy of the selected project train goes to the end of the library and is selected.</summary>
		public void btnAddToLibraryClick(object Sender)
		{
			if (lbProject.ItemIndex < 0) return;
			FLibLocal.Add(FProjLocal[lbProject.ItemIndex].Clone());
			Fill(lbLibrary, FLibLocal);
			lbLibrary.ItemIndex = FLibLocal.Count - 1;
			UpdateButtons();
		}

		public void btnDeleteClick(object Sender)
		{
			int i = lbLibrary.ItemIndex;
			if (i < 0) return;
			FLibLocal.RemoveAt(i);
			Fill(lbLibrary, FLibLocal);
			lbLibrary.ItemIndex = System.Math.Min(i, FLibLocal.Count - 1);
			UpdateButtons();
		}
	}
}
