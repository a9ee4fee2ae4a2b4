/*
 * Lets the user edit a timber material's kmod factors for five load durations at indices 0 to 2,
 * its kdef factors at indices 0 to 2, and its gamma_m, through a grid of nineteen text boxes. Each
 * change handler parses its own box and accepts only numbers of zero or more. It writes an
 * accepted number into common.FMaterial under common.FStandard and recolors the box, while
 * rejected text leaves the stored value untouched. UpdateGUI works in the other direction: after
 * UpdateGUICommon it refills all nineteen boxes from the material. The handlers share the
 * common.made flag as a guard, so each one runs only while the flag is true and clears it while it
 * works.
 */
using Borland.Delphi;
using Borland.Vcl;
using Frm_TimberParameters;

namespace Frm_TimberParametersDefault
{
  [TUnitNameAttribute("Frm_TimberParametersDefault")]
  public partial class TFrameTimberParametersDefault : TFrameTimberParameters
  {
    public TPanel Panel3;
    public TEdit Edit10;
    public TEdit Edit11;
    public TEdit Edit12;
    public TEdit Edit13;
    public TEdit Edit14;
    public TEdit Edit15;
    public TEdit Edit16;
    public TEdit Edit17;
    public TEdit Edit18;
    public TEdit Edit19;
    public TEdit Edit20;
    public TEdit Edit23;
    public TEdit Edit24;
    public TEdit Edit25;
    /// <summary>
    /// The box numbers do not follow the grid order, so always pair a box with its target through
    /// its handler and UpdateGUI. For example, Edit13 holds short-term index 0 while Edit11 holds
    /// index 1, and Edit24 holds kdef index 0 while Edit20 holds index 2.
    /// </summary>
    public TEdit Edit5;
    public TEdit Edit6;
    public TEdit Edit7;
    public TEdit Edit8;
    public TEdit Edit9;
    public TLabel Label1;
    public TLabel Label11;
    public TLabel Label12;
    public TLabel Label13;
    public TLabel Label14;
    public TLabel Label28;
    public TLabel Label29;
    public TLabel Label30;
    public TLabel Label31;
    public TLabel Label32;
    public TLabel Label33;
    public TLabel Label34;
    public TLabel Label35;
    public TLabel Label36;
    public TLabel Label4;

    /// <summary>
    /// Stores Edit5 as the permanent kmod at index 0, the same entry UpdateGUI reads into Edit5.
    /// Every handler below repeats these exact steps and differs only in its box, its setter and
    /// its index.
    /// </summary>
    public void Edit5Change(object Sender)
    {
      // Nothing happens unless common.made is true. Any change event raised while the flag is off,
      // for example during another handler, is dropped without parsing and without recoloring.
      if (common.made)
      {
        // The flag is cleared before any work and set back at the end of the block. This happens
        // on the accepted path and on both rejected paths alike.
        common.made = false;
        // If IsDouble rejects the text, both the store and the success coloring are skipped. The
        // background becomes 255 and the material keeps its previous value for this entry.
        if (Galretia.Units.GeneralTools.IsDouble(Edit5.Text, true))
        {
          double Value = Galretia.Units.GeneralTools.StringToFloat(Edit5.Text);
          // Zero is accepted and negative numbers are rejected. For example, "0" is stored, but
          // "-0.5" parses and then only turns the background to 255.
          if (Value >= 0)
          {
            // The entry is written for whatever standard common.FStandard holds right now. The
            // same box therefore edits a different stored entry after the standard changes.
            common.FMaterial.SetTimber_kMod_Permanent(common.FStandard, 0, Value);
            // The success path sets both the background (-16777211) and the font color (0). The
            // failure paths set only the background to 255, so the font keeps its earlier color.
            Edit5.Color = unchecked(((TColor)(-16777211)));
            Edit5.Font.Color = ((TColor)(0));
          }
          else Edit5.Color = ((TColor)(255));
        }
        else Edit5.Color = ((TColor)(255));
        // Setting the flag back here re-enables every handler in this frame for the next edit.
        common.made = true;
      };
    }

