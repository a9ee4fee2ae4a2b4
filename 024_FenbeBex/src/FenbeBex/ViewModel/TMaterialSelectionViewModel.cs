/*
 * Adapts the generic library selection view model to the material database held by the model. The
 * load handlers attach and detach collection, error and per-item change handlers on
 * model.MaterialDatabase and settle leftover load conflicts. The item methods turn an overview
 * item or a Guid into overviews, IDs, full material items and display names. Display names come
 * from the shared common helper, which is created on first need and gives an alias or default
 * name, prefixed with a translated label for the material type. Selecting an item stores its
 * overview on the model before the value is passed on to the base class.
 */
using System;
using System.Collections;
using System.ComponentModel;

using Borland.Vcl;
using Borland.Vcl.Units;

using GalreTia;
using GalreTia.Gateway.Client;
using GalreTia.Gateway.Client.Delphi;

using GalreTia.UBSM.General;
using GalreTia.UBSM.Physical;
using Galretia;
using Galretia.Units;
using Model = GalreTia.Gateway.Client.Delphi.Model;


namespace FenbeBex.ViewModel
{
    public partial class TMaterialSelectionViewModel : TBasicLibrarySelectionViewModel 
    {
        #region Declarations
		
        /// <summary>
        /// Helper that resolves names, aliases, hints and read-only state through
        /// GetOverviewItemBase. Both the constructor and GetSelectionFilters create it when it is
        /// null, so whichever runs first sets it up; GetSearchName, GetHint and GetReadOnly call it
        /// without a null check.
        /// </summary>
        protected internal ViewModelCommon.TViewModelCommon common;
        protected internal ArrayList translationupdates;
		#endregion 

        /// <summary>
        /// Return the material types from filters
        /// </summary>
        internal ArrayList UserFilterMaterialTypes ()
        {
            // Scans the user filters in order and stops at the first TMaterialTypeGroupFilter, so
            // a later filter of that type is never read. If none is found, the result is replaced
            // by TMaterialTypeGroupFilter.Default, so callers get that list rather than an empty
            // one.
            var Result = new ArrayList();

            int i = 0;
            bool found = false;
            while ((i < FUserFilters.Count) && (!found))
            {

                // The test and the cast both use TMaterialTypeGroupFilter, so GetList is only
                // called on a filter of that type.
                if ((FUserFilters[i] is TMaterialTypeGroupFilter))
                {
                    found = true;
                    Result = (FUserFilters[i] as TMaterialTypeGroupFilter).GetList();
                }
                i++;
            }

            if (!found)
                Result = TMaterialTypeGroupFilter.Default(TMaterialTypeGroupFilter.bi.jo);
            return Result;

        }

        #region Notification handlers
		
        protected internal override void PropertyChanged (object Sender, PropertyChangedEventArgs e)
        {
            // The base handler runs first, then the event is raised again to this view model's own
            // listeners with the original sender.
            base.PropertyChanged( Sender, e );
            OnPropertyChanged( Sender, e );
        }
		#endregion 

        #region Load / Unload handlers
		
        protected internal override void LoadDatabaseItems ()
        {
            model.LoadMaterialDatabase();
        }
		

        protected internal override void AddCollectionChangedHandler ()
        {
            // Removing before adding keeps exactly one subscription even when this runs twice,
            // because removing a handler that is not attached does nothing on a .NET event.
            model.MaterialDatabase.Items.CollectionChanged -= messageCapture.CollectionChangedHandler;
            model.MaterialDatabase.Items.CollectionChanged += messageCapture.CollectionChangedHandler;
        }
		

        protected internal override void RemoveCollectionChangedHandler ()
        {
            model.MaterialDatabase.Items.CollectionChanged -= messageCapture.CollectionChangedHandler;
        }
		

        protected internal override void ResolveLoadingConflicts ()
        {
            // Each pass resolves the last conflict in the list with ConflictSolution.SetUpdate.
            // The loop ends only once UnresolvedConflicts is empty, so it relies on each
            // ResolveConflict call shrinking the list; with three conflicts, index 2, then 1, then
            // 0 would be resolved.
            if ((model.MaterialDatabase.UnresolvedConflicts.Count > 0))
            {
                do
                {
                    model.MaterialDatabase.ResolveConflict( model.MaterialDatabase.UnresolvedConflicts[( model.MaterialDatabase.UnresolvedConflicts.Count - 1 )], ConflictSolution.SetUpdate );
                }
                while( !( model.MaterialDatabase.UnresolvedConflicts.Count == 0 ) );
            }
        }
		

        protected internal override void AddErrorHandler ()
        {
            // The database may not exist yet, so error subscription is skipped rather than failing
            // on a null reference.
            if (( model.MaterialDatabase != null ))
            {
                model.MaterialDatabase.ErrorReceived += OnDataContainerError;
            }
        }
		

