/*
 * Builds display names for database items and appends " [MODIFIED]" when a name already exists in
 * the global model. Whether an instance's name is a duplicate is cached per instance and refreshed
 * only when the shared static FDatabaseVersionIndex, read under the reader lock of
 * DatabaseItem.dbItemLock, has moved past the instance's FNameVersionIndex. The static type-based
 * NameExists overload sends each lookup to the materials, the sections or both, depending on the
 * item's type. Properties forward to Get/Set accessor methods, and the getters for names add the
 * annex.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using GalreTia.Gateway.Contracts;
using GalreTia.Units;
using Galretia;
using TClass = Borland.Delphi.__na21253d601aa31a4612b438b;

namespace GalreTia
{
    [TUnitName("GalreTia.DatabaseItem")]
    public abstract partial class TDatabaseItem : IDatabaseItem, ICloneable
    {
        /// <summary>
        /// Database version at which FDuplicateName was last computed; it starts at 0, so while the
        /// static index is also 0 no lookup runs and FDuplicateName stays false.
        /// </summary>
        internal int FNameVersionIndex;
        internal bool FDuplicateName;
        /// <summary>
        /// One counter shared by all items; here it is only read, under the reader lock, and
        /// compared against each instance's FNameVersionIndex.
        /// </summary>
        internal static int FDatabaseVersionIndex;

        /// <summary>
        /// Forces the static initializer of GalreTia.Units.DatabaseItem to run first, so dbItemLock
        /// and GlobalModel exist before any item reads them.
        /// </summary>
        static TDatabaseItem()
        {
            RuntimeHelpers.RunClassConstructor(typeof(GalreTia.Units.DatabaseItem).TypeHandle);
        }

        public TDatabaseItem()
        {
        }

        /// <summary>
        /// Returns null rather than "" when the item is read-only or GlobalModel is null; appending
        /// null to a string in C# leaves it unchanged, so callers still get the plain name.
        /// </summary>
        protected internal string GetPossibleNameAnnex(string name)
        {
            int index;
            string result;
            result = null;
            if ((!this.IsReadOnly) && (DatabaseItem.GlobalModel != null))
            {
                // Times out after 30 seconds and then throws; because the acquire is outside the
                // try, the finally only releases a lock that was actually taken.
                DatabaseItem.dbItemLock.AcquireReaderLock(30000);
                try
                {
                    // Only the snapshot of the counter is taken under the lock; the name lookup
                    // below runs without it.
                    index = FDatabaseVersionIndex;
                }
                finally
                {
                    DatabaseItem.dbItemLock.ReleaseReaderLock();
                }
                // Example: with FNameVersionIndex 3 and index 5, NameExists runs, its answer is
                // cached and FNameVersionIndex becomes 5; later calls at version 5 reuse the
                // cached flag without a lookup.
                if (this.FNameVersionIndex < index)
                {
                    this.FDuplicateName = this.NameExists(name);
                    this.FNameVersionIndex = index;
                }
                if (this.FDuplicateName)
                {
                    result = " [MODIFIED]";
                }

            }
            return result;
        }

        /// <summary>
        /// Class-level variant for callers without an instance: it returns "" instead of null,
        /// ignores Self, does no caching and queries the model on every call.
        /// </summary>
        [TMethod(MethodKind.vkClassFunction)]
        protected internal static string GetPossibleNameAnnex(TDatabaseItem.gn Self, string name, bool readOnly, Type itemType)
        {
            string result;
            result = "";
            if ((!readOnly) && (TDatabaseItem.NameExists(TDatabaseItem.gn.sx, name, itemType)))
            {
                result = " [MODIFIED]";
            }
            return result;
        }

        [TMethod(MethodKind.vkClassFunction)]
        protected internal static bool NameExists(TDatabaseItem.gn Self, string name, IDatabaseItem obj)
        {
            bool result;
            result = TDatabaseItem.NameExists(Self, name, obj.GetType());
            return result;
        }

        protected internal bool NameExists(string name)
        {
            bool result;
            result = TDatabaseItem.NameExists(TDatabaseItem.gn.sx, name, (IDatabaseItem)this);
            return result;
        }

        /// <summary>
        /// Checks run in order: TMaterial or a subclass searches materials, TSection or a subclass
        /// searches sections, exactly TVariableSection searches sections, and any other type
        /// searches both.
        /// </summary>
        [TMethod(MethodKind.vkClassFunction)]
        protected internal static bool NameExists(TDatabaseItem.gn Self, string name, Type itemType)
        {
            bool result;
            if ((object.Equals(itemType, typeof(TMaterial))) || (itemType.IsSubclassOf(typeof(TMaterial))))
            {
                result = GalreTia.Units.DatabaseItem.GlobalModel.FindNameInMaterials(name);
            }
            else
            {
                if ((object.Equals(itemType, typeof(TSection))) || (itemType.IsSubclassOf(typeof(TSection))))
                {
                    result = GalreTia.Units.DatabaseItem.GlobalModel.FindNameInSections(name);
                }
                else
                {
                    if ((object.Equals(itemType, typeof(TVariableSection))))
                    {
                        result = GalreTia.Units.DatabaseItem.GlobalModel.FindNameInSections(name);
                    }
                    else
                    {
                        // The || short-circuits, so the materials are searched only when the
                        // sections have no match.
                        result = ((GalreTia.Units.DatabaseItem.GlobalModel.FindNameInSections(name)) || (GalreTia.Units.DatabaseItem.GlobalModel.FindNameInMaterials(name)));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Example: if GetDefaultItemName returns "Steel" and that name is already in the model,
        /// the result is "Steel [MODIFIED]".
        /// </summary>
        protected internal string GetDefaultName()
        {
            string result;
            result = this.GetDefaultItemName();
            result += this.GetPossibleNameAnnex(result);
            return result;
        }

        /// <summary>
        /// Explicit interface implementation that routes to the protected internal method, so
        /// interface callers get the same annexed name.
        /// </summary>
        string IDatabaseItem.GetDefaultName()
        {
            return this.GetDefaultName();
        }


        /// <summary>
        /// The cached duplicate flag is not keyed by culture, so within one database version the
        /// first name checked decides the annex for every culture.
        /// </summary>
        protected internal string GetName(string culture)
        {
            string result;
            result = this.GetItemName(culture);
            result += this.GetPossibleNameAnnex(result);
            return result;
        }

        string IDatabaseItem.GetName(string culture)
        {
            return this.GetName(culture);
        }


        [Browsable(false)]
        public Guid ID
        {
            get
            {
                Guid result;
                result = this.GetID();
                return result;
            }
            [param: In]
            set
            {
                this.SetID(value);
            }
        }


        [Browsable(false)]
        public int Version
        {
            get
            {
                int result;
                result = this.GetVersion();
                return result;
            }
            [param: In]
            set
            {
                this.SetVersion(value);
            }
        }


        /// <summary>
        /// The getter returns the annexed name while the setter passes the raw value on, so reading
        /// right after writing can differ by " [MODIFIED]".
        /// </summary>
        [Browsable(false)]
        public string DefaultName
        {
            get
            {
                string result;
                result = this.GetDefaultName();
                return result;
            }
            [param: In]
            set
            {
                this.SetDefaultName(value);
            }
        }


        /// <summary>
        /// IndexerName makes this indexer visible as "Name" to other .NET languages; the getter
        /// annexes the culture's name just as GetName does.
        /// </summary>
        [IndexerName("Name")]
        [Browsable(false)]
        public string this[string culture]
        {
            get
            {
                string result;
                result = this.GetName(culture);
                return result;
            }
            [param: In]
            set
            {
                this.SetName(culture, value);
            }
        }


        /// <summary>
        /// When true, GetPossibleNameAnnex returns null, so names are shown without the annex.
        /// </summary>
        [Browsable(false)]
        public bool IsReadOnly
        {
            get
            {
                bool result;
                result = this.GetIsReadOnly();
                return result;
            }
            [param: In]
            set
            {
                this.SetIsReadOnly(value);
            }
        }


        [Browsable(false)]
        public bool Visible
        {
            get
            {
                bool result;
                result = this.GetIsVisible();
                return result;
            }
            [param: In]
            set
            {
                this.SetIsVisible(value);
            }
        }


        /// <summary>
        /// Each subclass supplies its own copy, which is how ICloneable is met.
        /// </summary>
        public abstract object Clone();

        public abstract void ClearAliases();

        /// <summary>
        /// Declaring Equals abstract makes every subclass define its own identity equality,
        /// separately from EqualContent.
        /// </summary>
        public abstract override bool Equals(object obj);

        public abstract bool EqualContent(object obj);

        /// <summary>
        /// These two supply the raw names that GetDefaultName and GetName extend with the annex.
        /// </summary>
        protected internal abstract string GetDefaultItemName();
        protected internal abstract string GetItemName(string culture);

        #region Automatically added DelphiObject code.

        /// <summary>
        /// The members in this region forward TObject-style calls to TObjectHelper, casting Self to
        /// TClass for the class-level ones.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(TClass))]
        public TClass ClassType() { return TObjectHelper.ClassType(this); }
        [TMethod(MethodKind.vkClassFunction)]
        public static string ClassName(TDatabaseItem.gn Self) { return TObjectHelper.ClassName((TClass)Self); }
        [TMethod(MethodKind.vkClassFunction)]
        public static bool ClassNameIs(TDatabaseItem.gn Self, [In] string Name) { return TObjectHelper.ClassNameIs((TClass)Self, Name); }
        [TMethod(MethodKind.vkClassFunction)]
        [return: TAliasType(typeof(TClass))]
        public static TClass ClassParent(TDatabaseItem.gn Self) { return TObjectHelper.ClassParent((TClass)Self); }
        [TMethod(MethodKind.vkClassFunction)]
        public static Type ClassInfo(TDatabaseItem.gn Self) { return TObjectHelper.ClassInfo((TClass)Self); }
        [TMethod(MethodKind.vkClassFunction)]
        public static bool InheritsFrom(TDatabaseItem.gn Self, TClass AClass) { return TObjectHelper.InheritsFrom((TClass)Self, AClass); }
        [TMethod(MethodKind.vkClassFunction)]
        public static MemberInfo MethodAddress(TDatabaseItem.gn Self, [In] string AName) { return TObjectHelper.MethodAddress((TClass)Self, AName); }
        [TMethod(MethodKind.vkClassFunction)]
        public static string MethodName(TDatabaseItem.gn Self, MemberInfo ACode) { return TObjectHelper.MethodName((TClass)Self, ACode); }
        public object FieldAddress([In] string AName) { return TObjectHelper.FieldAddress(this, AName); }
        public void Dispatch(ref object Message) { TObjectHelper.Dispatch(this, ref Message); }

        #endregion
    }
}
