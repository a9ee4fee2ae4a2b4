/*
 * Binds a parent combo box, an annex combo box, an "implemented" check box and optional copy and
 * paste buttons to standards grouped by parent. The main constructor groups the supplied
 * standards, lists one parent entry per group, lists the annexes of the selected group and
 * attaches the controls' change handlers. The made flag guards those handlers: code clears it
 * while it changes the controls itself, so the handlers do nothing and raise no events, and then
 * restores it. Each selection change asks FStandardImplemented whether the standard is
 * implemented, sets the check box from the answer and then refreshes the copy and paste buttons.
 */
using Borland.Delphi;
using Borland.Vcl;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
namespace GalreTia
{
	[TUnitName("GalreTia.MaterialStandardList")]
	public class TMaterialStandardList
	{
		internal TNotifyEvent FParentChanged;

		internal TNotifyEvent FAnnexChanged;

		internal TNotifyEvent FStandardAdded;

		internal TNotifyEvent FStandardRemoved;

		internal TNotifyEvent FCopy;

		internal TNotifyEvent FPaste;

		internal bool FReadOnly;

		/// <summary>
		/// The outer index matches the items of comboParent and the inner index matches the items
		/// of comboAnnex; GetIndex treats element 0 of each group as that group's parent.
		/// </summary>
		internal GalreTia.UBSM.General.Standards[][] normsUsed;

		internal TComboBox comboParent;

		internal TComboBox comboAnnex;

		internal TCheckBox checkUsed;

		internal TSpeedButton sbCopy;

		internal TSpeedButton sbPaste;

		/// <summary>
		/// Holds the standard captured by the last copy click; None means nothing has been copied,
		/// and that keeps the paste button disabled.
		/// </summary>
		internal GalreTia.UBSM.General.Standards FCopyPasteStandard;

		/// <summary>
		/// This is called without a null check from the handlers and from SetCurrentStandard, so it
		/// must be set whenever those run.
		/// </summary>
		internal DelegateStandardImplemented FStandardImplemented;

		/// <summary>
		/// While this is false, the control handlers return at once, so changes made by code fire
		/// no public events.
		/// </summary>
		internal bool made;

		internal void OnParentChange(object Sender)
		{
			if (this.made)
			{
				// The guard is dropped before the annex list is cleared and refilled, so
				// OnAnnexChange ignores any change the refill triggers.
				this.made = false;
				((TCustomCombo) this.comboAnnex).Clear();
				GalreTia.UBSM.General.Standards _standard = this.normsUsed[this.comboParent.ItemIndex][0];
				GalreTia.UBSM.General.Standards _parent = Galretia.Units.NormInformation.GetParent((GalreTia.UBSM.General.Standards)_standard);
				bool _active = this.FStandardImplemented((GalreTia.UBSM.General.Standards)_standard);
				// comboAnnex was just cleared, so its ItemIndex is -1 and GetCurrentStandard, used
				// by GetCheckedEnabled, falls back to element 0 of the group, the same value as
				// _standard.
				this.SetImplementedCheckbox(_active);
				this.SetCopyPasteButtons();
				this.FillAnnex(this.comboParent.ItemIndex);
				// The annex combo is disabled only when the group's first entry is its own parent
				// and it is the only annex; a group holding one standard that is its own parent
				// therefore disables it.
				this.comboAnnex.Enabled = ((_standard != _parent || this.comboAnnex.Items.Count > 1) ? true : false);
				if (this.get_ParentChanged() != null)
				{
					this.get_ParentChanged()(Sender);
				}
				this.made = true;
			}
		}

		internal void OnAnnexChange(object Sender)
		{
			if (this.made)
			{
				this.made = false;
				// This assumes both combos have a valid selection.
				GalreTia.UBSM.General.Standards _standard = this.normsUsed[this.comboParent.ItemIndex][this.comboAnnex.ItemIndex];
				bool _active = this.FStandardImplemented((GalreTia.UBSM.General.Standards)_standard);
				this.SetImplementedCheckbox(_active);
				this.SetCopyPasteButtons();
				if (this.get_AnnexChanged() != null)
				{
					this.get_AnnexChanged()(Sender);
				}
				this.made = true;
			}
		}

