using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using Borland.Delphi;
using Borland.Vcl;
using Galretia;
using GalreTia.Gateway.Client;
using FilterUnit = FenbeBex.Units.Filter;

namespace FenbeBex
{
    /// <summary>A property change of a filter node, passed on by its ancestors with the node as Sender.</summary>
    public class TSenderPropertyChangedEventArgs : PropertyChangedEventArgs
    {
        public readonly object Sender;
        public TSenderPropertyChangedEventArgs(object sender, string propertyName) : base(propertyName) { Sender = sender; }
    }

    /// <summary>
    /// A node of the filter tree of the unit FenbeBex.Filter. The root holds the items; its children
    /// are groups applied level by level (EFilterLevels, lowest first): at each level the active
    /// groups narrow the items left by the levels before (faSelect: any active child passes,
    /// faFilter: every active child passes), then the active faInclude groups add back the items of
    /// the whole list they pass. Each node counts the items that reach its level and pass it.
    /// Notices: a node tells its own handlers (IncludeGUIHandler) and its own and its ancestors'
    /// tree handlers (IncludeHandler) of its changes; the root tells its collection handlers of a
    /// new result (a Reset carrying the items that pass).
    /// </summary>
    [TUnitName("FenbeBex.Filter")]
    public partial class TFilterNode : IDisposable
    {
        internal string FName = "";
        internal bool FEnabled = true, FVisible = true, FActivated, FShowCount;
        internal PropertyChangedEventHandler FHandlers, FGUIHandlers;
        internal ArrayList FInput = new ArrayList();
        protected internal bool Disposed_;

        public Guid ID = Guid.NewGuid();
        public int Level;
        public EFilterAction Action = EFilterAction.faSelect;
        public bool AutoDisable;
        public TFilterNode Parent;
        public ArrayList Children = new ArrayList();

        public TFilterNode() { }
        public TFilterNode(string name) { FName = name ?? ""; }

        public string Name { get => FName; set { if (FName != value) { FName = value; Changed("Name", false); } } }
        public bool Enabled { get => FEnabled; set { if (FEnabled != value) { FEnabled = value; Changed("Enabled", true); } } }
        public bool Visible { get => FVisible; set { if (FVisible != value) { FVisible = value; Changed("Visible", false); } } }
        public bool ShowCount { get => FShowCount; set { if (FShowCount != value) { FShowCount = value; Changed("ShowCount", false); } } }

        /// <summary>A group is activated when one of its nodes is; setting it sets the node itself.</summary>
        public virtual bool Activated
        {
            get => FActivated || Children.Cast<TFilterNode>().Any(c => c.Activated);
            set { if (FActivated != value) { FActivated = value; Changed("Activated", true); } }
        }

        public TFilterNode Root { get { var n = this; while (n.Parent != null) n = n.Parent; return n; } }

        public void AddChild(TFilterNode child)
        {
            child.Parent = this;
            Children.Add(child);
            Changed("Children", true);
        }

        /// <summary>Whether this node narrows the items: a leaf when activated and enabled, a group when one of its children does.</summary>
        protected internal virtual bool Active => Children.Count == 0 ? FActivated && FEnabled : Children.Cast<TFilterNode>().Any(c => c.Active);

        /// <summary>Whether item passes this node: a group passes what its active children pass together.</summary>
        protected internal virtual bool Test(object item)
        {
            var active = Children.Cast<TFilterNode>().Where(c => c.Active).ToList();
            if (active.Count == 0) return true;
            return Action == EFilterAction.faFilter ? active.All(c => c.Test(item)) : active.Any(c => c.Test(item));
        }

        /// <summary>The number of items that reach this node's level and pass it.</summary>
        public int Count() => FInput.Cast<object>().Count(TestOwn);

        internal bool TestOwn(object item) => Children.Count == 0 || Children.Cast<TFilterNode>().Any(c => c.Active) ? Test(item) : Children.Cast<TFilterNode>().Any(c => c.Test(item));

        /// <summary>Switches off this node and its descendants from level on, except the nodes listed.</summary>
        public void Deactivate(int level, params TFilterNode[] except)
        {
            foreach (TFilterNode child in Children) child.Deactivate(level, except);
            if (Level >= level && !FilterUnit.InList(this, except)) Activated = false;
        }

