/*
 * Runs the material library dialog: edit and combo handlers validate the user's input and write it
 * into TempActiveMaterial, always for the standard currently selected in standardList, converting
 * from user to program units on the way in. The made flag is a re-entrancy guard: each guarded
 * handler clears it while it works, so Change events raised by controls being filled in code do
 * nothing. View-model notifications drive SyncMaterial, which swaps TempActiveMaterial when the
 * selection changes and then lets ActiveMaterialChanged rebuild standardList and wire its events.
 * UpdateMaterialGUI then redraws the panels from the material. Save, Undo and Redo pass the
 * selected overview to the view model.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using GalreTia;
using GalreTia.Units;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Physical;
 using static GalreTia.Gateway.Client.MaterialDataContainer;
using Galretia;
using Galretia.Units;
namespace FenbeBex.View
{
	[TUnitNameAttribute("FenbeBex.View.MaterialLibrary")]
	public partial class TMaterialLibraryInterface : TLibraryForm
	{
		/// <summary>
		/// The handler body is empty, so painting adds nothing beyond the base form's own drawing.
		/// </summary>
		public void PaintForm(object Sender)
		{ } //FenbeBex.View.MaterialLibrary.TMaterialLibraryInterface.PaintForm
		
		/// <summary>
		/// The combo's item objects hold MaterialType values, placed there by UpdateMaterialGUI.
		/// After the type switch the advanced parameters are reloaded, because the frame shown
		/// there depends on the material type.
		/// </summary>
		public void cbMaterialTypeChange(object Sender)
		{


			// made is false while a guarded block runs; this check makes a nested Change event
			// return at once, and the block sets made back to true at its end.
			if (made)
			{
				made = false;

				ChangeMaterialType((MaterialType)(object)cbMaterialType.Items.get_Objects(cbMaterialType.ItemIndex));
				LoadAdvancedParameters();

				made = true;
			} //if
		}
		
		/// <summary>
		/// Shares its validation pattern with the other property edits: non-numeric or out-of-range
		/// text only turns the edit red and leaves the stored value unchanged. A valid value is
		/// converted with unit code 17, the same code used for Young's modulus.
		/// </summary>
		public void eTransverseModulusChange(object Sender)
		{


			if (made)
			{
				made = false;

				if (GeneralTools.IsDouble(eTransverseModulus.Text, true))
				{
					double value;
					value = GeneralTools.StringToFloat(eTransverseModulus.Text);
					if (value > 0)
					{
						// The value is stored only under standardList.Standard; other standards on
						// the same material keep their own values.
						TempActiveMaterial.set_TransversalYoungModulus(standardList.Standard, UnitParameters.BDGetProgramUnit(17, value));
						eTransverseModulus.Color = unchecked((TColor)(-16777211)); //clWindow
						eTransverseModulus.Font.Color = (TColor)(0); //clBlack
					}
					else
						eTransverseModulus.Color = (TColor)(255); //clRed
				} //if
				else
					eTransverseModulus.Color = (TColor)(255); //clRed

				made = true;
			} //if
		}
		
		/// <summary>
		/// Unlike the moduli, zero is accepted here (value &gt;= 0), so a coefficient of 0 is
		/// stored and the edit is shown as valid.
		/// </summary>
		public void eThermalDilatationChange(object Sender)
		{


			if (made)
			{
				made = false;

				if (GeneralTools.IsDouble(eThermalDilatation.Text, true))
				{
					double value;
					value = GeneralTools.StringToFloat(eThermalDilatation.Text);
					if (value >= 0)
					{
						TempActiveMaterial.set_ThermalDilatation(standardList.Standard, UnitParameters.BDGetProgramUnit(14, value));
						eThermalDilatation.Color = unchecked((TColor)(-16777211)); //clWindow
						eThermalDilatation.Font.Color = (TColor)(0); //clBlack
					}
					else
						eThermalDilatation.Color = (TColor)(255); //clRed
				} //if
				else
					eThermalDilatation.Color = (TColor)(255); //clRed

				made = true;
			} //if
		}
		
		/// <summary>
		/// The threshold is checked on the user-unit value before conversion. For example, 0.00005
		/// turns the edit red and keeps the old density, while 0.001 is stored.
		/// </summary>
		public void eDensityChange(object Sender)
		{


			if (made)
			{
				made = false;

				if (GeneralTools.IsDouble(eDensity.Text, true))
				{
					double value;
					value = GeneralTools.StringToFloat(eDensity.Text);
					if (value > 0.0001D)
					{
						TempActiveMaterial.set_Density(standardList.Standard, UnitParameters.BDGetProgramUnit(13, value));
						eDensity.Color = unchecked((TColor)(-16777211)); //clWindow
						eDensity.Font.Color = (TColor)(0); //clBlack
					}
					else
						eDensity.Color = (TColor)(255); //clRed
				} //if
				else
					eDensity.Color = (TColor)(255); //clRed

				made = true;
			} //if
		}
		
		/// <summary>
		/// Computes the transverse modulus as E / (2 (1 + nu)) from the values already stored for
		/// the current standard. For example, E = 210000 and nu = 0.3 give 210000 / 2.6, about
		/// 80769.2. The stored values are in program units, so the result is stored as is and
		/// converted only for display.
		/// </summary>
		public void sbCalculateTransverseClick(object Sender)
		{


			if (made)
			{
				made = false;

				try
				{
					double value = TempActiveMaterial.get_YoungModulus(standardList.Standard) / (2 * (TempActiveMaterial.get_PoissonRatio(standardList.Standard) + 1));
					// nu = -1 makes the denominator zero, giving infinity, or NaN when E is also
					// 0. Such a result is raised as an OverflowException so the catch shows it and
					// nothing is stored.
					if (double.IsInfinity(value) || double.IsNaN(value))
						throw new OverflowException();
					TempActiveMaterial.set_TransversalYoungModulus(standardList.Standard, value);
					// Setting the text while made is false means the edit's own change handler
					// does no work, so the value is not converted back and stored a second time.
					eTransverseModulus.Text = UnitParameters.BDGetUserUnit(17, value, false);
					eTransverseModulus.Color = unchecked((TColor)(-16777211)); //clWindow
				}
				catch (Exception E)
				{
					Dlg_ErrorBox.ErrorBox.Show(E, "");
				} //try

				made = true;
			} //if
		}
		
		/// <summary>
		/// Any positive number is accepted; zero or a negative number marks the edit red without
		/// storing it.
		/// </summary>
		public void eModulusChange(object Sender)
		{


			if (made)
			{
				made = false;

				if (GeneralTools.IsDouble(eModulus.Text, true))
				{
					double value;
					value = GeneralTools.StringToFloat(eModulus.Text);
					if (value > 0)
					{
						TempActiveMaterial.set_YoungModulus(standardList.Standard, UnitParameters.BDGetProgramUnit(17, value));
						eModulus.Color = unchecked((TColor)(-16777211)); //clWindow
						eModulus.Font.Color = (TColor)(0); //clBlack
					}
					else
						eModulus.Color = (TColor)(255); //clRed
				} //if
				else
					eModulus.Color = (TColor)(255); //clRed

				made = true;
			} //if
		}
		
		/// <summary>
		/// The Poisson ratio is dimensionless, so it is stored without unit conversion. Changing it
		/// does not recompute the transverse modulus; that happens only through
		/// sbCalculateTransverseClick.
		/// </summary>
		public void ePoissonChange(object Sender)
		{


			if (made)
			{
				made = false;

				if (GeneralTools.IsDouble(ePoisson.Text, true))
				{
					double value;
					value = GeneralTools.StringToFloat(ePoisson.Text);
					if (value >= 0)
					{
						TempActiveMaterial.set_PoissonRatio(standardList.Standard, value);
						ePoisson.Color = unchecked((TColor)(-16777211)); //clWindow
						ePoisson.Font.Color = (TColor)(0); //clBlack
					}
					else
						ePoisson.Color = (TColor)(255); //clRed
				} //if
				else
					ePoisson.Color = (TColor)(255); //clRed

				made = true;
			} //if
		}
		
		/// <summary>
		/// Shows one of three panels by tab index; any other index leaves visibility unchanged. The
		/// advanced tab reloads its parameters first, because UpdateMaterialGUI reloads them only
		/// while they are showing.
		/// </summary>
		public void tcPropertiesChange(object Sender)
		{


			if (tcProperties.TabIndex == 0)
			{
				pMechanicalProperties.Show();
				frmThermalProperties.Hide();
				advancedParameters.Hide();
			} //if
			if (tcProperties.TabIndex == 1)
			{
				pMechanicalProperties.Hide();
				advancedParameters.Hide();
				frmThermalProperties.Show();
			} //if
			if (tcProperties.TabIndex == 2)
			{
				pMechanicalProperties.Hide();
				frmThermalProperties.Hide();
				LoadAdvancedParameters();
				advancedParameters.Show();
			} //if
		}
		
		public void FormDestroy(object Sender)
		{
			frmThermalProperties.Dispose();
		}
		

		
		/// <summary>
		/// Save, Undo and Redo each pass the overview of the current selection to the view model;
		/// UpdateButtonStates decides when they are enabled.
		/// </summary>
		public void btnSaveClick(object Sender)
		{
			viewModel.Save(GetViewModel().model.GetMaterialOverview(viewModel.GetSelected()));
		} //FenbeBex.View.MaterialLibrary.TMaterialLibraryInterface.btnSaveClick
		
		public void btnUndoClick(object Sender)
		{
			viewModel.Undo(GetViewModel().model.GetMaterialOverview(viewModel.GetSelected()));
		} //FenbeBex.View.MaterialLibrary.TMaterialLibraryInterface.btnUndoClick
		
		public void btnRedoClick(object Sender)
		{
			viewModel.Redo(GetViewModel().model.GetMaterialOverview(viewModel.GetSelected()));
		} //FenbeBex.View.MaterialLibrary.TMaterialLibraryInterface.btnRedoClick

		/// <summary>
		/// Pushes each missing-information string from the view model into an error list. If any
		/// are present it shows them in a dialog with only an OK button and keeps the form open;
		/// otherwise the base OK handling runs.
		/// </summary>
		public void btnOKClick(object Sender)
		{ //FenbeBex.View.MaterialLibrary.TMaterialLibraryInterface.btnOKClick
			TErrorList ErrorList=default;
			int I=default;

			ErrorList.Clear();
			TStringList list = GetViewModel().GetMissingInformation();
			for (I = 0; I <= (list.Count-1); I++)
				ErrorList.PushError(list.get_Strings(I));
			
			if (ErrorList.ThereAreErrors)
			{
				Dlg_ErrorBox.ErrorBox.Show(ErrorList, TBDTaalBox.GetString(TBDTaalBox.TLangageTexts.MaterialLibrary, 165), "", "\n\r", TBDTaalBox.GetString(TBDTaalBox.TLangageTexts.MaterialLibrary, 166), (TMsgDlgButtons)(1 << (int)(TMsgDlgBtn.mbOK)));
				// mrNone cancels the modal close that the OK button would otherwise trigger.
				ModalResult = TModalResult.mrNone;
			} //if
			else
				base.btnOKClick(Sender);
		}
		
		/// <summary>
		/// Applies the language chosen for the material library module again each time the form is
		/// activated, passing the program's folder.
		/// </summary>
		public void FormActivate(object Sender)
		{
			Taalbox.Execute((byte)(TGlobalVariables.Language(TGlobalVariables.TLanguageModule.MaterialLibrary)), false, SysUtils.ExtractFilePath(Forms.Application.ExeName));
		}

		/// <summary>
		/// The combo index is cast straight to EStainlessSubType, the reverse of SubTypeToIndex for
		/// indices 0 to 2.
		/// </summary>
		public void cbMatSubTypeChange(object Sender)
		{

			if (made)
			{
				made = false;
				TempActiveMaterial.MatSubType = (EStainlessSubType)((byte)cbMatSubType.ItemIndex);
				// Because made is already false here, UpdateSelectedMaterial only syncs the
				// material and updates the buttons; its GUI refresh is skipped.
				UpdateSelectedMaterial();

				made = true;
			} //if
		}
		
		/// <summary>
		/// Runs when the standard chosen in standardList changes. It refreshes the panels, passes
		/// the standard to the advanced parameters, and remembers the choice per material type for
		/// ActiveMaterialChanged to reuse.
		/// </summary>
		internal void OnParentChange(object Sender)
		{ //FenbeBex.View.MaterialLibrary.TMaterialLibraryInterface.OnParentChange


			if (made)
			{
				made = false;

				UpdateMaterialGUI();
				advancedParameters.Standard = standardList.Standard;

				// Choosing NA resets the remembered choice for all four material types at once;
				// other standards are remembered only for the active type.
				if (standardList.Standard == Standards.NA)
				{
					steelStandard.UserValue = standardList.Standard;
					concreteStandard.UserValue = standardList.Standard;
					timberStandard.UserValue = standardList.Standard;
					stainlessSteelStandard.UserValue = standardList.Standard;
				} //if
				else
					switch (TempActiveMaterial.MaterialType)
					{
						case MaterialType.Steel:
							steelStandard.UserValue = standardList.Standard;
							break;
						case MaterialType.Concrete:
							concreteStandard.UserValue = standardList.Standard;
							break;
						case MaterialType.Timber:
							timberStandard.UserValue = standardList.Standard;
							break;
						case MaterialType.StainlessSteel:
							stainlessSteelStandard.UserValue = standardList.Standard;
							break;
					} //switch				

				made = true;
			} //if
		} //FenbeBex.View.MaterialLibrary.TMaterialLibraryInterface.OnParentChange
		
		/// <summary>
		/// Unlike OnParentChange, an annex change refreshes the display but records no remembered
		/// standard.
		/// </summary>
		internal void OnAnnexChange(object Sender)
		{ //FenbeBex.View.MaterialLibrary.TMaterialLibraryInterface.OnAnnexChange

			if (made)
			{
				made = false;

				UpdateMaterialGUI();
				advancedParameters.Standard = standardList.Standard;

				made = true;
			} //if
		} //FenbeBex.View.MaterialLibrary.TMaterialLibraryInterface.OnAnnexChange
		
		/// <summary>
		/// Adds a value set for the chosen standard to the material. The panels and buttons are
		/// then refreshed, because the property panels enable only when that standard exists on the
		/// material.
		/// </summary>
		internal void OnStandardAdded(object Sender)
		{ //FenbeBex.View.MaterialLibrary.TMaterialLibraryInterface.OnStandardAdded

			if (made)
			{
				made = false;
			
				TempActiveMaterial.Add(standardList.Standard, true);

				UpdateMaterialGUI();
				UpdateButtonStates();
		
				made = true;
			} //if
		} //FenbeBex.View.MaterialLibrary.TMaterialLibraryInterface.OnStandardAdded
		
		/// <summary>
		/// Removes the chosen standard's value set; afterwards the property panels are disabled for
		/// that standard.
		/// </summary>
		internal void OnStandardRemoved(object Sender)
		{ //FenbeBex.View.MaterialLibrary.TMaterialLibraryInterface.OnStandardRemoved


			if (made)
			{
				made = false;
			
				TempActiveMaterial.Remove(standardList.Standard);

				UpdateMaterialGUI();
				UpdateButtonStates();
			
				made = true;
			} //if
		} //FenbeBex.View.MaterialLibrary.TMaterialLibraryInterface.OnStandardRemoved
		
		/// <summary>
		/// Copies the values of standardList.CopyPasteStandard into the currently selected standard
		/// of the same material.
		/// </summary>
		internal void OnStandardCopyPaste(object Sender)
		{ //FenbeBex.View.MaterialLibrary.TMaterialLibraryInterface.OnStandardCopyPaste


			if (made)
			{
				made = false;
			
				TempActiveMaterial.Copy(standardList.CopyPasteStandard, standardList.Standard);

				UpdateMaterialGUI();
				UpdateButtonStates();
			
				made = true;
			} //if
		} //FenbeBex.View.MaterialLibrary.TMaterialLibraryInterface.OnStandardCopyPaste
		
		/// <summary>
		/// Changes the type only when it differs. A material with no properties for the new type
		/// takes those of the view model's default material of that type, or built-in defaults when
		/// there is none. If the material was the default, that role passes to the item GetFirst
		/// returns for the old type.
		/// </summary>
		internal void ChangeMaterialType(MaterialType value)
		{ //FenbeBex.View.MaterialLibrary.TMaterialLibraryInterface.ChangeMaterialType
			TMaterial DefMat=default;
			bool isDefault=default;
			MaterialType oldType;

			if (TempActiveMaterial.MaterialType != value)
			{
				oldType = TempActiveMaterial.MaterialType;
				// Read before the type changes, because the default status belongs to the
				// material's old type.
				isDefault = viewModel.GetIsDefault((object)TempActiveMaterial.ID);
				TempActiveMaterial.MaterialType = value;

				if (!TempActiveMaterial.ContainsProperties())
				{
					DefMat = GetViewModel().GetDefaultMaterial(TempActiveMaterial.MaterialType);
					if (DefMat != null)
						TempActiveMaterial.AssignProperties(DefMat);
					else
						TempActiveMaterial.InitialisationWithDefaultValuesWithoutLibrary(TempActiveMaterial.MaterialType);
				} //if
				if (isDefault)
					viewModel.SetDefault((object)GetViewModel().GetFirst(oldType));
			}
			// These refresh steps run even when the type did not change. ActiveMaterialChanged
			// must come first, since it builds the standardList that UpdateMaterialGUI reads.
			ActiveMaterialChanged();
			UpdateMaterialGUI();
			UpdateButtonStates();
			ListBox1.Repaint();
		}

		/// <summary>
		/// Passed to TMaterialStandardList as a callback; it answers false when no material is
		/// active.
		/// </summary>
		internal bool Implemented(Standards value)
		{
			if (TempActiveMaterial == null)
				return false;

			return TempActiveMaterial.Exists(value);
		}
		
		/// <summary>
		/// Chooses the remembered standard and norm list for the material's type, then builds a new
		/// standardList. With CanCommit true, a remembered standard is used only if the material
		/// has it, else NA; otherwise the remembered standard or the initial value is used.
		/// </summary>
		internal void ActiveMaterialChanged()
		{
			TSelectedStandard CurrentStandard;
			EditModel editmodel;
			Standards userStandard = default;
			bool enabled;
			Standards[] normsUsed = default;

			if (TempActiveMaterial != null)
			{
				switch (TempActiveMaterial.MaterialType)
				{
					case MaterialType.Steel:
						CurrentStandard = steelStandard;
						normsUsed = steelNormsUsed;
						break;
					case MaterialType.Concrete:
						CurrentStandard = concreteStandard;
						normsUsed = concreteNormsUsed;
						break;
					case MaterialType.Timber:
						CurrentStandard = timberStandard;
						normsUsed = timberNormsUsed;
						break;
					case MaterialType.StainlessSteel:
						CurrentStandard = stainlessSteelStandard;
						normsUsed = stainlessSteelNormsUsed;
						break;
					default:
						// Types outside the four listed get a fresh NA selection each time, so no
						// choice is remembered for them.
						CurrentStandard = new TSelectedStandard(Standards.NA);
						normsUsed = otherNormsUsed;
						break;
				} //switch
				
				editmodel = GetViewModel().model.GetMaterialEditModel(viewModel.GetSelected());
				if (editmodel != null)
					enabled = editmodel.CanCommit;
				else
					enabled = false;

				// Example: CanCommit true and steel remembers a standard the material does not
				// contain, so userStandard becomes NA.
				if (enabled)
					if (CurrentStandard.UserValueSet)
						if (Implemented(CurrentStandard.UserValue))
							userStandard = CurrentStandard.UserValue;
						else
							userStandard = Standards.NA;
					else
						userStandard = Standards.NA;
				else
					if (CurrentStandard.UserValueSet)
						userStandard = CurrentStandard.UserValue;
					else
						userStandard = CurrentStandard.InitialValue;
			} //if
			// Without a material, the list is built from the three controls only and gets no
			// callback, norms or initial standard.
			if (TempActiveMaterial != null)
				standardList = new TMaterialStandardList(ComboBox1, ComboBox2, CheckBox1, sbCopy, sbPaste, Implemented, normsUsed, TempActiveMaterial.IsReadOnly, TempActiveMaterial, userStandard);
			else
				standardList = new TMaterialStandardList(ComboBox1, ComboBox2, CheckBox1);
			
			// Handlers are attached to each newly built list; without this, standard changes would
			// not reach the material.
			standardList.ParentChanged += OnParentChange;
			standardList.AnnexChanged += OnAnnexChange;
			standardList.StandardAdded += OnStandardAdded;
			standardList.StandardRemoved += OnStandardRemoved;
			standardList.PasteClicked += OnStandardCopyPaste;
			
			if (TempActiveMaterial != null)
			{
				// The thermal frame is given the new list and material so it reads the same
				// standard as the mechanical panel.
				frmThermalProperties.StandardList = standardList;
				frmThermalProperties.Material = TempActiveMaterial;
			} //if
		}
		
		/// <summary>
		/// SyncMaterial must run first so TempActiveMaterial matches the selection. The GUI refresh
		/// is skipped when called inside a guarded handler, while the buttons are always updated.
		/// </summary>
		internal void UpdateSelectedMaterial()
		{ //FenbeBex.View.MaterialLibrary.TMaterialLibraryInterface.UpdateSelectedMaterial

			SyncMaterial();
			if (made)
			{
				made = false;

				UpdateMaterialGUI();

				made = true;
			} //if

			UpdateButtonStates();
		} //FenbeBex.View.MaterialLibrary.TMaterialLibraryInterface.UpdateSelectedMaterial
		
		/// <summary>
		/// For an active material, the property panels enable only when it has values for the
		/// chosen standard and is not read-only. Read-only materials have their controls turned
		/// into text, and the type is shown in the text edit rather than the combo. With no
		/// material, every property control is disabled.
		/// </summary>
		internal void UpdateMaterialGUI()
		{ //FenbeBex.View.MaterialLibrary.TMaterialLibraryInterface.UpdateMaterialGUI
			int I;
			bool enableOK;

			if (TempActiveMaterial != null)
			{
				UpdateNameComponents();

				// Reloads only when visible; tcPropertiesChange reloads the advanced parameters
				// when its tab is shown.
				if (advancedParameters.Showing())
					LoadAdvancedParameters();

				GeneralTools.EnableDisable(pProperties, (TempActiveMaterial.Exists(standardList.Standard) && (TempActiveMaterial.IsReadOnly == false)));
				GeneralTools.EnableDisable(frmThermalProperties, (TempActiveMaterial.Exists(standardList.Standard) && (TempActiveMaterial.IsReadOnly == false)));
				advancedParameters.Editable = true;
				advancedParameters.Enabled = !TempActiveMaterial.IsReadOnly;

				if (TempActiveMaterial.IsReadOnly)
				{
					ScreenOp.ConvertControlsToText(pProperties);
					ScreenOp.ConvertControlsToText(frmThermalProperties);
				} //if
				else
				{
					ScreenOp.RestoreControls(pProperties);
					ScreenOp.RestoreControls(frmThermalProperties);
				} //else

				pProperties.Enabled = !TempActiveMaterial.IsReadOnly;
				frmThermalProperties.Enabled = !TempActiveMaterial.IsReadOnly;
				eModulus.Visible = true;
				lblUnitModulus.Caption = UnitParameters.BDGetUnits(17, false);

				// Each call fills one edit, and its unit label when one is given, from the
				// material's value for the current standard. Callers in this class clear made
				// first, so these edits' change handlers skip the text set here.
				Units.Common.SetPropertyEdit("Young Modulus", TempActiveMaterial, standardList.Standard, eModulus, lblUnitModulus, UnitParameters);
				Units.Common.SetPropertyEdit("Poisson Ratio", TempActiveMaterial, standardList.Standard, ePoisson, null, UnitParameters);
				Units.Common.SetPropertyEdit("Transversal Young Modulus", TempActiveMaterial, standardList.Standard, eTransverseModulus, lblUnitTransverse, UnitParameters);
				Units.Common.SetPropertyEdit("Thermal Dilatation Coefficient", TempActiveMaterial, standardList.Standard, eThermalDilatation, lblUnitThermalDilatation, UnitParameters);
				Units.Common.SetPropertyEdit("Density", TempActiveMaterial, standardList.Standard, eDensity, lblUnitDensity, UnitParameters);

				
				enableOK = (TempActiveMaterial.IsReadOnly == false);
				
				lblName.Enabled = true;

				frmThermalProperties.ReloadProperties();

				eMaterialType.Enabled = true;
				
				cbMaterialType.Enabled = false;

				eMaterialType.Visible = !enableOK;
				cbMaterialType.Visible = enableOK;
				
				eMaterialType.Enabled = enableOK;
				cbMatSubType.Enabled = enableOK;

				// The items are replaced on each refresh, and the loop stops at the first match.
				// For example, items [Steel, Concrete] with a Concrete material give index 1; with
				// no match the index stays -1.
				cbMaterialType.Items = GetViewModel().UsedMaterialTypes();
				cbMaterialType.ItemIndex =-1;
				for (I = 0; ((I < cbMaterialType.Items.Count) && (cbMaterialType.ItemIndex == -1)); ++I)
					if ((MaterialType)(object)cbMaterialType.Items.get_Objects(I) == TempActiveMaterial.MaterialType)
						cbMaterialType.ItemIndex  =  I;
				cbMaterialType.Enabled = false;

				sbCalculateTransverse.Visible = enableOK;
				
				// Copies the combo's text so the read-only text edit shows the same type name.
				eMaterialType.Text = cbMaterialType.Text;

				// The sub-type combo appears only for stainless steel; its index comes from
				// SubTypeToIndex.
				if (TempActiveMaterial.MaterialType == MaterialType.StainlessSteel)
				{
					cbMatSubType.Visible = true;
					cbMatSubType.ItemIndex = SubTypeToIndex(TempActiveMaterial.MatSubType);
				} //if
				else
					cbMatSubType.Visible = false;
			} //if
			else
			{
				lblName.Enabled = false;

				eMaterialType.Enabled = false;
				lblModulus.Enabled = false;
				eModulus.Enabled = false;
				lblUnitModulus.Enabled = false;
				lblTransverseModulus.Enabled = false;
				eTransverseModulus.Enabled = false;
				lblUnitTransverse.Enabled = false;
				lblPoisson.Enabled = false;
				ePoisson.Enabled = false;
				lblThermalDilatation.Enabled = false;
				eThermalDilatation.Enabled = false;
				lblUnitThermalDilatation.Enabled = false;
				lblDensity.Enabled = false;
				eDensity.Enabled = false;
				lblUnitDensity.Enabled = false;
				eMaterialType.Enabled = false;

				eMaterialType.Visible = true;
				cbMaterialType.Enabled = false;
				cbMaterialType.Visible = false;
				cbMatSubType.Visible = false;
				cbMatSubType.Enabled = false;
			} //else
		} //FenbeBex.View.MaterialLibrary.TMaterialLibraryInterface.UpdateMaterialGUI
		
		/// <summary>
		/// Compares the selection's edit model with TempActiveMaterial. A new edit model with no
		/// material loads the material. A vanished edit model drops the material. Differing IDs
		/// replace it. Only in these cases is the standard list rebuilt, and nothing happens when
		/// both are null or the IDs match.
		/// </summary>
		internal void SyncMaterial()
		{ //FenbeBex.View.MaterialLibrary.TMaterialLibraryInterface.SyncMaterial
			bool changed;

			changed = false;

			if (((GetViewModel().model.GetMaterialEditModel(viewModel.GetSelected()) != null) && (TempActiveMaterial == null))
				||
			    ((GetViewModel().model.GetMaterialEditModel(viewModel.GetSelected()) == null) && (TempActiveMaterial != null)))
			{
				if (TempActiveMaterial == null)
					TempActiveMaterial = GetViewModel().GetMaterial(GetViewModel().model.GetMaterialEditModel(viewModel.GetSelected()).CurrentState.Item);
				else
				{
					// The outgoing material's ID is passed to ClearEmptyAlias before the reference
					// is dropped, since it cannot be reached afterwards.
					viewModel.ClearEmptyAlias((object)TempActiveMaterial.ID);
					TempActiveMaterial = null;
				} //else
				changed = true;
			} //if
			else
				if (TempActiveMaterial != null)
					if (!GetViewModel().model.GetMaterialEditModel(viewModel.GetSelected()).CurrentState.Item.Definition.ID.Equals(TempActiveMaterial.ID))
					{
						viewModel.ClearEmptyAlias((object)TempActiveMaterial.ID);
						TempActiveMaterial = GetViewModel().GetMaterial(GetViewModel().model.GetMaterialEditModel(viewModel.GetSelected()).CurrentState.Item);
						changed = true;
					} //if

			if (changed)
				ActiveMaterialChanged();
		}

		
		/// <summary>
		/// Picks the advanced-parameters frame by the selected overview's material type. The
		/// current frame is reused when it already has the right class; otherwise a new one is
		/// created, and unlisted types always get a plain TFrame. Nothing happens without an edit
		/// model.
		/// </summary>
		internal void LoadAdvancedParameters()
		{ //FenbeBex.View.MaterialLibrary.TMaterialLibraryInterface.LoadAdvancedParameters
			TFrame frame=default;

			if (GetViewModel().model.GetMaterialEditModel(viewModel.GetSelected()) != null)
			{
				switch (GetViewModel().model.GetMaterialOverview(viewModel.GetSelected()).MaterialType)
				{
					case MaterialType.Steel:
						if (advancedParameters.CurrentFrame() is Frm_SteelParameters.TFrameSteelParameters)
							frame = (Frm_SteelParameters.TFrameSteelParameters)(advancedParameters.CurrentFrame());
						else
							frame = new Frm_SteelParameters.TFrameSteelParameters(this);
						break;
					case MaterialType.Timber:
						// Timber uses an SIA-specific frame only while SIA is the chosen standard,
						// so switching to or from SIA swaps the frame on the next load.
						if (standardList.Standard == Standards.SIA)
						{
							if (!(advancedParameters.CurrentFrame() is Frm_TimberParametersSIA.TFrameTimberParametersSIA))
								frame = new Frm_TimberParametersSIA.TFrameTimberParametersSIA(this);
							else
								frame = advancedParameters.CurrentFrame();
						} //if
						else
						{
							if (!(advancedParameters.CurrentFrame() is Frm_TimberParametersDefault.TFrameTimberParametersDefault))
								frame = new Frm_TimberParametersDefault.TFrameTimberParametersDefault(this);
							else
								frame = advancedParameters.CurrentFrame();
						} //else

						break;
					case MaterialType.Concrete:
						if (advancedParameters.CurrentFrame() is Frm_ConcreteParameters.TFrameConcreteParameters)
							frame = (Frm_ConcreteParameters.TFrameConcreteParameters)(advancedParameters.CurrentFrame());
						else
							frame = new Frm_ConcreteParameters.TFrameConcreteParameters(this);
						break;
					case MaterialType.StainlessSteel:
						if (advancedParameters.CurrentFrame() is Frm_StainlessSteelParameters.TFrameStainlessSteelParameters)
							frame = (Frm_StainlessSteelParameters.TFrameStainlessSteelParameters)(advancedParameters.CurrentFrame());
						else
							frame = new Frm_StainlessSteelParameters.TFrameStainlessSteelParameters(this);
						break;
					default:
						frame = new TFrame(this);
						break;
				} //switch

				if (frame != null)
				{
					// The frame is parented to Panel4 before it is loaded, and the item is loaded
					// after the frame with the current standard.
					frame.Parent = (TWinControl)(Panel4);
					advancedParameters.Load(frame);
					advancedParameters.Load(GetViewModel().model.GetMaterialEditModel(viewModel.GetSelected()).CurrentState.Item, standardList.Standard);
				} //if
			} //if
		} //FenbeBex.View.MaterialLibrary.TMaterialLibraryInterface.LoadAdvancedParameters
		
		/// <summary>
		/// Undo, Redo and Save follow the edit model's flags and are all disabled when there is no
		/// material or edit model. Any exception is shown in the error box instead of being passed
		/// on.
		/// </summary>
		protected internal override void UpdateButtonStates()
		{ //FenbeBex.View.MaterialLibrary.TMaterialLibraryInterface.UpdateButtonStates
			try
			{
				base.UpdateButtonStates();

				if (TempActiveMaterial != null)
				{
					EditModel editmodel = GetViewModel().model.GetMaterialEditModel(viewModel.GetSelected());
					if (editmodel != null)
					{
						btnUndo.Enabled = editmodel.CanUndo;
						btnRedo.Enabled = editmodel.CanRedo;
						btnSave.Enabled = editmodel.CanCommit;
					}
					else
					{
						btnUndo.Enabled = false;
						btnRedo.Enabled = false;
						btnSave.Enabled = false;
					}
						
				} //if
				else
				{
					btnUndo.Enabled = false;
					btnRedo.Enabled = false;
					btnSave.Enabled = false;
				} //else
			}
			catch (Exception E)
			{
				Dlg_ErrorBox.ErrorBox.Show(E, "");
			} //try
		} //FenbeBex.View.MaterialLibrary.TMaterialLibraryInterface.UpdateButtonStates
		
		/// <summary>
		/// Dispatches on the property name. A new selection runs the full update, and a details
		/// change updates only the buttons. A replaced item reloads TempActiveMaterial and the
		/// advanced parameters without calling ActiveMaterialChanged or UpdateMaterialGUI.
		/// </summary>
		protected internal override void ViewModelPropertyChanged(object Sender, System.ComponentModel.PropertyChangedEventArgs e)
		{ //FenbeBex.View.MaterialLibrary.TMaterialLibraryInterface.ViewModelPropertyChanged
			
			base.ViewModelPropertyChanged(Sender, e);
			
			if (e.PropertyName.Equals("SelectedMaterialOverview"))
				UpdateSelectedMaterial();
			else
				if (e.PropertyName.Equals("SelectedMaterialDetails"))
					UpdateButtonStates();
				else
					if (e.PropertyName.Equals("SelectedItemReplaced"))
					{
						TempActiveMaterial = GetViewModel().GetMaterial(GetViewModel().model.GetMaterialEditModel(viewModel.GetSelected()).CurrentState.Item);
						LoadAdvancedParameters();
					}
		}
		
		/// <summary>
		/// The cast through object throws InvalidCastException if viewModel is not a
		/// TMaterialLibraryViewModel.
		/// </summary>
		public FenbeBex.ViewModel.TMaterialLibraryViewModel GetViewModel()
		{ //FenbeBex.View.MaterialLibrary.TMaterialLibraryInterface.GetViewModel
			return (FenbeBex.ViewModel.TMaterialLibraryViewModel)(object)viewModel;
		} //FenbeBex.View.MaterialLibrary.TMaterialLibraryInterface.GetViewModel

		/// <summary>
		/// Order matters: units and language texts are set up before the frames that use them. The
		/// thermal frame is laid exactly over the mechanical panel and hidden, so tab changes swap
		/// the panels in place. made is set to true before the first update so that its guarded
		/// refresh runs.
		/// </summary>
		public override void DlgSetup()
		{ //FenbeBex.View.MaterialLibrary.TMaterialLibraryInterface.DlgSetup
			base.DlgSetup();

			Taalbox.Execute((byte)(TGlobalVariables.Language(TGlobalVariables.TLanguageModule.MaterialLibrary)), false, SysUtils.ExtractFilePath(Forms.Application.ExeName));

			// A default unit set is created only when none was assigned before setup.
			if (UnitParameters == null)
				UnitParameters = new TBasicUnits();

			frmThermalProperties.Units = UnitParameters;
			frmThermalProperties.Taalbox = Taalbox;
			
			frmThermalProperties.Left = pMechanicalProperties.Left;
			frmThermalProperties.Top = pMechanicalProperties.Top;
			frmThermalProperties.Width = pMechanicalProperties.Width;
			frmThermalProperties.Height = pMechanicalProperties.Height;
			frmThermalProperties.Parent = (TWinControl)(Panel4);
			frmThermalProperties.Hide();
			advancedParameters = new AdvancedParameters.TAdvancedParametersCommon(this, UnitParameters, TGlobalVariables.Language(TGlobalVariables.TLanguageModule.MaterialLibrary));
			advancedParameters.Hide();

			made = false;


 			made = true;

 			// The sub-type items are added before the first update, so a stainless material
 			// selected during that update gets its sub-type shown.
 			cbMatSubType.Clear();
 			cbMatSubType.Items.Add(TBDTaalBox.GetString(TBDTaalBox.TLangageTexts.MaterialLibrary, 222));
 			cbMatSubType.Items.Add(TBDTaalBox.GetString(TBDTaalBox.TLangageTexts.MaterialLibrary, 223));
 			cbMatSubType.Items.Add(TBDTaalBox.GetString(TBDTaalBox.TLangageTexts.MaterialLibrary, 224));

 			// With no items loaded, no selection update runs during setup.
 			if (viewModel.ItemsLoaded())
				UpdateSelectedMaterial();
		} //FenbeBex.View.MaterialLibrary.TMaterialLibraryInterface.DlgSetup
		
		/// <summary>
		/// Disposed_ makes this run once; the thermal frame is disposed before the base destructor
		/// runs.
		/// </summary>
		public override void Destroy()
		{
			// Internally created objects.
			if (!Disposed_)
			{
				frmThermalProperties.Dispose();
			
				// Superclass Destructor.
				base.Destroy();
				
				this.Disposed_ = true;
			}
		}

		/// <summary>
		/// Passes every argument to the base form constructor and adds no setup of its own;
		/// DlgSetup does that work.
		/// </summary>
		[TIdentifierAttribute("CreateNew")]
		public TMaterialLibraryInterface(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] Int32 Dummy, [In] [DefaultParameterValue((Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310)0)] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 formClass): base(AOwner, Dummy, formClass)
		{ //FenbeBex.View.MaterialLibrary.TMaterialLibraryInterface.Create_1
		} //FenbeBex.View.MaterialLibrary.TMaterialLibraryInterface.Create_1

		/// <summary>
		/// Maps sub-type values 0, 1 and 2 to combo indices 0, 1 and 2, matching the order in which
		/// DlgSetup adds the items. Any other value falls through to index 0.
		/// </summary>
		private static int SubTypeToIndex(Galretia.EStainlessSubType SubType)
		{
			int withMapping=default;

			switch (SubType)
			{
				case (Galretia.EStainlessSubType)(0) :
					withMapping = 0;
					break;
				case (Galretia.EStainlessSubType)(1) :
					withMapping = 1;
					break;
				case (Galretia.EStainlessSubType)(2) :
					withMapping = 2;
					break;
			} //switch

			return withMapping;
		}
	} //FenbeBex.View.MaterialLibrary.TMaterialLibraryInterface
} //FenbeBex.View
