/*
 * Adapts two stores of property groups to the TCommonUBSM interface. TUBSMMaterialTools edits a
 * MaterialItem's Properties.PropertyGroups, and TUBSMSectionTools edits a SectionProperties
 * object; both address data by group index plus item index within a group's Values, Flags, Texts
 * or Functions list. TUBSMSectionTools also looks items up by key. IndexOf picks a group by
 * standard and material GUID, with fallbacks to the material-independent group, the parent
 * standard and the User standard, and the GetIndexOf* methods repeat that chain until the key
 * turns up. Keyed setters write only to the exact group and create it through AddGroup when
 * absent, while keyed getters throw when no group or key is found. TMVVMTools reads and writes
 * per-culture names on an AliasedString and forwards object-inspection calls to TObjectHelper.
 */
namespace GalreTia {
    namespace UBSM {
        [Borland.Delphi.TUnitName("GalreTia.UBSM.Common")]
        public class TUBSMMaterialTools : GalreTia.UBSM.TCommonUBSM {
            /// <summary>
            /// The material record that every method reads and writes through
            /// data.Properties.PropertyGroups. It is set once by the constructor and is not
            /// checked, so a null item makes each call throw.
            /// </summary>
            internal GalreTia.Gateway.Client.Data.MaterialItem data;
            /// <summary>
            /// The count is the exclusive upper bound for every group argument the methods below
            /// accept.
            /// </summary>
            public override int GetNumberOfGroups() {
                int Result;
                Result = data.Properties.PropertyGroups.Count;
                return Result;
            }
            
            public override int AddGroup(GalreTia.UBSM.General.Standards standard) {
                int Result;
                // The new group is tagged with the standard and starts empty; items are added
                // later through AddItem with the returned index.
                GalreTia.UBSM.Analysis.MaterialPropertyGroup tmp = new GalreTia.UBSM.Analysis.MaterialPropertyGroup();
                tmp.Standard = standard;
                data.Properties.PropertyGroups.Add(tmp);
                // The new group is last, so its index is Count - 1: with two groups already
                // present the result is 2.
                Result = (data.Properties.PropertyGroups.Count - 1);
                return Result;
            }
            
            public override GalreTia.UBSM.General.Standards GetStandard(int index) {
                GalreTia.UBSM.General.Standards Result;
                // There is no bounds check: index goes straight to PropertyGroups and must lie in
                // 0 to GetNumberOfGroups() - 1.
                Result = data.Properties.PropertyGroups[index].Standard;
                return Result;
            }
            
            public TUBSMMaterialTools(GalreTia.Gateway.Client.Data.MaterialItem data) : 
                    base() {
                this.data = data;
            }
            
            public override void RemoveValue(int group, int value) {
                // value is a position in the group's Values list. List<T>.RemoveAt throws
                // ArgumentOutOfRangeException outside 0 to Count - 1 and shifts later items down
                // by one, so any stored index past the removed one now points at the next item.
                data.Properties.PropertyGroups[group].Values.RemoveAt(value);
            }
            
            /// <summary>
            /// The AddItem overloads differ only in item type, which selects the list the item is
            /// appended to: Values, Functions, Texts or Flags. The appended item's index equals
            /// that list's Count before the call.
            /// </summary>
            public override void AddItem(int group, GalreTia.UBSM.Analysis.PropertyValue v) {
                data.Properties.PropertyGroups[group].Values.Add(v);
            }
            
            /// <summary>
            /// The SetItem overloads are chosen by the type of value: double for Values,
            /// PropertyFunction for Functions, string for Texts and bool for Flags. This one
            /// changes Value on the existing entry in place.
            /// </summary>
            public override void SetItem(int group, int index, double value) {
                data.Properties.PropertyGroups[group].Values[index].Value = value;
            }
            
            public override double GetValue(int group, int value) {
                double Result;
                Result = data.Properties.PropertyGroups[group].Values[value].Value;
                return Result;
            }
            
            public override System.Collections.Generic.List<GalreTia.UBSM.Analysis.PropertyValue> GetValues(int group) {
                System.Collections.Generic.List<GalreTia.UBSM.Analysis.PropertyValue> Result;
                // The group's own list is returned, not a copy, so adding or removing through it
                // changes the material directly.
                Result = data.Properties.PropertyGroups[group].Values;
                return Result;
            }
            
            /// <summary>
            /// Removing a function shifts later functions down by one, just as RemoveValue does for
            /// Values.
            /// </summary>
            public override void RemoveFunction(int group, int value) {
                data.Properties.PropertyGroups[group].Functions.RemoveAt(value);
            }
            