        public void IncludeHandler(PropertyChangedEventHandler handler) => FHandlers += handler;
        public void IncludeGUIHandler(PropertyChangedEventHandler handler) => FGUIHandlers += handler;
        public void ExcludeHandler(PropertyChangedEventHandler handler) { FHandlers -= handler; FGUIHandlers -= handler; }

        /// <summary>Tells the handlers; a change that can alter the result has the root filter again.</summary>
        protected internal void Changed(string propertyName, bool refilter)
        {
            var e = new TSenderPropertyChangedEventArgs(this, propertyName);
            FGUIHandlers?.Invoke(this, e);
            for (var n = this; n != null; n = n.Parent) n.FHandlers?.Invoke(n, e);
            if (refilter && Root is TRootFilterNode root) root.Refilter(this);
        }

        /// <summary>Hands the items that reach this node's level to it and its descendants.</summary>
        internal void SetInput(ArrayList input)
        {
            bool changed = !FilterUnit.EqualList(FInput, input) && !(FInput.Count == 0 && input.Count == 0);
            FInput = input;
            foreach (TFilterNode child in Children) child.SetInput(input);
            if (AutoDisable && Children.Count == 0 && FEnabled != Count() > 0) { FEnabled = !FEnabled; Changed("Enabled", false); }
            if (changed) Changed("Items", false);
        }