		internal void OnUsedChange(object Sender)
		{
			if (this.made)
			{
				this.made = false;
				// The added or removed event receives the current standard, not the check box, as
				// its Sender.
				if (this.checkUsed.Checked)
				{
					if (this.FStandardAdded != null)
					{
						this.FStandardAdded(this.Standard);
					}
				}
				else
				{
					if (this.FStandardRemoved != null)
					{
						this.FStandardRemoved(this.Standard);
					}
				}
				this.SetCopyPasteButtons();
				this.made = true;
			}
		}

		internal void OnCopyClick(object Sender)
		{
			// The buttons are re-evaluated so that paste can become enabled once a standard has
			// been stored.
			this.FCopyPasteStandard = this.Standard;
			this.SetCopyPasteButtons();
			if (this.get_CopyClicked() != null)
			{
				this.get_CopyClicked()(Sender);
			}
		}

		internal void OnPasteClick(object Sender)
		{
			// Paste only forwards the click; subscribers read the stored value through
			// CopyPasteStandard.
			if (this.get_PasteClicked() != null)
			{
				this.get_PasteClicked()(Sender);
			}
		}

		/// <summary>
		/// Returns None when there are no groups or no parent is selected. A valid annex index
		/// returns that entry. An annex index of -1 falls back to element 0 of a non-empty group:
		/// with 3 annexes, Max(0, -1) = 0 and 3 &gt; 0. An index past the end, for example 5 with 3
		/// annexes, gives 3 &gt; 5, which is false, so the result is None.
		/// </summary>
		internal GalreTia.UBSM.General.Standards GetCurrentStandard()
		{
			GalreTia.UBSM.General.Standards _result = GalreTia.UBSM.General.Standards.None;
			if ((this.normsUsed != null ? this.normsUsed.Length : 0) > this.comboParent.ItemIndex && this.comboParent.ItemIndex != -1)
			{
				GalreTia.UBSM.General.Standards[] _annexes = this.normsUsed[this.comboParent.ItemIndex];
				if ((_annexes != null ? _annexes.Length : 0) > this.comboAnnex.ItemIndex && this.comboAnnex.ItemIndex != -1)
				{
					_result = this.normsUsed[this.comboParent.ItemIndex][this.comboAnnex.ItemIndex];
				}
				else
				{
					if ((_annexes != null ? _annexes.Length : 0) > System.Math.Max(0, this.comboAnnex.ItemIndex))
					{
						_result = this.normsUsed[this.comboParent.ItemIndex][0];
					}
				}
			}
			return _result;
		}

		/// <summary>
		/// Selects the combos for value without firing events, because made is held false and then
		/// restored to its earlier state. If value is not found, the selection is left alone, but
		/// the check box and buttons are still refreshed.
		/// </summary>
		internal void SetCurrentStandard(GalreTia.UBSM.General.Standards value)
		{
			GalreTia.UBSM.General.Standards _parent;
			bool _made = this.made;
			this.made = false;
			int norm = -1;
			int annex = -1;
			this.GetIndex(value, ref norm, ref annex);
			if (norm != -1 && annex != -1)
			{
				_parent = Galretia.Units.NormInformation.GetParent((GalreTia.UBSM.General.Standards)this.Standard);
				this.comboParent.ItemIndex = norm;
				this.FillAnnex(this.comboParent.ItemIndex);
				// FillAnnex has just selected annex 0, so Standard here is the first entry of the
				// new group; the annex is then moved to the requested position.
				this.comboAnnex.Enabled = ((this.Standard != _parent || this.comboAnnex.Items.Count > 1) ? true : false);
				this.comboAnnex.ItemIndex = annex;
			}
			this.SetImplementedCheckbox(this.FStandardImplemented((GalreTia.UBSM.General.Standards)this.Standard));
			this.SetCopyPasteButtons();
			this.made = _made;
		}