            public override void AddItem(int group, GalreTia.UBSM.Analysis.PropertyFunction f) {
                data.Properties.PropertyGroups[group].Functions.Add(f);
            }
            
            public override void SetItem(int group, int index, GalreTia.UBSM.Analysis.PropertyFunction value) {
                // Unlike the other SetItem overloads, which change a field of the stored entry,
                // this one replaces the whole PropertyFunction at that position.
                data.Properties.PropertyGroups[group].Functions[index] = value;
            }
            
            public override GalreTia.UBSM.Analysis.PropertyFunction GetFunction(int group, int value) {
                GalreTia.UBSM.Analysis.PropertyFunction Result;
                // Both indices go unchecked into the lists, so they must come from
                // GetNumberOfGroups and GetFunctions(group).Count.
                Result = data.Properties.PropertyGroups[group].Functions[value];
                return Result;
            }
            
            public override System.Collections.Generic.List<GalreTia.UBSM.Analysis.PropertyFunction> GetFunctions(int group) {
                System.Collections.Generic.List<GalreTia.UBSM.Analysis.PropertyFunction> Result;
                Result = data.Properties.PropertyGroups[group].Functions;
                return Result;
            }
            
            public override void RemoveText(int group, int value) {
                data.Properties.PropertyGroups[group].Texts.RemoveAt(value);
            }
            
            public override void AddItem(int group, GalreTia.UBSM.Analysis.PropertyText f) {
                data.Properties.PropertyGroups[group].Texts.Add(f);
            }
            
            public override void SetItem(int group, int index, string value) {
                data.Properties.PropertyGroups[group].Texts[index].Value = value;
            }
            
            public override string GetText(int group, int value) {
                string Result;
                Result = data.Properties.PropertyGroups[group].Texts[value].Value;
                return Result;
            }
            
            /// <summary>
            /// Like GetValues, this returns the live Texts list of the group.
            /// </summary>
            public override System.Collections.Generic.List<GalreTia.UBSM.Analysis.PropertyText> GetTexts(int group) {
                System.Collections.Generic.List<GalreTia.UBSM.Analysis.PropertyText> Result;
                Result = data.Properties.PropertyGroups[group].Texts;
                return Result;
            }
            
            public override void AddItem(int group, GalreTia.UBSM.Analysis.PropertyFlag v) {
                data.Properties.PropertyGroups[group].Flags.Add(v);
            }
            
            public override void SetItem(int group, int index, bool value) {
                data.Properties.PropertyGroups[group].Flags[index].Value = value;
            }
            
            /// <summary>
            /// Flags are addressed like Values: group index first, then the position in that
            /// group's Flags list.
            /// </summary>
            public override bool GetFlag(int group, int value) {
                bool Result;
                Result = data.Properties.PropertyGroups[group].Flags[value].Value;
                return Result;
            }
            
            public override System.Collections.Generic.List<GalreTia.UBSM.Analysis.PropertyFlag> GetFlags(int group) {
                System.Collections.Generic.List<GalreTia.UBSM.Analysis.PropertyFlag> Result;
                Result = data.Properties.PropertyGroups[group].Flags;
                return Result;
            }
            
