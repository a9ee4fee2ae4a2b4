/*
 * Keeps a section's property groups, each tied to a standard and optionally to material IDs, and
 * answers keyed lookups of numeric values, flags and texts stored in them. IndexOf chooses a group
 * by falling back from an exact standard-and-material match to a material-free group of the same
 * standard, then to the parent standard, then to doNoCode. The GetIndexOf helpers add the same
 * chain for each key. Setters never fall back: they target the exact group, creating it if needed.
 * Every method reads and writes the SectionProperties passed to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Borland.Delphi;

using GalreTia;

using Galretia;
using Galretia.Units;

using GalreTia.MVVM.UBSM.General;
using GalreTia.MVVM.UBSM.Analysis;

using GalreTia.MVVM;
using GalreTia.MVVM.UBSM;

using Standards = GalreTia.UBSM.General.Standards;


namespace GalreTia.MVVM
{
    using Math = System.Math;
[TUnitName("GalreTia.MVVM.Common")]
public class TMVVMSectionTools : GalreTia.UBSM.TCommonUBSM
{

/// <summary>
/// Backing store for every method here; PropertyGroups is addressed by the integer group indices
/// the other methods take and return.
/// </summary>
internal SectionProperties data;

public override int GetNumberOfGroups()
{
var result = data.PropertyGroups.Count;
return result;
}

/// <summary>
/// Appends a group with no material overrides and returns its zero-based index, which is Count - 1
/// right after the add.
/// </summary>
public override int AddGroup(Standards standard)
{
SectionPropertyGroup newGroup;

newGroup = new SectionPropertyGroup();
newGroup.Standard = standard;
data.PropertyGroups.Add(newGroup);
var result = data.PropertyGroups.Count - 1;
return result;
}


/// <summary>
/// Also records materialID as a material override so that IndexOf can match the group by that ID.
/// Guid.Empty adds no override, which makes the group the material-free default for its standard.
/// </summary>
public int AddGroup(Standards standard, Guid materialID)
{
var result = default(int);
GuidMapItem aMapItem;
SectionPropertyGroup newGroup;

aMapItem = new GuidMapItem();
aMapItem.ReplacedWith = materialID;

newGroup = new SectionPropertyGroup();
newGroup.Standard = standard;
if(materialID != Guid.Empty)
{
newGroup.MaterialOverrides.Add(aMapItem);
}
data.PropertyGroups.Add(newGroup);
result = data.PropertyGroups.Count - 1;
return result;
}

public override Standards GetStandard(int index)
{
var result = data.PropertyGroups[index].Standard;
return result;
}

/// <summary>
/// Returns a group index or -1. The exact search runs first, and the flags then enable the
/// fallbacks in order: the standard's default group, the parent standard, and doNoCode.
/// </summary>
public int IndexOf(Standards standard, Guid materialID, bool useDefault, bool useParent)
{
var result = default(int);
var i = 0;
var j = default(int);
var lastFound = default(int);

result = -1;

lastFound = -1;

// The loop stops at the first match because result is no longer -1, so lastFound only sees
// material-free groups up to that point.
for (i = 0; i < data.PropertyGroups.Count && result == -1; i += 1)
{
if(data.PropertyGroups[i].Standard == standard)
{
// A group without overrides is the default for its standard. It is remembered in lastFound and is
// an exact hit only when no material was asked for.
if(data.PropertyGroups[i].MaterialOverrides.Count == 0)
{
lastFound = i;
if(materialID == Guid.Empty)
{
result = i;
}
}
else
{
// A group with overrides matches when any override's ReplacedWith equals materialID.
for (j = 0; j < data.PropertyGroups[i].MaterialOverrides.Count && result == -1; j += 1)
{
if(data.PropertyGroups[i].MaterialOverrides[j].ReplacedWith == materialID)
{
result = i;
}
}
}
}
}

// Example: with groups [0: X, no overrides] and [1: X, override A], asking for X with material B
// finds nothing in the loop, so useDefault returns 0.
if(result == -1 & useDefault)
{
result = lastFound;
}

// The recursive calls pass useParent as false, so only one level of parent is tried.
if(result == -1 & useParent)
{
var _parent = default(Standards);
_parent = NormInformation.GetParent(standard);
// A standard that is its own parent has none, so with useDefault the search goes straight to an
// exact doNoCode match.
if(_parent == standard & useDefault && standard != Standards.doNoCode)
{
result = IndexOf(Standards.doNoCode, materialID, false, false);
}
else
{
result = IndexOf(_parent, materialID, useDefault, false);
}
}
// This is the last resort for any standard except doNoCode itself. Excluding doNoCode stops this
// step from recursing forever.
if(result == -1 & useDefault && standard != Standards.doNoCode)
{
result = IndexOf(Standards.doNoCode, materialID, true, false);
}
return result;
}

public bool Exists(string key, Standards s, bool useDefault, bool useParent)
{
var result = false;
return result;
}


/// <summary>
/// Appends clones of every value, flag, text and function of the resolved source group to the exact
/// destination group. Nothing happens if no source group is found.
/// </summary>
public void Copy(Standards srcStandard, Guid srcMaterialID, Standards dstStandard, Guid dstMaterialID, bool useDefault, bool useParent)
{
var _srcIndex = default(int);
var _dstIndex = default(int);
var _childValueCount = default(int);
var i = default(int);
var _childFlagsCount = default(int);
var j = default(int);
var _childTextsCount = default(int);
var k = default(int);
var _childFunctionsCount = default(int);
var l = default(int);

_srcIndex = IndexOf(srcStandard, srcMaterialID, useDefault, useParent);
if(_srcIndex != -1)
{
// The destination must match exactly, so items are never copied into a default or parent group.
_dstIndex = IndexOf(dstStandard, dstMaterialID, false, false);
if(_dstIndex == -1)
{
AddGroup(dstStandard, dstMaterialID);
// After AddGroup the exact lookup is repeated to get the new group's index.
_dstIndex = IndexOf(dstStandard, dstMaterialID, false, false);
}
// Each count is taken before its loop. When source and destination are the same group, the loop
// walks only the original items while it appends copies.
_childValueCount = data.PropertyGroups[_srcIndex].Values.Count - 1;
for (i = 0; i <= _childValueCount; i += 1)
{
// Items are appended, not merged. Existing destination items stay, and a key present in both
// groups ends up twice.
AddItem(_dstIndex, (GalreTia.UBSM.Analysis.PropertyValue)data.PropertyGroups[_srcIndex].Values[i].Data.Clone());

}
_childFlagsCount = data.PropertyGroups[_srcIndex].Flags.Count - 1;
for (j = 0; j <= _childFlagsCount; j += 1)
{
AddItem(_dstIndex, (GalreTia.UBSM.Analysis.PropertyFlag)data.PropertyGroups[_srcIndex].Flags[j].Data.Clone());

}
_childTextsCount = data.PropertyGroups[_srcIndex].Texts.Count - 1;
for (k = 0; k <= _childTextsCount; k += 1)
{
AddItem(_dstIndex, (GalreTia.UBSM.Analysis.PropertyText)data.PropertyGroups[_srcIndex].Texts[k].Data.Clone());

}
_childFunctionsCount = data.PropertyGroups[_srcIndex].Functions.Count - 1;
for (l = 0; l <= _childFunctionsCount; l += 1)
{
AddItem(_dstIndex, (GalreTia.UBSM.Analysis.PropertyFunction)data.PropertyGroups[_srcIndex].Functions[l].Data.Clone());

}
}
}
public TMVVMSectionTools(SectionProperties data) :
    base()
{

this.data = data;
}

public override void RemoveValue(int group, int value)
{
data.PropertyGroups[group].Values.RemoveAt(value);
}
public override void AddItem(int group, GalreTia.UBSM.Analysis.PropertyValue v)
{
PropertyValue newProperty;
newProperty = new PropertyValue();
newProperty.Data = v;
data.PropertyGroups[group].Values.Add(newProperty);

}
public override void SetItem(int group, int index, double value)
{
data.PropertyGroups[group].Values[index].Value = value;
}
public override double GetValue(int group, int value)
{
var result = default(double);
result = data.PropertyGroups[group].Values[value].Value;
return result;
}
/// <summary>
/// Resolves the key with every fallback enabled and throws if either the group or the key cannot be
/// found.
/// </summary>
public double GetValue(string key, Standards s, Guid materialID)
{
var result = default(double);
var _group = default(int);
var _value = default(int);
GetIndexOfValue(key, s, materialID, true, true, ref _group, ref _value);
if(_group == -1)
{
// A missing group and a missing key raise different localized messages; the second message is
// prefixed with the key.
throw new Exception(TBDTaalBox.GetString(TBDTaalBox.eq.ra, 117));
}
if(_value == -1)
{
throw new Exception(key + TBDTaalBox.GetString(TBDTaalBox.eq.ra, 126));
}

result = GetValue(_group, _value);
return result;
}

public override List<GalreTia.UBSM.Analysis.PropertyValue> GetValues(int group)
{
var result = data.Data.PropertyGroups[group].Values;
return result;
}
/// <summary>
/// Sets iGroup and iProp to the group and item holding key, or sets iProp to -1. If the key is
/// missing from the resolved group, it retries in order without the material, then in the parent
/// standard, then in doNoCode.
/// </summary>
public void GetIndexOfValue(string key, Standards s, Guid materialID, bool useDefault, bool useParent, ref int iGroup, ref int iProp)
{
iProp = -1;
iGroup = IndexOf(s, materialID, useDefault, useParent);
if(iGroup != -1)
{
iProp = ValueIndex(GalreTia.UBSM.TCommonUBSM.fq.sb, key, this.GetValues(iGroup));
if(iProp == -1 & useDefault)
{
                 // First retry: the same standard with no material and with fallbacks off.
                 GetIndexOfValue(key, s, Guid.Empty, false, false, ref iGroup, ref iProp);
                 
                 }
if(iProp == -1 & useParent)
{
var _parent = default(Standards);
_parent = NormInformation.GetParent(s);
if(_parent != s)
{
                          // Second retry: the parent standard, with useDefault passed on so that
                          // it may try its own material-free and doNoCode groups.
                          GetIndexOfValue(key, _parent, materialID, useDefault, false, ref iGroup, ref iProp);
                          
                          }
}
// Third retry: doNoCode. Each retry also overwrites iGroup, so when nothing is found iGroup holds
// the result of the last attempt rather than the first group located.
if(iProp == -1 & useDefault && s != Standards.doNoCode)
{
                    GetIndexOfValue(key, Standards.doNoCode, materialID, useDefault, false, ref iGroup, ref iProp);
                    
                    }
}
}
/// <summary>
/// A write never uses fallbacks. It lands in the exact standard-and-material group, created on
/// demand, even when a read would currently resolve to a default group.
/// </summary>
public void SetValue(double value, string key, Standards s, Guid materialID)
{
int _group;
_group = IndexOf(s, materialID, false, false);
if(_group == -1)
{
              _group = AddGroup(s, materialID);
              }

SetValue(value, key, _group);
}
public int GetIntegerValue(string key, Standards s, Guid materialID)
{
var result = default(int);
var _tmpDouble = default(double);

_tmpDouble = GetValue(key, s, materialID);
// Math.Round uses banker's rounding by default, so 2.5 becomes 2 and 3.5 becomes 4.
result = (int)System.Math.Round(_tmpDouble);
return result;
}

public override void AddItem(int group, GalreTia.UBSM.Analysis.PropertyFlag v)
{
PropertyFlag newProperty;
newProperty = new PropertyFlag();
newProperty.Data = v;
data.PropertyGroups[group].Flags.Add(newProperty);

}
public override void SetItem(int group, int index, bool value)
{
data.PropertyGroups[group].Flags[index].Value = value;
}
public bool GetFlag(string key, Standards s, Guid materialID)
{
var result = default(bool);
var _group = default(int);
var _value = default(int);
GetIndexOfFlag(key, s, materialID, true, true, ref _group, ref _value);
if(_group == -1)
{
throw new Exception(TBDTaalBox.GetString(TBDTaalBox.eq.ra, 117));
}
if(_value == -1)
{
throw new Exception(key + TBDTaalBox.GetString(TBDTaalBox.eq.ra, 126));
}

result = GetFlag(_group, _value);
return result;
}

public override bool GetFlag(int group, int value)
{
var result = default(bool);
result = data.PropertyGroups[group].Flags[value].Value;
return result;
}
public override List<GalreTia.UBSM.Analysis.PropertyFlag> GetFlags(int group)
{
var result = data.Data.PropertyGroups[group].Flags;
return result;
}
/// <summary>
/// Mirrors GetIndexOfValue step for step but searches the group's Flags with FlagIndex.
/// </summary>
public void GetIndexOfFlag(string key, Standards s, Guid materialID, bool useDefault, bool useParent, ref int iGroup, ref int iProp)
{
iProp = -1;
iGroup = IndexOf(s, materialID, useDefault, useParent);
if(iGroup != -1)
{
iProp = GalreTia.UBSM.TCommonUBSM.FlagIndex(GalreTia.UBSM.TCommonUBSM.fq.sb, key, this.GetFlags(iGroup));
if(iProp == -1 & useDefault)
{
                 GetIndexOfFlag(key, s, Guid.Empty, false, false, ref iGroup, ref iProp);
                 
                 }
if(iProp == -1 & useParent)
{
var _parent = default(Standards);
_parent = NormInformation.GetParent(s);
if(_parent != s)
{
                          GetIndexOfFlag(key, _parent, materialID, useDefault, false, ref iGroup, ref iProp);
                          
                          }
}
if(iProp == -1 & useDefault && s != Standards.doNoCode)
{
                    GetIndexOfFlag(key, Standards.doNoCode, materialID, useDefault, false, ref iGroup, ref iProp);
                    
                    }
}
}
/// <summary>
/// Same exact-group rule as the numeric SetValue, applied to a flag.
/// </summary>
public void SetValue(bool value, string key, Standards s, Guid materialID)
{
int _group;
_group = IndexOf(s, materialID, false, false);
if(_group == -1)
{
              _group = AddGroup(s, materialID);
              }

SetValue(value, key, _group);
}

public override void RemoveFunction(int group, int value)
{
data.PropertyGroups[group].Functions.RemoveAt(value);
}
public override void AddItem(int group, GalreTia.UBSM.Analysis.PropertyFunction f)
{
PropertyFunction newProperty;
newProperty = new PropertyFunction();
newProperty.Data = f;
data.PropertyGroups[group].Functions.Add(newProperty);

}
/// <summary>
/// The other SetItem overloads change a stored Value; this one replaces the function's whole Data
/// object.
/// </summary>
public override void SetItem(int group, int index, GalreTia.UBSM.Analysis.PropertyFunction value)
{
data.PropertyGroups[group].Functions[index].Data = value;
}
public override GalreTia.UBSM.Analysis.PropertyFunction GetFunction(int group, int value)
{
var result = default(GalreTia.UBSM.Analysis.PropertyFunction);
result = data.PropertyGroups[group].Functions[value].Data;
return result;
}
/// <summary>
/// Functions have no keyed lookup here and are reached only by group and item index.
/// </summary>
public override List<GalreTia.UBSM.Analysis.PropertyFunction> GetFunctions(int group)
{
var result = data.Data.PropertyGroups[group].Functions;
return result;
}

public override void RemoveText(int group, int value)
{
data.PropertyGroups[group].Texts.RemoveAt(value);
}
public override void AddItem(int group, GalreTia.UBSM.Analysis.PropertyText f)
{
PropertyText newProperty;
newProperty = new PropertyText();
newProperty.Data = f;
data.PropertyGroups[group].Texts.Add(newProperty);

}
public override void SetItem(int group, int index, string value)
{
data.PropertyGroups[group].Texts[index].Value = value;
}
public override string GetText(int group, int value)
{
var result = default(string);
result = data.PropertyGroups[group].Texts[value].Value;
return result;
}
public override List<GalreTia.UBSM.Analysis.PropertyText> GetTexts(int group)
{
var result = data.Data.PropertyGroups[group].Texts;
return result;
}
/// <summary>
/// Mirrors GetIndexOfValue but searches the group's Texts with TextIndex.
/// </summary>
public void GetIndexOfText(string key, Standards s, Guid materialID, bool useDefault, bool useParent, ref int iGroup, ref int iProp)
{
iProp = -1;
iGroup = IndexOf(s, materialID, useDefault, useParent);
if(iGroup != -1)
{
iProp = GalreTia.UBSM.TCommonUBSM.TextIndex(GalreTia.UBSM.TCommonUBSM.fq.sb, key, this.GetTexts(iGroup));
if(iProp == -1 & useDefault)
{
                 GetIndexOfText(key, s, Guid.Empty, false, false, ref iGroup, ref iProp);
                 
                 }
if(iProp == -1 & useParent)
{
var _parent = default(Standards);
_parent = NormInformation.GetParent(s);
if(_parent != s)
{
                          GetIndexOfText(key, _parent, materialID, useDefault, false, ref iGroup, ref iProp);
                          
                          }
}
if(iProp == -1 & useDefault && s != Standards.doNoCode)
{
                    GetIndexOfText(key, Standards.doNoCode, materialID, useDefault, false, ref iGroup, ref iProp);
                    
                    }
}
}
/// <summary>
/// Same exact-group rule as the numeric SetValue, applied to text.
/// </summary>
public void SetValue(string value, string key, Standards s, Guid materialID)
{
int _group;
_group = IndexOf(s, materialID, false, false);
if(_group == -1)
{
              _group = AddGroup(s, materialID);
              }

SetValue(value, key, _group);
}


}

}
