/*
 * Keeps one shared library-operations object for the whole process in a static field. Start builds
 * and starts a TLibOp from a model and settings, Stop stops and frees it, and Ops hands it to
 * other code, such as the section tools, which look up sections and materials through it. The
 * remaining members forward class and object queries to TObjectHelper.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using GalreTia.Gateway.Client.Delphi;
using TClass = Borland.Delphi.__na21253d601aa31a4612b438b;

namespace FenbeBex
{
	[TUnitName(@"FenbeBex.LibraryOperations")]
	public partial class TLib
	{
		/// <summary>
		/// Null until Start runs and null again after Stop, so code reading Ops must cope with
		/// null.
		/// </summary>
		internal static TLibOp FOps;
		[TMethod(4)]
		public static void Start(TLib.MetaTLib Self, Model GM, TLibOpSettings libOpPaths)
		{
			// A running instance is stopped and freed first, so a second Start replaces the
			// earlier object rather than leaving it running beside the new one.
			if (FOps != null) Stop(Self);
			FOps = new TLibOp(GM, libOpPaths, true);
			FOps.Start();
		}
		[TMethod(4)]
		public static void Stop(TLib.MetaTLib Self)
		{
			// Clears FOps, so Ops returns null afterwards, and calling
			// it before Start does nothing.
			if (FOps == null) return;
			// The object is stopped before it is freed, and the field is cleared last so Ops never
			// hands out a freed object.
			FOps.Stop();
			FOps.Free();
			FOps = null;
		}
		[System.ComponentModel.Browsable(false)]
		public static TLibOp Ops { get { return FOps; } }
		public void Free()
		{
			Borland.Delphi.TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(TClass))]
		public TClass ClassType()
		{
			return Borland.Delphi.TObjectHelper.ClassType(this);
		}
		[TMethod(4)]
		public static string ClassName(TLib.MetaTLib Self)
		{
			return Borland.Delphi.TObjectHelper.ClassName(Self);
		}
		[TMethod(4)]
		public static bool ClassNameIs(TLib.MetaTLib Self, [In()] string Name)
		{
			return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethod(4)]
		[return: TAliasType(typeof(TClass))]
		public static TClass ClassParent(TLib.MetaTLib Self)
		{
			return Borland.Delphi.TObjectHelper.ClassParent(Self);
		}
		[TMethod(4)]
		public static Type ClassInfo(TLib.MetaTLib Self)
		{
			return Borland.Delphi.TObjectHelper.ClassInfo(Self);
		}
		[TMethod(4)]
		public static bool InheritsFrom(TLib.MetaTLib Self, TClass AClass)
		{
			return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod(4)]
		public static System.Reflection.MemberInfo MethodAddress(TLib.MetaTLib Self, [In()] string AName)
		{
			return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod(4)]
		public static string MethodName(TLib.MetaTLib Self, System.Reflection.MemberInfo ACode)
		{
			return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		public System.Object FieldAddress([In()] string AName)
		{
			return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref System.Object Message)
		{
			Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		static TLib()
		{
			// Forces the LibraryOperations unit's static initialisation to run before any TLib
			// member is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::FenbeBex.Units.LibraryOperations).TypeHandle);
		}
	}
}
