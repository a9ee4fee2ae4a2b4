/*
 * Adapts an ArrayList of ItemSet objects to IBasicItemList, exposing ids, items and display names.
 * Lookups by Guid are linear scans of the wrapped list. Names come from each set's Name.Default,
 * and search names are the same as display names. The remaining members pass Delphi object-model
 * calls on to TObjectHelper.
 */
using Borland.Delphi;
using FenbeBex.ViewModel;
using GalreTia.Gateway.Contracts.Remoting;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ItemSetItemList
{
  [TUnitName("ItemSetItemList")]
  public partial class TItemSetItemList : IBasicItemList
  {
    public ArrayList items;

    /// <summary>
    /// Keeps a reference to the caller's list, so later changes to that list are seen by every
    /// lookup.
    /// </summary>
    public TItemSetItemList(ArrayList items) => this.items = items;

    public List<Guid> GetAllItemIDs()
    {
      int i;
      int stop;
      List<Guid> result;

      result = new List<Guid>();
      i = 0;
      stop = items.Count - 1;
      if (i <= stop)
        do
        {
          // Every element is expected to be an ItemSet; any other element gives null from the as
          // cast, and reading its ID then fails.
          result.Add((items[i] as ItemSet).ID);
          i++;
        } while (i != stop + 1);
      return result;
    }

    /// <summary>
    /// Returns the wrapped list itself, not a copy.
    /// </summary>
    public ArrayList GetAllItems() => items;

    public Object GetItem(Guid ID)
    {
      int i;
      Object result;

      result = null;
      i = 0;
      // Stops at the first element whose ID matches, and returns null when none matches or the
      // list is empty.
      while (i < items.Count && result == null)
      {
        if ((items[i] as ItemSet).ID == ID)
          result = items[i];
        i++;
      }
      return result;
    }

    public Guid GetID(Object value)
    {
      // Anything that is not an ItemSet, including null, maps to Guid.Empty.
      if (value is ItemSet)
        return (value as ItemSet).ID;
      else
        return Guid.Empty;
    }

    public string GetName(Guid ID)
    {
      Object item;
      string result;

      item = GetItem(ID);
      result = null;
      // An unknown ID yields null rather than an empty string.
      if (item != null)
        result = (item as ItemSet).Name.Default;
      return result;
    }

    /// <summary>
    /// Example: a non-ItemSet value gives Guid.Empty, so the result is null unless some set in the
    /// list has the empty Guid as its ID.
    /// </summary>
    public string GetName(Object value) => GetName(GetID(value));

    public string GetSearchName(Guid ID) => GetName(ID);

    public string GetSearchName(Object value) => GetSearchName(GetID(value));

    public void Free() => TObjectHelper.Free(this);

    [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
    public __na21253d601aa31a4612b438b ClassType() => TObjectHelper.ClassType(this);

    [TMethod(4)]
    public static string ClassName(TItemSetItemList.bx Self) => TObjectHelper.ClassName((__na21253d601aa31a4612b438b)Self);

    [TMethod(4)]
    public static bool ClassNameIs(TItemSetItemList.bx Self, [In] string Name) => TObjectHelper.ClassNameIs((__na21253d601aa31a4612b438b)Self, Name);

    [TMethod(4)]
    [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
    public static __na21253d601aa31a4612b438b ClassParent(TItemSetItemList.bx Self) => TObjectHelper.ClassParent((__na21253d601aa31a4612b438b)Self);

    [TMethod(4)]
    public static Type ClassInfo(TItemSetItemList.bx Self) => TObjectHelper.ClassInfo((__na21253d601aa31a4612b438b)Self);

    [TMethod(4)]
    public static bool InheritsFrom(TItemSetItemList.bx Self, __na21253d601aa31a4612b438b AClass) => TObjectHelper.InheritsFrom((__na21253d601aa31a4612b438b)Self, AClass);

    [TMethod(4)]
    public static MemberInfo MethodAddress(TItemSetItemList.bx Self, [In] string AName) => TObjectHelper.MethodAddress((__na21253d601aa31a4612b438b)Self, AName);

    [TMethod(4)]
    public static string MethodName(TItemSetItemList.bx Self, MemberInfo ACode) => TObjectHelper.MethodName((__na21253d601aa31a4612b438b)Self, ACode);

    public object FieldAddress([In] string AName) => TObjectHelper.FieldAddress(this, AName);

    public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);

    /// <summary>
    /// Runs the unit's class constructor before this type is first used.
    /// </summary>
    static TItemSetItemList() => RuntimeHelpers.RunClassConstructor(typeof(Units.ItemSetItemList).TypeHandle);
  }
}