		/// <summary>
		/// Lists the complete names of group index. A negative or out-of-range index leaves the
		/// annex combo empty. The first item is selected whenever any exist.
		/// </summary>
		internal void FillAnnex(int index)
		{
			((TCustomCombo) this.comboAnnex).Clear();
			if (index >= 0)
			{
				if (index < (this.normsUsed != null ? this.normsUsed.Length : 0))
				{
					GalreTia.UBSM.General.Standards[] _annexes = this.normsUsed[index];
					for (int i = 0; i <= (_annexes != null ? _annexes.Length : 0) - 1; i++)
					{
						this.comboAnnex.Items.Add(Galretia.Units.NormInformation.GetName(this.normsUsed[index][i], Galretia.EStandardName.snComplete, false));
					}
				}
			}
			if (this.comboAnnex.Items.Count > 0)
			{
				this.comboAnnex.ItemIndex = 0;
			}
		}

		/// <summary>
		/// Looks for the group whose element 0 equals the parent of value, then for value's
		/// position inside that group. annex is only reset when a group matches; otherwise it keeps
		/// the caller's value, so callers test both results for -1.
		/// </summary>
		internal void GetIndex(GalreTia.UBSM.General.Standards value, ref int norm, ref int annex)
		{
			GalreTia.UBSM.General.Standards _parent = Galretia.Units.NormInformation.GetParent(value);
			norm = -1;
			int i = 0;
			while (i < (this.normsUsed != null ? this.normsUsed.Length : 0) && norm == -1)
			{
				if (this.normsUsed[i][0] == _parent)
				{
					norm = i;
				}
				i++;
			}
			if (norm != -1)
			{
				annex = -1;
				i = 0;
				while (i < (this.normsUsed[norm] != null ? this.normsUsed[norm].Length : 0) && annex == -1)
				{
					if (this.normsUsed[norm][i] == value)
					{
						annex = i;
					}
					i++;
				}
			}
		}

		/// <summary>
		/// Both buttons are optional and may be null. Copy needs a checked, editable standard;
		/// paste also needs a standard that has been copied.
		/// </summary>
		internal void SetCopyPasteButtons()
		{
			if (this.sbCopy != null)
			{
				this.sbCopy.Enabled = (this.checkUsed.Checked && !this.FReadOnly);
			}
			if (this.sbPaste != null)
			{
				this.sbPaste.Enabled = (this.checkUsed.Checked && this.FCopyPasteStandard != GalreTia.UBSM.General.Standards.None && !this.FReadOnly);
			}
		}

		internal bool GetCheckedEnabled()
		{
			// The check box can be used only when the list is editable, at least one group exists,
			// and either a standard resolves or the box is unchecked.
			return !this.IsReadOnly && (this.GetCurrentStandard() != GalreTia.UBSM.General.Standards.None || !this.checkUsed.Checked) && (this.normsUsed != null ? this.normsUsed.Length : 0) > 0;
		}

		internal void SetImplementedCheckbox(bool value)
		{
			// Every caller runs with made false, so if setting Checked raises OnClick,
			// OnUsedChange ignores it.
			this.checkUsed.Checked = value;
			this.checkUsed.Enabled = this.GetCheckedEnabled();
			this.checkUsed.Visible = !this.IsReadOnly;
		}

