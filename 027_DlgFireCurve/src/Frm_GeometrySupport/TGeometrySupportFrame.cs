/*
 * A frame that edits one TGeometrySupport held in FSupport, writing each change straight into that
 * object. cmbMain picks one of up to five modes: fixed, free, a typed value, a function, or a soil
 * profile. cmbMainChange shows the matching controls, applies the mode to the support and raises
 * OnChange. Update works the other way: it reads the support back into the controls and then runs
 * cmbMainChange, so SetSupport must receive a support before anything else runs. The function and
 * soil buttons edit copies in dialogs, write confirmed results to the active structure, reload the
 * lists and raise their own events. Locking disables the controls.
 */
using System;
using Borland.Vcl;
using Diamonds;
using TXYFunction = Diamonds.TXYFunction;
using Galretia;
using GalreTia;
using System.ComponentModel;
using Language;
using Borland.Delphi;
using Borland.Vcl.Units;
using Math = System.Math;
using Dlg_CustomFunction.Units;
using Dlg_SoilLayersProfile.Units;
using System.Runtime.CompilerServices;

namespace Frm_GeometrySupport
{
	[Borland.Delphi.TUnitNameAttribute("Frm_GeometrySupport")]
	public partial class TGeometrySupportFrame : Borland.Vcl.TFrame
	{
		public Borland.Vcl.TComboBox cmbMain;
		public Borland.Vcl.TComboBox cmbFunctions;
		public Borland.Vcl.TSpeedButton sbFunction;
		public Borland.Vcl.TSpeedButton sbLock;
		public Borland.Vcl.TEdit editValue;
		public Borland.Vcl.TLabel lblUnits;
		public Language.TTaalbox Taalbox;
		public Borland.Vcl.TCheckBox chkTension;
		public Borland.Vcl.TCheckBox chkCompression;
		public Borland.Vcl.TComboBox cmbSoil;
		public Borland.Vcl.TSpeedButton sbSoil;
		/// <summary>
		/// Shortcut for switching between fixed (checked) and free (unchecked); cmbMainChange keeps
		/// it checked exactly when item 0 is selected.
		/// </summary>
		public Borland.Vcl.TCheckBox CheckBox1;
		/// <summary>
		/// Re-entry guard for editValueChange; cleared while a typed value is being processed and
		/// true otherwise, starting from the constructor.
		/// </summary>
		internal bool made;
		/// <summary>
		/// When false, CheckBox1Click does nothing, so cmbMainChange can set CheckBox1.Checked
		/// without turning that into a fixed/free change.
		/// </summary>
		internal bool CheckBoxActive;
		/// <summary>
		/// True only between editValueEnter and editValueExit, so text set by code outside focus is
		/// never parsed back into the support.
		/// </summary>
		internal bool EditActive;
		internal bool FComprTenVisible;
		/// <summary>
		/// The support being edited; handlers write into this object directly rather than into a
		/// copy.
		/// </summary>
		internal Diamonds.TGeometrySupport FSupport;
		internal Borland.Vcl.TNotifyEvent FOnChange;
		internal Borland.Vcl.TNotifyEvent FOnFunctionsChange;
		internal Borland.Vcl.TNotifyEvent FOnSoilProfilesChange;
		internal Borland.Vcl.TNotifyEvent FOnLockChange;
		internal bool FLocked;
		/// <summary>
		/// Decides whether cmbMain carries the fifth, soil, entry at index 4.
		/// </summary>
		internal bool FWithSoil;

		/// <summary>
		/// Goes through the Locked property, so the glyph and enabled state change before
		/// OnLockChange listeners run.
		/// </summary>
		public void sbLockClick(System.Object Sender)
		{
			Locked = !Locked;
			if (get_OnLockChange() != null)
				get_OnLockChange()(this);
		}
		