        protected internal override void RemoveErrorHandler ()
        {
            if (( model.MaterialDatabase != null ))
            {
                model.MaterialDatabase.ErrorReceived -= OnDataContainerError;
            }
        }
		

        protected internal override void AddContainerItemChangedHandlers ()
        {
            // Subscribes to the Overview of every item present at this moment; items added later
            // are not covered by this loop.
            for( int Index = 0, LastIndex = ( model.MaterialDatabase.Items.Count - 1 ); Index <= LastIndex; ++Index )
            {
                model.MaterialDatabase.Items[Index].Overview.PropertyChanged += ContainerItemPropertyChanged;
            }
        }
		

        protected internal override void RemoveContainerItemChangedHandlers ()
        {
            // Walks the current items, so it only detaches from overviews that are still in the
            // collection when it runs.
            for( int Index = 0, LastIndex = ( model.MaterialDatabase.Items.Count - 1 ); Index <= LastIndex; ++Index )
            {
                model.MaterialDatabase.Items[Index].Overview.PropertyChanged -= ContainerItemPropertyChanged;
            }
        }
		#endregion 

        #region Filter handling
		
        protected internal override ArrayList GetSelectionFilters ()
        {
            // May run before the constructor body, so common is created here too if it is still
            // null.
            if (common == null) common = new ViewModelCommon.TViewModelCommon(new ViewModelCommon.TDelegateGetOverviewItem(GetOverviewItemBase), settings);
            TFilterNode materialtypefilter;
            var Result = new ArrayList();
            string typetext = Galretia.TBDTaalBox.MaterialType;
            // Builds a single material type group filter with an empty list and every entry
            // deactivated, and registers a translator for it in translationitems under the key
            // "MaterialType". The returned list holds just this one filter.
            materialtypefilter = new TMaterialTypeGroupFilter( typetext, new ArrayList(), false );
            (materialtypefilter as TPropertyFilterGroup).SetAllActivated( false );
            Result.Add( materialtypefilter );
            translationitems.Add(TFilterNameTranslationSetter.GetTranslator(TFilterNameTranslationSetter.av.jb, materialtypefilter, "MaterialType"));
            return Result;
        }
		

        protected internal override ArrayList GetLibraryFilters ()
        {
            // The material view offers no library filters; an empty list is returned.
            return new ArrayList();
        }
		#endregion 

        #region Constructor
        /// <summary>
        /// Uses the fixed settings library key "MATERIAL_LIBRARY"; the other constructor takes the
        /// key from the caller.
        /// </summary>
        public TMaterialSelectionViewModel (Model model, string settingsPath, ArrayList programFilters, ArrayList userFilters, Guid selected, bool useAliases = true) : base(model, "MATERIAL_LIBRARY", settingsPath, programFilters, userFilters, selected, useAliases)
        {

            if (common == null) common = new ViewModelCommon.TViewModelCommon(new ViewModelCommon.TDelegateGetOverviewItem(GetOverviewItemBase), settings);
        }
		#endregion 

        #region GetMaterialItem
		

        public MaterialItem GetMaterialItem (object value)
        {
            // Resolves the value to an overview first and then fetches the full item by its ID, so
            // an unknown value type gives null without consulting the model.
            var overview = GetOverviewItem( value );
            if (( overview == null ))
            {
                return null;
            }            else
            {
                return model.GetMaterialItem( overview.ID );
            }
        }
		#endregion 

        #region GetOverviewItem
		

        public MaterialOverviewItem GetOverviewItem (object value)
        {
            // Accepts an overview item as is or looks a Guid up in the model; any other type
            // yields null.
            if (( value is MaterialOverviewItem ))
            {
                return ( value as MaterialOverviewItem );
            }
            else if (( value is Guid ))
            {
                return model.GetMaterialOverview( ( (Guid)( value ) ) );
            }
            else
            {
                return null;
            }
        }
		

        /// <summary>
        /// Delegate function for the common class
        /// </summary>
        public IItem GetOverviewItemBase (object value)
        {
            // Wraps GetOverviewItem as an IItem so the common helper can resolve values without
            // knowing the material types.
            return GetOverviewItem( value );
        }
		#endregion 

        #region UsedMaterialTypes
		