		public TMaterialStandardList(TComboBox comboBoxParent, TComboBox comboBoxAnnex, TCheckBox checkBoxUsed, TSpeedButton sbCopy, TSpeedButton sbPaste, DelegateStandardImplemented standardImplemented, GalreTia.UBSM.General.Standards[] normsUsed, bool isReadOnly, Galretia.TMaterial material, [DefaultParameterValue(GalreTia.UBSM.General.Standards.None)] GalreTia.UBSM.General.Standards currentStandard)
		{
			int norm = default(int);
			int annex = default(int);
			bool _isSteel = default(bool);
			GalreTia.UBSM.General.Standards _parent = default(GalreTia.UBSM.General.Standards);
			this.made = false;
			this.FReadOnly = isReadOnly;
			this.FStandardImplemented = standardImplemented;
			this.FCopyPasteStandard = GalreTia.UBSM.General.Standards.None;
			// Groups the flat input by parent; the result drives all indexing that follows.
			this.normsUsed = Galretia.Units.NormInformation.Group(normsUsed, false);
			this.comboParent = comboBoxParent;
			this.comboAnnex = comboBoxAnnex;
			this.checkUsed = checkBoxUsed;
			this.comboParent.Enabled = true;
			this.comboAnnex.Enabled = true;
			this.checkUsed.Enabled = true;
			this.comboParent.OnChange = new TNotifyEvent(this.OnParentChange);
			this.comboAnnex.OnChange = new TNotifyEvent(this.OnAnnexChange);
			this.checkUsed.OnClick = new TNotifyEvent(this.OnUsedChange);
			if (sbCopy != null)
			{
				this.sbCopy = sbCopy;
				this.sbCopy.OnClick = new TNotifyEvent(this.OnCopyClick);
			}
			if (sbPaste != null)
			{
				this.sbPaste = sbPaste;
				this.sbPaste.OnClick = new TNotifyEvent(this.OnPasteClick);
			}
			((TCustomCombo) this.comboAnnex).Clear();
			((TCustomCombo) this.comboParent).Clear();
			// Without the delegate, the combos stay empty but enabled, and material is never read.
			if (this.FStandardImplemented != null)
			{
				this.GetIndex(currentStandard, ref norm, ref annex);
				// Whether the material is steel changes the compact parent names shown.
				_isSteel = (material.MaterialType == GalreTia.UBSM.Physical.MaterialType.Steel);
				for (int i = 0; i <= (this.normsUsed != null ? this.normsUsed.Length : 0) - 1; i++)
				{
					if ((this.normsUsed[i] != null ? this.normsUsed[i].Length : 0) > 0)
					{
						this.comboParent.Items.Add(Galretia.Units.NormInformation.GetName(this.normsUsed[i][0], Galretia.EStandardName.snCompact, _isSteel));
					}
					else
					{
						// An empty group still gets a blank item, so the combo positions stay
						// aligned with normsUsed.
						this.comboParent.Items.Add("");
					}
				}
				if ((this.normsUsed != null ? this.normsUsed.Length : 0) != 0)
				{
					// If currentStandard is not found, norm is -1 and Max selects the first group.
					this.comboParent.ItemIndex = System.Math.Max(0, norm);
					this.FillAnnex(this.comboParent.ItemIndex);
					_parent = Galretia.Units.NormInformation.GetParent((GalreTia.UBSM.General.Standards)this.Standard);
					this.comboAnnex.Enabled = ((this.Standard != _parent || this.comboAnnex.Items.Count > 1) ? true : false);
					if (norm != -1 && annex != -1)
					{
						this.comboAnnex.ItemIndex = annex;
					}
				}
				this.SetImplementedCheckbox(this.FStandardImplemented((GalreTia.UBSM.General.Standards)this.Standard));
				this.SetCopyPasteButtons();
			}
			this.made = true;
		}

		/// <summary>
		/// Builds an inert binding: the controls are cleared and disabled, no handlers are
		/// attached, and normsUsed stays null, so Standard reads None.
		/// </summary>
		public TMaterialStandardList(TComboBox comboBoxParent, TComboBox comboBoxAnnex, TCheckBox checkBoxUsed)
		{
			this.made = false;
			this.FCopyPasteStandard = GalreTia.UBSM.General.Standards.None;
			((TCustomCombo) comboBoxParent).Clear();
			((TCustomCombo) comboBoxAnnex).Clear();
			checkBoxUsed.Enabled = false;
			comboBoxParent.Enabled = false;
			comboBoxAnnex.Enabled = false;
			this.comboParent = comboBoxParent;
			this.comboAnnex = comboBoxAnnex;
			this.checkUsed = checkBoxUsed;
			this.made = true;
		}

		/// <summary>
		/// Leaves every field at its default, including null controls.
		/// </summary>
		public TMaterialStandardList()
		{
		}

		[Browsable(false)]
		public TNotifyEvent get_ParentChanged()
		{
			lock (this)
			{
				return this.FParentChanged;
			}
		}

		[Browsable(false)]
		public void set_ParentChanged(TNotifyEvent Value)
		{
			lock (this)
			{
				this.FParentChanged = Value;
			}
		}

