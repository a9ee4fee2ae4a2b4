/*
 * Plain structs that pair a string key with a string, double or bool value. Each struct has a New
 * factory built from raw parts and another that copies Key and Value out of a property object,
 * giving a detached snapshot of a text, value or flag.
 */
using Borland.Delphi;

using GalreTia;

using GalreTia.MVVM.UBSM.General;
using GalreTia.MVVM.UBSM.Analysis;

using GalreTia.MVVM;
using GalreTia.MVVM.UBSM;


namespace GalreTia
{
[TUnitName("GalreTia.Debug")]
public struct TKeyString
{
public string Key;
public string Value;

public static TKeyString New(string aKey, string aValue)
{
var result = default(TKeyString);
result.Key = aKey;
result.Value = aValue;
return result;
}

public static TKeyString New(KeyStringValue val)
{
var result = default(TKeyString);
result.Key = val.Key;
result.Value = val.Value;
return result;
}

public static TKeyString New(PropertyText val)
{
var result = default(TKeyString);
result.Key = val.Key;
result.Value = val.Value;
return result;
}

}
[TUnitName("GalreTia.Debug")]
public struct TKeyDouble
{
public string Key;
public double Value;

public static TKeyDouble New(string aKey, double aValue)
{
var result = default(TKeyDouble);
result.Key = aKey;
result.Value = aValue;
return result;
}

/// <summary>
/// Value is copied when the struct is made, so later changes to the PropertyValue do not show up in
/// it.
/// </summary>
public static TKeyDouble New(PropertyValue val)
{
var result = default(TKeyDouble);
result.Key = val.Key;
result.Value = val.Value;
return result;
}

}
[TUnitName("GalreTia.Debug")]
public struct TKeyBool
{
public string Key;
public bool Value;

public static TKeyBool New(string aKey, bool aValue)
{
var result = default(TKeyBool);
result.Key = aKey;
result.Value = aValue;
return result;
}

public static TKeyBool New(PropertyFlag val)
{
var result = default(TKeyBool);
result.Key = val.Key;
result.Value = val.Value;
return result;
}

}
}