        public TStrings UsedMaterialTypes ()
        {
            ArrayList matTypes;

            int Index, LastIndex;

            // Each material type from the filters becomes one entry: its lowercased display name,
            // with the MaterialType value stored as the entry's object. With two types in the
            // filter list the result holds two entries; an empty list gives an empty TStringList.
            var Result = new TStringList();
            matTypes = UserFilterMaterialTypes();
            if (( matTypes.Count > 0 ))
            {

                for( Index = 0, LastIndex = ( matTypes.Count - 1 ); Index <= LastIndex; ++Index )
                {
                    Result.AddObject( Galretia.Units.Material.GetMaterialTypeName( ( (MaterialType)( matTypes[Index] ) ), TGlobalVariables.Language(TGlobalVariables.cultures.en), TBDTaalBox.GetString(TBDTaalBox.snl.Settings, 9) ).ToLower(), ( (MaterialType)( matTypes[Index] ) ) );
                }
            }

            return Result;
        }
        #endregion 

        #region GetViewName
        public override string GetViewName()
        {
            return TBDTaalBox.GetString(TBDTaalBox.snl.Settings, 143);
        }
		#endregion 

        #region GetItem data handling methods
		

        /// <summary>
        /// Returns true if the items are successfully loaded. Use instead of model.MaterialsLoaded
        /// </summary>
        public override bool ItemsLoaded ()
        {
            bool Result;

            // The model flag is read only when the base check succeeds, so both must be true.
            Result = base.ItemsLoaded();
            if (Result)
                Result = model.MaterialsLoaded;

            return Result;
        }
		

        /// <summary>
        /// Returns true if all items have been updated. Use instead of model.MaterialsUpdated
        /// </summary>
        public override bool ItemsUpdated ()
        {
            // Same pattern as ItemsLoaded: base result first, then the model's update flag.
            bool Result = base.ItemsUpdated();

            if (Result)
                Result = model.MaterialsUpdated;

            return Result;
        }
		

        public override ArrayList GetUnfilteredItems ()
        {
            int Index, LastIndex;
            MaterialOverviewItem item;
            var Result = new ArrayList();
            // With no database loaded an empty list is returned instead of throwing.
            if (( model.MaterialDatabase != null ))
            {

                for( Index = 0, LastIndex = ( model.MaterialDatabase.Items.Count - 1 ); Index <= LastIndex; ++Index )
                {
                    item = model.MaterialDatabase.Items[Index].Overview;
                    // Items marked Removed stay in the database but are hidden from the list.
                    if (( item.DatabaseStatus != DatabaseStatus.Removed ))
                    {
                        Result.Add( model.MaterialDatabase.Items[Index].Overview );
                    }
                }
            }

            return Result;
        }
		

        public override object GetItem (Guid ID)
        {
            object Result = null;
            // Guid.Empty means no item, so it returns null without asking the model.
            if (!( ID == Guid.Empty ))
            {
                Result = model.GetMaterialOverview( ID );
            }

            return Result;
        }
		

        public override Guid GetID (object value)
        {
            // Mirrors GetOverviewItem: an overview gives its ID, a Guid is returned as is,
            // anything else gives Guid.Empty.
            if (( value is MaterialOverviewItem ))
            {
                return ( value as MaterialOverviewItem ).ID;
            }
            else if (( value is Guid ))
            {
                return ( (Guid)( value ) );
            }
            else
            {
                return Guid.Empty;
            }
        }
		

        public override object GetCompleteItem (object value)
        {
            return GetMaterialItem( value );
        }
		#endregion 

        #region Select
		

        public override void Select (object value)
        {
            // The model's selected overview is set to the resolved overview, or null when the
            // value cannot be resolved; the base class then receives the original value, not the
            // overview.
            var overview = GetOverviewItem( value );
            if (( overview == null ))
            {
                model.SelectedMaterialOverview = null;
            }
            else
            {
                model.SelectedMaterialOverview = overview;
            }

            base.Select( value );
        }
		#endregion 

        #region GetName
		/// <summary>
		/// Depending on read only status and the model contents, the name of the overview item is returned with suffix 
		/// [MODIFIED] or only the name
		/// </summary>
		/// <param name="ID">ID of the overview item</param>
		/// <returns>name of the overview item with suffix</returns>
        public override string GetName (Guid ID)
        {
            string Result;

            // The suffix is added only when the item is not read-only by the common helper's rule
            // and the model finds its default name among the materials. A missing item gives an
            // empty string.
            IItem overviewitem = GetOverviewItemBase( ID );

            if (( overviewitem == null ))
            {
                Result = "";
            }
            else
            {
                Result = GetSearchName(ID);
                if ((! GetReadOnly(ID)) && (model.FindNameInMaterials(overviewitem.Name.Default)))
                {
                    Result += " [MODIFIED]";
                }
            }
            return Result;

        }
		