		/// <summary>
		/// Adding a handler overwrites any earlier one through set_ParentChanged, and removing does
		/// nothing, so at most one handler is kept. The other five events below follow the same
		/// pattern.
		/// </summary>
		[Browsable(false)]
		public event TNotifyEvent ParentChanged
		{
			
			add
			{
				this.set_ParentChanged(value);
			}
			
			remove
			{
			}
		}

		[Browsable(false)]
		public TNotifyEvent get_AnnexChanged()
		{
			lock (this)
			{
				return this.FAnnexChanged;
			}
		}

		[Browsable(false)]
		public void set_AnnexChanged(TNotifyEvent Value)
		{
			lock (this)
			{
				this.FAnnexChanged = Value;
			}
		}

		[Browsable(false)]
		public event TNotifyEvent AnnexChanged
		{
			
			add
			{
				this.set_AnnexChanged(value);
			}
			
			remove
			{
			}
		}

		[Browsable(false)]
		public TNotifyEvent get_StandardAdded()
		{
			lock (this)
			{
				return this.FStandardAdded;
			}
		}

		[Browsable(false)]
		public void set_StandardAdded(TNotifyEvent Value)
		{
			lock (this)
			{
				this.FStandardAdded = Value;
			}
		}

		[Browsable(false)]
		public event TNotifyEvent StandardAdded
		{
			
			add
			{
				this.set_StandardAdded(value);
			}
			
			remove
			{
			}
		}

		[Browsable(false)]
		public TNotifyEvent get_StandardRemoved()
		{
			lock (this)
			{
				return this.FStandardRemoved;
			}
		}

		[Browsable(false)]
		public void set_StandardRemoved(TNotifyEvent Value)
		{
			lock (this)
			{
				this.FStandardRemoved = Value;
			}
		}

		[Browsable(false)]
		public event TNotifyEvent StandardRemoved
		{
			
			add
			{
				this.set_StandardRemoved(value);
			}
			
			remove
			{
			}
		}

		[Browsable(false)]
		public TNotifyEvent get_CopyClicked()
		{
			lock (this)
			{
				return this.FCopy;
			}
		}

		[Browsable(false)]
		public void set_CopyClicked(TNotifyEvent Value)
		{
			lock (this)
			{
				this.FCopy = Value;
			}
		}

		/// <summary>
		/// The handler is stored in FCopy and called from OnCopyClick after the standard has been
		/// captured.
		/// </summary>
		[Browsable(false)]
		public event TNotifyEvent CopyClicked
		{
			
			add
			{
				this.set_CopyClicked(value);
			}
			
			remove
			{
			}
		}

		[Browsable(false)]
		public TNotifyEvent get_PasteClicked()
		{
			lock (this)
			{
				return this.FPaste;
			}
		}

		[Browsable(false)]
		public void set_PasteClicked(TNotifyEvent Value)
		{
			lock (this)
			{
				this.FPaste = Value;
			}
		}

		[Browsable(false)]
		public event TNotifyEvent PasteClicked
		{
			
			add
			{
				this.set_PasteClicked(value);
			}
			
			remove
			{
			}
		}

		/// <summary>
		/// Reading resolves the standard from the two combo selections; writing selects the
		/// matching entries and refreshes the check box and buttons without raising events.
		/// </summary>
		[Browsable(false)]
		public GalreTia.UBSM.General.Standards Standard
		{
			get
			{
				return this.GetCurrentStandard();
			}
			set
			{
				this.SetCurrentStandard(value);
			}
		}

		/// <summary>
		/// Only a copy click sets this value.
		/// </summary>
		[Browsable(false)]
		public GalreTia.UBSM.General.Standards CopyPasteStandard
		{
			get
			{
				return this.FCopyPasteStandard;
			}
		}

		/// <summary>
		/// Setting this does not update the controls; the change shows on the next call to
		/// SetImplementedCheckbox or SetCopyPasteButtons.
		/// </summary>
		[Browsable(false)]
		public bool IsReadOnly
		{
			get
			{
				return this.FReadOnly;
			}
			set
			{
				this.FReadOnly = value;
			}
		}
	}
}