		/// <summary>
		/// Item indices map to modes: 0 fixed, 1 free, 2 value, 3 function, 4 soil. The compression
		/// and tension boxes are re-enabled only in modes 0 and 2, and only when cmbMain is
		/// enabled, which it is not while locked. Soil mode enables tension alone.
		/// </summary>
		public void cmbMainChange(System.Object Sender)
		{
			switch (cmbMain.ItemIndex)
			{
				case 0:
					cmbFunctions.Visible = false;
					editValue.Visible = false;
					lblUnits.Visible = false;
					sbFunction.Visible = false;
					cmbSoil.Visible = false;
					sbSoil.Visible = false;
					if (cmbMain.Enabled)
					{
						chkCompression.Enabled = true;
						chkTension.Enabled = true;
					}
					FSupport.SetFixed();
					break;
				case 1:
					cmbFunctions.Visible = false;
					editValue.Visible = false;
					lblUnits.Visible = false;
					sbFunction.Visible = false;
					cmbSoil.Visible = false;
					sbSoil.Visible = false;
					chkCompression.Enabled = false;
					chkTension.Enabled = false;
					FSupport.SetFree();
					break;
				case 2:
					cmbFunctions.Visible = false;
					editValue.Visible = true;
					lblUnits.Visible = true;
					sbFunction.Visible = false;
					cmbSoil.Visible = false;
					sbSoil.Visible = false;
					if (cmbMain.Enabled)
					{
						chkCompression.Enabled = true;
						chkTension.Enabled = true;
					}
					{
						double val;
						// Update treats values below -0.01 as fixed, so moving from fixed to value
						// mode clamps such a value to zero. For example, -1 is shown and stored as
						// 0.
						val = Math.Max(0.0, FSupport.Value);
						// The value is converted from program units into the user's unit for
						// display, and the unit caption is set to match.
						editValue.Text = Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters().GetUserUnit(FSupport.Category, val, false);
						lblUnits.Caption = Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters().GetUnits(FSupport.Category, false);
						FSupport.SetValue(val);
					}
					break;
				case 3:
					cmbFunctions.Visible = true;
					editValue.Visible = false;
					lblUnits.Visible = false;
					sbFunction.Visible = true;
					cmbSoil.Visible = false;
					sbSoil.Visible = false;
					chkCompression.Enabled = false;
					chkTension.Enabled = false;
					FSupport.SetFunction();
					break;
				case 4:
					cmbFunctions.Visible = false;
					editValue.Visible = false;
					lblUnits.Visible = false;
					sbFunction.Visible = false;
					cmbSoil.Visible = true;
					sbSoil.Visible = true;
					chkCompression.Enabled = false;
					chkTension.Enabled = true;
					FSupport.SetSoil();
					break;
			}
			// CheckBoxActive brackets the assignment so CheckBox1Click cannot call SetFixed or
			// SetFree and Update again in the middle of this change.
			CheckBoxActive = false;
			CheckBox1.Checked = (cmbMain.ItemIndex == 0);
			CheckBoxActive = true;
			if (get_OnChange() != null)
				get_OnChange()(this);
		}
		
		public void editValueChange(System.Object Sender)
		{
			// Runs only for typing while the edit has focus (EditActive), and not while this
			// handler is already running.
			if (made && EditActive)
			{
				made = false;
				// Non-numeric or negative text only turns the edit red. The support keeps its last
				// valid value and no OnChange is raised.
				if (Galretia.Units.GeneralTools.IsDouble(editValue.Text, true))
				{
					double val;
					val = Galretia.Units.GeneralTools.StringToFloat(editValue.Text);
					if (val >= 0)
					{
						// Typed text is in user units and is converted to program units before
						// storage.
						FSupport.Value = Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters().GetProgramUnit(FSupport.Category, val);
						if (get_OnChange() != null)
							get_OnChange()(this);
						editValue.Color = Borland.Vcl.TColor.clWindow;
					}
					else
					{
						editValue.Color = Borland.Vcl.TColor.clRed;
					}
				}
				else
				{
					editValue.Color = Borland.Vcl.TColor.clRed;
				}
				made = true;
			}
		}
		
		public void chkTensionClick(System.Object Sender)
		{
			// Keeps at most one of the two boxes checked; the box just clicked wins.
			if (chkCompression.Checked && chkTension.Checked)
			{
				chkCompression.Checked = false;
			}
			CheckTensionCompression();
			if (get_OnChange() != null)
				get_OnChange()(this);
		}
		
		public void chkCompressionClick(System.Object Sender)
		{
			if (chkCompression.Checked && chkTension.Checked)
			{
				chkTension.Checked = false;
			}
			CheckTensionCompression();
			if (get_OnChange() != null)
				get_OnChange()(this);
		}
		
		public void cmbFunctionsChange(System.Object Sender)
		{
			if (FSupport != null)
			{
				FSupport.FunctionIndex = cmbFunctions.ItemIndex;
				if (get_OnChange() != null)
					get_OnChange()(this);
			}
		}
		
