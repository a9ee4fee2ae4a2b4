/*
 * Keeps a private, cloned working set of section items and exposes them by ID to a filtered list
 * view model, which supplies the names and order the view shows. Selecting an ID clones that entry
 * into a separate current item, and the overview flags are recomputed from every other entry.
 * Edits to the current item reach the working set only through SaveCurrent, Replace or Copy. Save
 * then writes the items to a library, giving a fresh ID to any that differ from the library copy.
 * The type-conversion methods return new writable items and never touch the working set. Property
 * and collection notifications each go to at most one registered handler.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Text;
using GalreTia;
using Galretia;
using GalreTia.Gateway.Client;
using GalreTia.UBSM.Tools;
 using static GalreTia.UBSM.Tools.Sections;
using GalreTia.UBSM.Physical;
using Borland.Vcl;
using System.Runtime.InteropServices;
using GalreTia.MVVM.UBSM.Physical;
using GalreTia.Math.LinAlg;
using FenbeBex;
using System.Linq;
using GalreTia.Math.Geometry;

namespace FenbeBex.ViewModel
{
    public partial class TLocalSectionSelectionViewModel : ILibrarySelectionViewModel, ICloneable, IBasicItemList, IDisposable
    {
        /// <summary>
        /// Working copies of the sections. Every entry is cast to IDatabaseItem before GetID is
        /// called, so an entry of any other type makes the lookups throw a NullReferenceException.
        /// </summary>
        internal ArrayList sections;
        /// <summary>
        /// Item being edited. After Select it is a clone, so edits stay off the stored entry until
        /// something writes it back into sections.
        /// </summary>
        internal IDatabaseItem FCurrentItem;
        /// <summary>
        /// Built with this view model as its source. Its Items list carries a Guid in each Objects
        /// slot, and the view-list index methods read those Guids.
        /// </summary>
        internal TFilteredListViewModel filteredItemList;
        /// <summary>
        /// Each event has a single handler slot. Registering a handler replaces the previous one
        /// instead of combining with it.
        /// </summary>
        internal PropertyChangedEventHandler FOnPropertyChanged;
        internal NotifyCollectionChangedEventHandler FOnCollectionChanged;
        /// <summary>
        /// Bitwise OR of GetOverview over every section whose ID differs from the current item's
        /// ID.
        /// </summary>
        public SOverviewStatus flags;
        protected internal bool Disposed_;

        /// <summary>
        /// Requires a non-null FCurrentItem, because its ID is compared on every pass. Example: one
        /// other variable entry and one custom entry with a user-defined group give
        /// sVariable|sCalculated|sConstant|sUserDefined|sCustom.
        /// </summary>
        internal void SetFlags()
        {
            // Reset first so that flags left over from an earlier selection do not survive.
            flags = (SOverviewStatus)0;

            for (int i = 0; i <= sections.Count - 1; i++)
            {
                // The current item's own entry is skipped, so flags describe only the other
                // sections.
                if ((this.sections[i] as IDatabaseItem).GetID() != FCurrentItem.GetID())
                {
                    SOverviewStatus val1 = GetOverview(sections[i] as IDatabaseItem);
                    (this.flags) |= val1;
                }

            }

        }

        /// <summary>
        /// Passes the filtered list's original sender and arguments on to the registered handler,
        /// if there is one.
        /// </summary>
        internal void FilteredItemListCollectionChanged(Object Sender, NotifyCollectionChangedEventArgs e)
        {

            if (FOnCollectionChanged != null)
                FOnCollectionChanged(Sender, e);

        }

        /// <summary>
        /// When a read-only parametric or custom section reports a change, the section is made
        /// writable and its data gets a new ID. The changed data then no longer carries the
        /// read-only item's ID.
        /// </summary>
        internal void SectionPropertyChanged(object Sender, PropertyChangedEventArgs e)
        {

            Guid ID = Guid.Empty;

            if (Sender is GalreTia.MVVM.UBSM.Physical.ParametricSection)
            {
                ID = (Sender as GalreTia.MVVM.UBSM.Physical.ParametricSection).ID;

                if ((Sender as GalreTia.MVVM.UBSM.Physical.ParametricSection).Data.ReadOnly)
                {
                    (Sender as GalreTia.MVVM.UBSM.Physical.ParametricSection).Data.ReadOnly = false;
                    (Sender as GalreTia.MVVM.UBSM.Physical.ParametricSection).Data.ID = Guid.NewGuid();


                }

            }
            else if (Sender is GalreTia.MVVM.UBSM.Physical.CustomSection)
            {
                ID = (Sender as GalreTia.MVVM.UBSM.Physical.CustomSection).ID;

                if ((Sender as GalreTia.MVVM.UBSM.Physical.CustomSection).Data.ReadOnly)
                {
                    (Sender as GalreTia.MVVM.UBSM.Physical.CustomSection).Data.ReadOnly = false;
                    (Sender as GalreTia.MVVM.UBSM.Physical.CustomSection).Data.ID = Guid.NewGuid();
                }
            }

        }

        /// <summary>
        /// Attached to each TSection clone by the constructor. It answers a lookup of "UserDefined"
        /// with false and any other missing property with null.
        /// </summary>
        internal object PropertyNotFound(object Sender, TPropertyNotFoundEventArgs e)
        {

            object result;

            if (e.PropertyName == "UserDefined")
                result = (object)false;
            else
                result = null;

            return result;
        }

        /// <summary>
        /// Linear scan that stops at the first match, so with duplicate IDs the earliest entry
        /// wins. Returns -1 when nothing matches.
        /// </summary>
        internal int IndexOf(Guid value)
        {
            int result;

            result = -1;
            for (int i = 0; (i < sections.Count) && (result == -1); i++)
                if ((this.sections[i] as IDatabaseItem).GetID() == value)
                    result = i;

            return result;
        }

        /// <summary>
        /// Stores the value as given, with no clone and no flag refresh. It raises "CurrentItem",
        /// whereas Select raises "Selection".
        /// </summary>
        internal void SetCurrentItem([In] IDatabaseItem Value)
        {
            FCurrentItem = Value;

            if (FOnPropertyChanged != null)
                FOnPropertyChanged(this, new PropertyChangedEventArgs("CurrentItem"));
        }

        /// <summary>
        /// Each input entry is cloned, so later edits here do not reach the caller's objects.
        /// </summary>
        public TLocalSectionSelectionViewModel(ArrayList sections)
        {
            this.sections = new ArrayList();

            List<Guid> IDInUse = new List<Guid>();
            for (int i = 0; i <= sections.Count - 1; i++)
            {
                this.sections.Add(((ICloneable)(sections[i] as IDatabaseItem)).Clone());
                // The IDs handed to the filtered list are read from the source items, not from
                // their clones.
                IDInUse.Add((sections[i] as IDatabaseItem).GetID());
            }

            this.filteredItemList = new TFilteredListViewModel(this, null);
            // The collection handler is registered before any items are added to the filtered
            // list.
            filteredItemList.set_OnCollectionChanged(new NotifyCollectionChangedEventHandler(FilteredItemListCollectionChanged));
            filteredItemList.AddItems(IDInUse);

            // Only TSection clones get the PropertyNotFound handler; variable sections are left
            // without it.
            for (int i = 0; i <= this.sections.Count - 1; i++)
            {
                if (this.sections[i] is TSection)
                    (this.sections[i] as TSection).PropertyNotFound += new TPropertyNotFoundEventHandler(PropertyNotFound);
            }


            // Starts with no current item. No property handler can be registered yet, so no
            // notification is sent.
            Select(Guid.Empty);

        }

        public virtual void Dispose()
        {
            // The guard makes repeated calls harmless: the filtered list and the section clones
            // are disposed only once.
            if (!Disposed_)
            {
                this.filteredItemList.Dispose();
                for (int i = 0; i <= this.sections.Count - 1; i++)
                    if (this.sections[i] is TSection)
                        (this.sections[i] as TSection).Dispose();
                Disposed_ = true;

            }
        }

        /// <summary>
        /// Returns null for an unknown ID; otherwise it returns the stored entry itself, not a
        /// copy.
        /// </summary>
        public IDatabaseItem GetSection(Guid ID)
        {
            object value;
            IDatabaseItem result = null;

            value = GetItem(ID);

            if (value != null)
                result = (IDatabaseItem)value;

            return result;
        }

        /// <summary>
        /// The item must be a TVariableSection, or the cast throws. The begin section is cloned,
        /// and the result takes the variable item's culture name and a new ID. The end section is
        /// dropped.
        /// </summary>
        public IDatabaseItem MakeConstant(IDatabaseItem item)
        {
            TSection section;

            TVariableSection value = (TVariableSection)item;
            section = (Galretia.TSection)(object)((System.ICloneable)value.BeginSection).Clone();
            section.ID = Guid.NewGuid();
            section.ClearAliases();
            section.DefaultName = ((TDatabaseItem)value)[TGlobalVariables.Culture];
            section.IsReadOnly = false;
            section.Visible = true;

            return section;
        }

        /// <summary>
        /// The item must be a TSection. Two clones become hidden begin and end sections; for a
        /// default name "S1" they are named "S1_begin" and "S1_end". The VariableSection data links
        /// to both by their new IDs and versions, and the whole thing is wrapped in a writable
        /// TVariableSection.
        /// </summary>
        public IDatabaseItem MakeVariable(IDatabaseItem item)
        {
            TSection section;
            TSection section1;
            GalreTia.UBSM.Physical.VariableSection localVar;

            section = (Galretia.TSection)((System.ICloneable)item).Clone();
            section.ID = Guid.NewGuid();
            section.IsReadOnly = false;
            section.ClearAliases();
            section.DefaultName = item.GetDefaultName() + "_begin";
            section.Visible = false;

            section1 = (Galretia.TSection)((System.ICloneable)item).Clone();
            section1.ID = Guid.NewGuid();
            section1.IsReadOnly = false;
            section1.ClearAliases();
            section1.DefaultName = item.GetDefaultName() + "_end";
            section1.Visible = false;

            localVar = new GalreTia.UBSM.Physical.VariableSection();
            localVar.BeginSectionID = section.ID;
            localVar.EndSectionID = section1.ID;
            localVar.BeginSectionVersion = section.Version;
            localVar.EndSectionVersion = section1.Version;
            localVar.ID = Guid.NewGuid();
            localVar.Name.Default = item.GetName(TGlobalVariables.Culture);
            localVar.ReadOnly = false;

            TVariableSection variableSection = new TVariableSection(new GalreTia.MVVM.UBSM.Physical.VariableSection { Data = localVar }, section, section1);
            variableSection.IsReadOnly = false;

            return variableSection;
        }

        /// <summary>
        /// Overwrites the slot holding IDTo. If IDTo is absent, IndexOf gives -1 and the ArrayList
        /// indexer throws ArgumentOutOfRangeException.
        /// </summary>
        public void Copy(IDatabaseItem item, Guid IDTo)
        {
            int IT = IndexOf(IDTo);
            sections[IT] = item;
        }

        /// <summary>
        /// A constant section acts as both begin and end. Any other item type fails the TSection
        /// cast.
        /// </summary>
        public TSection GetBeginSection()
        {
            if (FCurrentItem == null)
                return null;
            else if (FCurrentItem is TVariableSection)
                return (FCurrentItem as TVariableSection).BeginSection;
            else
                return (TSection)FCurrentItem;

        }

        public TSection GetEndSection()
        {
            if (FCurrentItem == null)
                return null;
            else if (FCurrentItem is TVariableSection)
                return (FCurrentItem as TVariableSection).EndSection;
            else
                return (TSection)FCurrentItem;

        }

        /// <summary>
        /// Items whose ID is already present are ignored, so the working set never gains a second
        /// entry for that ID.
        /// </summary>
        public void Add(IDatabaseItem s)
        {
            int IT = IndexOf(s.GetID());

            if (IT == -1)
                sections.Add(s);
        }

        /// <summary>
        /// Builds a writable copy of item (or a new blank section when item is null) with the shape
        /// type value and a new ID, keeping the original name. None gives null. A tapered section
        /// is first reduced to its begin section.
        /// </summary>
        public IDatabaseItem SetSectionType(ESectionType value, IDatabaseItem item)
        {
            TSection section;
            TCustomSection customSection;
            TParametricSection parametricSection;
            string name;

            int i;

            IDatabaseItem result;
            if (value == ESectionType.None)
                result = null;
            else
            {
                // A null item yields a blank section of the requested kind. Otherwise the item is
                // cloned, so the caller's object is never changed.
                if (item == null)
                    if (value == ESectionType.Custom)
                        result = new TCustomSection(true);
                    else
                        result = new TParametricSection(true);
                else
                    result = (IDatabaseItem)(item as ICloneable).Clone();

                // The name is read before any conversion, because conversions replace the result
                // with a fresh object. It is applied again to the final section further down.
                name = result.GetName(TGlobalVariables.Culture);

                if (result is TVariableSection)
                    result = MakeConstant(result);

                // Parametric to custom. The new custom section takes the parametric's properties,
                // production method and default material.
                if ((result is TParametricSection) && (value == ESectionType.Custom))
                {
                    customSection = new TCustomSection(true);

                    if (result is TParametricSection)
                    {
                        parametricSection = (TParametricSection)result;
                        // A parametric whose own type is Custom is copied as geometry: each
                        // high-quality outline polygon is added to the custom section. Every other
                        // parametric type is embedded as a part instead.
                        switch (parametricSection.SectionType)
                        {
                            // the parametric sections with multiple Polygons are converted into GalreTia.Math.Geometry.Polygon
                            case ESectionType.Custom:
                                {
                                    customSection.SetSection(parametricSection.Properties);

                                    customSection.ProductionMethod = parametricSection.ProductionMethod;
                                    ArrayList outlines = parametricSection.GetOutlines(SectionQuality.sqHigh, false, true);

                                    for (i = 0; i <= outlines.Count - 1; i++)
                                    {
                                        Polygon<Vector2> localVect2 = (Polygon<Vector2>)outlines[i];
                                        customSection.AddPolygon(localVect2, false);
                                    }


                                    customSection.DefaultMaterial = parametricSection.DefaultMaterial;

                                    break;
                                }

                            default:
                                {
                                    // The embedded parametric gets a new ID, and the part's
                                    // SectionID points to it.
                                    parametricSection.ID = Guid.NewGuid();

                                    GalreTia.UBSM.Physical.CustomSectionPart part = new GalreTia.UBSM.Physical.CustomSectionPart();
                                    part.SectionID = parametricSection.ID;

                                    customSection.SetSection(parametricSection.Properties);

                                    customSection.ProductionMethod = parametricSection.ProductionMethod;
                                    customSection.Definition.Sections.Add(part);
                                    // Slot 0 receives the parametric itself, so the custom section
                                    // keeps the parametric as the section behind its part.
                                    customSection[0] = parametricSection;
                                    customSection.DefaultMaterial = parametricSection.DefaultMaterial;
                                    break;
                                }
                        }





                    }

                    
                    result = customSection;
                }
                else if ((result is TCustomSection) && (value != ESectionType.Custom))
                    result = new TParametricSection(true);

                // At this point a custom item asked to become any other type has been replaced by
                // a blank parametric, so only the captured name carries over from it.
                section = (Galretia.TSection)(object)result;
                // A new ID is given on every call, even when the type is unchanged, so the result
                // never shares an ID with the item it came from.
                section.ID = Guid.NewGuid();
                section.ClearAliases();
                section.DefaultName = name;
                section.SectionType = value;

                if (section is TParametricSection)
                    (section as TParametricSection).Initialize(true);


                section.IsReadOnly = false;


                // Only parametric results get their section properties recalculated here; custom
                // results keep the properties copied into them.
                if (section is TParametricSection)
                {

                    switch ((section as TParametricSection).SectionType)
                    {
                        case ESectionType.None:
                            break;
                        default:
                            {
                                section.PropertyCalculated = true;
                                section.CalculateSectionProperty(true);
                                break;
                            }
                    }
                }


            }

            return result;
        }

        /// <summary>
        /// A variable section shows the bitmap of its begin section's type. For an unknown ID the
        /// cast yields null, and reading SectionType throws.
        /// </summary>
        public Borland.Vcl.TBitmap GetBitmap(Guid ID)
        {
            TSection section;

            if (GetItem(ID) is TVariableSection)
                section = (this.GetItem(ID) as TVariableSection).BeginSection;
            else
                section = (Galretia.TSection)(this.GetItem(ID));

            return GetBitmap(section.SectionType);

        }

        public Borland.Vcl.TBitmap GetBitmap(ESectionType sectionType)
        {
            return QuanoNia.GetBitmap(QuanoNia.TBitmapSize.bsSmall, sectionType, true);
        }

        /// <summary>
        /// A variable section always counts as sVariable|sCalculated. A constant section gets
        /// sConstant plus sUserDefined or sCalculated for each property group. Example: two groups,
        /// one user-defined, with a listed type, give sConstant|sUserDefined|sCalculated.
        /// </summary>
        public SOverviewStatus GetOverview(IDatabaseItem value)
        {
            SOverviewStatus result;

            result = 0;

            if (value is TVariableSection)
            {
                result |= SOverviewStatus.sVariable;
                result |= SOverviewStatus.sCalculated;
            }
            else
            {
                result |= SOverviewStatus.sConstant;

                for (int i = 0; i <= (value as TSection).Properties.PropertyGroups.Count - 1; i++)
                {

                    if (((value as TSection).Properties.PropertyGroups[i].UserDefined))
                        result |= SOverviewStatus.sUserDefined;
                    else
                        result |= SOverviewStatus.sCalculated;

                    // This check sits inside the group loop, so a section with no property groups
                    // is never marked sInvalidSectionType.
                    if (!TSectionTypeGroupFilter.SectionFilter.Contains((value as TSection).SectionType))
                        result |= SOverviewStatus.sInvalidSectionType;


                }

            }

            // sCustom is added on top of the constant flags for custom sections.
            if (value is TCustomSection)
                result |= SOverviewStatus.sCustom;

            return result;
        }

        /// <summary>
        /// Replaces ID with a list of the same length and order holding the saved IDs. Guid.Empty
        /// in the input stands for the current item. Example: [A, Empty, A], where A is unchanged
        /// and the current item is changed, becomes [A, G, A] with G new.
        /// </summary>
        public void Save(TLibOp lib, ref ArrayList ID, List<Guid> IDInUse)
        {
            int i;
            Guid newID;
            Dictionary<object, object> ArrayList;
            TSection section;
            ArrayList arrayList = new ArrayList();

            ArrayList = new Dictionary<object, object>();

            for (i = 0; i <= ID.Count - 1; i++)
            {
                // A repeated input ID is not saved again; its slot takes the ID that the first
                // occurrence was saved under.
                if (ArrayList.ContainsKey(ID[i]))
                {
                    ID[i] = ArrayList[ID[i]];
                    arrayList.Add(ID[i]);
                }
                else
                {
                    Guid tempGuid = (Guid)ID[i];
                    IDatabaseItem item;
                    bool isChanged;
                    if ((Guid)ID[i] == Guid.Empty)
                        item = FCurrentItem;
                    else
                        item = GetSection((Guid)ID[i]);

                    // An ID that is not in the working set gives a null item here, and the GetID
                    // call throws.
                    IDatabaseItem oldItem = lib.get_Section(item.GetID());

                    isChanged = false;
                    // When the library has no item with this ID, isChanged stays false and the
                    // item is saved under its own ID.
                    if ((item != null) && (oldItem != null))
                    {
                        isChanged = !System.Object.Equals(item.GetType(), oldItem.GetType());
                        if (!(isChanged))
                            if (item is TSection)
                                isChanged = !(item as TSection).Equals(lib.get_ConstantSection(item.GetID()));
                            else
                            {
                                // The three assignments accumulate. The item counts as changed
                                // unless the definition data, the begin section and the end
                                // section all equal the library's copies.
                                isChanged = !((item as TVariableSection).Definition).Data.Equals(((lib.get_VariableSection(item.GetID())).Definition).Data);
                                isChanged = !((!(isChanged)) && (item as TVariableSection).BeginSection.Equals(((TVariableSection)oldItem).BeginSection));
                                isChanged = !((!(isChanged)) && (item as TVariableSection).EndSection.Equals(((TVariableSection)oldItem).EndSection));
                            }
                    }
                    if (isChanged)
                    {
                        // A changed item is saved under a new ID and made writable, so the library
                        // entry under the old ID is left as it was.
                        newID = Guid.NewGuid();
                        item.IsReadOnly = false;
                    }
                    else
                        newID = item.GetID();

                    arrayList.Add(newID);

                    if (item is TVariableSection)
                    {

                        TVariableSection tempSection = (TVariableSection)item;

                        // The begin and end sections of a changed variable item also get new IDs,
                        // and the definition is repointed at them.
                        if (isChanged)
                        {
                            tempSection.BeginSection.ID = Guid.NewGuid();
                            tempSection.Definition.BeginSectionID = tempSection.BeginSection.ID;
                        }

                        if (isChanged)
                        {
                            tempSection.EndSection.ID = Guid.NewGuid();
                            tempSection.Definition.EndSectionID = tempSection.EndSection.ID;
                        }
                        tempSection.ID = newID;

                        lib.Update(tempSection, true, false, ItemLocation.Database);
                    }
                    else
                    {
                        section = (TSection)item;
                        section.ID = newID;
                        lib.Update(section, false, false);
                    }
                    // Keyed by the ID as given, so a repeated entry is resolved to the ID the
                    // item was saved under.
                    ArrayList[tempGuid] = newID;
                }
            }
            // The caller's ArrayList object is replaced, not modified in place.
            ID = arrayList;

        }

        /// <summary>
        /// Returns the ID under which the current item is now stored, or Guid.Empty when there is
        /// no current item. Afterwards sections holds the same object as FCurrentItem, so further
        /// edits show in both until the next Select clones again.
        /// </summary>
        public Guid SaveCurrent()
        {
            int i;
            bool flag;

            Guid result = Guid.Empty;
            if (FCurrentItem != null)
            {
                // The loop ends on the first match only when the ID is not empty, because the stop
                // test is result == Guid.Empty.
                for (i = 0, flag = false; ((i < sections.Count) && (result == Guid.Empty)); i++)
                {
                    if (FCurrentItem.GetID() == (sections[i] as IDatabaseItem).GetID())
                    {
                        result = FCurrentItem.GetID();
                        sections[i] = FCurrentItem;
                    }
                    flag = (sections[i] as IDatabaseItem).GetID() == FCurrentItem.GetID();
                }

                // With no match, an empty ID is replaced by a new one before the item is appended.
                if (result == Guid.Empty)
                {
                    if (FCurrentItem.GetID() == Guid.Empty)
                        FCurrentItem.ID = Guid.NewGuid();
                    sections.Add(FCurrentItem);
                    result = FCurrentItem.GetID();
                }
            }

            return result;
        }

        /// <summary>
        /// Guid.Empty means: remove every entry from the filtered list, make item the only section,
        /// and add it back. Any other ID replaces the first matching entry and updates that row; an
        /// unmatched ID does nothing.
        /// </summary>
        public void Replace(Guid ID, IDatabaseItem item)
        {

            if (ID == Guid.Empty)
            {
                // Entries are removed from the filtered list before sections is cleared, while the
                // old entries can still be passed in.
                this.filteredItemList.RemoveItems(sections);
                sections.Clear();

                sections.Add(item);

                this.filteredItemList.AddItems(sections);
            }
            else
            {
                bool found = false;
                for (int i = 0; ((i < sections.Count) && !(found)); i++)
                {
                    found = (sections[i] as IDatabaseItem).GetID() == ID;
                    if (found)
                    {
                        sections[i] = item;
                        this.filteredItemList.Update(ID);
                    }

                }
            }

        }

        public void SetBeginSection([In] TSection Value)
        {
        }

        public void SetEndSection([In] TSection Value)
        {
        }

        [Browsable(false)]
        public TSection BeginSection
        {
            get { return GetBeginSection(); }
            [param: In]
            set { SetBeginSection(value); }
        }

        [Browsable(false)]
        public TSection EndSection
        {
            get { return GetEndSection(); }
            [param: In]
            set { SetEndSection(value); }
        }

        [Browsable(false)]
        public IDatabaseItem CurrentItem
        {
            // The setter goes through SetCurrentItem, so the value is stored without being cloned.
            get { return FCurrentItem; }
            [param: In]
            set { SetCurrentItem(value); }
        }

        public string GetViewName()
        {
            return TBDTaalBox.GetString(TBDTaalBox.TTextGroup.tgLibrary, 145);
        }

        public Borland.Vcl.TStrings GetViewList()
        {
            return filteredItemList.Items;
        }

        /// <summary>
        /// The index is into the filtered view list, not into sections. The two orders can differ
        /// after a move, sort or search.
        /// </summary>
        public int GetViewListItemIndex(Guid ID)
        {
            int result;

            Borland.Vcl.TStrings items;
            result = -1;
            items = this.GetViewList();
            for (int i = 0; (i < items.Count) && (result == -1); i++)
                if ((Guid)(object)items.get_Objects(i) == ID)
                    result = i;

            return result;
        }

        /// <summary>
        /// An out-of-range index gives Guid.Empty, which Select treats as clearing the current
        /// item.
        /// </summary>
        public Guid GetViewListItemID(int index)
        {
            Borland.Vcl.TStrings items;

            items = this.GetViewList();
            if ((index > -1) && (index < items.Count))
                return (Guid)(object)items.get_Objects(index);
            else
                return Guid.Empty;
        }

        /// <summary>
        /// Returns the live field, so changes made by a caller act directly on this view model's
        /// working set.
        /// </summary>
        public ArrayList GetAllItems()
        {
            return sections;
        }
        /// <summary>
        /// Entries that are not IDatabaseItem appear as Guid.Empty.
        /// </summary>
        public List<Guid> GetAllItemIDs()
        {
            int i;

            List<Guid> localTStrings = new List<Guid>();
            ArrayList items = GetAllItems();
            for (i = 0; i <= items.Count - 1; i++)
                localTStrings.Add(this.GetID(items[i]));

            return localTStrings;
        }

        public object GetItem(Guid ID)
        {
            int IT;
            object value = null;

            IT = IndexOf(ID);
            if (IT != -1)
                value = sections[IT];

            return value;
        }

        public Guid GetID(object value)
        {

            if (value is IDatabaseItem)
                return (value as IDatabaseItem).GetID();
            else
                return Guid.Empty;
        }

        public bool ItemsLoaded()
        {
            bool result = default(bool);

            return result;
        }

        public bool ItemsUpdated()
        {
            return true;
        }

        public bool ItemsLoading()
        {
            return false;
        }

        /// <summary>
        /// Looks the value up by its ID, so any object carrying a stored ID resolves to the stored
        /// entry.
        /// </summary>
        public object GetCompleteItem(object value)
        {
            return GetItem(this.GetID(value));
        }

        /// <summary>
        /// Only the filtered list's order changes; sections keeps its own order.
        /// </summary>
        public void MoveItem(int currIndex, int newIndex)
        {
            this.filteredItemList.Move(currIndex, newIndex);
        }

        public void SetPositions(ArrayList value)
        {
            this.filteredItemList.SetPositions(value);
        }

        /// <summary>
        /// Values that are not Guid are ignored. For an unknown ID, GetSection returns null and the
        /// Clone call throws.
        /// </summary>
        public void Select(Object value)
        {
            if (value is Guid)
            {
                Guid ID = (Guid)value;

                if (ID == Guid.Empty)
                {
                    this.FCurrentItem = null;
                }
                else
                {
                    this.FCurrentItem = (IDatabaseItem)((System.ICloneable)GetSection(ID)).Clone();
                }


                // When the current item is cleared, flags keep the values from the previous
                // selection.
                if (this.FCurrentItem != null)
                    this.SetFlags();

                if (this.FOnPropertyChanged != null)
                    this.FOnPropertyChanged(this, new PropertyChangedEventArgs("Selection"));
            }

        }

        public Guid GetSelected()
        {
            Guid result = default(Guid);

            return result;
        }

        /// <summary>
        /// An unknown ID gives an empty string instead of null.
        /// </summary>
        public string GetName(Guid ID)
        {
            string result = "";

            IDatabaseItem section;

            section = GetSection(ID);
            if (section != null)
                result = section.GetName(TGlobalVariables.Culture);

            return result;
        }

        public string GetName(object value)
        {
            return GetName(GetID(value));
        }

        public string GetSearchName(Guid ID)
        {
            return GetName(ID);
        }

        public string GetSearchName(object value)
        {
            return GetSearchName(GetID(value));
        }

        public string GetHint(object value)
        {
            string result = default(string);

            return result;
        }

        /// <summary>
        /// Anything other than a known Guid is reported as read-only.
        /// </summary>
        public bool GetReadOnly(object value)
        {
            bool result;
            IDatabaseItem section;

            if (value is Guid)
            {
                section = GetSection((Guid)value);
                if (section != null)
                    result = section.GetIsReadOnly();
                else
                    result = true;
            }
            else
                result = true;

            return result;
        }

        public ArrayList GetSelectionFilterSet()
        {
            ArrayList localArrayList;

            localArrayList = new ArrayList();

            return localArrayList;
        }

        public TRootFilterNode GetRootFilter()
        {
            TRootFilterNode result = default(TRootFilterNode);

            return result;
        }

        public TFilterNode GetNameFilter()
        {
            TFilterNode result = default(TFilterNode);

            return result;
        }

        public void SetSearch(string value)
        {
            this.filteredItemList.SetSearch(value);
        }

        public void StopFilteredView()
        {
            this.filteredItemList.Used = false;
        }

        public void StopFilteredView(int level)
        {
            StopFilteredView();
        }

        public bool FilteredView()
        {
            return this.filteredItemList.Used;
        }

        public bool Searching()
        {
            return this.filteredItemList.Searching();
        }

        public void RefreshItemList()
        {
            this.filteredItemList.Update();
        }

        /// <summary>
        /// The filtered list's Items is replaced by the sorted list that TStringSort returns.
        /// </summary>
        public void Sort(Borland.Vcl.TStringListSortCompare method)
        {
            this.filteredItemList.Items = TStringSort.Sort(this.filteredItemList.Items, method);
        }

        public void AddPropertyChangedEventHandler(PropertyChangedEventHandler value)
        {
            this.FOnPropertyChanged = value;
        }

        /// <summary>
        /// When sections already exist, the list is refreshed as soon as the handler is registered.
        /// </summary>
        public void AddViewListChangedEventHandler(NotifyCollectionChangedEventHandler value)
        {
            FOnCollectionChanged = value;
            if (GetAllItems().Count > 0)
                this.filteredItemList.Update();

        }

        /// <summary>
        /// The slot is cleared whatever handler is passed, including one that was never registered.
        /// </summary>
        public void RemovePropertyChangedEventHandler(PropertyChangedEventHandler value)
        {
            this.FOnPropertyChanged = null;
        }

        public void RemoveViewListChangedEventHandler(NotifyCollectionChangedEventHandler value)
        {
            this.FOnCollectionChanged = null;
        }

        public int GetHelpContext()
        {
            int result = default(int);

            return result;
        }

        /// <summary>
        /// The constructor clones the current sections again. The copy starts with no current item,
        /// no handlers and flags at zero.
        /// </summary>
        public object Clone()
        {
            TLocalSectionSelectionViewModel result = new TLocalSectionSelectionViewModel(sections);

            return result;
        }
    }
}
