/*
 * Keeps a table of named temporary item IDs, one Guid per key, in a TStringList whose strings are
 * the keys and whose attached objects are the boxed Guids. Each operation first finds the key with
 * IndexOf. Setting or deleting a key that already exists also removes the item stored under it
 * through TLib.Ops.GatewayModel.DeleteItem, so the table decides when its items are deleted. Every
 * operation has an overload without a key that works on the key DEFAULT. The remaining members
 * hand this instance or its meta class straight to TObjectHelper.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using FenbeBex.Units;

using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace FenbeBex
{
	[TUnitName("FenbeBex.TemporaryDBItemManager")]
	public partial class TTemporaryDBItemManager
	{
		/// <summary>
		/// Key used by every parameterless overload, so callers that never pass a key all share
		/// this one entry.
		/// </summary>
		internal const String defaultName = "DEFAULT";

		/// <summary>
		/// Created in the constructor, so it is never null on a constructed instance; each entry's
		/// object is a boxed Guid.
		/// </summary>
		internal TStringList fTempSectionDictionary;

      public TTemporaryDBItemManager()
      {
         fTempSectionDictionary = new TStringList();
      }

      public bool AssignedTempSectionID(string keyName)
      {
		   // IndexOf gives -1 for a missing key, so any index of zero or more means the key is
		   // present.
		   return fTempSectionDictionary.IndexOf(keyName) > -1;
      }

	   public bool AssignedTempSectionID()
	   {
		   return AssignedTempSectionID(TTemporaryDBItemManager.defaultName);
	   }
	   
      /// <summary>
      /// An absent key reads as Guid.Empty, the same value a stored Guid.Empty would give.
      /// </summary>
      public Guid GetTempSectionID(string keyName)
      {
		   int idx = fTempSectionDictionary.IndexOf(keyName);
		   if (idx > -1)
		   {
			   // The stored object is unboxed back to a Guid.
			   return (Guid)((fTempSectionDictionary.get_Objects(idx)));
		   } 
         else
         {
			   return Guid.Empty;
		   }        
      }

	   public Guid GetTempSectionID()
	   {
		   return GetTempSectionID(TTemporaryDBItemManager.defaultName);
	   }
	   
      /// <summary>
      /// For an existing key the old item is deleted first and the new ID then replaces it at the
      /// same index; a new key is appended. Passing the ID already stored still deletes that item.
      /// </summary>
      public void SetTempSectionID(string keyName, Guid ID)
      {
		   int idx = fTempSectionDictionary.IndexOf(keyName);
		   if (idx > -1)
		   {
			   TLib.Ops.GatewayModel.DeleteItem((Guid)((fTempSectionDictionary.get_Objects(idx))));
			   fTempSectionDictionary.set_Objects(idx, ID);
		   } 
		   else
		   { 
			   fTempSectionDictionary.AddObject(keyName, ID);
		   }
      }

	   public void SetTempSectionID(Guid ID)
	   {
		   SetTempSectionID(TTemporaryDBItemManager.defaultName, ID);
	   }

      /// <summary>
      /// Deletes the stored item before dropping its entry; a missing key does nothing.
      /// </summary>
      public void DeleteTempSectionID(string keyName)
      {
		   int idx = fTempSectionDictionary.IndexOf(keyName);
		   if (idx > -1)
		   {
			   TLib.Ops.GatewayModel.DeleteItem((Guid)((fTempSectionDictionary.get_Objects(idx))));
			   fTempSectionDictionary.Delete(idx);
		   }
      }
	   public void DeleteTempSectionID()
	   {
		   DeleteTempSectionID(TTemporaryDBItemManager.defaultName);
	   }

      /// <summary>
      /// Free and the class-info members below add no logic of their own and only pass through to
      /// TObjectHelper.
      /// </summary>
      public void Free()
      {
         TObjectHelper.Free(this);
      }

      [return: TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
      public Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
      {
         return TObjectHelper.ClassType(this);
      }

      [TMethod(4U)]
      public static String ClassName(TMetaClass Self)
      {
         return TObjectHelper.ClassName(Self);
      }

      [TMethod(4U)]
      public static bool ClassNameIs(TMetaClass Self, [In] string Name)
      {
         return TObjectHelper.ClassNameIs(Self, Name);
      }

      [TMethod(4U)]
      [return: TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
      public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(TMetaClass Self)
      {
         return TObjectHelper.ClassParent(Self);
      }

      [TMethod(4U)]
      public static Type ClassInfo(TMetaClass Self)
      {
         return TObjectHelper.ClassInfo(Self);
      }

      [TMethod(4U)]
      public static bool InheritsFrom(TMetaClass Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass)
      {
         return TObjectHelper.InheritsFrom(Self, AClass);
      }

      [TMethod(4U)]
      public static MemberInfo MethodAddress(TMetaClass Self, [In] string AName)
      {
         return TObjectHelper.MethodAddress(Self, AName);
      }

      [TMethod(4U)]
      public static String MethodName(TMetaClass Self, MemberInfo ACode)
      {
         return TObjectHelper.MethodName(Self, ACode);
      }

      public Object FieldAddress([In] string AName)
      {
         return TObjectHelper.FieldAddress(this, AName);
      }

      public void Dispatch(ref object Message)
      {
         TObjectHelper.Dispatch(this, ref Message);
      }

	   /// <summary>
	   /// Runs the type initializer of FenbeBex.Units.TemporaryDBItemManager before this class is
	   /// first used.
	   /// </summary>
	   static TTemporaryDBItemManager()
      {
	   	 RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.Units.TemporaryDBItemManager).TypeHandle);
      }
   }
}