        /// <summary>
		/// Depending on read only status and the model contents, the name of the overview item is returned with suffix 
		/// [MODIFIED] or only the name
		/// </summary>
		/// <param name="value">overview item or GUID</param>
		/// <returns>name of the overview item with suffix</returns>
        public override string GetName(object value)
        {
		    string Result;

		    // Unlike the Guid overload, read-only state is taken from the item's own ReadOnly
		    // property rather than through GetReadOnly.
		    var overviewitem = GetOverviewItemBase( value );

		    if (( overviewitem == null ))
		    {
		        Result = "";
		    }
		    else
		    {
		        Result = GetSearchName((object)overviewitem);
		        if ((! overviewitem.ReadOnly) && (model.FindNameInMaterials(overviewitem.Name.Default)))
		        {
		            Result += " [MODIFIED]";
		        }
		    }
		    return Result;
        }
		

        public override string GetSearchName (Guid ID)
        {
            string prefix = "";

            MaterialOverviewItem materialoverviewitem = GetOverviewItem( ID );
            string Result;
            if (( materialoverviewitem == null ))
            {
                Result = "";
            }
            else
            {
                // Picks a translated label by material type; types not listed get no prefix.
                switch (materialoverviewitem.MaterialType)
                {
                    case MaterialType.Concrete:
                        prefix = TBDTaalBox.GetString( TBDTaalBox.snl.Settings, 4 );
                        break;
                    case MaterialType.ReinforcingSteel:
                        prefix = TBDTaalBox.GetString( TBDTaalBox.snl.Settings, 5 );
                        break;
                    case MaterialType.Masonry:
                        prefix = TBDTaalBox.GetString( TBDTaalBox.snl.Settings, 6 );
                        break;
                    case MaterialType.Timber:
                        prefix = TBDTaalBox.GetString( TBDTaalBox.snl.Settings, 7 );
                        break;
                    case MaterialType.ConcreteMasonry:
                        prefix = TBDTaalBox.GetString( TBDTaalBox.snl.Settings, 221 );
                        break;
                    default:
                        prefix = "";
                        break;
                }
            }

            // The alias for the current culture is used only when aliases are enabled and one
            // exists; otherwise the default name is used. With a Concrete item the result is the
            // concrete label, a space and the name; with an unlisted type it is the name alone.
            var name = (useAliases && common.HasAlias(ID, TGlobalVariables.Culture) ? common.GetAlias(ID, TGlobalVariables.Culture) : common.GetDefaultName(ID));
            Result = StrUtils.IfThen(prefix == "", name, prefix + " " + name);

            return Result;

        }
		

        public override string GetSearchName(object value)
        {
		    string prefix = "";

		    var materialoverviewitem = GetOverviewItem( value );
		    string Result;
		    if (( materialoverviewitem == null ))
		    {
		        Result = "";
		    }
		    else
		    {
		        // Same type-to-label mapping as the Guid overload, but names are resolved from the
		        // overview item instead of its ID.
		        switch (materialoverviewitem.MaterialType)
		        {
		            case MaterialType.Concrete:
		                prefix = TBDTaalBox.GetString( TBDTaalBox.snl.Settings, 4 );
		                break;
		            case MaterialType.ReinforcingSteel:
		                prefix = TBDTaalBox.GetString( TBDTaalBox.snl.Settings, 5 );
		                break;
		            case MaterialType.Masonry:
		                prefix = TBDTaalBox.GetString( TBDTaalBox.snl.Settings, 6 );
		                break;
		            case MaterialType.Timber:
		                prefix = TBDTaalBox.GetString( TBDTaalBox.snl.Settings, 7 );
		                break;
		            case MaterialType.ConcreteMasonry:
		                prefix = TBDTaalBox.GetString( TBDTaalBox.snl.Settings, 221 );
		                break;
		            default:
		                prefix = "";
		                break;
		        }
		    }

		    var name = (useAliases && common.HasAlias(materialoverviewitem, TGlobalVariables.Culture) ? common.GetAlias(materialoverviewitem, TGlobalVariables.Culture) : common.GetDefaultName(materialoverviewitem));
		    Result = StrUtils.IfThen(prefix == "", name, prefix + " " + name);

		    return Result;
        }
		#endregion 

        #region GetHint
		

        public override string GetHint (object value)
        {
            // Hint text is delegated wholly to the common helper.
            return common.GetHint( value );
        }
        #endregion 

        #region GetReadOnly
        public override bool GetReadOnly(object value)
        {
            return common.GetReadOnly(value);
        }
		#endregion 

        #region GetHelpContext

        public override int GetHelpContext()
        {
            // Fixed help context number for this view.
            return 570;
        }
		#endregion
        /// <summary>
        /// Same as the other constructor but lets the caller choose the settings library key. The
        /// common helper is not created here, so it is first built when GetSelectionFilters runs.
        /// </summary>
        public TMaterialSelectionViewModel(Model model, string settingsLibrary, string settingsPath, ArrayList programFilters, ArrayList userFilters, Guid selected, bool useAliases = true) : base(model, settingsLibrary, settingsPath, programFilters, userFilters, selected, useAliases) {}
    }
}