    /// <summary>
    /// Stores Edit6 as the permanent kmod at index 1, using the same parse, range check and
    /// coloring as Edit5Change.
    /// </summary>
    public void Edit6Change(object Sender)
    {
      if (common.made)
      {
        common.made = false;
        if (Galretia.Units.GeneralTools.IsDouble(Edit6.Text, true))
        {
          double Value = Galretia.Units.GeneralTools.StringToFloat(Edit6.Text);
          if (Value >= 0)
          {
            common.FMaterial.SetTimber_kMod_Permanent(common.FStandard, 1, Value);
            Edit6.Color = unchecked(((TColor)(-16777211)));
            Edit6.Font.Color = ((TColor)(0));
          }
          else Edit6.Color = ((TColor)(255));
        }
        else Edit6.Color = ((TColor)(255));
        common.made = true;
      };
    }

    /// <summary>
    /// Stores Edit7 as the permanent kmod at index 2. This completes the permanent row, where
    /// Edit5, Edit6 and Edit7 hold indices 0, 1 and 2.
    /// </summary>
    public void Edit7Change(object Sender)
    {
      if (common.made)
      {
        common.made = false;
        if (Galretia.Units.GeneralTools.IsDouble(Edit7.Text, true))
        {
          double Value = Galretia.Units.GeneralTools.StringToFloat(Edit7.Text);
          if (Value >= 0)
          {
            common.FMaterial.SetTimber_kMod_Permanent(common.FStandard, 2, Value);
            Edit7.Color = unchecked(((TColor)(-16777211)));
            Edit7.Font.Color = ((TColor)(0));
          }
          else Edit7.Color = ((TColor)(255));
        }
        else Edit7.Color = ((TColor)(255));
        common.made = true;
      };
    }

    /// <summary>
    /// Stores Edit8 as the long-term kmod at index 0. UpdateGUI reads the same entry back through
    /// GetKmod(Timber, 0, "longterm").
    /// </summary>
    public void Edit8Change(object Sender)
    {
      if (common.made)
      {
        common.made = false;
        if (Galretia.Units.GeneralTools.IsDouble(Edit8.Text, true))
        {
          double Value = Galretia.Units.GeneralTools.StringToFloat(Edit8.Text);
          if (Value >= 0)
          {
            common.FMaterial.SetTimber_kMod_LongTerm(common.FStandard, 0, Value);
            Edit8.Color = unchecked(((TColor)(-16777211)));
            Edit8.Font.Color = ((TColor)(0));
          }
          else Edit8.Color = ((TColor)(255));
        }
        else Edit8.Color = ((TColor)(255));
        common.made = true;
      };
    }

    /// <summary>
    /// Stores Edit9 as the long-term kmod at index 1.
    /// </summary>
    public void Edit9Change(object Sender)
    {
      if (common.made)
      {
        common.made = false;
        if (Galretia.Units.GeneralTools.IsDouble(Edit9.Text, true))
        {
          double Value = Galretia.Units.GeneralTools.StringToFloat(Edit9.Text);
          if (Value >= 0)
          {
            common.FMaterial.SetTimber_kMod_LongTerm(common.FStandard, 1, Value);
            Edit9.Color = unchecked(((TColor)(-16777211)));
            Edit9.Font.Color = ((TColor)(0));
          }
          else Edit9.Color = ((TColor)(255));
        }
        else Edit9.Color = ((TColor)(255));
        common.made = true;
      };
    }

    /// <summary>
    /// Stores Edit10 as the long-term kmod at index 2. This completes the long-term row of Edit8,
    /// Edit9 and Edit10.
    /// </summary>
    public void Edit10Change(object Sender)
    {
      if (common.made)
      {
        common.made = false;
        if (Galretia.Units.GeneralTools.IsDouble(Edit10.Text, true))
        {
          double Value = Galretia.Units.GeneralTools.StringToFloat(Edit10.Text);
          if (Value >= 0)
          {
            common.FMaterial.SetTimber_kMod_LongTerm(common.FStandard, 2, Value);
            Edit10.Color = unchecked(((TColor)(-16777211)));
            Edit10.Font.Color = ((TColor)(0));
          }
          else Edit10.Color = ((TColor)(255));
        }
        else Edit10.Color = ((TColor)(255));
        common.made = true;
      };
    }

