/*
 * Turns the model's section libraries into a filterable list for a selection view. Items come from
 * the parametric and custom section databases. The variable database is also loaded and watched
 * for errors and item changes. Lookups accept an overview object or a Guid and fall back to
 * material overviews. Section sets from the model become a bindable list, and the same sets seed
 * the children of a group filter that is returned next to a section-type filter. Names, hints and
 * read-only state go through a shared helper that is created lazily and must exist before those
 * methods run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using GalreTia;
using GalreTia.Gateway.Client;
using GalreTia.Gateway.Client.Delphi;
using GalreTia.Gateway.Client.Services;
using GalreTia.Gateway.Contracts.Remoting;
using GalreTia.Math;
using GalreTia.UBSM;
using GalreTia.UBSM.General;
using Galretia;
using ViewModelCommon;
namespace FenbeBex {
  namespace ViewModel {
    [Borland.Delphi.TUnitName("FenbeBex.ViewModel.SectionSelection")]
    public abstract partial class TSectionSelectionViewModel: TBasicLibrarySelectionViewModel {
      /// <summary>
      /// Helper for names, aliases, hints and read-only state. It is built with GetOverviewItemBase
      /// as its resolver, either by the first constructor or on the first GetSelectionFilters call;
      /// the second constructor leaves it null.
      /// </summary>
      protected internal ViewModelCommon.TViewModelCommon common;
      /// <summary>
      /// Subclasses supply this handler; LoadSectionSets attaches it to the sets list only after
      /// the list is filled.
      /// </summary>
      protected internal abstract void SetsListChanged(object Sender, System.ComponentModel.ListChangedEventArgs e);
      /// <summary>
      /// Subclasses supply this handler; LoadSectionSets attaches it to each set notifier as the
      /// notifier is created.
      /// </summary>
      protected internal abstract void SetsItemChanged(object Sender, System.ComponentModel.PropertyChangedEventArgs e);
      /// <summary>
      /// Parent node of the group filter, created once by the instance LoadGroupFilter and then
      /// reused.
      /// </summary>
      protected internal TFilterNode FGroupFilter;
      /// <summary>
      /// Stays null until the model returns section sets, so a null value means the sets are not
      /// loaded yet.
      /// </summary>
      protected internal BindingList<TItemSetNotifier> sets;
      /// <summary>
      /// Loads the three section databases first and the section sets afterwards.
      /// </summary>
      protected internal override void LoadDatabaseItems() {
        model.LoadParametricSectionDatabase();
        model.LoadCustomSectionDatabase();
        model.LoadVariableSectionDatabase();
        LoadSectionSets();
      }

      /// <summary>
      /// Removing the handler before adding it keeps repeated calls from subscribing twice. Only
      /// the parametric and custom item collections are covered here.
      /// </summary>
      protected internal override void AddCollectionChangedHandler() {
        model.ParametricSectionDatabase.Items.CollectionChanged -= messageCapture.CollectionChangedHandler;
        model.ParametricSectionDatabase.Items.CollectionChanged += messageCapture.CollectionChangedHandler;
        if (model.CustomSectionDatabase != null) {
          model.CustomSectionDatabase.Items.CollectionChanged -= messageCapture.CollectionChangedHandler;
          model.CustomSectionDatabase.Items.CollectionChanged += messageCapture.CollectionChangedHandler;
        }
      }

      /// <summary>
      /// Detaches from the same two collections that AddCollectionChangedHandler subscribes to.
      /// </summary>
      protected internal override void RemoveCollectionChangedHandler() {
        model.ParametricSectionDatabase.Items.CollectionChanged -= messageCapture.CollectionChangedHandler;
        if (model.CustomSectionDatabase != null) model.CustomSectionDatabase.Items.CollectionChanged -= messageCapture.CollectionChangedHandler;
      }

      /// <summary>
      /// Resolves every unresolved conflict with UpdateExisting. It takes the last conflict each
      /// time and re-reads the count after each call, so the loop ends only when ResolveConflict
      /// has emptied the list. For example, with 2 conflicts it resolves index 1, then index 0,
      /// then stops at a count of 0.
      /// </summary>
      protected internal override void ResolveLoadingConflicts() {
        int k1;
        k1 = model.ParametricSectionDatabase.UnresolvedConflicts.Count;
        if (k1 > 0) {
          do {
            model.ParametricSectionDatabase.ResolveConflict(model.ParametricSectionDatabase.UnresolvedConflicts[(k1) - 1], ConflictSolution.UpdateExisting);
            k1 = model.ParametricSectionDatabase.UnresolvedConflicts.Count;
          } while (!(k1 == 0));
        }
        // A missing custom database counts as having no conflicts, which skips its loop.
        k1 = model.CustomSectionDatabase != null ? model.CustomSectionDatabase.UnresolvedConflicts.Count : 0;
        if (k1 > 0) {
          do {
            model.CustomSectionDatabase.ResolveConflict(model.CustomSectionDatabase.UnresolvedConflicts[(k1) - 1], ConflictSolution.UpdateExisting);
            k1 = model.CustomSectionDatabase.UnresolvedConflicts.Count;
          } while (!(k1 == 0));
        }
      }

      protected internal override void AddErrorHandler() {
        // Each library is subscribed only when present, and RemoveErrorHandler mirrors this
        // exactly.
        if (model.ParametricSectionDatabase != null) model.ParametricSectionDatabase.ErrorReceived += this.OnDataContainerError;
        if (model.CustomSectionDatabase != null) model.CustomSectionDatabase.ErrorReceived += this.OnDataContainerError;
        if (model.VariableSectionDatabase != null) model.VariableSectionDatabase.ErrorReceived += this.OnDataContainerError;
      }

      protected internal override void RemoveErrorHandler() {
        if (model.ParametricSectionDatabase != null) model.ParametricSectionDatabase.ErrorReceived -= this.OnDataContainerError;
        if (model.CustomSectionDatabase != null) model.CustomSectionDatabase.ErrorReceived -= this.OnDataContainerError;
        if (model.VariableSectionDatabase != null) model.VariableSectionDatabase.ErrorReceived -= this.OnDataContainerError;
      }

      /// <summary>
      /// The custom and variable libraries are used here only when present, as in the error
      /// handler methods.
      /// </summary>
      protected internal override void AddContainerItemChangedHandlers() {
        int k1;
        {
          int k2;
          // The Count-1 bound plus the increment below act as a counted loop. For 3 items the
          // bound 2 becomes 3 and the loop visits 0, 1 and 2. For an empty collection the bound is
          // -1, so the loop is skipped.
          k2 = 0;k1 = System.Convert.ToInt32(model.ParametricSectionDatabase.Items.Count - 1);
          if (k1 >= k2) {
            k1++;
            do {
              // Each call adds another subscription with no prior removal, so it must be paired
              // with RemoveContainerItemChangedHandlers.
              model.ParametricSectionDatabase.Items[k2].Overview.PropertyChanged += this.ContainerItemPropertyChanged;
              k2 ++;
            } while (!(k2==k1));
          }
        }
        if (model.CustomSectionDatabase != null)
        {
          int k3;
          k3 = 0;k1 = System.Convert.ToInt32(model.CustomSectionDatabase.Items.Count - 1);
          if (k1 >= k3) {
            k1++;
            do {
              model.CustomSectionDatabase.Items[k3].Overview.PropertyChanged += this.ContainerItemPropertyChanged;
              k3 ++;
            } while (!(k3==k1));
          }
        }
        if (model.VariableSectionDatabase != null)
        {
          int k4;
          k4 = 0;k1 = System.Convert.ToInt32(model.VariableSectionDatabase.Items.Count - 1);
          if (k1 >= k4) {
            k1++;
            do {
              model.VariableSectionDatabase.Items[k4].Overview.PropertyChanged += this.ContainerItemPropertyChanged;
              k4 ++;
            } while (!(k4==k1));
          }
        }
      }

      /// <summary>
      /// Walks the same databases and items as AddContainerItemChangedHandlers to detach the
      /// handler that method attached.
      /// </summary>
      protected internal override void RemoveContainerItemChangedHandlers() {
        int k1;
        {
          int k5;
          k5 = 0;k1 = System.Convert.ToInt32(model.ParametricSectionDatabase.Items.Count - 1);
          if (k1 >= k5) {
            k1++;
            do {
              model.ParametricSectionDatabase.Items[k5].Overview.PropertyChanged -= this.ContainerItemPropertyChanged;
              k5 ++;
            } while (!(k5==k1));
          }
        }
        if (model.CustomSectionDatabase != null)
        {
          int k6;
          k6 = 0;k1 = System.Convert.ToInt32(model.CustomSectionDatabase.Items.Count - 1);
          if (k1 >= k6) {
            k1++;
            do {
              model.CustomSectionDatabase.Items[k6].Overview.PropertyChanged -= this.ContainerItemPropertyChanged;
              k6 ++;
            } while (!(k6==k1));
          }
        }
        if (model.VariableSectionDatabase != null)
        {
          int k7;
          k7 = 0;k1 = System.Convert.ToInt32(model.VariableSectionDatabase.Items.Count - 1);
          if (k1 >= k7) {
            k1++;
            do {
              model.VariableSectionDatabase.Items[k7].Overview.PropertyChanged -= this.ContainerItemPropertyChanged;
              k7 ++;
            } while (!(k7==k1));
          }
        }
      }

      /// <summary>
      /// Returns the section-type filter first and the group filter second. Both are registered in
      /// translationitems for name translation.
      /// </summary>
      protected internal override System.Collections.ArrayList GetSelectionFilters() {
        System.Collections.ArrayList Result = default(System.Collections.ArrayList);
        // Covers objects built by the second constructor, which does not create the helper.
        if (common == null) common = new ViewModelCommon.TViewModelCommon(this.GetOverviewItemBase, settings);
        TFilterNode FilterSectionType = default(TFilterNode);
        Result = new System.Collections.ArrayList();
        FilterSectionType = new TSectionTypeGroupFilter(Galretia.TBDTaalBox.SectionType);
        ((TPropertyFilterGroup)((TFilterNode)FilterSectionType)).SetAllActivated(false);
        Result.Add(FilterSectionType);
        translationitems.Add(TFilterNameTranslationSetter.GetTranslator(TFilterNameTranslationSetter.av.Selection, FilterSectionType, "SectionType"));
        // Makes sure FGroupFilter exists and has children before it is added to the result.
        LoadGroupFilter(sets);
        Result.Add(FGroupFilter);
        return Result;
      }

      /// <summary>
      /// This view offers no library filters; an empty list is returned.
      /// </summary>
      protected internal override System.Collections.ArrayList GetLibraryFilters() {
        System.Collections.ArrayList Result = default(System.Collections.ArrayList);
        Result = new System.Collections.ArrayList();
        return Result;
      }

      /// <summary>
      /// Runs at most once with effect. After sets is assigned, later calls do nothing, and if the
      /// model returns null, sets stays null so a later call can retry.
      /// </summary>
      protected internal virtual void LoadSectionSets() {
        List<ItemSet> NewSets = default(List<ItemSet>);
        TItemSetNotifier NewItem = default(TItemSetNotifier);
        NewSets = model.GetSectionSets();
        if ((sets == null) && (NewSets != null)) {
          sets = new BindingList<TItemSetNotifier>();
          {
            int k1;
            k1 = 0;int k2;
            k2 = System.Convert.ToInt32(NewSets.Count - 1);
            if (k2 >= k1) {
              k2++;
              do {
                NewItem = new TItemSetNotifier(NewSets[k1]);
                // Each set's own property changes go to SetsItemChanged.
                NewItem.PropertyChanged += SetsItemChanged;
                sets.Add(NewItem);
                k1 ++;
              } while (!(k1==k2));
            }
          }
          // Attached after filling, so the adds above do not raise SetsListChanged.
          sets.ListChanged += SetsListChanged;
          LoadGroupFilter(sets);
          // Tells listeners the sets are ready once the group filter has been built from them.
          PropertyChanged(this, new PropertyChangedEventArgs("SetsLoaded"));
        }
      }

      /// <summary>
      /// Creates the group filter node on first use at level 4 with the faFilter action, then fills
      /// it from the sets.
      /// </summary>
      protected internal virtual void LoadGroupFilter(BindingList<TItemSetNotifier> sets) {
        if (FGroupFilter == null) {
          FGroupFilter = new TFilterNode(Galretia.TBDTaalBox.Group);
          FGroupFilter.Action = EFilterAction.faFilter;
          FGroupFilter.Level = 4;
          translationitems.Add(TFilterNameTranslationSetter.GetTranslator(TFilterNameTranslationSetter.av.Selection, FGroupFilter, "Group"));
        }
        LoadGroupFilter(sets, FGroupFilter);
      }

      /// <summary>
      /// Fills the filter only when sets exist and the filter has no children yet, so it is built
      /// once and later changes to the sets are not reflected. Each set becomes a TGroupFilter that
      /// carries the set's ID. Each child then copies the parent's Level, Action and AutoDisable.
      /// </summary>
      protected internal static void LoadGroupFilter(BindingList<TItemSetNotifier> sets, TFilterNode filter) {
        if ((sets != null) && (filter.Children.Count == 0)) {
          {
            int k2;
            k2 = 0;int k1;
            k1 = System.Convert.ToInt32(filter.Children.Count - 1);
            if (k1 >= k2) {
              k1++;
              do {
                (filter.Children[k2] as TFilterNode).Free();
                k2 ++;
              } while (!(k2==k1));
            }
          }
          filter.Children.Clear();
          {
            int k3;
            k3 = 0;int k1;
            k1 = System.Convert.ToInt32(sets.Count - 1);
            if (k1 >= k3) {
              k1++;
              do {
                TGroupFilter NewFilter = new TGroupFilter(sets[k3].GetData());
                NewFilter.ID = sets[k3].ID;
                filter.AddChild(NewFilter);
                k3 ++;
              } while (!(k3==k1));
            }
          }
          {
            int k4;
            k4 = 0;int k1;
            k1 = System.Convert.ToInt32(filter.Children.Count - 1);
            if (k1 >= k4) {
              k1++;
              do {
                TFilterNode child = filter.Children[k4] as TFilterNode;
                // Copying these values makes the children behave like their parent node; for the
                // instance filter that means level 4 and faFilter.
                child.Level = filter.Level;
                child.Action = filter.Action;
                child.AutoDisable = filter.AutoDisable;
                k4 ++;
              } while (!(k4==k1));
            }
          }
        }
      }

      public override string GetViewName() {
        string Result = default(string);
        Result = Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox._SECTIONSELECTION);
        return Result;
      }

      /// <summary>
      /// True only when the base check passes, both the parametric and custom flags are set, and
      /// the sets could be loaded. The sets are loaded here on demand if the constructor skipped
      /// them.
      /// </summary>
      public override bool ItemsLoaded() {
        bool Result = default(bool);
        Result = base.ItemsLoaded();
        if (Result) {
          Result = model.ParametricSectionsLoaded && model.CustomSectionsLoaded;
          if (Result) {
            if (sets == null) LoadSectionSets();
            Result = sets != null;
          }
        }
        return Result;
      }

      /// <summary>
      /// Checks only the parametric and custom update flags on top of the base check.
      /// </summary>
      public override bool ItemsUpdated() {
        bool Result = default(bool);
        Result = base.ItemsUpdated();
        if (Result) {
          Result = model.ParametricSectionsUpdated && model.CustomSectionsUpdated;
        }
        return Result;
      }

      /// <summary>
      /// Gathers parametric overviews first and custom overviews second, skipping any whose status
      /// is Removed. Variable sections are not included.
      /// </summary>
      public override System.Collections.ArrayList GetUnfilteredItems() {
        System.Collections.ArrayList Result = default(System.Collections.ArrayList);
        ParametricSectionOverviewItem ParametricSectionItem = default(ParametricSectionOverviewItem);
        CustomSectionOverviewItem CustomSectionItem = default(CustomSectionOverviewItem);
        Result = new System.Collections.ArrayList();
        if (model.ParametricSectionDatabase != null) {
          {
            int k8;
            k8 = 0;int k1;
            k1 = System.Convert.ToInt32(model.ParametricSectionDatabase.Items.Count - 1);
            if (k1 >= k8) {
              k1++;
              do {
                ParametricSectionItem = model.ParametricSectionDatabase.Items[k8].Overview;
                if (ParametricSectionItem.DatabaseStatus != DatabaseStatus.Removed) Result.Add(ParametricSectionItem);
                k8 ++;
              } while (!(k8==k1));
            }
          }
        }
        if (model.CustomSectionDatabase != null) {
          {
            int k9;
            k9 = 0;int k1;
            k1 = System.Convert.ToInt32(model.CustomSectionDatabase.Items.Count - 1);
            if (k1 >= k9) {
              k1++;
              do {
                CustomSectionItem = model.CustomSectionDatabase.Items[k9].Overview;
                if (CustomSectionItem.DatabaseStatus != DatabaseStatus.Removed) Result.Add(CustomSectionItem);
                k9 ++;
              } while (!(k9==k1));
            }
          }
        }
        return Result;
      }

      /// <summary>
      /// An empty Guid returns null without a lookup. Otherwise the lookup tries parametric, then
      /// custom, then material overviews, and the first non-null result wins.
      /// </summary>
      public override object GetItem(System.Guid ID) {
        object Result =null;
        if (ID != System.Guid.Empty) {
          Result = model.GetParametricSectionOverview(ID);
          if (Result == null) {
            Result = model.GetCustomSectionOverview(ID);
            if (Result == null) Result = model.GetMaterialOverview(ID);
          }
        }
        return Result;
      }

      /// <summary>
      /// Any value that is not a section overview or a Guid maps to Guid.Empty.
      /// </summary>
      public override System.Guid GetID(object value) {
        System.Guid Result = default(System.Guid);
        if (value is ParametricSectionOverviewItem) Result = ((ParametricSectionOverviewItem)value as ParametricSectionOverviewItem).ID;
        else if (value is CustomSectionOverviewItem) Result = ((CustomSectionOverviewItem)value as CustomSectionOverviewItem).ID;
        else if (value is System.Guid) Result = (System.Guid)value;
        else Result = System.Guid.Empty;
        return Result;
      }

      /// <summary>
      /// Resolves the value to an overview and fetches the full item for it. A material overview,
      /// like an unresolved value, yields null.
      /// </summary>
      public object GetSectionItem(object value) {
        object Result = default(object);
        object item;
        item = GetOverviewItem(value);
        if (item == null) Result = null;
        else if (item is ParametricSectionOverviewItem) Result = model.GetParametricSectionItem(((ParametricSectionOverviewItem)item as ParametricSectionOverviewItem).ID, -1);
        else if (item is CustomSectionOverviewItem) Result = model.GetCustomSectionItem(((CustomSectionOverviewItem)item as CustomSectionOverviewItem).ID, -1);
        return Result;
      }

      /// <summary>
      /// Overview objects are returned as they are, and a Guid goes through GetItem. Anything else
      /// gives null.
      /// </summary>
      public object GetOverviewItem(object value) {
        object Result = default(object);
        if (value is ParametricSectionOverviewItem) Result = (ParametricSectionOverviewItem)value;
        else if (value is CustomSectionOverviewItem) Result = (CustomSectionOverviewItem)value;
        else if (value is MaterialOverviewItem) Result = (MaterialOverviewItem)value;
        else if (value is System.Guid) Result = GetItem((System.Guid)value);
        else Result = null;
        return Result;
      }

      /// <summary>
      /// The resolver handed to the shared helper. It returns only values that implement IItem.
      /// </summary>
      public GalreTia.Gateway.Client.IItem GetOverviewItemBase(object value) {
        GalreTia.Gateway.Client.IItem Result = default(GalreTia.Gateway.Client.IItem);
        object item;
        item = GetOverviewItem(value);
        if (item is GalreTia.Gateway.Client.IItem) Result = (GalreTia.Gateway.Client.IItem)item;
        else Result = null;
        return Result;
      }

      public override object GetCompleteItem(object value) {
        object Result =null;
        Result = GetSectionItem(value);
        return Result;
      }

      /// <summary>
      /// Returns an empty string when the ID resolves to nothing. An item that is not read-only
      /// gets " [MODIFIED]" appended when the model finds its default name in its sections.
      /// </summary>
      public override string GetName(System.Guid ID) {
        string Result = default(string);
        GalreTia.Gateway.Client.IItem overview;
        overview = GetOverviewItemBase(ID);
        if (overview == null) Result = "";
        else {
          Result = GetSearchName(overview);
          if (!(overview.ReadOnly) && model.FindNameInSections(overview.Name.Default)) Result += " [MODIFIED]";
        }
        return Result;
      }

      /// <summary>
      /// Same as the Guid overload, but it accepts any value GetOverviewItem understands.
      /// </summary>
      public override string GetName(object value) {
        string Result = default(string);
        GalreTia.Gateway.Client.IItem overview;
        overview = GetOverviewItemBase(value);
        if (overview == null) Result = "";
        else {
          Result = GetSearchName(overview);
          if (!(overview.ReadOnly) && model.FindNameInSections(overview.Name.Default)) Result += " [MODIFIED]";
        }
        return Result;
      }

      public override string GetSearchName(System.Guid ID) {
        string Result = default(string);
        // IfThen is an ordinary call, so the alias and the default name are both computed before
        // the choice is made. The alias is used only when aliases are enabled and one exists for
        // the current culture. This needs common to be non-null.
        Result = Borland.Vcl.Units.StrUtils.IfThen(useAliases && common.HasAlias(ID, GalreTia.TGlobalVariables.Culture), common.GetAlias(ID, GalreTia.TGlobalVariables.Culture), common.GetDefaultName(ID));
        return Result;
      }

      public override string GetSearchName(object value) {
        string Result = default(string);
        Result = Borland.Vcl.Units.StrUtils.IfThen(useAliases && common.HasAlias(value, GalreTia.TGlobalVariables.Culture), common.GetAlias(value, GalreTia.TGlobalVariables.Culture), common.GetDefaultName(value));
        return Result;
      }

      /// <summary>
      /// Delegates to the helper, so common must already exist.
      /// </summary>
      public override string GetHint(object value) {
        string Result = default(string);
        Result = common.GetHint(value);
        return Result;
      }

      /// <summary>
      /// Adds nothing to the base selection.
      /// </summary>
      public override void Select(object value) {
        base.Select(value);
      }

      public override bool GetReadOnly(object value) {
        bool Result = default(bool);
        Result = common.GetReadOnly(value);
        return Result;
      }

      public override int GetHelpContext() {
        int Result = default(int);
        Result = 550;
        return Result;
      }

      /// <summary>
      /// Forces the class constructor of the unit type to run before this class is used.
      /// </summary>
      static TSectionSelectionViewModel() {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.ViewModel.Units.SectionSelection).TypeHandle);
      }

      /// <summary>
      /// Uses the fixed settings library key "SECTION_LIBRARY". It creates the helper right away,
      /// but loads the section sets only when a model is given and running; otherwise ItemsLoaded
      /// loads them later.
      /// </summary>
      public TSectionSelectionViewModel(GalreTia.Gateway.Client.Delphi.Model model, string settingsPath, System.Collections.ArrayList programFilters, System.Collections.ArrayList userFilters, System.Guid selected, [Optional] [DefaultParameterValue(true)]bool useAliases):
        base(model, "SECTION_LIBRARY", settingsPath, programFilters, userFilters, selected, useAliases) {
        if (common == null) common = new ViewModelCommon.TViewModelCommon(this.GetOverviewItemBase, settings);
        if (model != null && model.IsRunning) LoadSectionSets();
      }

      /// <summary>
      /// Lets the caller choose the settings library. Neither the helper nor the sets are created
      /// here; GetSelectionFilters and ItemsLoaded create them on demand.
      /// </summary>
      public TSectionSelectionViewModel(GalreTia.Gateway.Client.Delphi.Model model, string settingsLibrary, string settingsPath, System.Collections.ArrayList programFilters, System.Collections.ArrayList userFilters, System.Guid selected, [Optional] [DefaultParameterValue(true)]bool useAliases) : base(model, settingsLibrary, settingsPath, programFilters, userFilters, selected, useAliases) {
      }
    }
  }
}
