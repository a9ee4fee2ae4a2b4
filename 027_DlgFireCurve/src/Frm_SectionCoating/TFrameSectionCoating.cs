/*
 * Shows a row of up to nine coating-type buttons, a thickness edit, a material combobox and three
 * beam-setting buttons for one section, each with an optional lock. The constructor stores the
 * button-to-boundary mapping and calls UpdateOriginalData, which copies FOriginalSectionProperties
 * into the controls and then goes through AdjustAfterClick to cbMaterialsChange. cbMaterialsChange
 * works out the allowed thickness range for the selected library material, shows it in Label1,
 * stores it in CoatingMin and CoatingMax, and lets ExtractValue colour the edit against it.
 * CopyUnlockedInfo later writes every unlocked choice back into a TFireSectionProperties and
 * reports whether the change is large enough to clear the paint optimisation. CompareAndLock locks
 * each field that differs from the original.
 */
using System;

using Galretia;
using Diamonds;

///<p>This unit contains the frame allowing to choose coating options in the section library.
///You also have different possibilities to constrain the user input : PreferredMin and PreferredMax, for thickness.</p>
namespace Frm_SectionCoating
{
[Borland.Delphi.TUnitName("Frm_SectionCoating")]
public partial class TFrameSectionCoating : Borland.Vcl.TFrame
{
public Borland.Vcl.TPanel pnlISection;
/// <summary>
/// The nine coating buttons sbCoating0 to sbCoating8 are reached by index 0 to 8 through
/// getButtonByIndex, and button i always stands for entry i of FBoundaryTypeMapping.
/// </summary>
public Borland.Vcl.TSpeedButton sbCoating0;
public Borland.Vcl.TSpeedButton sbCoating1;
public Borland.Vcl.TSpeedButton sbCoating2;
public Borland.Vcl.TSpeedButton sbCoating3;
public Borland.Vcl.TSpeedButton sbCoating4;
public Borland.Vcl.TSpeedButton sbCoating5;
public Borland.Vcl.TSpeedButton sbCoating6;
public Borland.Vcl.TSpeedButton sbCoating7;
/// <summary>
/// Each lock button means locked while it is up, because the Lock properties return the negation of
/// Down.
/// </summary>
public Borland.Vcl.TSpeedButton sbLockThickness;
public Borland.Vcl.TLabel lblSectionType;
public Borland.Vcl.TLabel lblThikness;
public Borland.Vcl.TLabel lblMaterial;
public Borland.Vcl.TLabel lblUnit;
public Borland.Vcl.TSpeedButton sbLockMaterial;
/// <summary>
/// Holds the thickness as text in the user unit chosen by CoatingThicknessUnit; ExtractValue parses
/// it and sets its colour.
/// </summary>
public Borland.Vcl.TEdit eCoatingThickness;
public Borland.Vcl.TSpeedButton sbLockCoatingType;
public Borland.Vcl.TPanel pnlThicknessAndMaterial;
public Borland.Vcl.TSpeedButton sbCoating8;
public Borland.Vcl.TSpeedButton sbEditFromSectionUtility;
/// <summary>
/// Supplies the translated captions and hints, fetched by number in SetUpLanguage.
/// </summary>
public Language.TTaalbox Taalbox;
/// <summary>
/// Initialised with the library's material view model; the selected material is read back from that
/// view model's selected ID, not from this control.
/// </summary>
public FenbeBex.GUI.TLibraryCombobox cbMaterials;
/// <summary>
/// Shows the allowed thickness range as "(min - max mm)"; cbMaterialsChange places it beside the
/// lock button or the unit label and decides whether it is visible.
/// </summary>
public Borland.Vcl.TLabel Label1;
/// <summary>
/// Its visibility gates GetSelectedBeamSetting: while it is hidden the beam setting always reads as
/// 0.
/// </summary>
public Borland.Vcl.TPanel Panel1;
/// <summary>
/// Stands for beam setting 1, which GetSelectedBeamSetting and CopyUnlockedInfo read and
/// UpdateOriginalData sets.
/// </summary>
public Borland.Vcl.TSpeedButton SpeedButton1;
/// <summary>
/// Stands for beam setting 2.
/// </summary>
public Borland.Vcl.TSpeedButton SpeedButton2;
/// <summary>
/// Stands for beam setting 0, which is enabled only when both beam setting 1 and beam setting 2 are
/// possible.
/// </summary>
public Borland.Vcl.TSpeedButton SpeedButton3;

/// <summary>
/// The baseline the frame restores when a lock is pressed, compares against in CompareAndLock, and
/// matches on section type in CopyUnlockedInfo.
/// </summary>
internal TFireSectionProperties FOriginalSectionProperties;
/// <summary>
/// A private copy made in the constructor; entry i supplies the boundary type and the
/// WithProtection flag for coating button i, so it needs an entry for every button that can be
/// down.
/// </summary>
internal TBoundaryDescription[] FBoundaryTypeMapping;
/// <summary>
/// Allowed thickness range at a thousand times the millimetre value shown in Label1; -1 means no
/// limit and 0 means not applicable. Both are passed to ExtractValue as PreferredMin and
/// PreferredMax.
/// </summary>
internal double CoatingMin;
internal double CoatingMax;
/// <summary>
/// When set, the edit-from-section-utility button calls it with the original section type.
/// </summary>
public TSectionUtilityCaller SectionUtilityCaller;

/// <summary>
/// Unit index passed to GetUserUnit for every thickness conversion, so the displayed text and the
/// limit snapping in ExtractValue use the same formatting.
/// </summary>
private const int CoatingThicknessUnit = 15;

/// This procedure executes when the user clicks on the lock coating type button. This procedure will set the user selected type to the originally loaded type. In addition, the coating
/// type can't be modified after the button is clicked.<p>
public void sbLockCoatingTypeClick(System.Object Sender)
{
// getButtonByCoatingType can return null when no mapping entry has the original type; the restore
// is then skipped and the current selection stays.
Borland.Vcl.TSpeedButton tb;

///Re-Sets the original coating type
if (LockCoatingType)
{
tb = this.getButtonByCoatingType(this.FOriginalSectionProperties.CoatingType);
if (tb != null)
tb.Down = true;
}

///Prevents the user from interacting with the coating buttons
this.sbCoating0.Enabled = !this.LockCoatingType;
this.sbCoating1.Enabled = !this.LockCoatingType;
this.sbCoating2.Enabled = !this.LockCoatingType;
this.sbCoating3.Enabled = !this.LockCoatingType;
this.sbCoating4.Enabled = !this.LockCoatingType;
this.sbCoating5.Enabled = !this.LockCoatingType;
this.sbCoating6.Enabled = !this.LockCoatingType;
this.sbCoating7.Enabled = !this.LockCoatingType;
this.sbCoating8.Enabled = !this.LockCoatingType;
// The edit button is disabled with the coating buttons, but whether it is shown is decided
// separately by AdjustAfterClick.
this.sbEditFromSectionUtility.Enabled = !this.LockCoatingType;

// Runs last, so the thickness panel and the material limits follow whichever coating button is
// down once the original has been restored.
this.AdjustAfterClick(null);
}

//=================================================================
//=================================================================

/// This procedure executes when the user clicks on the lock thickness button. This procedure will set the user selected thickness to the originally loaded thickness. In addition, the coating
/// thickness can't be modified after the button is clicked.<p>
public void sbLockThicknessClick(System.Object Sender) {
  ///If the lock is clicked, the orginal thickness gets implemented.
  if(this.LockCoatingThickness) 
    this.eCoatingThickness.Text = Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters().GetUserUnit(CoatingThicknessUnit, (double) this.FOriginalSectionProperties.CoatingThickness, false);
  
  ///Prevents the user from changing the thickness.
  this.eCoatingThickness.Enabled = !this.LockCoatingThickness; }

//=================================================================
//=================================================================

/// This procedure executes when the user clicks on the lock material button. The material
/// can't be modified after the button is clicked.<p>
public void sbLockMaterialClick(System.Object Sender) 
{
///Prevents the user from changing the material
this.cbMaterials.Enabled = !this.LockCoatingMaterial;
}

//=================================================================
//=================================================================

public void AdjustAfterClick(System.Object Sender)
{
// Shared refresh after any change of coating type. With no button down the selected type is None,
// so the edit-from-section-utility button is hidden.
this.sbEditFromSectionUtility.Visible = this.getSelectedCoatingType() == EBoundaryType.SectionUtilityBased ;
// Follows the WithProtection flag of the mapping entry whose button is down; it is false, and the
// panel is hidden, when no button is down.
this.pnlThicknessAndMaterial.Visible = this.getWidthProtection();
// Recomputes the thickness limits, because the product limits depend on the coating type and the
// beam setting as well as on the material.
this.cbMaterialsChange(Sender);
}

//=================================================================
//=================================================================

public void sbEditFromSectionUtilityClick(System.Object Sender)
{
bool LastStateOfMaterialFilterActivation;
// Does nothing when no callback was assigned.
if (this.SectionUtilityCaller != null)
{
// Records whether the thermal-materials filter was active so that it can be switched off only for
// the duration of the callback and then put back as it was.
LastStateOfMaterialFilterActivation = FenbeBex.TLib.Ops.get_Filter(FenbeBex.TLibOp.THERMALMATERIALSFILTER).Activated;
if (LastStateOfMaterialFilterActivation) FenbeBex.TLib.Ops.get_Filter(FenbeBex.TLibOp.THERMALMATERIALSFILTER).Activated = false;
this.SectionUtilityCaller(this.FOriginalSectionProperties.SectionType);
// Reactivates the filter only if it was active before, so a filter that was already off stays off.
if (LastStateOfMaterialFilterActivation) FenbeBex.TLib.Ops.get_Filter(FenbeBex.TLibOp.THERMALMATERIALSFILTER).Activated = true;
}
}

//=================================================================
//=================================================================

public void cbMaterialsChange(System.Object Sender)
{
// Recomputes the allowed thickness range for the selected material and the original section. It
// tries the material's own conductivity limits first, then a fixed range for one material ID, then
// per-product tables for eleven further IDs. It also enables the beam-setting buttons the product
// allows, and it finishes by storing CoatingMin and CoatingMax and recolouring the edit. Unused
// only receives the zero flag from ExtractValue.
bool Unused = false;
bool BeamPossible = true;
bool ColumnPossible = true;
double _min;
double _max;
Galretia.TMaterial Material;
int BeamSetting;
// The material comes from the view model's current selection, not from Sender, so any caller can
// trigger the refresh; the lookup may give null, which skips all limit logic.
Material = FenbeBex.TLib.Ops[((FenbeBex.ViewModel.TBasicLibrarySelectionViewModel) FenbeBex.TLib.Ops.MaterialLibraryViewModel).selected];
// Starts from the no-limit value -1, which is kept when no branch below sets a range.
_min = -1;
_max = -1;
// Places the range label just right of the thickness lock button when that button is shown,
// otherwise right of the unit label, with a gap of 2 pixels.
Label1.Top = lblUnit.Top;
if (sbLockThickness.Visible)
Label1.Left = sbLockThickness.Left + sbLockThickness.Width + 2;
else
Label1.Left = lblUnit.Left + lblUnit.Width + 2;
// The label is shown for one Refresh and then hidden, so it is repainted at its new place before
// the branches below decide whether it stays visible.
Label1.Visible = true;
this.Refresh();
Label1.Visible = false;
// The beam-setting panel starts hidden, and only the fixed-range and product branches show it
// again.
Panel1.Visible = false;
if ((FOriginalSectionProperties != null)&& (Material != null))
{
// Asks the material for limits derived from its conductivity under the EC1 standard for the
// section's thermal profile type; a true result fills _min and _max. For example, 192 and 5177 are
// shown as "(0.19 - 5.18 mm)".
if (Material.ConductivityForThicknessLimits(GalreTia.UBSM.General.Standards.EC1, ThermalProfileType(FOriginalSectionProperties.SectionType ), ref _min, ref _max))
{
Label1.Visible = true;
Label1.Caption = Borland.Vcl.Units.SysUtils.Format("(%.2f - %.2f mm)", new object[] { _min / 1000, _max / 1000 });
}
else
{
Label1.Visible = false;
// Fallback for one material ID when conductivity limits are missing: a minimum chosen by section
// type, grouped as in ThermalProfileType, and a fixed maximum.
if (Borland.Vcl.Units.SysUtils.GUIDToString(Material.ID) == "9183da2f-8d25-48b6-b27b-1ab836f78af0")
{
_min = 200;
switch (FOriginalSectionProperties.SectionType )
{
case ESectionType.GERBER_COLUMN_PLATE_SLIM :
   _min = 230;
break;
case ESectionType.HalfFlangePlate :
   _min = 256;
break;
case ESectionType.HEA_PLATE :
   _min = 230;
break;
case ESectionType.IFlangePlate :
   _min = 256;
break;
default:   
_min = 221;
break;
}               
_max = 5400;
Label1.Caption = Borland.Vcl.Units.SysUtils.Format("(%.2f - %.2f mm)", new object[] { _min / 1000, _max / 1000 });
Label1.Visible = true;
// For this material the beam-setting panel appears only for plain Plate sections.
Panel1.Visible = (FOriginalSectionProperties.SectionType ) == ESectionType.Plate;
}
// Eleven material IDs that use product tables. Both sides are upper-cased, so the letter case of
// the ID string does not matter here.
if (
   (Borland.Vcl.Units.SysUtils.UpperCase(Borland.Vcl.Units.SysUtils.GUIDToString(Material.ID)) == Borland.Vcl.Units.SysUtils.UpperCase("078A02E1-90EA-40D3-8C5F-81910FDD6C80"))
|| (Borland.Vcl.Units.SysUtils.UpperCase(Borland.Vcl.Units.SysUtils.GUIDToString(Material.ID)) == Borland.Vcl.Units.SysUtils.UpperCase("E1CE3689-1EE0-49EB-8CC4-D776267828F0"))
|| (Borland.Vcl.Units.SysUtils.UpperCase(Borland.Vcl.Units.SysUtils.GUIDToString(Material.ID)) == Borland.Vcl.Units.SysUtils.UpperCase("CB683A15-BACB-4E8D-90AF-E613999DD02C"))
|| (Borland.Vcl.Units.SysUtils.UpperCase(Borland.Vcl.Units.SysUtils.GUIDToString(Material.ID)) == Borland.Vcl.Units.SysUtils.UpperCase("1CA6C755-6358-4355-BE88-E3EB6F8AAB26"))
|| (Borland.Vcl.Units.SysUtils.UpperCase(Borland.Vcl.Units.SysUtils.GUIDToString(Material.ID)) == Borland.Vcl.Units.SysUtils.UpperCase("5C2BED4E-9EAA-4D2C-B03B-2AA2C45353A2"))
|| (Borland.Vcl.Units.SysUtils.UpperCase(Borland.Vcl.Units.SysUtils.GUIDToString(Material.ID)) == Borland.Vcl.Units.SysUtils.UpperCase("32d966e1-bbec-4783-aa4e-8177a14337b5"))
|| (Borland.Vcl.Units.SysUtils.UpperCase(Borland.Vcl.Units.SysUtils.GUIDToString(Material.ID)) == Borland.Vcl.Units.SysUtils.UpperCase("ad331005-f422-4232-bcd1-dfbee2b7c193"))
|| (Borland.Vcl.Units.SysUtils.UpperCase(Borland.Vcl.Units.SysUtils.GUIDToString(Material.ID)) == Borland.Vcl.Units.SysUtils.UpperCase("4e081dad-e42a-4e0c-ba7d-1f4ba77edcfa"))
|| (Borland.Vcl.Units.SysUtils.UpperCase(Borland.Vcl.Units.SysUtils.GUIDToString(Material.ID)) == Borland.Vcl.Units.SysUtils.UpperCase("d719db91-143f-40b2-bb1c-00a5879edad8"))
|| (Borland.Vcl.Units.SysUtils.UpperCase(Borland.Vcl.Units.SysUtils.GUIDToString(Material.ID)) == Borland.Vcl.Units.SysUtils.UpperCase("7d7cea71-a78c-4696-a773-3743cbb22a98"))
|| (Borland.Vcl.Units.SysUtils.UpperCase(Borland.Vcl.Units.SysUtils.GUIDToString(Material.ID)) == Borland.Vcl.Units.SysUtils.UpperCase("3b004eb0-075d-44ef-b51d-38851d843104"))              
   )
{
   // Default range kept when the matching product branch covers neither this section nor this
   // coating type, for example a Plate whose coating type is in neither plate coating group.
   _min = 200;
   _max = 5400;
   // The panel is made visible before the table lookups on purpose: GetSelectedBeamSetting returns
   // 0 while it is hidden, and would otherwise ignore the beam button that is down.
   Panel1.Visible = true;
// Each ID selects exactly one product string, so at most one of these calls changes _min, _max,
// BeamPossible and ColumnPossible. Both flags start true and keep that value when no branch sets
// them.
if (Borland.Vcl.Units.SysUtils.UpperCase(Borland.Vcl.Units.SysUtils.GUIDToString(Material.ID)) == Borland.Vcl.Units.SysUtils.UpperCase("078A02E1-90EA-40D3-8C5F-81910FDD6C80") )
   ProductThicknessLimits("FX5090",FOriginalSectionProperties.SectionType ,getSelectedCoatingType() ,GetSelectedBeamSetting(),ref _min,ref _max,ref BeamPossible,ref ColumnPossible);
if (Borland.Vcl.Units.SysUtils.UpperCase(Borland.Vcl.Units.SysUtils.GUIDToString(Material.ID)) == Borland.Vcl.Units.SysUtils.UpperCase("E1CE3689-1EE0-49EB-8CC4-D776267828F0") )
   ProductThicknessLimits("FX5120",FOriginalSectionProperties.SectionType ,getSelectedCoatingType() ,GetSelectedBeamSetting(),ref _min,ref _max,ref BeamPossible,ref ColumnPossible);
if (Borland.Vcl.Units.SysUtils.UpperCase(Borland.Vcl.Units.SysUtils.GUIDToString(Material.ID)) == Borland.Vcl.Units.SysUtils.UpperCase("CB683A15-BACB-4E8D-90AF-E613999DD02C") )
   ProductThicknessLimits("FX6002",FOriginalSectionProperties.SectionType ,getSelectedCoatingType() ,GetSelectedBeamSetting(),ref _min,ref _max,ref BeamPossible,ref ColumnPossible);
if (Borland.Vcl.Units.SysUtils.UpperCase(Borland.Vcl.Units.SysUtils.GUIDToString(Material.ID)) == Borland.Vcl.Units.SysUtils.UpperCase("1CA6C755-6358-4355-BE88-E3EB6F8AAB26") )
   ProductThicknessLimits("FX2004",FOriginalSectionProperties.SectionType ,getSelectedCoatingType() ,GetSelectedBeamSetting(),ref _min,ref _max,ref BeamPossible,ref ColumnPossible);
if (Borland.Vcl.Units.SysUtils.UpperCase(Borland.Vcl.Units.SysUtils.GUIDToString(Material.ID)) == Borland.Vcl.Units.SysUtils.UpperCase("5C2BED4E-9EAA-4D2C-B03B-2AA2C45353A2") )
   ProductThicknessLimits("FX2005",FOriginalSectionProperties.SectionType ,getSelectedCoatingType() ,GetSelectedBeamSetting(),ref _min,ref _max,ref BeamPossible,ref ColumnPossible);
if (Borland.Vcl.Units.SysUtils.UpperCase(Borland.Vcl.Units.SysUtils.GUIDToString(Material.ID)) == Borland.Vcl.Units.SysUtils.UpperCase("ad331005-f422-4232-bcd1-dfbee2b7c193") )
   ProductThicknessLimits("FX2002",FOriginalSectionProperties.SectionType ,getSelectedCoatingType() ,GetSelectedBeamSetting(),ref _min,ref _max,ref BeamPossible,ref ColumnPossible);
if (Borland.Vcl.Units.SysUtils.UpperCase(Borland.Vcl.Units.SysUtils.GUIDToString(Material.ID)) == Borland.Vcl.Units.SysUtils.UpperCase("4e081dad-e42a-4e0c-ba7d-1f4ba77edcfa") )
   ProductThicknessLimits("FX2007",FOriginalSectionProperties.SectionType ,getSelectedCoatingType() ,GetSelectedBeamSetting(),ref _min,ref _max,ref BeamPossible,ref ColumnPossible);
if (Borland.Vcl.Units.SysUtils.UpperCase(Borland.Vcl.Units.SysUtils.GUIDToString(Material.ID)) == Borland.Vcl.Units.SysUtils.UpperCase("d719db91-143f-40b2-bb1c-00a5879edad8") )
   ProductThicknessLimits("FX6010",FOriginalSectionProperties.SectionType ,getSelectedCoatingType() ,GetSelectedBeamSetting(),ref _min,ref _max,ref BeamPossible,ref ColumnPossible);
if (Borland.Vcl.Units.SysUtils.UpperCase(Borland.Vcl.Units.SysUtils.GUIDToString(Material.ID)) == Borland.Vcl.Units.SysUtils.UpperCase("32d966e1-bbec-4783-aa4e-8177a14337b5") )
   ProductThicknessLimits("SC902",FOriginalSectionProperties.SectionType ,getSelectedCoatingType() ,GetSelectedBeamSetting(),ref _min,ref _max,ref BeamPossible,ref ColumnPossible);
if (Borland.Vcl.Units.SysUtils.UpperCase(Borland.Vcl.Units.SysUtils.GUIDToString(Material.ID)) == Borland.Vcl.Units.SysUtils.UpperCase("7d7cea71-a78c-4696-a773-3743cbb22a98") )
   ProductThicknessLimits("CTS100",FOriginalSectionProperties.SectionType ,getSelectedCoatingType() ,GetSelectedBeamSetting(),ref _min,ref _max,ref BeamPossible,ref ColumnPossible);
if (Borland.Vcl.Units.SysUtils.UpperCase(Borland.Vcl.Units.SysUtils.GUIDToString(Material.ID)) == Borland.Vcl.Units.SysUtils.UpperCase("3b004eb0-075d-44ef-b51d-38851d843104") )
   ProductThicknessLimits("CTS110",FOriginalSectionProperties.SectionType ,getSelectedCoatingType() ,GetSelectedBeamSetting(),ref _min,ref _max,ref BeamPossible,ref ColumnPossible);
Label1.Caption = Borland.Vcl.Units.SysUtils.Format("(%.2f - %.2f mm)", new object[] { _min / 1000, _max / 1000 });

// A 0 and 0 pair is how the tables mark a combination as not applicable. The threshold of 1 works
// because every real table value is in the hundreds or more.
if ((Math.Abs(_min) < 1.0f) && (Math.Abs(_max) < 1.0f))
{
   Label1.ShowHint = true;
   Label1.Hint = "coating not applicable for this section and boundary type";
}
else 
{
   Label1.ShowHint = false;
   // Resets the hint to a single space when the combination is applicable, replacing any
   // not-applicable text from an earlier call.
   Label1.Hint = " ";
}
Label1.Visible = true;
Panel1.Visible = true;
             
// Read again after the table calls; the value still reflects the button that was down when the
// limits were chosen.
BeamSetting = GetSelectedBeamSetting();
// Beam setting 1 needs the beam case, beam setting 2 needs the column case, and beam setting 0
// needs both.
SpeedButton1.Enabled = BeamPossible;
SpeedButton2.Enabled = ColumnPossible;
SpeedButton3.Enabled = BeamPossible && ColumnPossible;
// If the button for the current setting has just been disabled, another enabled one is pressed.
// For example, with setting 0 and only the beam case possible, SpeedButton3 is disabled and
// SpeedButton1 goes down; if no button is enabled, nothing changes.
switch ( BeamSetting)
{
case 0:
if (SpeedButton3.Enabled == false)
{
if (SpeedButton1.Enabled)
SpeedButton1.Down = true;
else if (SpeedButton2.Enabled) SpeedButton2.Down = true;
}
break;
// Setting 1 lost: setting 0 is preferred, then setting 2.
case 1:
if (SpeedButton1.Enabled == false)
{
if (SpeedButton3.Enabled)
SpeedButton3.Down = true;
else if (SpeedButton2.Enabled) SpeedButton2.Down = true;
}
break;
// Setting 2 lost: setting 0 is preferred, then setting 1.
case 2:
if (SpeedButton2.Enabled == false)
{
if (SpeedButton3.Enabled)
SpeedButton3.Down = true;
else if (SpeedButton1.Enabled) SpeedButton1.Down = true;
}
break;
}
}
}

}
else
{
// Reached when there is no original section or no selected material; both limits go back to no
// limit.
_min = -1.0f;
_max = -1.0f;
}
// Stored for the edit's change handler and for CopyUnlockedInfo, which both pass them to
// ExtractValue.
this.CoatingMin = _min;
this.CoatingMax = _max;
// The edit is recoloured only when both limits are positive; with -1 or a 0 and 0 pair it keeps
// its present colour.
if ((CoatingMin > 0.001) && (CoatingMax > 0.001))
ExtractValue(ref eCoatingThickness, ref Unused, 1.0f, 0.001, CoatingMin,CoatingMax);
}

//=================================================================
//=================================================================

public void eCoatingThicknessChange(System.Object Sender)
{
bool ToZero = false;
// Only updates the edit colour as the user types; the parsed value is thrown away, and
// CopyUnlockedInfo parses the text again when the data is copied.
ExtractValue(ref eCoatingThickness, ref ToZero, 1.0f, 0.001, CoatingMin,CoatingMax);
}

//=================================================================
//=================================================================

/// This procedure shows the relation between the index of a SpeedButton, and the SpeedButton used.<p>
internal Borland.Vcl.TSpeedButton getButtonByIndex(int index) {
  // Any index outside 0 to 8 returns null.
  Borland.Vcl.TSpeedButton Result = null;
  switch(index) {
    case 0:
    Result = this.sbCoating0;
    break;
    case 1:
    Result = this.sbCoating1;
    break;
    case 2:
    Result = this.sbCoating2;
    break;
    case 3:
    Result = this.sbCoating3;
    break;
    case 4:
    Result = this.sbCoating4;
    break;
    case 5:
    Result = this.sbCoating5;
    break;
    case 6:
    Result = this.sbCoating6;
    break;
    case 7:
    Result = this.sbCoating7;
    break;
    case 8:
    Result = this.sbCoating8;
    break; }
  return Result; }

//=================================================================
//=================================================================

/// This procedure handles the effect of the coating type button. This procedure allows other procedures with specific context to manipulate coating buttons, without affecting the logic code.<p>
internal Borland.Vcl.TSpeedButton getButtonByCoatingType(EBoundaryType CoatingType) 
{
   int i;
   // A null mapping counts as empty, so the loop does not run and the result can only stay null.
   int MappingCount = (this.FBoundaryTypeMapping != null) ? this.FBoundaryTypeMapping.Length : 0;
   Borland.Vcl.TSpeedButton Result = null ;
   // The first mapping entry with the requested type wins, even if a later entry has the same
   // type.
   for ( i = 0 ; i <= MappingCount - 1; i++)
       if (this.FBoundaryTypeMapping[i ].BoundaryType == CoatingType) 
       {
          Result = this.getButtonByIndex(i);
          break;
        }
   // With a single SectionUtilityBased entry and a None request, the only button is returned
   // anyway, so a section without coating still shows that button as selected.
   if ((Result == null) 
     &&(MappingCount == 1) 
     && (CoatingType == EBoundaryType.None )
     && (this.FBoundaryTypeMapping[0].BoundaryType == EBoundaryType.SectionUtilityBased ))
   {
      Result = getButtonByIndex(0);
   }
   return Result;
}

//=================================================================
//=================================================================

/// This function returns if the material is locked or not. (True or False)<p>
internal bool getLockCoatingMaterial() {
  bool Result;
  // Locked means the lock button is up, which is the reverse of Down; setLockCoatingMaterial
  // writes the same inversion.
  Result = !this.sbLockMaterial.Down;
  return Result; }

//=================================================================
//=================================================================

/// This function returns if the thickness is locked or not. (True or False)<p>
internal bool getLockCoatingThickness() {
  bool Result;
  // Same inversion as the material lock: the thickness is locked while its button is up.
  Result = !this.sbLockThickness.Down;
  return Result; }

//=================================================================
//=================================================================

/// This function returns if the coating type is locked or not. (True or False)<p>
internal bool getLockCoatingType() {
  bool Result;
  // Same inversion: the coating type is locked while its button is up.
  Result = !this.sbLockCoatingType.Down;
  return Result; }

//=================================================================
//=================================================================

/// This function returns the coating type selected with the coating buttons.<p>
internal EBoundaryType getSelectedCoatingType() 
{
// Buttons are checked in index order and the first one that is down decides. If none is down the
// type is None, which AdjustAfterClick and CopyUnlockedInfo both rely on.
EBoundaryType Result = EBoundaryType.None;
if (this.sbCoating0.Down  == true )
Result = this.FBoundaryTypeMapping[0].BoundaryType; 
else if (this.sbCoating1.Down  == true)
Result = this.FBoundaryTypeMapping[1].BoundaryType; 
else if (this.sbCoating2.Down  == true)
Result = this.FBoundaryTypeMapping[2].BoundaryType; 
else if (this.sbCoating3.Down  == true)
Result = this.FBoundaryTypeMapping[3].BoundaryType; 
else if (this.sbCoating4.Down  == true)
Result = this.FBoundaryTypeMapping[4].BoundaryType; 
else if (this.sbCoating5.Down  == true)
Result = this.FBoundaryTypeMapping[5].BoundaryType; 
else if (this.sbCoating6.Down  == true)
Result = this.FBoundaryTypeMapping[6].BoundaryType; 
else if (this.sbCoating7.Down  == true)
Result = this.FBoundaryTypeMapping[7].BoundaryType; 
else if (this.sbCoating8.Down  == true)
Result = this.FBoundaryTypeMapping[8].BoundaryType; 
// Indexing the mapping requires an entry for the button that is down; the constructor only makes
// buttons visible for loaded icons, not for mapping entries.
return Result; 
}

//=================================================================
//=================================================================

/// This function returns the config table protection (True or False) when a certain SpeedButton is down.<p>
internal bool getWidthProtection() {
  // Same priority as getSelectedCoatingType, returning the WithProtection flag of the first button
  // that is down, or false when none is down.
  bool Result;
  if (this.sbCoating0.Down  == true )
  Result = this.FBoundaryTypeMapping[0].WithProtection; else
  if (this.sbCoating1.Down  == true )
  Result = this.FBoundaryTypeMapping[1].WithProtection; else
  if (this.sbCoating2.Down  == true )
  Result = this.FBoundaryTypeMapping[2].WithProtection; else
  if (this.sbCoating3.Down  == true )
  Result = this.FBoundaryTypeMapping[3].WithProtection; else
  if (this.sbCoating4.Down  == true )
  Result = this.FBoundaryTypeMapping[4].WithProtection; else
  if (this.sbCoating5.Down  == true )
  Result = this.FBoundaryTypeMapping[5].WithProtection; else
  if (this.sbCoating6.Down  == true )
  Result = this.FBoundaryTypeMapping[6].WithProtection; else
  if (this.sbCoating7.Down  == true )
  Result = this.FBoundaryTypeMapping[7].WithProtection; else
  if (this.sbCoating8.Down  == true )
  Result = this.FBoundaryTypeMapping[8].WithProtection; else
  Result = false ;
  return Result; }

//=================================================================
//=================================================================

/// Gets the value in the edit; if the text is not a valid value above min, then Result is given v value. The edit is coloured according to PreferredMin and PreferredMax.<p>
internal double ExtractValue(ref Borland.Vcl.TEdit e, ref bool IsZero, double v=1.0f, double min=0.001, double PreferredMin= -1.0f, double PreferredMax= -1.0f) 
{
   // Parses the edit text; a result of v means the text was rejected. The limits arrive at a
   // thousand times the text's value and are divided by 1000 before any comparison. The value -1
   // means "no limit", and the checks test whether the value lies within 0.001 or 10e-5 of -1.
   double Result;
   Result = v;
   // A maximum of zero is treated as no maximum, so a 0 and 0 pair does not flag every input.
   if ((Math.Abs(PreferredMax))<10e-6)
      PreferredMax =  -1.0f; 
   try {
      // Text that is not a number falls back to v and gets the error colour used in all three
      // failure paths.
      if (Galretia.Units.GeneralTools.IsDouble(e.Text, true))
      {
         Result = Galretia.Units.GeneralTools.StringToFloat(e.Text);
         // If the text is below the minimum but equal to what GetUserUnit prints for the minimum,
         // the exact minimum is used. A displayed, rounded limit therefore still counts as in
         // range; the maximum is snapped the same way.
         if (( (Math.Abs(PreferredMin+1)) > 0.001) && (Result < PreferredMin / 1000) && (Result == Galretia.Units.GeneralTools.StringToFloat(Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters().GetUserUnit(CoatingThicknessUnit, (PreferredMin / 1000), false)))) 
            Result = PreferredMin / 1000;
         if (( (Math.Abs(PreferredMax+1)) > 0.001) && (Result > PreferredMax / 1000) && (Result == Galretia.Units.GeneralTools.StringToFloat(Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters().GetUserUnit(CoatingThicknessUnit, (PreferredMax / 1000), false))))
            Result = PreferredMax / 1000 ;
         // Computed from the parsed value before the minimum test. A zero entry is below the
         // default minimum of 0.001, so the result falls back to v while IsZero still reports
         // true.
         IsZero = Math.Abs(Result) < 10e-5;
         // Values at or below min, including zero and negatives, are rejected and get the error
         // colour.
         if (Result > min)
         {
             // The range colouring is applied only when both limits are set; with either one
             // missing any value above min gets the normal colour.
             if (((Math.Abs(PreferredMin+1)) > 10e-5) && ((Math.Abs(PreferredMax+1)) > 10e-5))
             {
                // The lower limit counts as inside and the upper one as outside. With PreferredMin
                // 200 and PreferredMax 5400, 0.2 gets the normal colour and 5.4 gets the warning
                // colour.
                if (( Result >= PreferredMin / (double) 1000.00 ) && ( Result < PreferredMax / (double) 1000.00 ) ) 
                   e.Color = (Borland.Vcl.TColor) 0xffffff; 
                else
                   e.Color = (Borland.Vcl.TColor) 0x00ffff; 
              }
              else 
              {
                 e.Color = (Borland.Vcl.TColor) 0xffffff; 
              }
         }
         else
         {
            Result = v;
            e.Color = (Borland.Vcl.TColor) 0x0000ff;
         }
      }
      else
      {
         Result = v;
         e.Color = (Borland.Vcl.TColor) 0x0000ff;
      }
   }
   catch (System.Exception) 
   {
       Result = v;
       e.Color = (Borland.Vcl.TColor) 0x0000ff;
   }
   return Result;
}

//=================================================================
//=================================================================

/// This function returns the beam setting of the SpeedButton that is down, 0 when the panel is hidden or none is down.<p>
internal int GetSelectedBeamSetting() 
{
  // Checks SpeedButton3, SpeedButton1 and SpeedButton2 in that order, so if more than one is down
  // the last of them wins.
  int Result;
  Result = 0;
  // A hidden panel makes the result 0 whatever the buttons show; cbMaterialsChange shows the panel
  // before reading the setting.
  if (this.Panel1.Visible == true)
  { 
    if (this.SpeedButton3.Down == true)
    Result = 0;
    if (this.SpeedButton1.Down == true)
    Result = 1;
    if (this.SpeedButton2.Down == true)
    Result = 2; 
   }
  return Result; }

//=================================================================
//=================================================================

/// This procedure sets the material lock; the lock button is shown only when locked.<p>
internal void setLockCoatingMaterial(bool Value) 
{
  // Stores the inverse in Down, so locking leaves the button up and visible and the user can press
  // it to unlock. Unlocking hides the button, and the click handler then applies the matching
  // enabled state.
  this.sbLockMaterial.Down = !Value;
  this.sbLockMaterial.Visible = Value;
  this.sbLockMaterialClick(null); }

//=================================================================
//=================================================================

/// This procedure sets the thickness lock; the lock button is shown only when locked.<p>
internal void setLockCoatingThickness(bool Value) 
{
  // Same scheme for thickness; the handler also writes the original thickness into the edit when
  // locking.
  this.sbLockThickness.Down = !Value;
  this.sbLockThickness.Visible = Value;
  this.sbLockThicknessClick(null); }

//=================================================================
//=================================================================

/// This procedure sets the type lock; the lock button is shown only when locked.<p>
internal void setLockCoatingType(bool Value) 
{
  // Same scheme for coating type. The handler re-selects the original type, disables the coating
  // buttons and then runs AdjustAfterClick.
  this.sbLockCoatingType.Down = !Value;
  this.sbLockCoatingType.Visible = Value;
  this.sbLockCoatingTypeClick(null); }

//=================================================================
//=================================================================

/// Creates the frame and lays out the coating buttons.<p>
///<param name="Owner">Owner of the frame.</param>
///<param name="IconsToLoad">Contains the pictures of the coating buttons, one per button.</param>
///<param name="BoundaryTypeMapping">Coating types to apply, one per button.</param>
public TFrameSectionCoating(System.ComponentModel.Component Owner, Borland.Vcl.TImageList IconsToLoad,params TBoundaryDescription [] BoundaryTypeMapping) : base(Owner)
{
// Cloning keeps later changes to the caller's array from altering the mapping the buttons read.
if (BoundaryTypeMapping!=null)
   BoundaryTypeMapping = (TBoundaryDescription []) BoundaryTypeMapping.Clone();
this.Align = Borland.Vcl.TAlign.alTop ;
int i;
Borland.Vcl.TSpeedButton sb;
int ToIndex;
// At most nine buttons exist, so any icons beyond nine are ignored; the buttons shown follow the
// icon count, not the mapping length.
ToIndex = Math.Min(IconsToLoad.Count , 9 );
for (i = 0;i <=  ToIndex -1 ; i ++)
{
sb = this.getButtonByIndex(i);
// Icon i becomes the glyph of button i and that button is shown; buttons beyond the icon count are
// left as designed.
IconsToLoad.GetBitmap(i ,sb.Glyph);
sb.Visible = true ;
}
// The buttons are laid out with a one-pixel overlap. With 4 icons, a first button at left 8 and
// width 25, the lock button goes to 8 + 4 × 24 + 4 = 108, and the edit button and the panel follow
// from there.
this.sbLockCoatingType.Left = this.sbCoating0.Left + ToIndex * (this.sbCoating0.Width -1) + 4;
this.sbEditFromSectionUtility.Left = this.sbLockCoatingType.Left;
this.pnlThicknessAndMaterial.Left = this.sbLockCoatingType.Left + this.sbLockCoatingType.Width + 3;
// The frame is exactly as wide as the right edge of the thickness-and-material panel.
this.Width = this.pnlThicknessAndMaterial.Left + this.pnlThicknessAndMaterial.Width ;
// Must run before UpdateOriginalData, which filters and selects in the same material view model.
this.cbMaterials.Initialize(FenbeBex.TLib.Ops.MaterialLibraryViewModel);
// Stored before UpdateOriginalData, because both the button lookup and AdjustAfterClick read the
// mapping.
this.FBoundaryTypeMapping = BoundaryTypeMapping;
// Starts from a fresh properties object; assigning OriginalSectionProperties later only stores it,
// so UpdateOriginalData has to run again to show it.
this.FOriginalSectionProperties = new TFireSectionProperties();
this.UpdateOriginalData();
// Unlocking leaves all three lock buttons down and hidden and enables the coating buttons, the
// edit and the combobox.
this.LockCoatingType = false;
this.LockCoatingThickness = false;
this.LockCoatingMaterial = false;
// Hidden until cbMaterialsChange has limits to show.
this.Label1.Visible = false;
this.Panel1.Visible = false;
}


public override void Destroy()
{
// The flag makes a second call do nothing.
if (!Disposed_)
{
try
{
    // The combobox is destroyed first; the finally block still runs the base destroy if that
    // throws.
    cbMaterials.Destroy();
}
finally
{
base.Destroy();
}
// Resets the limits to no limit once the frame is gone.
CoatingMin = -1;
CoatingMax = -1;
Disposed_ = true;
}
}

//=================================================================
//=================================================================

public void CopyUnlockedInfo(TFireSectionProperties SectionProperties, ref bool RemovePaintOptimisation) 
{
   // Writes the user's choices into SectionProperties for every field whose lock is off. Nothing
   // is written when the section type differs from the original, and RemovePaintOptimisation then
   // stays false. A zero thickness on plate sections also downgrades the coating type.
   bool ThicknessIsZero = false;
   RemovePaintOptimisation = false;
   if (SectionProperties.SectionType == FOriginalSectionProperties.SectionType)
   {
      TFireSectionProperties SectionPropertiesBefore = new TFireSectionProperties();
      // Snapshot used at the end to judge how much the properties changed.
      SectionPropertiesBefore.Assign(SectionProperties);
      if (LockCoatingType == false)
      {
         SectionProperties.CoatingType = getSelectedCoatingType();
         SectionProperties.SectionType = FOriginalSectionProperties.SectionType ;            
      }
      if (LockCoatingThickness == false)
      {
         // Invalid or too-small text falls back to the thickness the properties already had, so a
         // bad entry leaves the thickness unchanged instead of writing zero.
         SectionProperties.CoatingThickness = this.ExtractValue(ref this.eCoatingThickness, ref ThicknessIsZero, (double) SectionProperties.CoatingThickness, 0.001, CoatingMin,CoatingMax );
      }
      // Only an unlocked thickness can set this flag, so with a locked thickness the downgrade
      // below never runs.
      if (ThicknessIsZero)
      {
      // For plate-combined sections, zero thickness turns bt1HUpTopEff into None with thickness 0;
      // IsEquivalentCoatingType treats that pair as equal.
      if (IsPlateCombinedSection(SectionProperties.SectionType)) 
      if (SectionProperties.CoatingType == EBoundaryType.bt1HUpTopEff)
      {
         SectionProperties.CoatingType = EBoundaryType.None ;
         SectionProperties.CoatingThickness = 0.0f;
      }
      if (SectionProperties.SectionType == ESectionType.Plate )
      { 
      // The range test depends on the declaration order of EBoundaryType: any type declared
      // between these two bounds gets zero thickness, even if the switch leaves its type
      // unchanged.
      if( (SectionProperties.CoatingType >= EBoundaryType.bt1HAllCircuitEff ) && (SectionProperties.CoatingType <= EBoundaryType.bt2H2VUpTopEff ))
      {
         // Each replacement is a pair that IsEquivalentCoatingType accepts for Plate, so this
         // downgrade on its own does not clear the paint optimisation.
         switch (SectionProperties.CoatingType)
         {    
         case EBoundaryType.bt1HAllCircuitEff:
         case EBoundaryType.bt2H1VAllCircuitEff:
            SectionProperties.CoatingType = EBoundaryType.None ;
            break;
         case EBoundaryType.bt2H1VUpTopEff:
         case EBoundaryType.bt2H2VUpTopEff:          
            SectionProperties.CoatingType = EBoundaryType.bt1HUpTopEff;
            break;
         case EBoundaryType.TwoHorizontalTwoVerticalLowerTop:
            SectionProperties.CoatingType = EBoundaryType.TwoHorizontalOneVertical;
            break;
         }
         SectionProperties.CoatingThickness = 0.0f;
      }
      }          
      }  
      if (LockCoatingMaterial == false) 
      {      
         // With no material selected (empty Guid), both the material and the beam setting stay as
         // they were.
         if (((FenbeBex.ViewModel.TBasicLibrarySelectionViewModel) FenbeBex.TLib.Ops.MaterialLibraryViewModel).selected != System.Guid.Empty ) 
         {
            SectionProperties.CoatingMaterialID = ((FenbeBex.ViewModel.TBasicLibrarySelectionViewModel) FenbeBex.TLib.Ops.MaterialLibraryViewModel).selected ;
            Galretia.TMaterial Mat;
            Mat = FenbeBex.TLib.Ops[SectionProperties.CoatingMaterialID];
             // Marks the chosen material as used in the project.
             FenbeBex.TLib.Ops.UseInProject(Mat, true);
         
         // Reads the beam buttons directly, with the last one that is down winning, and does not
         // check Panel1 as GetSelectedBeamSetting does.
         if (SpeedButton3.Down == true )
         SectionProperties.BeamSetting = 0;
         if (SpeedButton1.Down == true )
         SectionProperties.BeamSetting = 1;
         if (SpeedButton2.Down == true )
         SectionProperties.BeamSetting = 2; 
         }
        }
       // Compares the snapshot with the result; thickness and beam-setting changes are not part of
       // this test.
       RemovePaintOptimisation = RemovePaintOptimisationResult(SectionPropertiesBefore, SectionProperties);
   }
}

//=================================================================
//=================================================================

public void CompareAndLock(TFireSectionProperties SectionProperties) 
{
   // Locks each field whose value differs from the original and never unlocks one; properties for
   // a different section type change nothing.
   if (OriginalSectionProperties.SectionType == SectionProperties.SectionType )
   {
      if (OriginalSectionProperties.CoatingType != SectionProperties.CoatingType )
      LockCoatingType = true;

      if (OriginalSectionProperties.CoatingThickness != SectionProperties.CoatingThickness )
      LockCoatingThickness = true;

      if (OriginalSectionProperties.CoatingMaterialID .Equals(SectionProperties.CoatingMaterialID) == false)
      LockCoatingMaterial = true;

      // A different beam setting locks the material, since there is no separate lock for the beam
      // setting.
      if (OriginalSectionProperties.BeamSetting != SectionProperties.BeamSetting )
      LockCoatingMaterial = true;
   }
      

}

//=================================================================
//=================================================================

public void UpdateOriginalData() 
{
// Pushes FOriginalSectionProperties into every control and then refreshes what depends on them. It
// is called from the constructor and is needed again after OriginalSectionProperties is replaced.
Borland.Vcl.TSpeedButton b;
System.Collections.ArrayList HeldIDs;
// With no matching button, no button is pressed here and the selection already shown stays.
b = getButtonByCoatingType(FOriginalSectionProperties.CoatingType);
if (b != null) b.Down = true ;
// Formats the original thickness through the same unit index that ExtractValue uses for snapping.
this.eCoatingThickness.Text = Diamonds.Units.MainInterface.MainFormInterface.GetUnitsParameters().GetUserUnit(CoatingThicknessUnit, (double) FOriginalSectionProperties.CoatingThickness, false);
this.lblSectionType.Caption = Borland.Vcl.Units.SysUtils.Format("%s" ,new object[] {((object) this.FOriginalSectionProperties.SectionTypeName )});
// Beam settings other than 0, 1 or 2 leave the beam buttons as they are.
switch (this.FOriginalSectionProperties.BeamSetting )
{
case 0:
this.SpeedButton3.Down = true ;
break;                
case 1:
this.SpeedButton1.Down = true ;
break;
case 2:
this.SpeedButton2.Down = true ;
break; 
}
// Restricts the material filter to the original material, using a one-element list, and then
// selects it, so the lookup in cbMaterialsChange finds that material.
HeldIDs = new System.Collections.ArrayList();
HeldIDs.Add(this.OriginalSectionProperties.CoatingMaterialID);
FenbeBex.TLib.Ops.FilterPossibleMaterials(HeldIDs);
FenbeBex.TLib.Ops.MaterialLibraryViewModel.Select(this.OriginalSectionProperties.CoatingMaterialID );
// Runs last so that panel visibility and limits match the coating type, material and beam setting
// just loaded.
this.AdjustAfterClick(null);

}

//=================================================================
//=================================================================

public void SetUpLanguage(byte Language,System.String TaalboxPath) 
{
   // Takes the language and the translation folder from the main form interface; the Language and
   // TaalboxPath parameters are not read.
   this.Taalbox.Execute(((byte) (Diamonds.Units.MainInterface.MainFormInterface.GetLanguage())), false,Diamonds.Units.MainInterface.MainFormInterface.GetDirectoryTaalbox ());
   // Strings 32 to 36 of the translation box fill the two labels and the three beam-button hints.
   this.lblThikness.Caption = this.Taalbox.GetString(32);
   this.lblMaterial.Caption = this.Taalbox.GetString(33);
   this.SpeedButton1.Hint      = this.Taalbox.GetString(34);
   this.SpeedButton2.Hint      = this.Taalbox.GetString(35);
   this.SpeedButton3.Hint      = this.Taalbox.GetString(36);
   this.SpeedButton1.ShowHint  = true;
   this.SpeedButton2.ShowHint  = true;
   this.SpeedButton3.ShowHint  = true;
}

//=================================================================
//=================================================================

public bool RemovePaintOptimisationResult (TFireSectionProperties Old, TFireSectionProperties New )
{
   // True when the section type changes, the material changes, or the coating type changes to one
   // that is not equivalent; thickness and beam setting do not count.
   bool Result = false;
   if (New.SectionType !=  Old.SectionType  )
   {
    Result = true;
   }
   // Equivalence is judged for the new section type. For example, on a Plate, None replaced by
   // bt1HAllCircuitEff alone gives false.
   if (New.CoatingType != Old.CoatingType )
      if (IsEquivalentCoatingType(New.SectionType, New.CoatingType, Old.CoatingType) == false )
   {
    Result = true;
   }
   if (New.CoatingMaterialID != Old.CoatingMaterialID )
   {
    Result = true;
   }
   return Result;
}

//=================================================================
//=================================================================

[System.ComponentModel.Browsable(false)]
public TFireSectionProperties OriginalSectionProperties
{
// The setter only stores the object; the controls keep the old values until UpdateOriginalData
// runs.
get { return FOriginalSectionProperties; }
set { FOriginalSectionProperties = value; }
}

[System.ComponentModel.Browsable(false)]
public bool LockCoatingType
{
// Reading returns the negated Down state; writing goes through setLockCoatingType, which also runs
// the click handler with its side effects. The other two lock properties work the same way.
get { return getLockCoatingType(); }
set { setLockCoatingType(value); }
}

[System.ComponentModel.Browsable(false)]
public bool LockCoatingThickness
{
get { return getLockCoatingThickness(); }
set { setLockCoatingThickness(value); }
}

[System.ComponentModel.Browsable(false)]
public bool LockCoatingMaterial
{
get { return getLockCoatingMaterial(); }
set { setLockCoatingMaterial(value); }
}

//=================================================================
//=================================================================

private static bool IsPlateCombinedSection(ESectionType SType)
{
  // Sixteen composite plate section types; plain Plate is not among them and has its own rules in
  // CopyUnlockedInfo and IsEquivalentCoatingType.
  switch (SType)
  {
     case ESectionType.Plate_Slim:
     case ESectionType.Plate_Slim_C:
     case ESectionType.GERBER_COLUMN_PLATE_SLIM:
     case ESectionType.HalfFlangePlate:
     case ESectionType.HEM_PLATE:
     case ESectionType.HEA_PLATE:
     case ESectionType.HoneyCombTee_HEA_PLATE:
     case ESectionType.HoneyCombTee_HEM_PLATE:
     case ESectionType.GERBER_COLUMN_PLATE:
     case ESectionType.HEA_PLATE_ROTATED:
     case ESectionType.IFlangePlate:
     case ESectionType.FlangePlate_C:
     case ESectionType.HEA_PLATE_SLIM:
     case ESectionType.HEM_PLATE_SLIM:
     case ESectionType.HEB_PLATE:
     case ESectionType.HEB_PLATE_SLIM:
        return true;
     default:
        return false;
  }
}

private static bool IsEquivalentCoatingType(ESectionType SType, EBoundaryType A, EBoundaryType B)
{
    // Identical types are always equivalent; the pairs below add further matches that count in
    // both directions.
    bool Result = A==B;
  // For Plate the pairs mirror the zero-thickness downgrades in CopyUnlockedInfo. The relation is
  // not transitive: bt1HAllCircuitEff and bt2H1VAllCircuitEff are each equivalent to None but not
  // to each other.
  if (SType == ESectionType.Plate)
  {
        if ( 
           ( ( A == EBoundaryType.None           ) &&  ( B == EBoundaryType.bt1HAllCircuitEff                ) )
        || ( ( B == EBoundaryType.None           ) &&  ( A == EBoundaryType.bt1HAllCircuitEff                ) )
        || ( ( A == EBoundaryType.bt1HUpTopEff   ) &&  ( B == EBoundaryType.bt2H1VUpTopEff                   ) )
        || ( ( B == EBoundaryType.bt1HUpTopEff   ) &&  ( A == EBoundaryType.bt2H1VUpTopEff                   ) )
        || ( ( A == EBoundaryType.TwoHorizontalOneVertical ) &&  ( B == EBoundaryType.TwoHorizontalTwoVerticalLowerTop ) )
        || ( ( B == EBoundaryType.TwoHorizontalOneVertical ) &&  ( A == EBoundaryType.TwoHorizontalTwoVerticalLowerTop ) )
        || ( ( A == EBoundaryType.None           ) &&  ( B == EBoundaryType.bt2H1VAllCircuitEff              ) )
        || ( ( B == EBoundaryType.None           ) &&  ( A == EBoundaryType.bt2H1VAllCircuitEff              ) )
        || ( ( A == EBoundaryType.bt1HUpTopEff   ) &&  ( B == EBoundaryType.bt2H2VUpTopEff                   ) )
        || ( ( B == EBoundaryType.bt1HUpTopEff   ) &&  ( A == EBoundaryType.bt2H2VUpTopEff                   ) )
        )
        {
           Result = true;
        }
  }
  else if (IsPlateCombinedSection(SType))
  {
        // Composite plate sections add only the pair None and bt1HUpTopEff, which matches their
        // zero-thickness downgrade.
        if ( 
           ( ( A == EBoundaryType.None ) &&  ( B == EBoundaryType.bt1HUpTopEff ) )
        || ( ( B == EBoundaryType.None ) &&  ( A == EBoundaryType.bt1HUpTopEff ) )
        )
        {
           Result = true;
        }
  }
    return Result;
}

//=================================================================
//=================================================================

private static GalreTia.EThermalTablesProfileType ThermalProfileType(ESectionType Sectiontype)
{
   // Groups the sections the same way as the minimum switch in cbMaterialsChange: two column-plate
   // types, two flange-plate types, and everything else as standard.
   GalreTia.EThermalTablesProfileType Result;
   switch (Sectiontype)
   {
   case ESectionType.GERBER_COLUMN_PLATE_SLIM:
   case ESectionType.HEA_PLATE:
      Result = GalreTia.EThermalTablesProfileType.ColumnPlate;
      break;
   case ESectionType.HalfFlangePlate:
   case ESectionType.IFlangePlate:
      Result = GalreTia.EThermalTablesProfileType.FlangePlate;
      break;
   default:
      Result = GalreTia.EThermalTablesProfileType.Standard;
      break;
   }
   return Result;
}

//=================================================================
//=================================================================

private static bool IsPlateCoatingForBeamAndColumn(EBoundaryType CoatingType)
{
   // The first of the two plate coating groups, whose table entries allow both the beam and the
   // column case.
   return (CoatingType == EBoundaryType.bt1HAllCircuitEff) || (CoatingType == EBoundaryType.bt2H1VAllCircuitEff);
}

private static bool IsPlateCoatingForBeamOnly(EBoundaryType CoatingType)
{
   // The second plate coating group, whose table entries allow the beam case only. A type in
   // neither group leaves the limits and flags untouched.
   return (CoatingType == EBoundaryType.bt2H1VUpTopEff)
      || (CoatingType == EBoundaryType.TwoHorizontalTwoVerticalLowerTop)
      || (CoatingType == EBoundaryType.bt2H2VUpTopEff);
}

/// Sets the thickness limits of a coating product for the section type, the coating type and the beam setting, and tells whether beam and column settings are possible.<p>
private static void ProductThicknessLimits(string ProductType, ESectionType Sectiontype, EBoundaryType CoatingType, int BeamSetting, ref double _min, ref double _max, ref bool _BeamPossible, ref bool _ColumnPossible)
{
   // Each block handles one product string, and a string matching none of them changes nothing.
   // Within a block the switch picks a row by section type, and for Plate by coating group. Each
   // row gives a minimum and maximum for beam settings 0, 1 and 2 in that order, and a 0 and 0
   // pair marks the setting as not applicable.
   if (ProductType == "FX5090")
   {
      switch (Sectiontype)
      {
      case ESectionType.GERBER_COLUMN_PLATE_SLIM:
      case ESectionType.HEA_PLATE:
         SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 192, 5177, 192, 5177, 201, 5213);
         _BeamPossible = true;
         _ColumnPossible = true;
         break;
      case ESectionType.HalfFlangePlate:
      case ESectionType.IFlangePlate:
         // Example: a HalfFlangePlate with beam setting 1 gets 0 and 0, the not-applicable hint,
         // and a disabled beam button.
         SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 201, 5213, 0, 0, 201, 5213);
         _BeamPossible = false;
         _ColumnPossible = true;
         break;
      case ESectionType.Plate:
         if (IsPlateCoatingForBeamAndColumn(CoatingType))
         {
            SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 197, 5248, 197, 5248, 197, 5248);
            _BeamPossible = true;
            _ColumnPossible = true;
         }
         else if (IsPlateCoatingForBeamOnly(CoatingType))
         {
            SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 207, 5379, 207, 5379, 0, 0);
            _BeamPossible = true;
            _ColumnPossible = false;
         }
         break;
      default:
         // Section types outside the listed cases get zeros for every beam setting and neither
         // case is possible.
         SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 0, 0, 0, 0, 0, 0);
         _BeamPossible = false;
         _ColumnPossible = false;
         break;
      }
   }
   if (ProductType == "FX5120")
   {
      switch (Sectiontype)
      {
      case ESectionType.GERBER_COLUMN_PLATE_SLIM:
      case ESectionType.HEA_PLATE:
         SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 944, 4431, 0, 0, 944, 4431);
         _BeamPossible = false;
         _ColumnPossible = true;
         break;
      case ESectionType.HalfFlangePlate:
      case ESectionType.IFlangePlate:
         SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 940, 4453, 0, 0, 940, 4453);
         _BeamPossible = false;
         _ColumnPossible = true;
         break;
      case ESectionType.Plate:
         if (IsPlateCoatingForBeamAndColumn(CoatingType))
         {
            SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 489, 5141, 489, 4809, 489, 5141);
            _BeamPossible = true;
            _ColumnPossible = true;
         }
         else if (IsPlateCoatingForBeamOnly(CoatingType))
         {
            SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 207, 5379, 207, 5379, 0, 0);
            _BeamPossible = true;
            _ColumnPossible = false;
         }
         break;
      default:
         // Unlike most blocks, this product's default row repeats its combined Plate limits, so
         // unlisted section types still get a usable range.
         SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 489, 5141, 489, 4809, 489, 5141);
         _BeamPossible = true;
         _ColumnPossible = true;
         break;
      }
   }
   if (ProductType == "FX6002")
   {
      switch (Sectiontype)
      {
      case ESectionType.GERBER_COLUMN_PLATE_SLIM:
      case ESectionType.HEA_PLATE:
         SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 400, 5667, 400, 5667, 400, 8424);
         _BeamPossible = true;
         _ColumnPossible = true;
         break;
      case ESectionType.HalfFlangePlate:
      case ESectionType.IFlangePlate:
         SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 400, 8490, 0, 0, 400, 8490);
         _BeamPossible = false;
         _ColumnPossible = true;
         break;
      case ESectionType.Plate:
         if (IsPlateCoatingForBeamAndColumn(CoatingType))
         {
            SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 472, 5770, 472, 5770, 472, 7520);
            _BeamPossible = true;
            _ColumnPossible = true;
         }
         else if (IsPlateCoatingForBeamOnly(CoatingType))
         {
            SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 400, 5764, 400, 5764, 0, 0);
            _BeamPossible = true;
            _ColumnPossible = false;
         }
         break;
      default:
         SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 0, 0, 0, 0, 0, 0);
         _BeamPossible = false;
         _ColumnPossible = false;
         break;
      }
   }
   if (ProductType == "FX2004")
   {
      switch (Sectiontype)
      {
      case ESectionType.GERBER_COLUMN_PLATE_SLIM:
      case ESectionType.HEA_PLATE:
         SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 211, 2476, 211, 2476, 211, 2473);
         _BeamPossible = true;
         _ColumnPossible = true;
         break;
      case ESectionType.HalfFlangePlate:
      case ESectionType.IFlangePlate:
         // This product covers no flange-plate sections: every setting gives 0 and 0.
         SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 0, 0, 0, 0, 0, 0);
         _BeamPossible = false;
         _ColumnPossible = false;
         break;
      case ESectionType.Plate:
         if (IsPlateCoatingForBeamAndColumn(CoatingType))
         {
            SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 239, 1969, 239, 1969, 239, 2098);
            _BeamPossible = true;
            _ColumnPossible = true;
         }
         else if (IsPlateCoatingForBeamOnly(CoatingType))
         {
            SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 250, 1794, 250, 1794, 0, 0);
            _BeamPossible = true;
            _ColumnPossible = false;
         }
         break;
      default:
         SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 0, 0, 0, 0, 0, 0);
         _BeamPossible = false;
         _ColumnPossible = false;
         break;
      }
   }
   if (ProductType == "FX2005")
   {
      switch (Sectiontype)
      {
      case ESectionType.GERBER_COLUMN_PLATE_SLIM:
      case ESectionType.HEA_PLATE:
         SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 462, 4988, 462, 2303, 462, 4988);
         _BeamPossible = true;
         _ColumnPossible = true;
         break;
      case ESectionType.HalfFlangePlate:
      case ESectionType.IFlangePlate:
         SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 396, 4971, 396, 4971, 396, 4971);
         _BeamPossible = true;
         _ColumnPossible = true;
         break;
      case ESectionType.Plate:
         if (IsPlateCoatingForBeamAndColumn(CoatingType))
         {
            SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 200, 5605, 200, 4644, 200, 5605);
            _BeamPossible = true;
            _ColumnPossible = true;
         }
         else if (IsPlateCoatingForBeamOnly(CoatingType))
         {
            SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 194, 4629, 194, 4629, 0, 0);
            _BeamPossible = true;
            _ColumnPossible = false;
         }
         break;
      default:
         // This default row also repeats the combined Plate limits rather than zeros.
         SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 200, 5605, 200, 4644, 200, 5605);
         _BeamPossible = true;
         _ColumnPossible = true;
         break;
      }
   }
   if (ProductType == "FX2002")
   {
      switch (Sectiontype)
      {
      case ESectionType.GERBER_COLUMN_PLATE_SLIM:
      case ESectionType.HEA_PLATE:
         SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 462, 2328, 462, 2328, 462, 5080);
         _BeamPossible = true;
         _ColumnPossible = true;
         break;
      case ESectionType.HalfFlangePlate:
      case ESectionType.IFlangePlate:
         SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 396, 5378, 0, 0, 396, 5378);
         _BeamPossible = false;
         _ColumnPossible = true;
         break;
      case ESectionType.Plate:
         if (IsPlateCoatingForBeamAndColumn(CoatingType))
         {
            SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 201, 4090, 201, 4090, 201, 4401);
            _BeamPossible = true;
            _ColumnPossible = true;
         }
         else if (IsPlateCoatingForBeamOnly(CoatingType))
         {
            SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 195, 4088, 195, 4088, 0, 0);
            _BeamPossible = true;
            _ColumnPossible = false;
         }
         break;
      default:
         SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 0, 0, 0, 0, 0, 0);
         _BeamPossible = false;
         _ColumnPossible = false;
         break;
      }
   }
   if (ProductType == "FX2007")
   {
      switch (Sectiontype)
      {
      case ESectionType.GERBER_COLUMN_PLATE_SLIM:
      case ESectionType.HEA_PLATE:
         SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 235, 1423, 235, 1423, 235, 1428);
         _BeamPossible = true;
         _ColumnPossible = true;
         break;
      case ESectionType.HalfFlangePlate:
      case ESectionType.IFlangePlate:
         SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 233, 1446, 0, 0, 233, 1446);
         _BeamPossible = false;
         _ColumnPossible = true;
         break;
      case ESectionType.Plate:
         if (IsPlateCoatingForBeamAndColumn(CoatingType))
         {
            SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 228, 1386, 228, 1386, 228, 1420);
            _BeamPossible = true;
            _ColumnPossible = true;
         }
         else if (IsPlateCoatingForBeamOnly(CoatingType))
         {
            SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 229, 1309, 229, 1309, 0, 0);
            _BeamPossible = true;
            _ColumnPossible = false;
         }
         break;
      default:
         SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 0, 0, 0, 0, 0, 0);
         _BeamPossible = false;
         _ColumnPossible = false;
         break;
      }
   }
   if (ProductType == "FX6010")
   {
      switch (Sectiontype)
      {
      case ESectionType.GERBER_COLUMN_PLATE_SLIM:
      case ESectionType.HEA_PLATE:
         SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 400, 5667, 400, 5667, 400, 8424);
         _BeamPossible = true;
         _ColumnPossible = true;
         break;
      case ESectionType.HalfFlangePlate:
      case ESectionType.IFlangePlate:
         SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 400, 8490, 0, 0, 400, 8490);
         _BeamPossible = false;
         _ColumnPossible = true;
         break;
      case ESectionType.Plate:
         if (IsPlateCoatingForBeamAndColumn(CoatingType))
         {
            SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 472, 5770, 472, 5770, 472, 7520);
            _BeamPossible = true;
            _ColumnPossible = true;
         }
         else if (IsPlateCoatingForBeamOnly(CoatingType))
         {
            SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 400, 5764, 400, 5764, 0, 0);
            _BeamPossible = true;
            _ColumnPossible = false;
         }
         break;
      default:
         SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 0, 0, 0, 0, 0, 0);
         _BeamPossible = false;
         _ColumnPossible = false;
         break;
      }
   }
   if (ProductType == "SC902")
   {
      switch (Sectiontype)
      {
      case ESectionType.GERBER_COLUMN_PLATE_SLIM:
      case ESectionType.HEA_PLATE:
         SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 965, 5456, 0, 0, 965, 5456);
         _BeamPossible = false;
         _ColumnPossible = true;
         break;
      case ESectionType.HalfFlangePlate:
      case ESectionType.IFlangePlate:
         SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 520, 4863, 520, 4863, 520, 4863);
         _BeamPossible = true;
         _ColumnPossible = true;
         break;
      case ESectionType.Plate:
         if (IsPlateCoatingForBeamAndColumn(CoatingType))
         {
            SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 510, 5140, 510, 5140, 510, 5140);
            _BeamPossible = true;
            _ColumnPossible = true;
         }
         else if (IsPlateCoatingForBeamOnly(CoatingType))
         {
            SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 477, 5814, 477, 5814, 0, 0);
            _BeamPossible = true;
            _ColumnPossible = false;
         }
         break;
      default:
         SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 0, 0, 0, 0, 0, 0);
         _BeamPossible = false;
         _ColumnPossible = false;
         break;
      }
   }
   if (ProductType == "CTS100")
   {
      // These two products do not depend on the coating type; every listed section type takes the
      // same row.
      switch (Sectiontype)
      {
      case ESectionType.GERBER_COLUMN_PLATE_SLIM:
      case ESectionType.HalfFlangePlate:
      case ESectionType.HEA_PLATE:
      case ESectionType.IFlangePlate:
         SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 411, 3487, 411, 3487, 411, 3487);
         _BeamPossible = true;
         _ColumnPossible = true;
         break;
      case ESectionType.Plate:
         SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 219, 2527, 219, 2527, 219, 2525);
         _BeamPossible = true;
         _ColumnPossible = true;
         break;
      default:
         SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 0, 0, 0, 0, 0, 0);
         _BeamPossible = false;
         _ColumnPossible = false;
         break;
      }
   }
   if (ProductType == "CTS110")
   {
      switch (Sectiontype)
      {
      case ESectionType.GERBER_COLUMN_PLATE_SLIM:
      case ESectionType.HalfFlangePlate:
      case ESectionType.HEA_PLATE:
      case ESectionType.IFlangePlate:
         SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 350, 3738, 350, 3738, 350, 3738);
         _BeamPossible = true;
         _ColumnPossible = true;
         break;
      case ESectionType.Plate:
         SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 1245, 4749, 1245, 4749, 1152, 4733);
         _BeamPossible = true;
         _ColumnPossible = true;
         break;
      default:
         // The default row repeats the Plate row, so unlisted sections are treated like Plate.
         SetLimitsForBeamSetting(BeamSetting, ref _max, ref _min, 1245, 4749, 1245, 4749, 1152, 4733);
         _BeamPossible = true;
         _ColumnPossible = true;
         break;
      }
   }
}

/// Sets the limits belonging to beam setting 0, 1 or 2; other beam settings leave the limits unchanged.<p>
private static void SetLimitsForBeamSetting(int BeamSetting, ref double _max, ref double _min, double Min0, double Max0, double Min1, double Max1, double Min2, double Max2)
{
   // Takes _max before _min, but SetLimits assigns by name, so MinN always goes to _min. For
   // example, setting 2 with the row 192, 5177, 192, 5177, 201, 5213 gives _min 201 and _max 5213.
   switch (BeamSetting)
   {
   case 0:
      SetLimits(ref _max, ref _min, Min0, Max0);
      break;
   case 1:
      SetLimits(ref _max, ref _min, Min1, Max1);
      break;
   case 2:
      SetLimits(ref _max, ref _min, Min2, Max2);
      break;
   }
}

private static void SetLimits(ref double _max, ref double _min, double MinValue, double MaxValue)
{
   // Writes both bounds together so that a row can never leave one limit from an earlier source.
   _min = MinValue;
   _max = MaxValue;
}
}
}