    /// <summary>
    /// Stores Edit14 as the medium-term kmod at index 0. The medium-term boxes Edit14, Edit15 and
    /// Edit16 hold indices 0, 1 and 2 in that order.
    /// </summary>
    public void Edit14Change(object Sender)
    {
      if (common.made)
      {
        common.made = false;
        if (Galretia.Units.GeneralTools.IsDouble(Edit14.Text, true))
        {
          double Value = Galretia.Units.GeneralTools.StringToFloat(Edit14.Text);
          if (Value >= 0)
          {
            common.FMaterial.SetTimber_kMod_MediumTerm(common.FStandard, 0, Value);
            Edit14.Color = unchecked(((TColor)(-16777211)));
            Edit14.Font.Color = ((TColor)(0));
          }
          else Edit14.Color = ((TColor)(255));
        }
        else Edit14.Color = ((TColor)(255));
        common.made = true;
      };
    }

    /// <summary>
    /// Stores Edit15 as the medium-term kmod at index 1.
    /// </summary>
    public void Edit15Change(object Sender)
    {
      if (common.made)
      {
        common.made = false;
        if (Galretia.Units.GeneralTools.IsDouble(Edit15.Text, true))
        {
          double Value = Galretia.Units.GeneralTools.StringToFloat(Edit15.Text);
          if (Value >= 0)
          {
            common.FMaterial.SetTimber_kMod_MediumTerm(common.FStandard, 1, Value);
            Edit15.Color = unchecked(((TColor)(-16777211)));
            Edit15.Font.Color = ((TColor)(0));
          }
          else Edit15.Color = ((TColor)(255));
        }
        else Edit15.Color = ((TColor)(255));
        common.made = true;
      };
    }

    /// <summary>
    /// Stores Edit16 as the medium-term kmod at index 2.
    /// </summary>
    public void Edit16Change(object Sender)
    {
      if (common.made)
      {
        common.made = false;
        if (Galretia.Units.GeneralTools.IsDouble(Edit16.Text, true))
        {
          double Value = Galretia.Units.GeneralTools.StringToFloat(Edit16.Text);
          if (Value >= 0)
          {
            common.FMaterial.SetTimber_kMod_MediumTerm(common.FStandard, 2, Value);
            Edit16.Color = unchecked(((TColor)(-16777211)));
            Edit16.Font.Color = ((TColor)(0));
          }
          else Edit16.Color = ((TColor)(255));
        }
        else Edit16.Color = ((TColor)(255));
        common.made = true;
      };
    }

    /// <summary>
    /// Stores Edit11 as the short-term kmod at index 1. The short-term boxes run Edit13, Edit11 and
    /// Edit12 for indices 0, 1 and 2, so this handler is not the index-0 one despite its lower
    /// number.
    /// </summary>
    public void Edit11Change(object Sender)
    {
      if (common.made)
      {
        common.made = false;
        if (Galretia.Units.GeneralTools.IsDouble(Edit11.Text, true))
        {
          double Value = Galretia.Units.GeneralTools.StringToFloat(Edit11.Text);
          if (Value >= 0)
          {
            common.FMaterial.SetTimber_kMod_ShortTerm(common.FStandard, 1, Value);
            Edit11.Color = unchecked(((TColor)(-16777211)));
            Edit11.Font.Color = ((TColor)(0));
          }
          else Edit11.Color = ((TColor)(255));
        }
        else Edit11.Color = ((TColor)(255));
        common.made = true;
      };
    }

    /// <summary>
    /// Stores Edit12 as the short-term kmod at index 2.
    /// </summary>
    public void Edit12Change(object Sender)
    {
      if (common.made)
      {
        common.made = false;
        if (Galretia.Units.GeneralTools.IsDouble(Edit12.Text, true))
        {
          double Value = Galretia.Units.GeneralTools.StringToFloat(Edit12.Text);
          if (Value >= 0)
          {
            common.FMaterial.SetTimber_kMod_ShortTerm(common.FStandard, 2, Value);
            Edit12.Color = unchecked(((TColor)(-16777211)));
            Edit12.Font.Color = ((TColor)(0));
          }
          else Edit12.Color = ((TColor)(255));
        }
        else Edit12.Color = ((TColor)(255));
        common.made = true;
      };
    }