        public void Free() => Dispose();

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FHandlers = null;
                FGUIHandlers = null;
                Disposed_ = true;
            }
        }

        /// <summary>The ID of a library item: an ID itself, a Gateway item's, or the one its GetID gives.</summary>
        internal static Guid ItemID(object item)
        {
            if (item is Guid id) return id;
            if (item is IItem gatewayItem) return gatewayItem.ID;
            var getID = item?.GetType().GetMethod("GetID", Type.EmptyTypes);
            if (getID != null) return (Guid)getID.Invoke(item, null);
            var property = item?.GetType().GetProperty("ID");
            return property != null ? (Guid)property.GetValue(item, null) : Guid.Empty;
        }
    }

    /// <summary>The top of a filter tree: holds the items and reports which pass.</summary>
    [TUnitName("FenbeBex.Filter")]
    public partial class TRootFilterNode : TFilterNode
    {
        internal ArrayList FItems = new ArrayList(), FResult = new ArrayList();
        internal NotifyCollectionChangedEventHandler FCollectionHandlers;

        public TRootFilterNode(string name) : base(name) { Level = (int)EFilterLevels.lPreProgram; }

        /// <summary>The items that pass the tree.</summary>
        public ArrayList Items => FResult;
        public ArrayList AllItems => FItems;

        public void IncludeCollectionHandler(NotifyCollectionChangedEventHandler handler) => FCollectionHandlers += handler;

        public void SetItems(ArrayList items) { FItems = new ArrayList(items ?? new ArrayList()); UpdateItemsAsync(true, null); }

        public void AddItems(ArrayList items) { FItems.AddRange(items); UpdateItemsAsync(false, null); }

        public void RemoveItems(ArrayList items)
        {
            foreach (object item in items) FItems.Remove(item);
            UpdateItemsAsync(false, null);
        }

        public void UpdateItem(object oldValue, object newValue)
        {
            int index = FItems.IndexOf(oldValue);
            if (index >= 0) FItems[index] = newValue; else FItems.Add(newValue);
            UpdateItemsAsync(false, null);
        }

        public void UpdateItems(ArrayList oldValues, ArrayList newValues)
        {
            for (int i = 0; i < oldValues.Count; i++)
            {
                int index = FItems.IndexOf(oldValues[i]);
                if (index >= 0) FItems[index] = newValues[i]; else FItems.Add(newValues[i]);
            }
            UpdateItemsAsync(false, null);
        }

        /// <summary>Filters the items again (at once here) and calls callback when done.</summary>
        public void UpdateItemsAsync(bool reset, TNotifyEvent callback)
        {
            Refilter(this);
            callback?.Invoke(this);
        }

        internal void Refilter(TFilterNode sender)
        {
            ArrayList current = new ArrayList(FItems);
            foreach (var level in Children.Cast<TFilterNode>().GroupBy(FilterUnit.SignificantLevel).OrderBy(g => g.Key))
            {
                ArrayList input = current;
                foreach (TFilterNode group in level) group.SetInput(input);
                current = new ArrayList(input.Cast<object>().Where(i => level.Where(g => g.Action != EFilterAction.faInclude && g.Active).All(g => g.Test(i))).ToList());
                foreach (TFilterNode include in level.Where(g => g.Action == EFilterAction.faInclude && g.Active))
                    foreach (object item in FItems)
                        if (include.Test(item) && !current.Contains(item)) current.Add(item);
            }
            FResult = current;
            FInput = new ArrayList(FItems);
            FCollectionHandlers?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset, 0, null, FResult.Cast<object>().ToList()));
        }
    }

    /// <summary>A leaf that passes the items its test accepts (or, negative, rejects).</summary>
    [TUnitName("FenbeBex.Filter")]
    public partial class TFilter : TFilterNode
    {
        internal DTest FTest;
        internal bool FNegative;

        public TFilter() { }
        public TFilter(string name) : base(name) { }
        public TFilter(string name, DTest Filter, bool negative = false) : base(name) { FTest = Filter; FNegative = negative; }

        protected internal override bool Test(object item) => FTest == null || FTest(item) != FNegative;
    }

    /// <summary>A leaf that passes the items whose property (GetProperty) is one of its values.</summary>
    [TUnitName("FenbeBex.Filter")]
    public partial class TPropertyFilter : TFilter
    {
        internal ArrayList FProperties = new ArrayList();

        public TPropertyFilter() { }
        public TPropertyFilter(string name) : base(name) { }
        public TPropertyFilter(string name, object[] properties) : base(name) { FProperties = new ArrayList(properties); }
        public TPropertyFilter(string name, ArrayList properties) : base(name) { FProperties = new ArrayList(properties); }
        public TPropertyFilter(string name, DTest Filter, bool negative = false) : base(name, Filter, negative) { }

        /// <summary>The first value: the one a type filter stands for.</summary>
        public object Value => FProperties.Count > 0 ? FProperties[0] : null;

        public void SetValues(ArrayList values)
        {
            FProperties = new ArrayList(values);
            if (Root is TRootFilterNode root) root.Refilter(this);
        }

        protected internal virtual object GetProperty(object value) => value;

        protected internal override bool Test(object item) => FTest != null ? base.Test(item) : FProperties.Contains(GetProperty(item));
    }

    /// <summary>A leaf per value of a list (material or section types), made by ToFilter.</summary>
    [TUnitName("FenbeBex.Filter")]
    public abstract partial class TPropertyFilterGroup : TFilterNode
    {
        internal ArrayList FList = new ArrayList();
        internal bool FFixedID;
        /// <summary>Values added later start activated.</summary>
        public bool ActivateNewItems;

        public TPropertyFilterGroup() { }
        public TPropertyFilterGroup(string name) : base(name) { }
        public TPropertyFilterGroup(string name, ArrayList list, bool fixedID = false) : base(name)
        {
            FList = new ArrayList(list ?? new ArrayList());
            FFixedID = fixedID;
            foreach (object value in FList.Count > 0 ? FList : Defaults()) AddValue(value);
        }

        protected internal abstract TFilterNode ToFilter(object value, bool fixedID);

        protected internal virtual ArrayList Defaults() => new ArrayList();

        public void AddValue(object value)
        {
            TFilterNode filter = ToFilter(value, FFixedID);
            filter.Level = Level;
            filter.FActivated = ActivateNewItems;
            AddChild(filter);
        }

        public void SetAllActivated(bool value)
        {
            foreach (TFilterNode child in Children) child.FActivated = value;
            Changed("Activated", true);
        }
    }

    /// <summary>A leaf that passes the items of one item set of the library.</summary>
    [TUnitName("FenbeBex.Filter")]
    public partial class TGroupFilter : TFilter
    {
        internal GalreTia.Gateway.Contracts.Remoting.ItemSet FItemSet;

        public TGroupFilter(GalreTia.Gateway.Contracts.Remoting.ItemSet itemset) : base(itemset.Name?.ToString())
        {
            FItemSet = itemset;
            ID = itemset.ID;
        }

        protected internal override bool Test(object item) => FItemSet.ItemIDs != null && FItemSet.ItemIDs.Contains(ItemID(item));
    }

    /// <summary>A leaf that passes the items whose ID is one of its values.</summary>
    [TUnitName("FenbeBex.Filter")]
    public partial class TIDFilter : TPropertyFilter
    {
        public TIDFilter(string name, object[] properties) : base(name, properties) { }

        protected internal override object GetProperty(object value) => ItemID(value);
    }

    /// <summary>The search: passes the items whose name (DGetName) holds Value, ignoring case.</summary>
    [TUnitName("FenbeBex.Filter")]
    public partial class TNameFilter : TFilter
    {
        internal DGetName FGetName;
        internal string FValue = "";

        public TNameFilter(string name, DGetName getName) : base(name) { FGetName = getName; }

        public string Value
        {
            get => FValue;
            set { if (FValue != value) { FValue = value ?? ""; Changed("Value", true); } }
        }

        protected internal override bool Test(object item) => (FGetName(item) ?? "").IndexOf(FValue, StringComparison.CurrentCultureIgnoreCase) >= 0;
    }

    /// <summary>A leaf that passes the sections of one section type.</summary>
    [TUnitName("FenbeBex.SectionFilter")]
    public partial class TSectionTypeFilter : TPropertyFilter
    {
        public TSectionTypeFilter(ESectionType value) : base(value.ToString(), new object[] { value }) { }

        protected internal override object GetProperty(object value) => value is TSection section ? (object)section.SectionType
            : value is GalreTia.Gateway.Client.ParametricSectionOverviewItem p ? GalreTia.TParametricSection.ConvertSectionType(GalreTia.TParametricSection.MetaClass.Instance, p.Data.Definition.SectionType)
            : value is GalreTia.Gateway.Client.CustomSectionOverviewItem ? (object)ESectionType.Custom : null;
    }

    /// <summary>The section type filters; by default one per shape the library holds.</summary>
    [TUnitName("FenbeBex.SectionFilter")]
    public partial class TSectionTypeGroupFilter : TPropertyFilterGroup
    {
        public TSectionTypeGroupFilter(string name) : base(name, null, false) { }
        public TSectionTypeGroupFilter(string name, object[] list, bool fixedID) : base(name, new ArrayList(list), fixedID) { }
        public TSectionTypeGroupFilter(string name, ArrayList list, bool fixedID) : base(name, list, fixedID) { }

        /// <summary>The parametric shapes, from the solid rectangle up to the end marker.</summary>
        public static ArrayList Default() => new ArrayList(Enum.GetValues(typeof(ESectionType)).Cast<ESectionType>()
            .Where(t => t >= ESectionType.SolidRectangular && t < ESectionType.NotSupported).ToList());

        public static readonly ArrayList SectionFilter = Default();

        protected internal override ArrayList Defaults() => Default();

        protected internal override TFilterNode ToFilter(object value, bool fixedID) => new TSectionTypeFilter((ESectionType)value);
    }

    /// <summary>A leaf for the origin of items (read-only library items or the user's).</summary>
    [TUnitName("FenbeBex.Filter")]
    public partial class TOriginFilter : TFilter
    {
        public bool IsReadOnly;
    }

    /// <summary>
    /// Keeps a filter node's name in the current language: Update sets it to the TBDTaalBox string
    /// named by the key.
    /// </summary>
    [TUnitName("FenbeBex.Filter")]
    public partial class TFilterNameTranslationSetter
    {
        internal TFilterNode FNode;
        internal string FKey;

        public static TFilterNameTranslationSetter GetTranslator(TFilterNode node, string key) => new TFilterNameTranslationSetter { FNode = node, FKey = key };

        [TMethod(4)]
        public static TFilterNameTranslationSetter GetTranslator(__na21253d601aa31a4612b438b Self, TFilterNode node, string key) => GetTranslator(node, key);

        public void Update()
        {
            var member = typeof(TBDTaalBox).GetMember(FKey, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static).FirstOrDefault();
            if (member is System.Reflection.PropertyInfo p) FNode.Name = (string)p.GetValue(null, null);
            else if (member is System.Reflection.FieldInfo f) FNode.Name = (string)f.GetValue(null);
        }

        /// <summary>The metaclass, in both spellings its callers use.</summary>
        public partial class av : __na21253d601aa31a4612b438b
        {
            public static readonly av jb = new av(), Selection = jb;
            public av() { FInstanceTypeHandle = typeof(TFilterNameTranslationSetter).TypeHandle; }
        }

        public partial class MetaClass : av
        {
            public static readonly MetaClass Instance = new MetaClass();
        }
    }
}