		/// <summary>
		/// Builds a fresh collection of copied functions for the support's category, so the dialog
		/// can edit freely. The structure's functions are replaced only if the dialog returns true.
		/// </summary>
		public void sbFunctionClick(System.Object Sender)
		{
			if (FSupport != null)
			{
				int i;
				TXYFunction xyFunc;
				TStructureBase structure;
				TXYFunctionCollection xyFunctions;
				int funcIndex;
				
				structure = Diamonds.Units.MainInterface.MainFormInterface.GetActiveStructure();
				xyFunctions = new TXYFunctionCollection();
				xyFunctions.Category = FSupport.Category;
				{
					int stop;
					i = 0;
					// With no functions, stop is -1 and the do-while is skipped.
					stop = structure.GetNumberOfXYFunctions(FSupport.Category) - 1;
					if (i <= stop)
					{
						do
						{
							xyFunc = structure.GetXYFunction(FSupport.Category, i);
							// Null entries are skipped, so positions in the copy can differ from
							// positions in the structure.
							if (xyFunc != null)
							{
								TXYFunction copyFunc = new TXYFunction();
								copyFunc.Assign(xyFunc);
								xyFunctions.Add(copyFunc);
							}
							i++;
						} while (i != stop + 1);
					}
				}
				funcIndex = FSupport.FunctionIndex;
				if (Dlg_CustomFunction.Units.Dlg_CustomFunction.ShowCustomFunctionForm(ref xyFunctions, ref funcIndex))
				{
					FSupport.FunctionIndex = funcIndex;
					// The whole function set of the structure is replaced before the list is
					// rebuilt from it.
					structure.SetXYFunctions(xyFunctions);
					this.LoadListOfFunctions();
					if (get_OnFunctionsChange() != null)
						get_OnFunctionsChange()(this);
				}
			}
		}
		
		/// <summary>
		/// Gives the soil profile dialog copies of every profile plus SoilIndices, which maps
		/// dialog positions to original positions. Confirmed edits are applied through
		/// UpdateSoilLayersProfiles, and the selected index is then translated through that map.
		/// </summary>
		public void sbSoilClick(System.Object Sender)
		{
			int i;
			int[] SoilIndices = null;
			TSoilLayersProfile profileOld;
			int stop;
			TSoilLayersProfile profileNew;
			TStructureBase structure;
			TAdvList items;
			TAdvList dlgItems;
			if (FSupport != null)
			{
				int SoilIndex;
				structure = Diamonds.Units.MainInterface.MainFormInterface.GetActiveStructure();
				items = structure.GetListWithSoilLayersProfiles();
				{
					// Sizes SoilIndices to items.Count. It starts null, so nothing is copied and
					// every slot starts at 0.
					int[] _in = SoilIndices;
					int __newSize = items.Count;
					int[] _out = new int[__newSize < 0 ? 0 : __newSize];
					if (__newSize > 0 && _in != null)
					{
						int temp;
						if ((temp = _in.Length) > __newSize)
							temp = __newSize;
						if (temp > 0)
							Array.Copy(_in, 0, _out, 0, temp);
					}
					SoilIndices = _out;
				}
				dlgItems = new TAdvList();
				{
					i = 0;
					stop = items.Count - 1;
					if (i <= stop)
					{
						do
						{
							profileOld = (TSoilLayersProfile)items[i];
							profileNew = new TSoilLayersProfile(null);
							profileNew.Assign(profileOld);
							dlgItems.Add(profileNew);
							// Identity mapping to begin with; three profiles give {0, 1, 2}.
							SoilIndices[i] = i;
							i++;
						} while (i != stop + 1);
					}
				}
				SoilIndex = cmbSoil.ItemIndex;
				if (Dlg_SoilLayersProfile.Units.Dlg_SoilLayersProfile.ShowSoilLayersProfilForm(ref dlgItems, ref SoilIndex, SoilIndices))
				{
					structure.UpdateSoilLayersProfiles(dlgItems, SoilIndex, SoilIndices);
					// The selection is read through SoilIndices as it stands after the dialog and
					// the structure update. A negative entry falls back to profile 0 while
					// profiles remain; for example, SoilIndex 1 with SoilIndices {0, -1, 1}
					// becomes 0.
					if (SoilIndex < SoilIndices.Length && SoilIndex > -1)
					{
						SoilIndex = SoilIndices[SoilIndex];
						if (SoilIndex < 0 && dlgItems.Count > 0)
							SoilIndex = 0;
					}
					// A selection of -1 leaves the support's soil settings as they were.
					if (SoilIndex > -1)
					{
						FSupport.WithSoil = true;
						FSupport.SoilIndex = SoilIndex;
					}
					this.LoadListOfSoilProfiles();
					if (get_OnSoilProfilesChange() != null)
						get_OnSoilProfilesChange()(this);
				}
			}
		}
		