    /// <summary>
    /// Stores Edit13 as the short-term kmod at index 0. This matches UpdateGUI, which fills Edit13
    /// from GetKmod(Timber, 0, "shortterm").
    /// </summary>
    public void Edit13Change(object Sender)
    {
      if (common.made)
      {
        common.made = false;
        if (Galretia.Units.GeneralTools.IsDouble(Edit13.Text, true))
        {
          double Value = Galretia.Units.GeneralTools.StringToFloat(Edit13.Text);
          if (Value >= 0)
          {
            common.FMaterial.SetTimber_kMod_ShortTerm(common.FStandard, 0, Value);
            Edit13.Color = unchecked(((TColor)(-16777211)));
            Edit13.Font.Color = ((TColor)(0));
          }
          else Edit13.Color = ((TColor)(255));
        }
        else Edit13.Color = ((TColor)(255));
        common.made = true;
      };
    }

    /// <summary>
    /// Stores Edit17 as the instantaneous kmod at index 1. The instantaneous boxes run Edit19,
    /// Edit17 and Edit18 for indices 0, 1 and 2.
    /// </summary>
    public void Edit17Change(object Sender)
    {
      if (common.made)
      {
        common.made = false;
        if (Galretia.Units.GeneralTools.IsDouble(Edit17.Text, true))
        {
          double Value = Galretia.Units.GeneralTools.StringToFloat(Edit17.Text);
          if (Value >= 0)
          {
            common.FMaterial.SetTimber_kMod_Instantaneous(common.FStandard, 1, Value);
            Edit17.Color = unchecked(((TColor)(-16777211)));
            Edit17.Font.Color = ((TColor)(0));
          }
          else Edit17.Color = ((TColor)(255));
        }
        else Edit17.Color = ((TColor)(255));
        common.made = true;
      };
    }

    /// <summary>
    /// Stores Edit18 as the instantaneous kmod at index 2.
    /// </summary>
    public void Edit18Change(object Sender)
    {
      if (common.made)
      {
        common.made = false;
        if (Galretia.Units.GeneralTools.IsDouble(Edit18.Text, true))
        {
          double Value = Galretia.Units.GeneralTools.StringToFloat(Edit18.Text);
          if (Value >= 0)
          {
            common.FMaterial.SetTimber_kMod_Instantaneous(common.FStandard, 2, Value);
            Edit18.Color = unchecked(((TColor)(-16777211)));
            Edit18.Font.Color = ((TColor)(0));
          }
          else Edit18.Color = ((TColor)(255));
        }
        else Edit18.Color = ((TColor)(255));
        common.made = true;
      };
    }

    /// <summary>
    /// Stores Edit19 as the instantaneous kmod at index 0.
    /// </summary>
    public void Edit19Change(object Sender)
    {
      if (common.made)
      {
        common.made = false;
        if (Galretia.Units.GeneralTools.IsDouble(Edit19.Text, true))
        {
          double Value = Galretia.Units.GeneralTools.StringToFloat(Edit19.Text);
          if (Value >= 0)
          {
            common.FMaterial.SetTimber_kMod_Instantaneous(common.FStandard, 0, Value);
            Edit19.Color = unchecked(((TColor)(-16777211)));
            Edit19.Font.Color = ((TColor)(0));
          }
          else Edit19.Color = ((TColor)(255));
        }
        else Edit19.Color = ((TColor)(255));
        common.made = true;
      };
    }

    /// <summary>
    /// Stores Edit20 as kdef at index 2. The kdef boxes map in descending order: Edit24 is index 0,
    /// Edit23 is index 1 and Edit20 is index 2.
    /// </summary>
    public void Edit20Change(object Sender)
    {
      if (common.made)
      {
        common.made = false;
        if (Galretia.Units.GeneralTools.IsDouble(Edit20.Text, true))
        {
          double Value = Galretia.Units.GeneralTools.StringToFloat(Edit20.Text);
          if (Value >= 0)
          {
            common.FMaterial.SetTimber_kdef(common.FStandard, 2, Value);
            Edit20.Color = unchecked(((TColor)(-16777211)));
            Edit20.Font.Color = ((TColor)(0));
          }
          else Edit20.Color = ((TColor)(255));
        }
        else Edit20.Color = ((TColor)(255));
        common.made = true;
      };
    }

    /// <summary>
    /// Stores Edit23 as kdef at index 1.
    /// </summary>
    public void Edit23Change(object Sender)
    {
      if (common.made)
      {
        common.made = false;
        if (Galretia.Units.GeneralTools.IsDouble(Edit23.Text, true))
        {
          double Value = Galretia.Units.GeneralTools.StringToFloat(Edit23.Text);
          if (Value >= 0)
          {
            common.FMaterial.SetTimber_kdef(common.FStandard, 1, Value);
            Edit23.Color = unchecked(((TColor)(-16777211)));
            Edit23.Font.Color = ((TColor)(0));
          }
          else Edit23.Color = ((TColor)(255));
        }
        else Edit23.Color = ((TColor)(255));
        common.made = true;
      };
    }

