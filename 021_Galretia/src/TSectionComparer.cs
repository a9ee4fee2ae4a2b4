/*
 * Orders sections by containment, so that a section holding another section's ID among its items
 * sorts before that section. Compare first checks x's items for y's ID, then y's items for x's ID.
 * It returns 0 when neither holds the other or when either argument is not a TCustomSection.
 */
using System;
using Galretia;
using System.Collections.Generic;
using Borland.Delphi;

namespace GalreTia
{
	internal partial class TSectionComparer : System.Collections.IComparer
	{
		/// <summary>
		/// Once x is found to contain y, the result is -1 and the second loop never runs, because
		/// both loops require result == 0. For example, x with items of ID 5 and 7 compared with y
		/// of ID 7 gives -1, and swapping the arguments gives 1.
		/// </summary>
		public int Compare(object x, object y)
		{
			int i;
			int result = 0;
			if (x is TCustomSection && y is TCustomSection) {
				i = 0;
				for (; i < (x as TCustomSection).Count && result == 0; i++) {
					if ((x as TCustomSection)[i].ID == (y as IDatabaseItem).ID) {
						result = -1;
					}
				}
				i = 0;
				for (; i < (y as TCustomSection).Count && result == 0; i++) {
					if ((y as TCustomSection)[i].ID == (x as IDatabaseItem).ID) {
						result = 1;
					}
				}
			}
			return result;
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
		public Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		[TMethodAttribute(4)]
		public static string ClassName(TSectionComparer.im Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[TMethodAttribute(4)]
		public static bool ClassNameIs(TSectionComparer.im Self, [System.Runtime.InteropServices.InAttribute()] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethodAttribute(4)]
		[return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
		public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(TSectionComparer.im Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[TMethodAttribute(4)]
		public static Type ClassInfo(TSectionComparer.im Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethodAttribute(4)]
		public static bool InheritsFrom(TSectionComparer.im Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethodAttribute(4)]
		public static System.Reflection.MemberInfo MethodAddress(TSectionComparer.im Self, [System.Runtime.InteropServices.InAttribute()] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethodAttribute(4)]
		public static string MethodName(TSectionComparer.im Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([System.Runtime.InteropServices.InAttribute()] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Forces the static initialization of Units.Import to run before this comparer is first
		/// used.
		/// </summary>
		static TSectionComparer()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.Import).TypeHandle);
		}
	}
}