		/// <summary>
		/// Switches fixed/free on the support, then Update reselects cmbMain from the support.
		/// Through cmbMainChange, that applies the mode again and raises OnChange.
		/// </summary>
		public void CheckBox1Click(System.Object Sender)
		{
			if (CheckBoxActive)
			{
				if (CheckBox1.Checked)
				{
					FSupport.SetFixed();
				}
				else
				{
					FSupport.SetFree();
				}
				Update();
			}
		}
		
		public void editValueEnter(System.Object Sender)
		{
			// The text is replaced before EditActive is set, so this change is not parsed back by
			// editValueChange.
			editValue.Text = Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters().GetUserUnit(FSupport.Category, FSupport.Value, true);
			EditActive = true;
		}
		
		public void editValueExit(System.Object Sender)
		{
			// EditActive is cleared first, so reformatting the text cannot write back into the
			// support.
			EditActive = false;
			editValue.Text = Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters().GetUserUnit(FSupport.Category, FSupport.Value, false);
		}
		
		public void cmbSoilChange(System.Object Sender)
		{
			if (FSupport != null)
			{
				FSupport.SoilIndex = cmbSoil.ItemIndex;
				if (get_OnChange() != null)
					get_OnChange()(this);
			}
		}
		
		/// <summary>
		/// Adds or removes the fifth entry, taking its caption from Taalbox string 14. If soil is
		/// selected when the entry is removed, the selection moves to fixed first so ItemIndex
		/// never points past the list.
		/// </summary>
		internal void UpdateCmbMainWithSoil()
		{
			if (FWithSoil && cmbMain.Items.Count == 4)
			{
				cmbMain.Items.Add(Taalbox.GetString(14));
			}
			else if (!FWithSoil && cmbMain.Items.Count == 5)
			{
				if (cmbMain.ItemIndex == 4)
				{
					cmbMain.ItemIndex = 0;
				}
				cmbMain.Items.Delete(4);
			}
		}
		
		internal bool GetLockVisible()
		{
			bool result;
			result = sbLock.Visible;
			return result;
		}
		
		/// <summary>
		/// Acts only on an actual change. The image list supplies bitmap 4 when locked and bitmap 3
		/// when unlocked, and every editing control is disabled while locked.
		/// </summary>
		internal void SetLocked(/*[In]*/ bool val)
		{
			if (val != FLocked)
			{
				FLocked = val;
				TBitmap bitmap = new TBitmap();
				try
				{
					if (FLocked)
					{
						Diamonds.Units.MainInterface.MainFormInterface.GetLocksImageList().GetBitmap(4, bitmap);
					}
					else
					{
						Diamonds.Units.MainInterface.MainFormInterface.GetLocksImageList().GetBitmap(3, bitmap);
					}
					sbLock.Glyph = bitmap;
					EnableElements(!FLocked);
				}
				finally
				{
					{
						bitmap.Free();
					}
				}
			}
		}
		
		internal void SetLockVisible(/*[In]*/ bool val)
		{
			sbLock.Visible = val;
		}
		
		/// <summary>
		/// supp must not be null, because Update reads its properties without a null check.
		/// </summary>
		internal void SetSupport(/*[In]*/ TGeometrySupport supp)
		{
			FSupport = supp;
			Update();
		}
		
		/// <summary>
		/// Fits the frame height to its content: down to the compression box with 1 pixel to spare,
		/// or the combo height plus 2 when the boxes are hidden.
		/// </summary>
		internal void SetComprTenVisible(/*[In]*/ bool val)
		{
			FComprTenVisible = val;
			chkTension.Visible = val;
			chkCompression.Visible = val;
			if (val)
			{
				Height = chkCompression.Top + chkCompression.Height + 1;
			}
			else
			{
				Height = cmbMain.Height + 2;
			}
		}
		
		internal void SetWithSoil(/*[In]*/ bool val)
		{
			if (val != FWithSoil)
			{
				FWithSoil = val;
				UpdateCmbMainWithSoil();
			}
		}
		
		internal void EnableElements(bool val)
		{
			CheckBox1.Enabled = val;
			cmbMain.Enabled = val;
			// The list combos stay disabled when they have no items, even if the frame is
			// unlocked.
			cmbFunctions.Enabled = val && cmbFunctions.Items.Count > 0;
			cmbSoil.Enabled = val && cmbSoil.Items.Count > 0;
			editValue.Enabled = val;
			lblUnits.Enabled = val;
			sbFunction.Enabled = val;
			sbSoil.Enabled = val;
			chkCompression.Enabled = val;
			chkTension.Enabled = val;
		}
		