    /// <summary>
    /// Stores Edit24 as kdef at index 0. UpdateGUI reads this entry back with GetKdef(Timber, 0).
    /// </summary>
    public void Edit24Change(object Sender)
    {
      if (common.made)
      {
        common.made = false;
        if (Galretia.Units.GeneralTools.IsDouble(Edit24.Text, true))
        {
          double Value = Galretia.Units.GeneralTools.StringToFloat(Edit24.Text);
          if (Value >= 0)
          {
            common.FMaterial.SetTimber_kdef(common.FStandard, 0, Value);
            Edit24.Color = unchecked(((TColor)(-16777211)));
            Edit24.Font.Color = ((TColor)(0));
          }
          else Edit24.Color = ((TColor)(255));
        }
        else Edit24.Color = ((TColor)(255));
        common.made = true;
      };
    }

    /// <summary>
    /// gamma_m takes no index, because SetTimber_GammaM receives only the standard and the value.
    /// UpdateGUI reads it back by the "gamma_m" key.
    /// </summary>
    public void Edit25Change(object Sender)
    {
      if (common.made)
      {
        common.made = false;
        if (Galretia.Units.GeneralTools.IsDouble(Edit25.Text, true))
        {
          double Value = Galretia.Units.GeneralTools.StringToFloat(Edit25.Text);
          if (Value >= 0)
          {
            common.FMaterial.SetTimber_GammaM(common.FStandard, Value);
            Edit25.Color = unchecked(((TColor)(-16777211)));
            Edit25.Font.Color = ((TColor)(0));
          }
          else Edit25.Color = ((TColor)(255));
        }
        else Edit25.Color = ((TColor)(255));
        common.made = true;
      };
    }

