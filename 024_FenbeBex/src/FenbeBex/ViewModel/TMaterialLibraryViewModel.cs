/*
 * Backs the material library screen. It builds the filter tree for the library list and turns list
 * entries (Guids, overview items or material types) into material items from the model. Add, copy,
 * delete, save, undo, redo and location changes are passed on to the model's material database,
 * and default materials are tracked through the settings object. FItemHasChanged records changes
 * that touch materials stored in the file, or a change of default. GetMissingInformation reports
 * editable steel, concrete, masonry and timber materials that lack a Eurocode property group or
 * its required keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Windows.Input;

using Ptr = System.Object;

using GalreTia.UBSM.Physical;
using GalreTia.UBSM.General;
using GalreTia.MVVM.UBSM.General;
using GalreTia.MVVM.UBSM.Physical;
using GalreTia.Gateway.Client;


using FenbeBex.ViewModel.Units;

namespace FenbeBex.ViewModel
{
  [Borland.Delphi.TUnitName("FenbeBex.ViewModel.MaterialLibrary")]
  public partial class TMaterialLibraryViewModel : TMaterialSelectionViewModel, /*implements*/
                                                                     ILibraryViewModel,
                                                                     IBasicItemList,
                                                                     ILibrarySelectionViewModel
  {
    //Callbacks:
    internal TUsedMaterialFinder materialFinderFunction;




    /// <summary>
    /// Set to true when an in-file material is deleted, an edited in-file material is saved, or a
    /// default changes. Only SetItemHasChanged ever clears it.
    /// </summary>
    internal bool FItemHasChanged;
    //Local translation updates (for public classes defined in another unit)
    protected internal System.Collections.ArrayList translationupdates;


    //Filtergroups material library
    public const String DEFINEDYES = "acfaf48e-60d5-4420-b4e5-94da9ba9b5f6";
    /// <summary>
    /// Each of these strings is parsed with new Guid and assigned as the ID of one Yes or No filter
    /// in GetLibraryFilters, so each must stay valid GUID text or the Guid constructor throws
    /// FormatException.
    /// </summary>
    public const String DEFINEDNO = "348ce8fe-d834-4392-a0bd-ee9d94a30b1e";
    public const String DEFAULTYES = "60943351-ead4-443a-ab8e-2a26079796cc";
    public const String DEFAULTNO = "356f18d0-3d57-4028-805c-fbea92cab54a";
    public const String SAVEDYES = "e3e464e1-0b14-478e-881c-60fca1fd58ba";
    public const String SAVEDNO = "ddf06d46-210e-43b4-9fc9-c4a9a5e802c6";



    /// <summary>
    /// Resolves obj to an overview item first. An object that does not resolve is ignored without
    /// error.
    /// </summary>
    internal void SetLocation(bool value, Ptr obj, ItemLocation loc)
    {
      MaterialOverviewItem materialItem;
      materialItem = GetOverviewItem(obj);
      if (materialItem != null)
        model.SetMaterialInLocation(materialItem, loc, value, false);
    }

    /// <summary>
    /// Returns four top-level groups in a fixed order: material type, Default, UserDefined and
    /// Saved. Each of the last three holds a Yes and a No child filter. Every node is also added to
    /// translationitems together with the text key its name was taken from.
    /// </summary>
    protected internal override System.Collections.ArrayList GetLibraryFilters()
    {
      TFilterNode groupfilter;
      TFilter libfilter;
      System.Collections.ArrayList result;
      String typestring;
      // The filters below bind to methods of common, so common must exist before any of them is
      // built.
      if (common == null)
        common = new ViewModelCommon.TViewModelCommon(GetOverviewItemBase, settings);
      result = new ArrayList();

      typestring = Galretia.TBDTaalBox.MaterialType;
      // The material type group starts with an empty type list and all its entries deactivated.
      object[] materialtypes = new object[0];

      groupfilter = new TMaterialTypeGroupFilter(typestring, new ArrayList(materialtypes), true) as TFilterNode;
      (groupfilter as TPropertyFilterGroup).SetAllActivated(false);
      result.Add(groupfilter);
      translationitems.Add(TFilterNameTranslationSetter.GetTranslator(TFilterNameTranslationSetter.MetaClass.Instance, groupfilter, "MaterialType"));

      groupfilter = new TFilterNode(Galretia.TBDTaalBox.DefaultStr);
      translationitems.Add(TFilterNameTranslationSetter.GetTranslator(TFilterNameTranslationSetter.MetaClass.Instance, groupfilter, "DefaultStr"));

      // Yes and No share the predicate common.GetIsDefault and differ only in the third argument,
      // false here and true for No.
      libfilter = new TFilter(Galretia.TBDTaalBox.Yes, common.GetIsDefault, false);
      libfilter.ID = new Guid(DEFAULTYES);
      groupfilter.AddChild(libfilter);
      translationitems.Add(TFilterNameTranslationSetter.GetTranslator(TFilterNameTranslationSetter.MetaClass.Instance, libfilter, "Yes"));

      libfilter = new TFilter(Galretia.TBDTaalBox.No, common.GetIsDefault, true);
      libfilter.ID = new Guid(DEFAULTNO);
      groupfilter.AddChild(libfilter);
      translationitems.Add(TFilterNameTranslationSetter.GetTranslator(TFilterNameTranslationSetter.MetaClass.Instance, libfilter, "No"));

      result.Add(groupfilter);


      groupfilter = new TFilterNode(Galretia.TBDTaalBox.UserDefined);
      translationitems.Add(TFilterNameTranslationSetter.GetTranslator(TFilterNameTranslationSetter.MetaClass.Instance, groupfilter, "UserDefined"));
      libfilter = new TFilter(Galretia.TBDTaalBox.Yes, common.GetUserDefined, false);
      libfilter.ID = new Guid(DEFINEDYES);
      groupfilter.AddChild(libfilter);
      translationitems.Add(TFilterNameTranslationSetter.GetTranslator(TFilterNameTranslationSetter.MetaClass.Instance, libfilter, "Yes"));

      libfilter = new TFilter(Galretia.TBDTaalBox.No, common.GetUserDefined, true);
      libfilter.ID = new Guid(DEFINEDNO);
      groupfilter.AddChild(libfilter);
      translationitems.Add(TFilterNameTranslationSetter.GetTranslator(TFilterNameTranslationSetter.MetaClass.Instance, libfilter, "No"));
      result.Add(groupfilter);




      groupfilter = new TFilterNode(Galretia.TBDTaalBox.Saved);
      translationitems.Add(TFilterNameTranslationSetter.GetTranslator(TFilterNameTranslationSetter.MetaClass.Instance, groupfilter, "Saved"));
      libfilter = new TFilter(Galretia.TBDTaalBox.Yes, common.GetSaved, false);
      libfilter.ID = new Guid(SAVEDYES);
      groupfilter.AddChild(libfilter);
      translationitems.Add(TFilterNameTranslationSetter.GetTranslator(TFilterNameTranslationSetter.MetaClass.Instance, libfilter, "Yes"));

      // Unlike the Default and UserDefined groups, this No filter uses its own predicate,
      // GetUnsaved, with false rather than GetSaved with true.
      libfilter = new TFilter(Galretia.TBDTaalBox.No, common.GetUnsaved, false);
      libfilter.ID = new Guid(SAVEDNO);
      groupfilter.AddChild(libfilter);
      translationitems.Add(TFilterNameTranslationSetter.GetTranslator(TFilterNameTranslationSetter.MetaClass.Instance, libfilter, "No"));
      result.Add(groupfilter);

      return result;
    }
    /// <summary>
    /// In this library, "used" means present in the file location.
    /// </summary>
    protected internal override bool IsUsed(Ptr value)
    {
      return GetInFile(value);
    }
    protected internal override bool IsEdited(Ptr value)
    {
      // Reads the Edited flag of the overview item that value resolves to.
      return GetOverviewItemBase(value).Edited;
    }


    public TMaterialLibraryViewModel(GalreTia.Gateway.Client.Delphi.Model model,
                                     TUsedMaterialFinder materialFinder,
                                     String settingsPath,
                                     System.Collections.ArrayList programFilters,
                                     System.Collections.ArrayList userFilters,
                                     Guid selected) : base(model, settingsPath, programFilters, userFilters, selected, true)
    {
      // Keeps the finder callback for the view model's use.
      materialFinderFunction = materialFinder;
    }





    /*implements*/
    // ILibraryViewModel methods

    public Galretia.TMaterial GetMaterial(GalreTia.Gateway.Client.MaterialItem value)
    {
      Galretia.TMaterial result;
      // Returns a new wrapper on every call, with the given item attached through
      // NotifyMaterialItem.
      result = new Galretia.TMaterial();
      result.NotifyMaterialItem = value;
      return result;
    }

    /// <summary>
    /// Accepts a MaterialType directly or any value GetOverviewItem can resolve. For example,
    /// passing MaterialType.Steel returns Steel with valid true. An unresolvable value sets valid
    /// to false and returns the enum default.
    /// </summary>
    public GalreTia.UBSM.Physical.MaterialType GetMaterialType(Ptr value, ref bool valid)
    {
      GalreTia.UBSM.Physical.MaterialType result = default;
      MaterialOverviewItem item;
      item = GetOverviewItem(value);
      // valid starts as true and is cleared only in the branch where nothing resolves.
      valid = true;
      if (value is GalreTia.UBSM.Physical.MaterialType)
        result = (GalreTia.UBSM.Physical.MaterialType)value;
      else if (item == null)
        valid = false;
      else
        result = item.MaterialType;
      return result;
    }

    public GalreTia.Gateway.Client.MaterialItem GetFirstMaterial(GalreTia.UBSM.Physical.MaterialType value)
    {
      return GetMaterialItem(GetFirst(value));
    }

    public Galretia.TMaterial GetDefaultMaterial(GalreTia.UBSM.Physical.MaterialType value)
    {
      Galretia.TMaterial result;
      Guid ID;
      result = null;
      // value is a MaterialType, so GetMaterialType always reports it valid and GetDefault returns
      // a boxed Guid. That Guid is Guid.Empty when the type has no default.
      ID = (Guid)GetDefault(value);
      if (ID != Guid.Empty)
        result = GetMaterial(GetMaterialItem(ID));
      return result;
    }


    public void AddMaterial(GalreTia.UBSM.Physical.MaterialType value)
    {
      AddMaterial(value, (GalreTia.Gateway.Client.Data.MaterialItem)null, false);
    }

    /// <summary>
    /// Skips read-only materials and every type outside the four listed. For each remaining
    /// material it adds one line: either the list of missing Eurocode keys, or text 142 when there
    /// is no Eurocode group.
    /// </summary>
    public Borland.Vcl.TStringList GetMissingInformation()
    {
      Borland.Vcl.TStringList result;
      int I, J, K;
      result = new Borland.Vcl.TStringList();
      for (I = 0; I < model.MaterialDatabase.Items.Count; I++)
      {
        if (!model.MaterialDatabase.Items[I].Overview.ReadOnly)
        {
          switch (model.MaterialDatabase.Items[I].Overview.MaterialType)
          {
            case GalreTia.UBSM.Physical.MaterialType.Steel:
            case GalreTia.UBSM.Physical.MaterialType.Concrete:
            case GalreTia.UBSM.Physical.MaterialType.Masonry:
            case GalreTia.UBSM.Physical.MaterialType.Timber:
              K = -1;
              // The loop stops at the first Eurocode group. K is only used as a found / not-found
              // marker.
              for (J = 0; J < model.MaterialDatabase.Items[I].Model.CurrentState.Item.Data.Properties.PropertyGroups.Count && K == -1; J++)
                if (model.MaterialDatabase.Items[I].Model.CurrentState.Item.Data.Properties.PropertyGroups[J].Standard == Standards.Eurocode)
                  K = J;
              if (K != -1)
              {
                // Passes the whole material data, not group K. GetMissingKeys picks the Eurocode
                // groups itself.
                var Group = model.MaterialDatabase.Items[I].Model.CurrentState.Item.Data;
                /*TStandards*/
                var Eurocode = new GalreTia.UBSM.General.Standards[] { GalreTia.UBSM.General.Standards.Eurocode }.Clone() as GalreTia.UBSM.General.Standards[];
                /*TStringList*/
                var MissingKeys = GetMissingKeys(Group, Eurocode);
                if (MissingKeys.Count > 0)
                {
                  // Builds a line of the form "Name: Standard - 'key', Standard - 'key'". Each
                  // standard is taken from the object stored with its key.
                  var String = GetName(model.MaterialDatabase.Items[I].Overview.ID) + ": ";
                  for (J = 0; J < MissingKeys.Count; J++)
                  {
                    // True only for timber materials; passed as the third argument to
                    // NormInformation.GetName.
                    var cond = (model.MaterialDatabase.Items[I].Overview.MaterialType == MaterialType.Timber);
                    String = String +
                      Borland.Vcl.Units.StrUtils.IfThen(J == 0, "", ", ") +
                      Galretia.Units.NormInformation.GetName(
                      (GalreTia.UBSM.General.Standards)(object)MissingKeys.get_Objects(J),
                      Galretia.EStandardName.snComplete,
                      cond) +
                      " - '" +
                      MissingKeys.get_Strings(J) + "'";
                  }
                  result.Add(String);
                }
              }
              else result.Add(GetName(model.MaterialDatabase.Items[I].Overview.ID) + Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.MetaClass.Instance, 142));
              break;
          }
        }
      }
      return result;
    }

    /// <summary>
    /// With no standards given, every property group is checked. Otherwise only groups whose
    /// Standard appears in the list are checked. For each checked group, each of the first five
    /// NECESSARYKEYS that is absent is added, with that group's standard stored as its object.
    /// </summary>
    public Borland.Vcl.TStringList GetMissingKeys(
      GalreTia.Gateway.Client.Data.MaterialItem m,
      params GalreTia.UBSM.General.Standards[] standards)
    {
      // Works on a copy of the caller's array.
      if (standards != null) standards = standards.Clone() as GalreTia.UBSM.General.Standards[];

      int i;
      bool found;
      int I, J;
      Borland.Vcl.TStringList result;
      result = new Borland.Vcl.TStringList();
      I = 0;
      var StandardFound = 0;
      // Stops once as many matching groups have been seen as there are standards. For example,
      // with standards {Eurocode} and groups [Other, Eurocode, Eurocode], group 0 is skipped and
      // group 1 is checked, which makes StandardFound 1. Group 2 is never examined.
      while (I < m.Properties.PropertyGroups.Count &&
           (StandardFound < (standards?.Length ?? 0) ||
             (standards?.Length ?? 0) == 0))
      {
        // An empty or null standards list means every group counts as matching.
        found = (standards?.Length ?? 0) == 0;
        if (!found)
        {
          for (J = 0; J < (standards?.Length ?? 0) && (!found); J++)
          {
            found = m.Properties.PropertyGroups[I].Standard == standards[J];
            if (found)
              StandardFound++;
          }
        }
        if (found)
          for (J = 0; J < 5; J++)
          {
            found = false;
            // The Values, Flags and Texts scans share found, so a later scan runs only if the
            // earlier ones missed. String.Equals here is an ordinal, case-sensitive comparison.
            for (i = 0; i < m.Properties.PropertyGroups[I].Values.Count && (!found); i++)
              found = String.Equals(m.Properties.PropertyGroups[I].Values[i].Key, MaterialLibraryKeys.NECESSARYKEYS[J]);
            for (i = 0; i < m.Properties.PropertyGroups[I].Flags.Count && (!found); i++)
              found = String.Equals(m.Properties.PropertyGroups[I].Flags[i].Key, MaterialLibraryKeys.NECESSARYKEYS[J]);
            for (i = 0; i < m.Properties.PropertyGroups[I].Texts.Count && (!found); i++)
              found = String.Equals(m.Properties.PropertyGroups[I].Texts[i].Key, MaterialLibraryKeys.NECESSARYKEYS[J]);
            if (!found)
              result.AddObject(MaterialLibraryKeys.NECESSARYKEYS[J], (Ptr)m.Properties.PropertyGroups[I].Standard);
          }
        I += 1;
      }
      return result;

    }

    public void Add()
    {
      GalreTia.UBSM.Physical.MaterialType mtype;
      GalreTia.Gateway.Client.MaterialItem mat;
      Guid id;
      // Asks the user for a material type in the current language. The new material copies the
      // type's default material, or the first material of that type when there is no default. If
      // neither exists, it falls back to a blank add.
      mtype = MaterialTypeChooser.Units.MaterialTypeChooser.GiveMaterialTypeChoose(GalreTia.TGlobalVariables.Language(GalreTia.TGlobalVariables.Meta.Instance));
      id = (Guid)GetDefault(mtype);
      if (id == Guid.Empty)
        id = GetFirst(mtype);
      mat = GetMaterialItem(id);
      if (mat == null)
        AddMaterial(mtype);
      else
        AddMaterial(mtype, mat.Data, false);
    }

    public void Copy(Ptr value)
    {
      Guid ID;
      MaterialOverviewItem item;
      // Only Guid values are handled; any other input does nothing.
      if (value is Guid)
      {
        ID = (Guid)value;
        if (ID != Guid.Empty)
        {
          // Checks that the overview exists before copying the item's data with the true flag.
          item = model.GetMaterialOverview(ID);
          if (item != null)
            AddMaterial(item.MaterialType, GetMaterialItem(ID).Data, true);
        }
      }

    }


    public void Delete(Ptr value)
    {
      Guid ID;
      GalreTia.Gateway.Client.MaterialDataContainer.Item mat;
      bool changed;
      changed = false;
      if (value is Guid)
      {
        ID = (Guid)value;
        mat = model.GetMaterial(ID);
        if (mat != null)
        {
          // Moves the selection to the next list entry before deleting, while the deleted item's
          // index can still be looked up.
          selected = GetViewListItemID(GetViewListItemIndex(selected) + 1);
          // Only deleting a material stored in the file marks the library as changed.
          changed = GalreTia.Gateway.Client.Delphi.Model.GetInLocation(mat.Overview, ItemLocation.InFile);
          model.MaterialDatabase.DeleteItem(mat);
        }
      }
      if (changed)
        FItemHasChanged = true;
    }

    public void Save(Ptr value)
    {
      GalreTia.Gateway.Client.MaterialDataContainer.Item mat;
      MaterialOverviewItem item;
      item = GetOverviewItem(value);
      // Unedited or unresolvable items are skipped, so saving never triggers a needless database
      // write.
      if (item != null && item.Edited)
      {
        mat = model.GetMaterial(item.ID);
        model.MaterialDatabase.SaveItem(mat);
        if ((!FItemHasChanged) && GalreTia.Gateway.Client.Delphi.Model.GetInLocation(item, GalreTia.Gateway.Client.ItemLocation.InFile))
          FItemHasChanged = true;
      }
    }


    public void Undo(Ptr value)
    {
      var mat = GetOverviewItem(value);
      // Undo and redo act on that one material's own edit model, not on the whole library.
      if (mat != null) model.GetMaterialEditModel(mat.ID).Undo();
    }


    public void Redo(Ptr value)
    {
      var mat = GetOverviewItem(value);
      if (mat != null) model.GetMaterialEditModel(mat.ID).Redo();
    }

    public void UndoAll()
    {
      // Resets every item to its last saved state, then reapplies the active filters so the list
      // reflects the reset state.
      model.MaterialDatabase.ResetAllItemsToLastSaved();
      SetActiveFilters();
    }


    public void SaveAll()
    {
      // Collects every edited item and saves them together in one SaveItems call. The change flag
      // is raised if any of them is in the file.
      var EditedMaterials = new List<GalreTia.Gateway.Client.MaterialDataContainer.Item>();
      for (int mI = 0; mI < model.MaterialDatabase.Items.Count; mI++)
      {
        var item = model.MaterialDatabase.Items[mI].Overview;
        if (item.Edited)
        {
          EditedMaterials.Add(model.MaterialDatabase.Items[mI]);
          if ((!FItemHasChanged) && GalreTia.Gateway.Client.Delphi.Model.GetInLocation(item, ItemLocation.InFile))
            FItemHasChanged = true;
        }
      }
      model.MaterialDatabase.SaveItems(EditedMaterials);
    }




    public void SaveSettings()
    {
      // Writes positions, defaults and filters, in that order, then the state entry "COUNTSTATE".
      settings.Positions = filteredItemList.GetPositions();
      settings.WritePositions();
      settings.WriteDefaults();
      settings.Filters = GetActivaLibraryFilters();
      settings.WriteFilters();
      settings.WriteState("COUNTSTATE");
    }




    public bool CanSaveAll()
    {
      int i;
      MaterialOverviewItem item;
      bool result = false;
      // Stops at the first edited item. Items with a null overview are skipped.
      for (i = 0; i < model.MaterialDatabase.Items.Count && (!result); i++)
      {
        item = model.MaterialDatabase.Items[i].Overview;
        if (item != null)
          result = item.Edited;
      }
      return result;
    }

    public String GetDefaultName(Ptr value)
    {
      return common.GetDefaultName(value);
    }

    public void SetDefaultName(String value, Ptr obj)
    {
      var mat = GetMaterialItem(obj);
      if (mat != null)
      {
        mat.Definition.Name.Default = value;
      }
    }

    public String GetAlias(Ptr value, CultureInfo culture)
    {
      return common.GetAlias(value, culture);
    }

    public void SetAlias(String value, CultureInfo culture, Ptr obj)
    {
      var mat = GetMaterialItem(obj);
      if (mat != null)
      {
        int index;
        // Looks up the alias for the culture in the name data. When there is none, a new entry
        // keyed by culture.Name (for example "en-US") is appended. Otherwise the existing value is
        // overwritten.
        index = common.IndexOf(mat.Definition.Name.Data, culture);
        if (index == -1)
        {
          var keystringvalue = new GalreTia.MVVM.UBSM.General.KeyStringValue { Data = new GalreTia.UBSM.General.KeyStringValue() };
          keystringvalue.Key = culture.Name;
          keystringvalue.Value = value;
          mat.Definition.Name.Aliases.Add(keystringvalue);
        }
        else
          mat.Definition.Name.Aliases[index].Value = value;
      }
    }

    public Boolean HasAlias(Ptr value, CultureInfo culture)
    {
      return common.HasAlias(value, culture);
    }

    public void RemoveAlias(CultureInfo culture, Ptr value)
    {

      {
        var mat = GetMaterialItem(value);
        if (mat != null)
        {
          int index;
          index = common.IndexOf(mat.Definition.Name.Data, culture);

          // Does nothing when the culture has no alias.
          if (index != -1)
            mat.Definition.Name.Aliases.RemoveAt(index);

        }
      }

    }

    public void ClearEmptyAlias(Ptr value)
    {
      int i;
      var mat = GetMaterialItem(value);
      if (mat != null)
      {
        // Walks backwards so that RemoveAt does not shift entries that have not been visited yet.
        // Only values exactly equal to "" are removed; whitespace values stay.
        for (i = mat.Definition.Name.Aliases.Count - 1; i >= 0; i--)
        {

          if (mat.Definition.Name.Aliases[i].Value.Equals(""))
            mat.Definition.Name.Aliases.RemoveAt(i);
        }
      }
    }

    public Boolean GetInDatabase(Ptr value)
    {
      return common.GetInDatabase(value);
    }

    public void SetInDatabase(Boolean value, Ptr obj)
    {
      SetLocation(value, obj, ItemLocation.InDataBase);
    }

    public Boolean CanSetInDatabase()
    {
      // Database location changes are allowed only while there are no pending external database
      // updates.
      return model.MaterialDatabase.ExternalDatabaseUpdates.Count == 0;
    }

    public Boolean GetInProgram(Ptr value)
    {
      return common.GetInProgram(value);
    }

    public void SetInProgram(Boolean value, Ptr obj)
    {
      SetLocation(value, obj, ItemLocation.InProgram);
    }

    public Boolean GetInFile(Ptr value)
    {
      return common.GetInFile(value);
    }

    public Boolean GetIsReadOnly(Ptr value)
    {
      return common.GetReadOnly(value);
    }

    public int GetItemVersion(Ptr value)
    {
      return common.GetItemVersion(value);
    }

    public Boolean GetIsDefault(Ptr value)
    {
      return common.GetIsDefault(value);
    }

    /// <summary>
    /// Finds the first material of the same type that the settings mark as default. If value is an
    /// overview item, the matching material item is returned. Otherwise a boxed Guid is returned,
    /// which is Guid.Empty when there is no default. An unresolvable value gives null.
    /// </summary>
    public Ptr GetDefault(Ptr value)
    {
      int i;
      MaterialOverviewItem item;
      GalreTia.UBSM.Physical.MaterialType currmtype;
      Ptr result;
      Guid id;
      bool valid = false;
      result = default;
      currmtype = GetMaterialType(value, ref valid);
      if (valid)
      {
        i = 0;
        id = Guid.Empty;
        for (; i < model.MaterialDatabase.Items.Count && id == Guid.Empty; i++)
        {
          item = model.MaterialDatabase.Items[i].Overview;
          if (item.MaterialType == currmtype && settings.IsDefault(item.ID))
            id = item.ID;
        }
        if (value is GalreTia.Gateway.Client.MaterialOverviewItem)
          result = model.GetMaterialItem(id);
        else result = id;
      }
      return result;
    }

    public void SetDefault(Ptr value)
    {
      Guid ID;
      Guid prevID;
      ID = Guid.Empty;
      // Accepts a Guid or an overview item. Anything else leaves ID empty and nothing changes.
      if (value is Guid)
        ID = (Guid)value;
      else
        if (value is GalreTia.Gateway.Client.MaterialOverviewItem)
        ID = (value as GalreTia.Gateway.Client.MaterialOverviewItem).ID;
      if (ID != Guid.Empty)
      {
        // Resolves the material's type through the Guid and returns the current default of that
        // type. If the type has no default yet, prevID is Guid.Empty, and that is what gets
        // removed.
        prevID = (Guid)GetDefault(ID);
        // Setting the existing default again changes nothing and leaves the flag untouched.
        if (prevID != ID)
        {
          settings.RemoveDefault(prevID);
          settings.AddDefault(ID);
          FItemHasChanged = true;
        }
      }
    }

    public Boolean HasDefaults()
    {
      // Materials always support defaults.
      return true;
    }

    public String GetButtonHint(EButtonAction value)
    {
      string result;
      result = "";
      // Actions other than add, remove and copy get an empty hint.
      switch (value)
      {
        case EButtonAction.baAdd:
          result = Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.MetaClass.Instance, 93);
          break;
        case EButtonAction.baRemove:
          result = Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.MetaClass.Instance, 94);
          break;
        case EButtonAction.baCopy:
          result = Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.MetaClass.Instance, 95);
          break;
      }
      return result;
    }

    public IImportDatabaseItems GetImportViewModel()
    {
      // Creates a new import manager on every call.
      return new TImportMaterialManager(model);
    }

    public void ExportLibrary(String path)
    {
      var ids = new List<Guid>();
      // Exports only the entries currently shown in the filtered list, in list order. Each entry's
      // object is expected to be the material's Guid.
      for (int i = 0; i < filteredItemList.Items.Count; i++)
      {
        ids.Add((Guid)filteredItemList.Items.get_Objects(i));
      }
      ViewModelCommon.TViewModelCommon.ExportLibrary(null, path, model, ViewModelCommon.SUBSMElements.eMaterial, ids);
    }

    public bool GetItemHasChanged()
    {
      return FItemHasChanged;
    }

    public void SetItemHasChanged(bool value)
    {
      // Allows the caller to clear the flag, for example after it has handled the change.
      FItemHasChanged = value;
    }
  }

}