		/// <summary>
		/// A checked box means that load direction is excluded: checked compression sets
		/// NoCompression.
		/// </summary>
		internal void CheckTensionCompression()
		{
			FSupport.NoCompression = chkCompression.Checked;
			FSupport.NoTension = chkTension.Checked;
		}

		[System.ComponentModel.Browsable(false)]
		public bool CompressionTensionVisible
		{
			get
			{
				bool result;
				result = FComprTenVisible;
				return result;
			}
			 set
			{
				SetComprTenVisible(/*[In]*/ value);
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public bool Locked
		{
			get
			{
				bool result;
				result = FLocked;
				return result;
			}
			 set
			{
				SetLocked(/*[In]*/ value);
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public bool LockVisible
		{
			get
			{
				bool result;
				result = GetLockVisible();
				return result;
			}
			 set
			{
				SetLockVisible(/*[In]*/ value);
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public Diamonds.TGeometrySupport Support
		{
			get
			{
				Diamonds.TGeometrySupport result;
				result = FSupport;
				return result;
			}
			 set
			{
				SetSupport(/*[In]*/ value);
			}
		}
		
		
		[System.ComponentModel.Browsable(false)]
		public bool WithSoil
		{
			get
			{
				bool result;
				result = FWithSoil;
				return result;
			}
			 set
			{
				SetWithSoil(/*[In]*/ value);
			}
		}
		
		/// <summary>
		/// Synchronized locks on the frame instance for each accessor.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TNotifyEvent get_OnChange()
		{
			Borland.Vcl.TNotifyEvent result;
			result = FOnChange;
			return result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnChange(Borland.Vcl.TNotifyEvent Value)
		{
			FOnChange = Value;
		}
		
		/// <summary>
		/// Each event holds one handler: add replaces any earlier handler, and remove clears the
		/// slot only if the given handler is the one stored.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public event Borland.Vcl.TNotifyEvent OnChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnChange(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (FOnChange == value) set_OnChange(null); }
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TNotifyEvent get_OnFunctionsChange()
		{
			Borland.Vcl.TNotifyEvent result;
			result = FOnFunctionsChange;
			return result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnFunctionsChange(Borland.Vcl.TNotifyEvent Value)
		{
			FOnFunctionsChange = Value;
		}
		
		[System.ComponentModel.Browsable(false)]
		public event Borland.Vcl.TNotifyEvent OnFunctionsChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnFunctionsChange(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (FOnFunctionsChange == value) set_OnFunctionsChange(null); }
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TNotifyEvent get_OnSoilProfilesChange()
		{
			Borland.Vcl.TNotifyEvent result;
			result = FOnSoilProfilesChange;
			return result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnSoilProfilesChange(Borland.Vcl.TNotifyEvent Value)
		{
			FOnSoilProfilesChange = Value;
		}
		
		[System.ComponentModel.Browsable(false)]
		public event Borland.Vcl.TNotifyEvent OnSoilProfilesChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnSoilProfilesChange(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (FOnSoilProfilesChange == value) set_OnSoilProfilesChange(null); }
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TNotifyEvent get_OnLockChange()
		{
			Borland.Vcl.TNotifyEvent result;
			result = FOnLockChange;
			return result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnLockChange(Borland.Vcl.TNotifyEvent Value)
		{
			FOnLockChange = Value;
		}
		
		[System.ComponentModel.Browsable(false)]
		public event Borland.Vcl.TNotifyEvent OnLockChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnLockChange(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (FOnLockChange == value) set_OnLockChange(null); }
		}
		
		/// <summary>
		/// Starts with the edit and check box guards open and the frame marked locked.
		/// </summary>
		public TGeometrySupportFrame(System.ComponentModel.Component Owner) : base(Owner)
		{
			made = true;
			FLocked = true;
			FComprTenVisible = true;
			CheckBoxActive = true;
		}
		
		/// <summary>
		/// Reapplies the language through Taalbox, reconciles the soil entry with FWithSoil, and
		/// rebuilds both lists. The list reloads may raise OnChange.
		/// </summary>
		public void UpdateLanguage()
		{
			cmbMain.Items.BeginUpdate();
			Taalbox.Execute((byte)Diamonds.Units.MainInterface.MainFormInterface.GetLanguage(), false, Diamonds.Units.MainInterface.MainFormInterface.GetDirectoryTaalbox());
			UpdateCmbMainWithSoil();
			cmbMain.Items.EndUpdate();
			LoadListOfFunctions();
			LoadListOfSoilProfiles();
		}
		
		/// <summary>
		/// Picks the mode by priority: function, then soil, then value. A value below -0.01 means
		/// fixed; an absolute value below 1e-9 means free; anything else means value. For example,
		/// -1 gives 0, 0 gives 1, and 2.5 gives 2. A value of -0.005 gives 2, and cmbMainChange
		/// then clamps it to 0.
		/// </summary>
		public override void Update()
		{
			if (FSupport.WithFunction)
			{
				cmbMain.ItemIndex = 3;
			}
			else if (FSupport.WithSoil)
			{
				cmbMain.ItemIndex = 4;
			}
			else if (FSupport.Value < - 0.01)
			{
				cmbMain.ItemIndex = 0;
			}
			else if (Math.Abs(FSupport.Value) < 0.000000001)
			{
				cmbMain.ItemIndex = 1;
			}
			else
			{
				cmbMain.ItemIndex = 2;
				// Raw program-unit text; cmbMainChange case 2 then replaces it with the user-unit
				// form.
				editValue.Text = Borland.Vcl.Units.SysUtils.FloatToStr(FSupport.Value);
			}
			bool noTension = FSupport.NoTension;
			bool noCompression = FSupport.NoCompression;
			chkTension.Checked = noTension;
			chkCompression.Checked = noCompression;
			// Applies the chosen mode back to the support and raises OnChange, so each Update
			// notifies listeners.
			cmbMainChange(/*[In, DefaultParameterValue(null)]*/ null);
		}
		
		/// <summary>
		/// Rebuilds the function names for the support's category. A negative FunctionIndex selects
		/// the first entry, and cmbFunctionsChange then stores that selection in the support. For
		/// example, -1 becomes 0 when functions exist.
		/// </summary>
		public void LoadListOfFunctions()
		{
			int i;
			TStructureBase structure;
			cmbFunctions.Items.BeginUpdate();
			cmbFunctions.Items.Clear();
			if (FSupport != null)
			{
				structure = Diamonds.Units.MainInterface.MainFormInterface.GetActiveStructure();
				{
					int stop;
					i = 0;
					stop = structure.GetNumberOfXYFunctions(FSupport.Category) - 1;
					if (i <= stop)
					{
						do
						{
							cmbFunctions.Items.Add(structure.GetXYFunction(FSupport.Category, i).Name);
							i++;
						} while (i != stop + 1);
					}
				}
				cmbFunctions.ItemIndex = Math.Max(0, FSupport.FunctionIndex);
			}
			cmbFunctions.Items.EndUpdate();
			cmbFunctions.Enabled = cmbFunctions.Items.Count > 0;
			cmbFunctionsChange(/*[In, DefaultParameterValue(null)]*/ null);
		}
		
		/// <summary>
		/// Rebuilds the soil profile names. As with functions, a negative SoilIndex selects the
		/// first profile, and cmbSoilChange writes that selection back to FSupport.SoilIndex.
		/// </summary>
		public void LoadListOfSoilProfiles()
		{
			int i;
			TSoilLayersProfile profile;
			int stop;
			TStructureBase structure;
			TAdvList items;
			cmbSoil.Items.BeginUpdate();
			cmbSoil.Items.Clear();
			if (FSupport != null)
			{
				structure = Diamonds.Units.MainInterface.MainFormInterface.GetActiveStructure();
				items = structure.GetListWithSoilLayersProfiles();
				{
					i = 0;
					stop = items.Count - 1;
					if (i <= stop)
					{
						do
						{
							profile = (TSoilLayersProfile)items[i];
							cmbSoil.Items.Add(profile.Name);
							i++;
						} while (i != stop + 1);
					}
				}
				cmbSoil.ItemIndex = Math.Max(0, FSupport.SoilIndex);
			}
			cmbSoil.Items.EndUpdate();
			cmbSoil.Enabled = cmbSoil.Items.Count > 0;
			cmbSoilChange(/*[In, DefaultParameterValue(null)]*/ null);
		}


		/// <summary>
		/// Forces the static constructor of the Frm_GeometrySupport unit class to run before the
		/// frame type is used.
		/// </summary>
		static TGeometrySupportFrame()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Frm_GeometrySupport.Units.Frm_GeometrySupport).TypeHandle);
		}
	}
}
