/*
 * Works on TempList, a copy of the soil profiles, through the list boxes and buttons. DlgSetup
 * refills the profile list and selects Index; ShowProfile then shows the selected profile's name
 * and layer thicknesses and enables the buttons that need a profile or a layer. Index and
 * LocOldIndexCorrespondance must stay in step with TempList, as each deletion keeps them, and
 * layers are added or edited through the soil layer dialog.
 */
using System.ComponentModel;
using Borland.Vcl;
using Diamonds;
using Galretia;

namespace Dlg_SoilLayersProfile
{
	/// <summary>
	/// Edits the soil profiles (TempList, copies the caller takes on OK): new, delete, rename, and
	/// their layers through the soil layer dialog. LocOldIndexCorrespondance maps each profile's
	/// former index to its index now (-1 once deleted); Index is the profile selected.
	/// </summary>
	public partial class TSoilLayersProfilForm
	{
		public TListBox lbProfiles, lbLayers;
		public TLabel lblName;
		public TEdit edName;
		public TButton btnNewProfile, btnDeleteProfile, btnAddLayer, btnEditLayer, btnDeleteLayer, btnOK, btnCancel;

		public TAdvList TempList = new TAdvList();
		public int[] LocOldIndexCorrespondance = new int[0];
		public int Index = -1;

		public TSoilLayersProfilForm(Component AOwner) : base(AOwner) { }
		public TSoilLayersProfilForm(Component AOwner, int Dummy, TCustomForm.__n0be0df517a220723ab663310 CreateMode) : base(AOwner, Dummy, CreateMode) { }

		/// <summary>
		/// Null when Index is -1 or past the end of the list, e.g. after the last profile was
		/// deleted.
		/// </summary>
		TSoilLayersProfile Selected => Index >= 0 && Index < TempList.Count ? (TSoilLayersProfile)TempList[Index] : null;

		public void DlgSetup()
		{
			lbProfiles.Items.Clear();
			foreach (TSoilLayersProfile p in TempList) lbProfiles.Items.Add(p.Name);
			lbProfiles.ItemIndex = Index;
			ShowProfile();
		}

		void ShowProfile()
		{
			var p = Selected;
			edName.Text = p?.Name ?? "";
			lbLayers.Items.Clear();
			if (p != null)
				foreach (var l in p.Layers) lbLayers.Items.Add(Borland.Vcl.Units.SysUtils.FloatToStr(l.LayerThickness));
			btnDeleteProfile.Enabled = btnAddLayer.Enabled = edName.Enabled = p != null;
			btnEditLayer.Enabled = btnDeleteLayer.Enabled = p != null && lbLayers.ItemIndex >= 0;
		}

		public void lbProfilesClick(object Sender) { Index = lbProfiles.ItemIndex; ShowProfile(); }
		public void lbLayersClick(object Sender) => ShowProfile();

		public void edNameChange(object Sender)
		{
			// Setting edName.Text in ShowProfile fires this handler too; the equality check makes
			// that call do nothing.
			if (Selected == null || Selected.Name == edName.Text) return;
			Selected.Name = edName.Text;
			lbProfiles.Items[Index] = edName.Text;
		}

		public void btnNewProfileClick(object Sender)
		{
			// The number counts the profiles before the add: with 2 profiles the new one is named
			// "Profile 3".
			TempList.Add(new TSoilLayersProfile(null) { Name = "Profile " + (TempList.Count + 1) });
			Index = TempList.Count - 1;
			DlgSetup();
		}

		public void btnDeleteProfileClick(object Sender)
		{
			if (Selected == null) return;
			TempList.RemoveAt(Index);
			// Example: deleting index 1 with the map {0, 1, 2} gives {0, -1, 1}.
			for (int k = 0; k < LocOldIndexCorrespondance.Length; k++)
				if (LocOldIndexCorrespondance[k] == Index) LocOldIndexCorrespondance[k] = -1;
				else if (LocOldIndexCorrespondance[k] > Index) LocOldIndexCorrespondance[k]--;
			// The selection keeps its position, moves to the new last profile when the last one
			// was deleted, and becomes -1 when none is left.
			Index = System.Math.Min(Index, TempList.Count - 1);
			DlgSetup();
		}

		/// <summary>A new layer at the bottom, edited at once; it is kept only when the layer dialog ends with OK.</summary>
		public void btnAddLayerClick(object Sender)
		{
			if (Selected == null) return;
			var layer = new TSoilLayer { LayerThickness = 1 };
			// The new layer joins the profile only when the dialog returns true.
			if (!Dlg_SoilLayer.Units.Dlg_SoilLayer.ShowSoilLayerForm(false, ref layer)) return;
			Selected.Layers.Add(layer);
			ShowProfile();
		}

		public void btnEditLayerClick(object Sender)
		{
			if (Selected == null || lbLayers.ItemIndex < 0) return;
			var layer = Selected.Layers[lbLayers.ItemIndex];
			// The layer list is refreshed only when the dialog returns true.
			if (Dlg_SoilLayer.Units.Dlg_SoilLayer.ShowSoilLayerForm(false, ref layer)) ShowProfile();
		}

		public void btnDeleteLayerClick(object Sender)
		{
			if (Selected == null || lbLayers.ItemIndex < 0) return;
			Selected.Layers.RemoveAt(lbLayers.ItemIndex);
			ShowProfile();
		}
	}
}
