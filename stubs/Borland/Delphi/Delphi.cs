// Stand-in for Borland.Delphi (the Delphi for .NET RTL, Borland.Delphi.System): attributes, metaclasses,
// TObject helper and the Text file type. Plain and non-visual (shared/design.md).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Borland.Delphi
{
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed partial class TUnitNameAttribute : Attribute { public TUnitNameAttribute(string Name) { this.Name = Name; } public string Name; }

	[Flags]
	public enum Methodkind { Constructor = 1, Destructor = 2, Class = 4, Static = 8 }

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed partial class TMethodAttribute : Attribute { public TMethodAttribute(Methodkind Kind) { } public TMethodAttribute(int Kind) { } }

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed partial class TAliasTypeAttribute : Attribute { public TAliasTypeAttribute(Type AliasOf) { } }

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed partial class TIdentifierAttribute : Attribute { public TIdentifierAttribute(string Name) { } }

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed partial class TSetElementTypeAttribute : Attribute { public TSetElementTypeAttribute(Type ElementType) { } }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed partial class TClassHelperAttribute : Attribute { public TClassHelperAttribute(Type Extends) { } }

	/// <summary>Marks a message handler; TObjectHelper.Dispatch calls it for messages with this id.</summary>
	[AttributeUsage(AttributeTargets.Method)]
	public sealed partial class MessageMethodAttribute : Attribute { public MessageMethodAttribute(int Id) { this.Id = Id; } public int Id; }

	/// <summary>Base of class helpers: FInstance is the helped object.</summary>
	public partial class TClassHelperBase { public object FInstance; }

	/// <summary>Win32 BOOL: any non-zero value is true.</summary>
	public partial struct LongBool
	{
		public int Value;
		public static explicit operator LongBool(int v) => new LongBool { Value = v };
		public static implicit operator bool(LongBool v) => v.Value != 0;
		public static implicit operator LongBool(bool v) => new LongBool { Value = v ? -1 : 0 };
	}

	/// <summary>
	/// Metaclass (class reference). FInstanceTypeHandle is the class it stands for, FClassParent the
	/// metaclass of its parent class. Generated metaclasses nest in their class and keep a static Instance.
	/// </summary>
	public partial class __na21253d601aa31a4612b438b
	{
		public RuntimeTypeHandle FInstanceTypeHandle;
		public __na21253d601aa31a4612b438b FClassParent;

		public Type InstanceType => Type.GetTypeFromHandle(FInstanceTypeHandle);

		/// <summary>The metaclass of a type: its nested metaclass Instance when it has one, else a plain one.</summary>
		public static __na21253d601aa31a4612b438b Of(Type T)
		{
			if (T == null) return null;
			foreach (var n in T.GetNestedTypes())
				if (typeof(__na21253d601aa31a4612b438b).IsAssignableFrom(n))
				{
					var f = n.GetField("Instance", BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly)
						?? n.GetField("__nb235c1e93c71e7796b98d39c", BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly);
					var m = f?.GetValue(null) as __na21253d601aa31a4612b438b;
					if (m != null && m.InstanceType == T) return m;
				}
			return new TClass(T);
		}
	}

	/// <summary>Class reference made from a System.Type (typeof(X) where a TClass is expected).</summary>
	public partial class TClass : __na21253d601aa31a4612b438b
	{
		public TClass(Type T) { FInstanceTypeHandle = T.TypeHandle; }
		public static implicit operator TClass(Type T) => T == null ? null : new TClass(T);
	}

	/// <summary>TObject's methods for every .NET object (Delphi's class helper for System.Object).</summary>
	public static partial class TObjectHelper
	{
		public static void Free(this object Self) { (Self as IDisposable)?.Dispose(); }

		public static __na21253d601aa31a4612b438b ClassType(object Self) => __na21253d601aa31a4612b438b.Of(Self.GetType());
		public static string ClassName(__na21253d601aa31a4612b438b Self) => Self.InstanceType.Name;
		public static bool ClassNameIs(__na21253d601aa31a4612b438b Self, string Name) => string.Equals(Self.InstanceType.Name, Name, StringComparison.OrdinalIgnoreCase);
		public static __na21253d601aa31a4612b438b ClassParent(__na21253d601aa31a4612b438b Self) => Self.FClassParent ?? __na21253d601aa31a4612b438b.Of(Self.InstanceType.BaseType);
		public static Type ClassInfo(__na21253d601aa31a4612b438b Self) => Self.InstanceType;
		public static bool InheritsFrom(__na21253d601aa31a4612b438b Self, __na21253d601aa31a4612b438b AClass) => AClass.InstanceType.IsAssignableFrom(Self.InstanceType);
		public static MemberInfo MethodAddress(__na21253d601aa31a4612b438b Self, string AName) =>
			Self.InstanceType.GetMethod(AName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.IgnoreCase);
		public static string MethodName(__na21253d601aa31a4612b438b Self, MemberInfo ACode) => ACode?.Name ?? "";

		public static object FieldAddress(object Self, string AName)
		{
			for (var t = Self.GetType(); t != null; t = t.BaseType)
			{
				var f = t.GetField(AName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.IgnoreCase);
				if (f != null) return f.GetValue(Self);
			}
			return null;
		}

		/// <summary>
		/// Calls the most derived method marked [MessageMethod(id)] for the message's id (its Msg field),
		/// or the object's DefaultHandler when there is none.
		/// </summary>
		public static void Dispatch(object Self, ref object Message)
		{
			int id = MessageId(Message);
			for (var t = Self.GetType(); t != null; t = t.BaseType)
				foreach (var m in t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					var a = m.GetCustomAttribute<MessageMethodAttribute>();
					if (a == null || a.Id != id) continue;
					var p = m.GetParameters();
					var pt = p[0].ParameterType.IsByRef ? p[0].ParameterType.GetElementType() : p[0].ParameterType;
					object arg = pt.IsInstanceOfType(Message) ? Message : Activator.CreateInstance(pt, Message);
					var args = new object[] { arg };
					m.Invoke(Self, args);
					if (!ReferenceEquals(args[0], Message)) CopyResult(args[0], Message);
					return;
				}
			var d = Self.GetType().GetMethod("DefaultHandler", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (d != null) { var args = new object[] { Message }; d.Invoke(Self, args); Message = args[0]; }
		}

		static int MessageId(object Message)
		{
			var f = Message.GetType().GetField("Msg") ?? Message.GetType().GetField("message");
			return f == null ? 0 : Convert.ToInt32(f.GetValue(Message));
		}

		static void CopyResult(object From, object To)
		{
			var s = From.GetType().GetField("Result"); var d = To.GetType().GetField("Result");
			if (s != null && d != null && s.FieldType == d.FieldType) d.SetValue(To, s.GetValue(From));
		}
	}
}

namespace Borland.Delphi.System
{
	/// <summary>The unit namespace Borland.Delphi.System; its routines live in Borland.Delphi.Units.System.</summary>
	public static partial class Unit { }
}
