/*
 * Keeps a filtered, reorderable list of names for the items of an IBasicItemList and reports
 * changes to a single collection-changed handler. The constructor builds a filter tree whose
 * hidden group holds a name filter fed by the view model's search names. SetFilters routes filter
 * notifications through a message capture form back into PropertyChanged. Add, remove, move and
 * reorder calls go to the root filter or to Items, and while no filter is active they snapshot the
 * item IDs into positions, so positions keeps the unfiltered order. Name updates rewrite matching
 * entries and raise one notification listing old and new pairs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using TStrings = Borland.Vcl.TStrings;
using TStringList = Borland.Vcl.TStringList;

using Notify = GalreTia.Gateway.Client.NotifyCollectionChangedEventArgs;
using NotifyCollectionChangedEventHandler = GalreTia.Gateway.Client.NotifyCollectionChangedEventHandler;
using NotifyCollectionChangedAction = GalreTia.Gateway.Client.NotifyCollectionChangedAction;
using PropertyChangedEventHandler = System.ComponentModel.PropertyChangedEventHandler;

namespace FenbeBex.ViewModel
{
	public partial class TFilteredListViewModel : IDisposable
	{
		MessageCaptureForm.TMessageCaptureForm messageCapture;

		TStrings basicList;

		TStrings list;

		IBasicItemList viewModel;

		/// <summary>
		/// initialPositions is copied element by element, so later changes to the caller's list do
		/// not reach positions; a null argument gives an empty list.
		/// </summary>
		public TFilteredListViewModel(IBasicItemList selectionViewModel, List<Guid> initialPositions)
		{
			messageCapture = new MessageCaptureForm.TMessageCaptureForm(Borland.Vcl.Units.Forms.Application);
			messageCapture.PropertyChanged += PropertyChanged;
			messageCapture.CollectionChanged += CollectionChanged;
			positions = new List<Guid>();
            if (initialPositions != null)
            {
                for (int i = 0; i < initialPositions.Count; i++)
                {
                    positions.Add(initialPositions[i]);
                }
            }

			viewModel = selectionViewModel;

			list = new Borland.Vcl.TStringList();

			basicList = new Borland.Vcl.TStringList();

			// The tree is root, then a hidden group at level 4 holding the name filter, which
			// starts enabled but not activated, so nothing is filtered until SetSearch gets text.
			// The filter takes the group's level, and SetUsed(false) passes that level to
			// Deactivate.
			TRootFilterNode rootFilter = new TRootFilterNode("Default root");

			TNameFilter baseNameFilter = new TNameFilter("Name filter", GetName); 
            baseNameFilter.Enabled = true;
			baseNameFilter.Activated = false;
			TFilterNode searchGroup = new TFilterNode("Name group"); 
            searchGroup.AddChild(baseNameFilter);
			searchGroup.Visible = false;
			searchGroup.Level = 4;
			baseNameFilter.Level = searchGroup.Level;
            rootFilter.AddChild(searchGroup);

			// This must run after messageCapture is created, because SetFilters registers the
			// capture form's handlers on the new filters.
			SetFilters(rootFilter, baseNameFilter);
		}

		void UpdateItems() { FRootFilter.UpdateItemsAsync(true, null); }

		private NotifyCollectionChangedEventHandler FOnCollectionChanged;

		/// <summary>
		/// An empty string deactivates the name filter and any other text activates it. Activated
		/// is set before Value, and PropertyChanged reacts to the Activated change on this filter
		/// by saving positions.
		/// </summary>
		public void SetSearch(string value)
		{
			FNameFilter.Activated = value != "";
			FNameFilter.Value = value;
		}

        public NotifyCollectionChangedEventHandler get_OnCollectionChanged()
        {
            return FOnCollectionChanged;
        }

        public void set_OnCollectionChanged(NotifyCollectionChangedEventHandler Value)
        {
            FOnCollectionChanged = Value;
        }

        /// <summary>
        /// Adding a handler replaces the stored one instead of combining them, so only the last
        /// subscriber is called; removing clears it only when the same delegate is passed.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public event NotifyCollectionChangedEventHandler OnCollectionChanged
        {
            add { set_OnCollectionChanged(value); }
            remove { if (FOnCollectionChanged == value) set_OnCollectionChanged(null); }
        }

        [System.ComponentModel.Browsable(false)]
        public TRootFilterNode RootFilter
        {
            get { return FRootFilter; }
            set { FRootFilter = value; }
        }

        TRootFilterNode FRootFilter;

        [System.ComponentModel.Browsable(false)]
        public TNameFilter NameFilter
        {
            get { return FNameFilter; }
            set { FNameFilter = value; }
        }

        TNameFilter FNameFilter;

		/// <summary>
		/// Replaces the root filter and hooks it to the capture form's handlers; when name is null,
		/// the previous name filter stays in place.
		/// </summary>
		public void SetFilters(TRootFilterNode root, TNameFilter name)
		{
			RootFilter = root;
			RootFilter.IncludeHandler(messageCapture.PropertyChangedHandler);
			RootFilter.IncludeCollectionHandler(messageCapture.CollectionChangedHandler);

			if (name != null)
			{
				NameFilter = name;
				NameFilter.IncludeHandler(messageCapture.PropertyChangedHandler);
			}
		}

		/// <summary>
		/// Returns false when no name filter is set.
		/// </summary>
		public bool Searching()
		{
			bool result = false;
			if (NameFilter != null)
				result = NameFilter.Activated;
			return result;
		}

		/// <summary>
		/// Each ID is mapped through viewModel.GetItem in order, and the resulting objects go to
		/// the ArrayList overload.
		/// </summary>
		public void AddItems(List<Guid> items)
		{
            ArrayList itemlist = new ArrayList();
			for (int i = 0; i < items.Count; i++)
				itemlist.Add(viewModel.GetItem(items[i]));
			AddItems(itemlist);
		}

		public void RemoveItems(List<Guid> items)
		{
            ArrayList itemlist = new ArrayList();
			for (int i = 0; i < items.Count; i++)
				itemlist.Add(viewModel.GetItem(items[i]));
			RemoveItems(itemlist);
		}

		/// <summary>
		/// When no filter is active, positions are saved before the root filter receives the new
		/// items, so the snapshot holds the list as it was before the addition.
		/// </summary>
		public void AddItems(ArrayList items)
		{
			if (!Used)
				SavePositions();
			RootFilter.AddItems(items);
		}

		/// <summary>
		/// Unlike AddItems, positions are saved after the removal, and then a Remove notification
		/// with index 0 and no item lists is raised.
		/// </summary>
		public void RemoveItems(ArrayList items)
		{
			RootFilter.RemoveItems(items);
			if (!Used)
				SavePositions();
			if (FOnCollectionChanged != null)
				FOnCollectionChanged(this, new Notify(NotifyCollectionChangedAction.Remove, 0, null, null));
		}

		/// <summary>
		/// The move is made directly in the visible list, then positions are saved if nothing is
		/// filtered, and a Reset follows.
		/// </summary>
		public void Move(int curIndex, int newIndex)
		{
			this.Items.Move(curIndex, newIndex);
			if (!Used)
				SavePositions();
			if (FOnCollectionChanged != null)
				FOnCollectionChanged(this, new Notify(NotifyCollectionChangedAction.Reset, 0, null, null));
		}

		public void Update() { UpdateItems(); }

		public void Update(Guid value) { UpdateItems(); UpdateName(value); }

		/// <summary>
		/// The old and new objects go to the root filter, and then the displayed name for that ID
		/// is refreshed.
		/// </summary>
		public void Update(object oldValue, object newValue, Guid ID) { RootFilter.UpdateItem(oldValue, newValue); UpdateName(ID); }

		public void Update(ArrayList oldValue, ArrayList newValue, ArrayList IDs) { RootFilter.UpdateItems(oldValue, newValue); UpdateName(IDs); }

		public void UpdateName(Guid value)
		{
			ArrayList array = new ArrayList();
			array.Add(value);
			UpdateName(array);
		}

		/// <summary>
		/// Rewrites every name in basicList and list from the view model; a Reset is raised only
		/// when at least one visible name actually differs.
		/// </summary>
		public void UpdateAllNames()
		{
			for (int i = 0; i < basicList.Count; i++)
			{
				basicList[i] = viewModel.GetName(basicList.get_Objects(i));
			}
			bool changed = false;
			for (int i = 0; i < list.Count; i++)
			{
				var name = viewModel.GetName(list.get_Objects(i));
				changed = changed || name != list[i];
				list[i] = name;
			}
			if (FOnCollectionChanged != null && changed)
				FOnCollectionChanged(this, new Notify(NotifyCollectionChangedAction.Reset, 0, null, null));
		}

        /// <summary>
        /// Setting true has no effect. Setting false deactivates the root filter down to the name
        /// filter's level and needs NameFilter to be non-null.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool Used
        {
            get { return GetUsed(); }
            set { SetUsed(value); }
        }

		/// <summary>
		/// True when either the name filter or the root filter is activated; a missing filter
		/// counts as inactive.
		/// </summary>
		bool GetUsed()
		{
			bool used = false;
			if (FNameFilter != null) used = used || FNameFilter.Activated;
			if (RootFilter != null) used = used || RootFilter.Activated;
            return used;
		}

		void SetUsed(bool Value)
		{
			if (!Value)
				RootFilter.Deactivate(NameFilter.Level, new TFilterNode[0]);
		}

		List<Guid> positions; //saves original list before activation

		public List<Guid> GetPositions()
		{
			return positions;
		}

		/// <summary>
		/// Each object in Items is cast to Guid, so every entry in the visible list must carry a
		/// Guid as its object.
		/// </summary>
		void SavePositions()
		{
			positions = new List<Guid>();
			for (int i = 0; i <= Items.Count - 1; i++)
			{
				positions.Add((Guid)Items.get_Objects(i));
			}
		}

		/// <summary>
		/// Rebuilds Items in the order of value: each ID that is found moves to the result and is
		/// deleted from Items, IDs that are not found are skipped, and the remaining entries follow
		/// in their current order. Example: Items A,B,C with value C,X,A gives C,A,B. A repeated ID
		/// matches only once because its entry is already deleted.
		/// </summary>
		public void SetPositions(ArrayList value)
		{
			TStringList result = new TStringList();
			bool found;
			for (int i = 0; i <= value.Count - 1; i++)
			{
				found = false;
                for (int j = 0; j < Items.Count && !found; j++)
                {
                    if (object.Equals(Items.get_Objects(j), value[i]))
                    {
                        found = true;
                        result.AddObject(Items[j], Items.get_Objects(j));
                        Items.Delete(j);
                    }
                }
			}
			for (int i = 0; i <= Items.Count - 1; i++)
			{
				result.AddObject(Items[i], Items.get_Objects(i));
			}

			// Assigning through the setter raises a Reset.
			Items = result;
			if (!Used)
				SavePositions();
		}

        [System.ComponentModel.Browsable(false)]
        public TStrings Items
        {
            get { return GetItems(); }
            set { SetItems(value); }
        }

		Borland.Vcl.TStrings GetItems()
		{
            return list;
		}

		void SetItems(Borland.Vcl.TStrings Value)
		{
            list = Value;
            if (FOnCollectionChanged != null)
                FOnCollectionChanged(this, new Notify(NotifyCollectionChangedAction.Reset, 0, null, null));
		}

		/// <summary>
		/// Only events that carry a sender are examined. When the name filter's Activated property
		/// becomes true, the current order is saved as the search starts.
		/// </summary>
		public void PropertyChanged(object Sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e is TSenderPropertyChangedEventArgs)
			{
				if (object.Equals(((TSenderPropertyChangedEventArgs)e).Sender, NameFilter) && e.PropertyName == "Activated")
					if (NameFilter.Activated)
						SavePositions();
			}
		}

		/// <summary>
		/// Gives the name filter viewModel.GetSearchName, not the display name that
		/// viewModel.GetName supplies for list entries.
		/// </summary>
		private string GetName(object value) => viewModel.GetSearchName(value);

        /// <summary>
        /// For each ID, the first matching entry in basicList and in list gets the fresh name.
        /// Changed visible entries are recorded as (ID, old name) and (ID, new name) pairs only
        /// while a handler is attached, and one Update notification carries both lists. Example:
        /// entry (G, "Beam") renamed "Beam 2" yields removed [(G,"Beam")] and added [(G,"Beam 2")];
        /// nothing is raised when no visible name changed.
        /// </summary>
        private void UpdateName(ArrayList value)
        {
            int i;
            bool found;
            List<object> removed = new List<object>(), added = new List<object>();
            for (int j = 0; j <= (value.Count) - (1); j++)
            {
                string name = viewModel.GetName(value[j]);
                found = false;
                for (i = 0; i < basicList.Count && !found; i++)
                {
                    found = object.Equals(basicList.get_Objects(i), value[j]);
                    if (found)
                        basicList[i] = name;
                }
                found = false;
                for (i = 0; i < list.Count && !found; i++)
                {
                    if (object.Equals(list.get_Objects(i), value[j]))
                    {
                        if (list[i] != name)
                        {
                            if (FOnCollectionChanged != null)
                            {
                                removed.Add(new KeyValuePair<Guid, object>((Guid)list.get_Objects(i), list[i]));
                                added.Add(new KeyValuePair<Guid, object>((Guid)list.get_Objects(i), name));
                            }
                            list[i] = name;
                        }
                        found = true;
                    }
                }
            }

            if (FOnCollectionChanged != null && removed.Count > 0)
                FOnCollectionChanged(this, new Notify(NotifyCollectionChangedAction.Update, 0, removed, added));
        }

		protected bool Disposed_;

		/// <summary>
		/// Frees the capture form only once. FreeAndNil works on an object reference, so the form
		/// passes through a local and the result is written back to the field; later calls do
		/// nothing.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				object capture = messageCapture;
				Borland.Vcl.Units.SysUtils.FreeAndNil(ref capture);
				messageCapture = capture as MessageCaptureForm.TMessageCaptureForm;
				Disposed_ = true;
			}
		}
	}
}