            /// <summary>
            /// Makes sure the class constructor of GalreTia.UBSM.Units.Common has run before this
            /// class is used.
            /// </summary>
            static TUBSMMaterialTools() {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.UBSM.Units.Common).TypeHandle);
            }
        }
        
        [Borland.Delphi.TUnitName("GalreTia.UBSM.Common")]
        public partial class TUBSMSectionTools : GalreTia.UBSM.TCommonUBSM {
            /// <summary>
            /// The section property set that this instance edits; every group index refers to
            /// data.PropertyGroups.
            /// </summary>
            internal GalreTia.UBSM.Analysis.SectionProperties data;
            public override int GetNumberOfGroups() {
                int Result;
                Result = data.PropertyGroups.Count;
                return Result;
            }
            
            /// <summary>
            /// Appends a group with no material overrides and leaves UserDefined as the new group
            /// was constructed, unlike the overload that takes a material GUID.
            /// </summary>
            public override int AddGroup(GalreTia.UBSM.General.Standards standard) {
                int Result;
                GalreTia.UBSM.Analysis.SectionPropertyGroup tmp = new GalreTia.UBSM.Analysis.SectionPropertyGroup();
                tmp.Standard = standard;
                data.PropertyGroups.Add(tmp);
                Result = (data.PropertyGroups.Count - 1);
                return Result;
            }
            
            /// <summary>
            /// Creates a group for a standard, optionally bound to one material, and returns its
            /// index, Count - 1.
            /// </summary>
            public int AddGroup(GalreTia.UBSM.General.Standards standard, System.Guid materialID) {
                int Result = 0;
                int i = 0;
                // The override entry is only attached when materialID is not Guid.Empty. An empty
                // GUID therefore yields an override-free group, which IndexOf treats as the
                // standard's material-independent default.
                GalreTia.UBSM.General.GuidMapItem overrideItem = new GalreTia.UBSM.General.GuidMapItem();
                overrideItem.ReplacedWith = materialID;
                
                GalreTia.UBSM.Analysis.SectionPropertyGroup newGroup = new GalreTia.UBSM.Analysis.SectionPropertyGroup();
                newGroup.Standard = standard;
                if (materialID != System.Guid.Empty)
                {
                    newGroup.MaterialOverrides.Add(overrideItem);
                }
                // UserDefined is copied onto the new group only when every existing group has the
                // same value. resultModSet takes group 0's value (false when there are none), and
                // the loop stops at the first group that differs. Example: [true, true] gives
                // true; with [true, false], isModSet turns false at i = 1 and UserDefined is left
                // as constructed; an empty list gives false.
                bool isModSet = true;
                bool resultModSet;
                if (data.PropertyGroups.Count > 0)
                {
                    resultModSet = data.PropertyGroups[0].UserDefined;
                }
                else
                {
                    resultModSet = false;
                }
                for (i = 1; ((i < data.PropertyGroups.Count)&&isModSet); i += 1)
                {
                    isModSet = (data.PropertyGroups[i].UserDefined==resultModSet);
                }
                if (isModSet)
                {
                    newGroup.UserDefined = resultModSet;
                }
                // The new group goes last, so existing group indices held by callers stay valid.
                data.PropertyGroups.Add(newGroup);
                Result = (data.PropertyGroups.Count - 1);
                return Result;
            }
            
            public override GalreTia.UBSM.General.Standards GetStandard(int index) {
                GalreTia.UBSM.General.Standards Result;
                Result = data.PropertyGroups[index].Standard;
                return Result;
            }
            
            /// <summary>
            /// Finds the group for a standard and material and returns -1 when none fits. The scan
            /// stops at the first group of the standard whose MaterialOverrides hold a ReplacedWith
            /// equal to materialID, or at the first override-free group for Guid.Empty. While
            /// scanning, it remembers the last override-free group of that standard in
            /// materialGroup. Example: with groups [0: A, none; 1: A, G], IndexOf(A, G, ...)
            /// returns 1, and IndexOf(A, H, true, false) finds nothing and falls back to 0.
            /// </summary>
            public int IndexOf(GalreTia.UBSM.General.Standards standard, System.Guid materialID, bool useDefault, bool useParent) {
                int Result = 0;
                int i = 0;
                int j = 0;
                int materialGroup = (int)(-1);
                Result = (int)(-1);
                for (i = 0; ((i < data.PropertyGroups.Count)&&(Result==(int)(-1))); i += 1) {
                    if (data.PropertyGroups[i].Standard==standard) {
                        if (data.PropertyGroups[i].MaterialOverrides.Count==0) {
                            materialGroup = i;
                            if (materialID==System.Guid.Empty) {
                                Result = i;
                            }
                        }
                        else {
                            for (j = 0; ((j < data.PropertyGroups[i].MaterialOverrides.Count)&&(Result==(int)(-1))); j += 1) {
                                if (data.PropertyGroups[i].MaterialOverrides[j].ReplacedWith==materialID) {
                                    Result = i;
                                }
                            }
                        }
                    }
                }
                // useDefault lets a material-specific request fall back to materialGroup, which is
                // still -1 when the standard has no override-free group.
                if (((Result==(int)(-1))&useDefault)) {
                    Result = materialGroup;
                }
                // useParent retries on the standard returned by NormInformation.GetParent with
                // useParent off, so the search climbs one level only. When the standard is its own
                // parent and useDefault is set, the retry goes to User without further fallbacks
                // instead. A standard that is its own parent, searched without useDefault, just
                // repeats the same exact search.
                if (((Result==(int)(-1))&useParent)) {
                    GalreTia.UBSM.General.Standards parent;
                    parent = Galretia.Units.NormInformation.GetParent(standard);
                    if (((parent==standard)&&useDefault)&&((System.UInt32)(standard)!=(System.UInt32)(GalreTia.UBSM.General.Standards.User))) {
                        Result = (int)(IndexOf(GalreTia.UBSM.General.Standards.User, materialID, false, false));
                    }
                    else {
                        Result = (int)(IndexOf(parent, materialID, useDefault, false));
                    }
                }
                // As a last resort under useDefault, any standard other than User falls back to
                // the User groups, including User's override-free group. Excluding User itself
                // keeps this recursion finite.
                if (((Result==(int)(-1))&useDefault)&&((System.UInt32)(standard)!=(System.UInt32)(GalreTia.UBSM.General.Standards.User))) {
                    Result = (int)(IndexOf(GalreTia.UBSM.General.Standards.User, materialID, true, false));
                }
                return Result;
            }
            
            public bool Exists(string key, GalreTia.UBSM.General.Standards s, bool useDefault, bool useParent) {
                bool Result = false;
                return Result;
            }
            
            /// <summary>
            /// Appends every item of the source group to the destination group. The source is found
            /// with the given fallbacks; the destination is matched exactly and created when
            /// missing. Nothing happens when no source group exists. Items already in the
            /// destination are kept, so copying twice leaves duplicates.
            /// </summary>
            public void Copy(GalreTia.UBSM.General.Standards srcStandard, System.Guid srcMaterialID, GalreTia.UBSM.General.Standards dstStandard, System.Guid dstMaterialID, bool useDefault, bool useParent) {
                int i = 0;
                int sGroup = 0;
                int dGroup = 0;
                int count;
                sGroup = (int)(IndexOf(srcStandard, srcMaterialID, useDefault, useParent));
                if (sGroup!=(int)(-1)) {
                    dGroup = (int)(IndexOf(dstStandard, dstMaterialID, false, false));
                    if (dGroup==(int)(-1)) {
                        // The new group carries dstMaterialID as its only override, or none for
                        // Guid.Empty, so the exact search that follows finds it.
                        AddGroup(dstStandard, dstMaterialID);
                        dGroup = (int)(IndexOf(dstStandard, dstMaterialID, false, false));
                    }
                    // Each count is read before its loop. When source and destination are the same
                    // group, items appended during the loop are therefore not copied again, and
                    // the loop ends. Each item is appended as its Clone(), cast back to the item
                    // type so that the matching AddItem overload is chosen.
                    count = data.PropertyGroups[sGroup].Values.Count;
                    for (i = 0; i < count; i += 1) {
                        AddItem(dGroup, (GalreTia.UBSM.Analysis.PropertyValue)(data.PropertyGroups[sGroup].Values[i].Clone()));
                    }
                    count = data.PropertyGroups[sGroup].Flags.Count;
                    for (i = 0; i < count; i += 1) {
                        AddItem(dGroup, (GalreTia.UBSM.Analysis.PropertyFlag)(data.PropertyGroups[sGroup].Flags[i].Clone()));
                    }
                    count = data.PropertyGroups[sGroup].Texts.Count;
                    for (i = 0; i < count; i += 1) {
                        AddItem(dGroup, (GalreTia.UBSM.Analysis.PropertyText)(data.PropertyGroups[sGroup].Texts[i].Clone()));
                    }
                    count = data.PropertyGroups[sGroup].Functions.Count;
                    for (i = 0; i < count; i += 1) {
                        AddItem(dGroup, (GalreTia.UBSM.Analysis.PropertyFunction)(data.PropertyGroups[sGroup].Functions[i].Clone()));
                    }
                }
            }
            
            /// <summary>
            /// Stores the section properties without validation, so a null argument only fails at
            /// the first method call.
            /// </summary>
            public TUBSMSectionTools(GalreTia.UBSM.Analysis.SectionProperties data) : 
                    base() {
                this.data = data;
            }
            
            /// <summary>
            /// Same shifting rule as on the material side: later values move down one position.
            /// </summary>
            public override void RemoveValue(int group, int value) {
                data.PropertyGroups[group].Values.RemoveAt(value);
            }
            
            public override void AddItem(int group, GalreTia.UBSM.Analysis.PropertyValue v) {
                GalreTia.UBSM.Analysis.PropertyValue tmp = new GalreTia.UBSM.Analysis.PropertyValue();
                tmp = v;
                data.PropertyGroups[group].Values.Add(tmp);
            }
            
            /// <summary>
            /// Changes Value of an existing entry in place; the index must already exist in the
            /// group's Values.
            /// </summary>
            public override void SetItem(int group, int index, double value) {
                data.PropertyGroups[group].Values[index].Value = value;
            }
            
            public override double GetValue(int group, int value) {
                double Result;
                Result = data.PropertyGroups[group].Values[value].Value;
                return Result;
            }
            
            /// <summary>
            /// Resolves key with all fallbacks enabled and returns its number. It throws
            /// System.Exception with text from TBDTaalBox.GetString when no group is found. When
            /// the group lacks the key, the message is the key followed by another such text.
            /// </summary>
            public double GetValue(string key, GalreTia.UBSM.General.Standards s, System.Guid materialID) {
                double Result;
                int iGroup = 0;
                int iProp = 0;
                GetIndexOfValue(key, s, materialID, true, true, ref iGroup, ref iProp);
                if (iGroup==(int)(-1)) {
                    throw new System.Exception(Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.eq.ra, 117));
                }
                if (iProp==(int)(-1)) {
                    throw new System.Exception(key+Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.eq.ra, 126));
                }
                Result = GetValue(iGroup, iProp);
                return Result;
            }
            
            public override System.Collections.Generic.List<GalreTia.UBSM.Analysis.PropertyValue> GetValues(int group) {
                System.Collections.Generic.List<GalreTia.UBSM.Analysis.PropertyValue> Result;
                Result = data.PropertyGroups[group].Values;
                return Result;
            }
            
            /// <summary>
            /// Outputs the group and the position of key in that group's Values, with iProp -1 when
            /// the key is not found. The group comes from IndexOf with the same fallbacks. Only
            /// when that group lacks the key are the override-free group, the parent standard (one
            /// level) and the User standard tried, in that order. Each attempt overwrites both ref
            /// outputs, so after a total miss they hold the last attempt's results, and iGroup can
            /// then be -1.
            /// </summary>
            public void GetIndexOfValue(string key, GalreTia.UBSM.General.Standards s, System.Guid materialID, bool useDefault, bool useParent, ref int iGroup, ref int iProp) {
                iProp = (int)(-1);
                iGroup = (int)(IndexOf(s, materialID, useDefault, useParent));
                if (iGroup!=(int)(-1)) {
                    // A result of -1 from ValueIndex means key is not among the group's Values and
                    // starts the fallbacks below.
                    iProp = (int)(ValueIndex(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc((object)(this)) as GalreTia.UBSM.TUBSMSectionTools.fs, key, GetValues(iGroup)));
                    if (((iProp==(int)(-1))&useDefault)) {
                        // Retrying with Guid.Empty and both switches off searches only the
                        // standard's override-free group.
                        GetIndexOfValue(key, s, System.Guid.Empty, false, false, ref iGroup, ref iProp);
                    }
                    if (((iProp==(int)(-1))&useParent)) {
                        GalreTia.UBSM.General.Standards parent;
                        parent = Galretia.Units.NormInformation.GetParent(s);
                        if (parent!=s) {
                            // The parent retry keeps useDefault but turns useParent off, so it
                            // climbs a single level. The parent != s test skips it when GetParent
                            // returns the same standard.
                            GetIndexOfValue(key, parent, materialID, useDefault, false, ref iGroup, ref iProp);
                        }
                    }
                    if (((iProp==(int)(-1))&useDefault)&&((System.UInt32)(s)!=(System.UInt32)(GalreTia.UBSM.General.Standards.User))) {
                        // The User retry is skipped when s is User, which keeps the recursion
                        // finite.
                        GetIndexOfValue(key, GalreTia.UBSM.General.Standards.User, materialID, useDefault, false, ref iGroup, ref iProp);
                    }
                }
            }
            
            /// <summary>
            /// Writes only to the exact group for this standard and material, never to a fallback
            /// group, so a value set for one material does not overwrite the shared default. The
            /// group is created through AddGroup when absent, and the key-level write goes to the
            /// SetValue overload that takes a group index.
            /// </summary>
            public void SetValue(double value, string key, GalreTia.UBSM.General.Standards s, System.Guid materialID) {
                int iGroup;
                iGroup = (int)(IndexOf(s, materialID, false, false));
                if (iGroup==(int)(-1)) {
                    iGroup = (int)(AddGroup(s, materialID));
                }
                SetValue(value, key, iGroup);
            }
            
            /// <summary>
            /// Reads the number with the same fallbacks and exceptions as the keyed GetValue, then
            /// rounds with Math.Round's default to-even rule, so 2.5 gives 2 and 3.5 gives 4. The
            /// checked conversion to long throws OverflowException for NaN or values beyond the
            /// long range. The narrowing to int sits outside that checked expression.
            /// </summary>
            public int GetIntegerValue(string key, GalreTia.UBSM.General.Standards s, System.Guid materialID) {
                int Result;
                double x;
                x = GetValue(key, s, materialID);
                Result = (int)(checked((long)(System.Math.Round(x))));
                return Result;
            }
            
            public override void AddItem(int group, GalreTia.UBSM.Analysis.PropertyFlag v) {
                data.PropertyGroups[group].Flags.Add(v);
            }
            
            public override void SetItem(int group, int index, bool value) {
                data.PropertyGroups[group].Flags[index].Value = value;
            }
            
            /// <summary>
            /// Same lookup and exceptions as the keyed GetValue, but over the group's Flags through
            /// GetIndexOfFlag.
            /// </summary>
            public bool GetFlag(string key, GalreTia.UBSM.General.Standards s, System.Guid materialID) {
                bool Result;
                int iGroup = 0;
                int iProp = 0;
                GetIndexOfFlag(key, s, materialID, true, true, ref iGroup, ref iProp);
                if (iGroup==(int)(-1)) {
                    throw new System.Exception(Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.eq.ra, 117));
                }
                if (iProp==(int)(-1)) {
                    throw new System.Exception(key+Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.eq.ra, 126));
                }
                Result = GetFlag(iGroup, iProp);
                return Result;
            }
            
            public override bool GetFlag(int group, int value) {
                bool Result;
                Result = data.PropertyGroups[group].Flags[value].Value;
                return Result;
            }
            
            /// <summary>
            /// Returns the group's own Flags list, which is what FlagIndex searches in
            /// GetIndexOfFlag.
            /// </summary>
            public override System.Collections.Generic.List<GalreTia.UBSM.Analysis.PropertyFlag> GetFlags(int group) {
                System.Collections.Generic.List<GalreTia.UBSM.Analysis.PropertyFlag> Result;
                Result = data.PropertyGroups[group].Flags;
                return Result;
            }
            
            /// <summary>
            /// Mirrors GetIndexOfValue step for step, with FlagIndex searching the group's Flags.
            /// The fallback order and the overwriting of both ref outputs are the same.
            /// </summary>
            public void GetIndexOfFlag(string key, GalreTia.UBSM.General.Standards s, System.Guid materialID, bool useDefault, bool useParent, ref int iGroup, ref int iProp) {
                iProp = (int)(-1);
                iGroup = (int)(IndexOf(s, materialID, useDefault, useParent));
                if (iGroup!=(int)(-1)) {
                    iProp = (int)(FlagIndex(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc((object)(this)) as GalreTia.UBSM.TUBSMSectionTools.fs, key, GetFlags(iGroup)));
                    if (((iProp==(int)(-1))&useDefault)) {
                        GetIndexOfFlag(key, s, System.Guid.Empty, false, false, ref iGroup, ref iProp);
                    }
                    if (((iProp==(int)(-1))&useParent)) {
                        GalreTia.UBSM.General.Standards parent;
                        parent = Galretia.Units.NormInformation.GetParent(s);
                        if (parent!=s) {
                            GetIndexOfFlag(key, parent, materialID, useDefault, false, ref iGroup, ref iProp);
                        }
                    }
                    if (((iProp==(int)(-1))&useDefault)&&((System.UInt32)(s)!=(System.UInt32)(GalreTia.UBSM.General.Standards.User))) {
                        GetIndexOfFlag(key, GalreTia.UBSM.General.Standards.User, materialID, useDefault, false, ref iGroup, ref iProp);
                    }
                }
            }
            
            /// <summary>
            /// Same exact-group-or-create rule as the double SetValue, applied to a flag.
            /// </summary>
            public void SetValue(bool value, string key, GalreTia.UBSM.General.Standards s, System.Guid materialID) {
                int iGroup;
                iGroup = (int)(IndexOf(s, materialID, false, false));
                if (iGroup==(int)(-1)) {
                    iGroup = (int)(AddGroup(s, materialID));
                }
                SetValue(value, key, iGroup);
            }
            
            public override void RemoveFunction(int group, int value) {
                data.PropertyGroups[group].Functions.RemoveAt(value);
            }
            
            public override void AddItem(int group, GalreTia.UBSM.Analysis.PropertyFunction f) {
                GalreTia.UBSM.Analysis.PropertyFunction tmp = new GalreTia.UBSM.Analysis.PropertyFunction();
                tmp = f;
                data.PropertyGroups[group].Functions.Add(tmp);
            }
            
            /// <summary>
            /// Replaces the whole PropertyFunction at that position rather than changing a field of
            /// the stored one.
            /// </summary>
            public override void SetItem(int group, int index, GalreTia.UBSM.Analysis.PropertyFunction value) {
                data.PropertyGroups[group].Functions[index] = value;
            }
            
            public override GalreTia.UBSM.Analysis.PropertyFunction GetFunction(int group, int value) {
                GalreTia.UBSM.Analysis.PropertyFunction Result;
                Result = data.PropertyGroups[group].Functions[value];
                return Result;
            }
            
            /// <summary>
            /// The returned list is the group's own, so changes through it affect data directly.
            /// </summary>
            public override System.Collections.Generic.List<GalreTia.UBSM.Analysis.PropertyFunction> GetFunctions(int group) {
                System.Collections.Generic.List<GalreTia.UBSM.Analysis.PropertyFunction> Result;
                Result = data.PropertyGroups[group].Functions;
                return Result;
            }
            
            public override void RemoveText(int group, int value) {
                data.PropertyGroups[group].Texts.RemoveAt(value);
            }
            
            public override void AddItem(int group, GalreTia.UBSM.Analysis.PropertyText f) {
                GalreTia.UBSM.Analysis.PropertyText tmp = new GalreTia.UBSM.Analysis.PropertyText();
                tmp = f;
                data.PropertyGroups[group].Texts.Add(tmp);
            }
            
            public override void SetItem(int group, int index, string value) {
                data.PropertyGroups[group].Texts[index].Value = value;
            }
            
            public override string GetText(int group, int value) {
                string Result;
                Result = data.PropertyGroups[group].Texts[value].Value;
                return Result;
            }
            
            public override System.Collections.Generic.List<GalreTia.UBSM.Analysis.PropertyText> GetTexts(int group) {
                System.Collections.Generic.List<GalreTia.UBSM.Analysis.PropertyText> Result;
                Result = data.PropertyGroups[group].Texts;
                return Result;
            }
            
            /// <summary>
            /// Same lookup chain as GetIndexOfValue, with TextIndex searching the group's Texts.
            /// </summary>
            public void GetIndexOfText(string key, GalreTia.UBSM.General.Standards s, System.Guid materialID, bool useDefault, bool useParent, ref int iGroup, ref int iProp) {
                iProp = (int)(-1);
                iGroup = (int)(IndexOf(s, materialID, useDefault, useParent));
                if (iGroup!=(int)(-1)) {
                    iProp = (int)(TextIndex(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc((object)(this)) as GalreTia.UBSM.TUBSMSectionTools.fs, key, GetTexts(iGroup)));
                    if (((iProp==(int)(-1))&useDefault)) {
                        GetIndexOfText(key, s, System.Guid.Empty, false, false, ref iGroup, ref iProp);
                    }
                    if (((iProp==(int)(-1))&useParent)) {
                        GalreTia.UBSM.General.Standards parent;
                        parent = Galretia.Units.NormInformation.GetParent(s);
                        if (parent!=s) {
                            GetIndexOfText(key, parent, materialID, useDefault, false, ref iGroup, ref iProp);
                        }
                    }
                    if (((iProp==(int)(-1))&useDefault)&&((System.UInt32)(s)!=(System.UInt32)(GalreTia.UBSM.General.Standards.User))) {
                        GetIndexOfText(key, GalreTia.UBSM.General.Standards.User, materialID, useDefault, false, ref iGroup, ref iProp);
                    }
                }
            }
            
            /// <summary>
            /// Same exact-group-or-create rule as the other keyed SetValue overloads, applied to a
            /// text.
            /// </summary>
            public void SetValue(string value, string key, GalreTia.UBSM.General.Standards s, System.Guid materialID) {
                int iGroup;
                iGroup = (int)(IndexOf(s, materialID, false, false));
                if (iGroup==(int)(-1)) {
                    iGroup = (int)(AddGroup(s, materialID));
                }
                SetValue(value, key, iGroup);
            }
            
            /// <summary>
            /// Makes sure the class constructor of GalreTia.UBSM.Units.Common has run before this
            /// class is used.
            /// </summary>
            static TUBSMSectionTools() {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.UBSM.Units.Common).TypeHandle);
            }
        }
    }
    
    namespace MVVM {
        [Borland.Delphi.TUnitName("GalreTia.MVVM.Common")]
        public partial class TMVVMTools {
            [Borland.Delphi.TMethod(4u)]
            public static string GetName(GalreTia.MVVM.TMVVMTools.ft Self, string culture, GalreTia.MVVM.UBSM.General.AliasedString name) {
                string Result;
                Result = GalreTia.UBSM.TCommonUBSM.GetName(GalreTia.UBSM.TCommonUBSM.fq.sb, culture, name.Data);
                return Result;
            }
            
            [Borland.Delphi.TMethod(4u)]
            public static void SetName(GalreTia.MVVM.TMVVMTools.ft Self, string value, string culture, GalreTia.MVVM.UBSM.General.AliasedString name) {
                int i;
                // The index found in name.Data is applied to name.Aliases, so the two must stay
                // index-aligned.
                i = (int)(GalreTia.UBSM.TCommonUBSM.CultureIndex(GalreTia.UBSM.TCommonUBSM.fq.sb, culture, name.Data));
                if (i!=(int)(-1)) {
                    name.Aliases[i].Value = value;
                    // Default is also overwritten only when the helper called with Default and an
                    // empty string returns 0. Appending a new alias never changes Default.
                    if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(name.Default, "")==0) {
                        name.Default = value;
                    }
                }
                else {
                    GalreTia.MVVM.UBSM.General.KeyStringValue newItem = new GalreTia.MVVM.UBSM.General.KeyStringValue();
                    newItem.Key = culture;
                    newItem.Value = value;
                    name.Aliases.Add(newItem);
                }
            }
            
            public void Free() {
                // Forwards to TObjectHelper.Free for this instance.
                Borland.Delphi.TObjectHelper.Free(this);
            }
            
            [return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
            public Borland.Delphi.__na21253d601aa31a4612b438b ClassType() {
                return Borland.Delphi.TObjectHelper.ClassType(this);
            }
            
            [Borland.Delphi.TMethod(4u)]
            public static string ClassName(GalreTia.MVVM.TMVVMTools.ft Self) {
                return Borland.Delphi.TObjectHelper.ClassName((Borland.Delphi.__na21253d601aa31a4612b438b)Self);
            }
            
            [Borland.Delphi.TMethod(4u)]
            public static bool ClassNameIs(GalreTia.MVVM.TMVVMTools.ft Self, [System.Runtime.InteropServices.In] string Name) {
                return Borland.Delphi.TObjectHelper.ClassNameIs((Borland.Delphi.__na21253d601aa31a4612b438b)Self, Name);
            }
            
            [Borland.Delphi.TMethod(4u)]
            [return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
            public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(GalreTia.MVVM.TMVVMTools.ft Self) {
                return Borland.Delphi.TObjectHelper.ClassParent((Borland.Delphi.__na21253d601aa31a4612b438b)Self);
            }
            
            [Borland.Delphi.TMethod(4u)]
            public static System.Type ClassInfo(GalreTia.MVVM.TMVVMTools.ft Self) {
                return Borland.Delphi.TObjectHelper.ClassInfo((Borland.Delphi.__na21253d601aa31a4612b438b)Self);
            }
            
            [Borland.Delphi.TMethod(4u)]
            public static bool InheritsFrom(GalreTia.MVVM.TMVVMTools.ft Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass) {
                return Borland.Delphi.TObjectHelper.InheritsFrom((Borland.Delphi.__na21253d601aa31a4612b438b)Self, AClass);
            }
            
            [Borland.Delphi.TMethod(4u)]
            public static System.Reflection.MemberInfo MethodAddress(GalreTia.MVVM.TMVVMTools.ft Self, [System.Runtime.InteropServices.In] string AName) {
                return Borland.Delphi.TObjectHelper.MethodAddress((Borland.Delphi.__na21253d601aa31a4612b438b)Self, AName);
            }
            
            [Borland.Delphi.TMethod(4u)]
            public static string MethodName(GalreTia.MVVM.TMVVMTools.ft Self, System.Reflection.MemberInfo ACode) {
                return Borland.Delphi.TObjectHelper.MethodName((Borland.Delphi.__na21253d601aa31a4612b438b)Self, ACode);
            }
            
            /// <summary>
            /// The instance-level FieldAddress and Dispatch forward this object itself to
            /// TObjectHelper instead of a class reference; Dispatch passes Message by ref, so the
            /// helper may replace it.
            /// </summary>
            public object FieldAddress([System.Runtime.InteropServices.In] string AName) {
                return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
            }
            
            public void Dispatch(ref object Message) {
                Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
            }
            
            /// <summary>
            /// Makes sure the class constructor of GalreTia.MVVM.Units.Common has run before this
            /// class is used.
            /// </summary>
            static TMVVMTools() {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.MVVM.Units.Common).TypeHandle);
            }
        }
    }
    
    
}
