/*
 * Answers view questions about library items identified by a Guid or an item object. A delegate
 * resolves the value to an IItem, and each query reads the name, alias, version, location,
 * read-only, edit or default state from it. When nothing is found, the queries fall back to an
 * empty string, false or 0. The static ExportLibrary gathers definitions, properties and section
 * sets from the model's four databases, keeps only the selected IDs when a selection is given, and
 * writes everything in one TSUBSMIO.Write call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

using SysUtils = Borland.Vcl.Units.SysUtils;
using TypInfo = Borland.Vcl.Units.TypInfo;

using ItemState = GalreTia.Gateway.Client.Delphi.ItemState;
using ItemLocation = GalreTia.Gateway.Client.ItemLocation;

using TSUBSMIO = GalreTia.UBSM.TUBSMIO;

using IItem = GalreTia.Gateway.Client.IItem;
using ItemSet = GalreTia.Gateway.Contracts.Remoting.ItemSet;

namespace ViewModelCommon
{
    public class TViewModelCommon
	{
		#region Public

        public TViewModelCommon(TDelegateGetOverviewItem GetOverviewItem, GalreTia.Gateway.Client.Delphi.LibrarySettings settings)
		{
            this.GetOverviewItem = GetOverviewItem;
            this.settings = settings;
		}

		public string GetDefaultName(object value)
		{
			IItem item = GetOverviewItem(value);
			if (item != null)
				return item.Name.Default;
			return "";
		}

		/// <summary>
		/// Returns the alias stored for culture, or an empty string when the item or a matching
		/// alias key is missing.
		/// </summary>
		public string GetAlias(object value, object culture)
		{
			IItem item = GetOverviewItem(value);
			if (item == null)
				return "";
			else
			{
                int index = IndexOf(item.Name.Data, culture);
				if (index != -1)
					return item.Name.Aliases[index].Value;
				else
					return "";
			}
		}

        public bool HasAlias(object value, object culture)
        {
            IItem item = GetOverviewItem(value);
            if (item != null)
            {
                int index = IndexOf(item.Name.Data, culture);
                return index != -1;
            }
            else
                return false;
        }
        
        /// <summary>
        /// The hint shows the default name with the ID in brackets, then the version, the long date
        /// of the last save and the state's enum name, separated by "\n\r"; an unknown item gives
        /// an empty string.
        /// </summary>
        public string GetHint(object value)
		{
			IItem item = GetOverviewItem(value);
			if (item == null)
				return "";
			else
			{
				return SysUtils.Format
					(
						"%s (%s)\n\rVersion %d\n\rLast changed %s\n\rState %s",
						new object[] { item.Name.Default, item.ID.ToString(), item.Version,	item.LastSaved.ToLongDateString(), TypInfo.GetEnumName(typeof(ItemState), (int)item.State) }
					);
			}
		}

        /// <summary>
        /// culture may be a culture name string or a CultureInfo, whose Name is used; any other
        /// value becomes an empty key. The loop does not stop at a match, so the last matching
        /// alias wins: keys de, en, de searched with "de" give 2. A result of -1 means no match.
        /// </summary>
        public int IndexOf(GalreTia.UBSM.General.AliasedString name, object culture)
		{
			int result = -1;
			string cultureName;
			if (culture is string)
				cultureName = (string)culture;
			else 
			if (culture is CultureInfo)
				cultureName = (culture as CultureInfo).Name;
			else cultureName = "";
			for (int i = 0; i < name.Aliases.Count; i++)
				if (cultureName == name.Aliases[i].Key)
					result = i;
			return result;
		}


		/// <summary>
		/// value is treated as flags, and all of its bits must be set in the item's location. With
		/// Location Database|File, asking for Database gives true and asking for Database|Memory
		/// gives false.
		/// </summary>
		public bool GetInLocation(ItemLocation value, object obj)
		{
			IItem item = GetOverviewItem(obj);
			if (item == null)
				return false;
			else
				return (item.Location & value) == value;
		}

		public bool GetInDatabase(object value) { return GetInLocation(ItemLocation.Database, value); }

		public bool GetInProgram(object value) { return GetInLocation(ItemLocation.Memory, value); }

		public bool GetInFile(object value) { return GetInLocation(ItemLocation.File, value); }

		public int GetItemVersion(object value)
		{
			IItem item = GetOverviewItem(value);
			if (item == null)
				return 0;
			else
				return item.Version;
		}

		public bool GetReadOnly(object value)
		{
			IItem item = GetOverviewItem(value);
			if (item == null)
				return false;
			else
				return item.ReadOnly;
		}

		/// <summary>
		/// Only a Guid or an IItem yields an ID, and no lookup through GetOverviewItem is made. Any
		/// other value, or Guid.Empty, gives false without consulting settings.
		/// </summary>
		public bool GetIsDefault(object value)
		{
			Guid guid = new Guid();
			if (value is Guid)
				guid = (Guid)value;
			else
			if (value is IItem)
				guid = (value as IItem).ID;
			if (guid == Guid.Empty)
				return false;
			else
                return settings.IsDefault(guid);
		}

		/// <summary>
		/// This is the negation of GetReadOnly, so an unknown value counts as user defined.
		/// </summary>
		public bool GetUserDefined(object value)
		{
			return !GetReadOnly(value);
		}

		public bool GetSaved(object value)
		{
			IItem item = GetOverviewItem(value);
            if (item != null)
                return !item.Edited;
            else
			    return false;
		}

		/// <summary>
		/// An unknown value counts as unsaved, because GetSaved returns false for it.
		/// </summary>
		public bool GetUnsaved(object value)
		{
			return !GetSaved(value);
		}

        /// <summary>
        /// A null or empty items list exports everything; otherwise an entry is kept only when its
        /// overview ID is in items. Material properties are always added with their definitions.
        /// Parametric and custom section properties are added only when non-null and share one
        /// list, and variable sections contribute definitions only.
        /// </summary>
        public static void ExportLibrary(TViewModelCommon Self, string path, GalreTia.Gateway.Client.Delphi.Model model, SUBSMElements elements, List<Guid> items)
        {
			ArrayList materialDefinitions = new ArrayList(),
                parametricSectionDefinitions = new ArrayList(),
                customSectionDefinitions = new ArrayList(),
				variableSectionDefinitions = new ArrayList(),
                sectionsMaterialProperties = new ArrayList(),
                sectionsSectionProperties = new ArrayList(),
                sectionsSaveData = new ArrayList();
            bool add;
            ItemSet newItemSet;
            List<ItemSet> itemSets;
            ItemSet itemSet;
            List<Guid> tmpGuids;
            for (int i = 0; i < model.MaterialDatabase.Items.Count; i++)
			{
                add = true;
                if (items != null && items.Count > 0)
                    add = items.Contains(model.MaterialDatabase.Items[i].Overview.ID);
				if (add)
				{
					materialDefinitions.Add(model.MaterialDatabase.Items[i].Model.CurrentState.Item.Data.Definition);
					sectionsMaterialProperties.Add(model.MaterialDatabase.Items[i].Model.CurrentState.Item.Data.Properties);
				}
			}
			for (int i = 0; i < model.ParametricSectionDatabase.Items.Count; i++)
			{
                add = true;
                if (items != null && items.Count > 0)
                    add = items.Contains(model.ParametricSectionDatabase.Items[i].Overview.ID);
				if (add)
				{
					parametricSectionDefinitions.Add(model.ParametricSectionDatabase.Items[i].Model.CurrentState.Item.Data.Definition);
					if (model.ParametricSectionDatabase.Items[i].Model.CurrentState.Item.Data.Properties != null)
						sectionsSectionProperties.Add(model.ParametricSectionDatabase.Items[i].Model.CurrentState.Item.Data.Properties);
				}
			}
            for (int i = 0; i < model.CustomSectionDatabase.Items.Count; i++)
			{
                add = true;
                if (items != null && items.Count > 0)
                    add = items.Contains(model.CustomSectionDatabase.Items[i].Overview.ID);
                if (add)
				{
					customSectionDefinitions.Add(model.CustomSectionDatabase.Items[i].Model.CurrentState.Item.Data.Definition);
					if (model.CustomSectionDatabase.Items[i].Model.CurrentState.Item.Data.Properties != null)
						sectionsSectionProperties.Add(model.CustomSectionDatabase.Items[i].Model.CurrentState.Item.Data.Properties);
				}
			}
            for (int i = 0; i < model.VariableSectionDatabase.Items.Count; i++)
			{
                add = true;
                if (items != null && items.Count > 0)
                    add = items.Contains(model.VariableSectionDatabase.Items[i].Overview.ID);
                if (add)
					variableSectionDefinitions.Add(model.VariableSectionDatabase.Items[i].Model.CurrentState.Item.Data.Definition);
			}
            
            // Each selected set is copied into a new ItemSet, so item IDs outside the selection
            // can be dropped without altering the sets returned by GetSectionSets; user IDs are
            // copied whole. A set is kept only when its own ID is selected.
            itemSets = model.GetSectionSets();
            for (int i = 0; i < itemSets.Count; i++)
			{
                add = true;
                itemSet = itemSets[i];
                if (items != null && items.Count > 0)
                    add = items.Contains(itemSet.ID);
                if (add)
                {
                    newItemSet = new ItemSet();
                    newItemSet.ID = itemSet.ID;
                    newItemSet.Name = itemSet.Name;
                    newItemSet.IsPrivate = itemSet.IsPrivate;
                    newItemSet.IsReadOnly = itemSet.IsReadOnly;

                    newItemSet.UserIDs = new List<Guid>();
                    tmpGuids = itemSet.UserIDs;
                    for (int j = 0; j < tmpGuids.Count; j++)
                        newItemSet.UserIDs.Add(tmpGuids[j]);
                    
                    newItemSet.ItemIDs = new List<Guid>();
                    tmpGuids = itemSet.ItemIDs;
                    for (int j = 0; j < tmpGuids.Count; j++)
                    {
                        if (items == null || items.Count == 0 || items.Contains(tmpGuids[j]))
                            newItemSet.ItemIDs.Add(tmpGuids[j]);
                    }
                
                    sectionsSaveData.Add(newItemSet);
                }
            }
            // The lists are passed in a fixed order, with an empty ArrayList in the seventh data
            // position.
            TSUBSMIO.Write(TSUBSMIO.__n1b9852a4d963353912d221e3.__nb235c1e93c71e7796b98d39c, path, materialDefinitions, parametricSectionDefinitions, customSectionDefinitions, variableSectionDefinitions, 
                sectionsMaterialProperties, sectionsSectionProperties, new ArrayList(), sectionsSaveData);
        }

		#endregion

		#region Private

        /// <summary>
        /// Resolves a Guid or an item to its overview IItem; the queries treat a null result as an
        /// unknown item.
        /// </summary>
        TDelegateGetOverviewItem GetOverviewItem;

        /// <summary>
        /// Used only by GetIsDefault.
        /// </summary>
        GalreTia.Gateway.Client.Delphi.LibrarySettings settings;

		#endregion
	}
}