    /// <summary>
    /// Fills every box from the current material and standard, using the same box-to-entry pairing
    /// as the change handlers. The handlers store values only while common.made is true, so any
    /// write-back during this refill depends on that flag at the time.
    /// </summary>
    protected internal override void UpdateGUI()
    {
      // Runs first so the shared part of the frame is refreshed before the timber-specific boxes.
      UpdateGUICommon();
      // Each call passes a property key, the material, the standard, the target box, null and
      // common.unitParameters. Only the key and the box differ from call to call.
      FenbeBex.View.Units.Common.SetPropertyEdit("gamma_m", common.FMaterial, common.FStandard, Edit25, null, common.unitParameters);
      // kmod keys come from GetKmod with an index and a duration name. For example, index 0 with
      // "permanent" goes into Edit5, the same entry Edit5Change writes with
      // SetTimber_kMod_Permanent(..., 0, ...).
      FenbeBex.View.Units.Common.SetPropertyEdit(Galretia.EMaterialProperties.GetKmod(Galretia.EMaterialProperties.TMaterialKind.Timber, 0, "permanent"), common.FMaterial, common.FStandard, Edit5, null, common.unitParameters);
      FenbeBex.View.Units.Common.SetPropertyEdit(Galretia.EMaterialProperties.GetKmod(Galretia.EMaterialProperties.TMaterialKind.Timber, 0, "longterm"), common.FMaterial, common.FStandard, Edit8, null, common.unitParameters);
      FenbeBex.View.Units.Common.SetPropertyEdit(Galretia.EMaterialProperties.GetKmod(Galretia.EMaterialProperties.TMaterialKind.Timber, 0, "mediumterm"), common.FMaterial, common.FStandard, Edit14, null, common.unitParameters);
      FenbeBex.View.Units.Common.SetPropertyEdit(Galretia.EMaterialProperties.GetKmod(Galretia.EMaterialProperties.TMaterialKind.Timber, 0, "shortterm"), common.FMaterial, common.FStandard, Edit13, null, common.unitParameters);
      FenbeBex.View.Units.Common.SetPropertyEdit(Galretia.EMaterialProperties.GetKmod(Galretia.EMaterialProperties.TMaterialKind.Timber, 0, "instantaneous"), common.FMaterial, common.FStandard, Edit19, null, common.unitParameters);
      // Index 1 row, with permanent, long-term, medium-term, short-term and instantaneous in
      // Edit6, Edit9, Edit15, Edit11 and Edit17.
      FenbeBex.View.Units.Common.SetPropertyEdit(Galretia.EMaterialProperties.GetKmod(Galretia.EMaterialProperties.TMaterialKind.Timber, 1, "permanent"), common.FMaterial, common.FStandard, Edit6, null, common.unitParameters);
      FenbeBex.View.Units.Common.SetPropertyEdit(Galretia.EMaterialProperties.GetKmod(Galretia.EMaterialProperties.TMaterialKind.Timber, 1, "longterm"), common.FMaterial, common.FStandard, Edit9, null, common.unitParameters);
      FenbeBex.View.Units.Common.SetPropertyEdit(Galretia.EMaterialProperties.GetKmod(Galretia.EMaterialProperties.TMaterialKind.Timber, 1, "mediumterm"), common.FMaterial, common.FStandard, Edit15, null, common.unitParameters);
      FenbeBex.View.Units.Common.SetPropertyEdit(Galretia.EMaterialProperties.GetKmod(Galretia.EMaterialProperties.TMaterialKind.Timber, 1, "shortterm"), common.FMaterial, common.FStandard, Edit11, null, common.unitParameters);
      FenbeBex.View.Units.Common.SetPropertyEdit(Galretia.EMaterialProperties.GetKmod(Galretia.EMaterialProperties.TMaterialKind.Timber, 1, "instantaneous"), common.FMaterial, common.FStandard, Edit17, null, common.unitParameters);
      // Index 2 row, with permanent, long-term, medium-term, short-term and instantaneous in
      // Edit7, Edit10, Edit16, Edit12 and Edit18.
      FenbeBex.View.Units.Common.SetPropertyEdit(Galretia.EMaterialProperties.GetKmod(Galretia.EMaterialProperties.TMaterialKind.Timber, 2, "permanent"), common.FMaterial, common.FStandard, Edit7, null, common.unitParameters);
      FenbeBex.View.Units.Common.SetPropertyEdit(Galretia.EMaterialProperties.GetKmod(Galretia.EMaterialProperties.TMaterialKind.Timber, 2, "longterm"), common.FMaterial, common.FStandard, Edit10, null, common.unitParameters);
      FenbeBex.View.Units.Common.SetPropertyEdit(Galretia.EMaterialProperties.GetKmod(Galretia.EMaterialProperties.TMaterialKind.Timber, 2, "mediumterm"), common.FMaterial, common.FStandard, Edit16, null, common.unitParameters);
      FenbeBex.View.Units.Common.SetPropertyEdit(Galretia.EMaterialProperties.GetKmod(Galretia.EMaterialProperties.TMaterialKind.Timber, 2, "shortterm"), common.FMaterial, common.FStandard, Edit12, null, common.unitParameters);
      FenbeBex.View.Units.Common.SetPropertyEdit(Galretia.EMaterialProperties.GetKmod(Galretia.EMaterialProperties.TMaterialKind.Timber, 2, "instantaneous"), common.FMaterial, common.FStandard, Edit18, null, common.unitParameters);
      // kdef keys come from GetKdef with an index only and map to Edit24, Edit23 and Edit20 for
      // indices 0, 1 and 2. This matches the indices their handlers pass to SetTimber_kdef.
      FenbeBex.View.Units.Common.SetPropertyEdit(Galretia.EMaterialProperties.GetKdef(Galretia.EMaterialProperties.TMaterialKind.Timber, 0), common.FMaterial, common.FStandard, Edit24, null, common.unitParameters);
      FenbeBex.View.Units.Common.SetPropertyEdit(Galretia.EMaterialProperties.GetKdef(Galretia.EMaterialProperties.TMaterialKind.Timber, 1), common.FMaterial, common.FStandard, Edit23, null, common.unitParameters);
      FenbeBex.View.Units.Common.SetPropertyEdit(Galretia.EMaterialProperties.GetKdef(Galretia.EMaterialProperties.TMaterialKind.Timber, 2), common.FMaterial, common.FStandard, Edit20, null, common.unitParameters);
    }

    /// <summary>
    /// Passes the owner straight to the base frame and adds no setup of its own.
    /// </summary>
    public TFrameTimberParametersDefault(System.ComponentModel.Component AOwner) : base(AOwner)
    {
    }
  }
}
