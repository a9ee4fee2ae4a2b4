// Stand-in for Borland.Delphi (the Delphi for .NET RTL): the method kinds, metaclass, WordBool and
// TObject names that 021 uses. Plain (shared/design.md).
using System;

namespace Borland.Delphi
{
	/// <summary>Kind of a class method as a header attribute names it.</summary>
	public enum HeaderMethodKind { hmkNormal, hmkClassMethod, hmkConstructor, hmkDestructor }

	/// <summary>Kind of a method as the TMethod attribute names it.</summary>
	public enum MethodKind { mkNormal, mkClassProcedure, mkClassFunction, vkClassFunction, ClassMethod }

	/// <summary>Further spellings of the method kind that TMethod attributes name.</summary>
	public enum TMethodKind { mkNormal, mkClassProcedure, mkClassFunction, Static }
	public enum TMemberAttributes { mkNormal, mkClassProcedure, mkClassFunction }
	public enum TMethodAttributeKind { Normal, ClassMethod }
	[Flags] public enum TMethodImplementationFlags { None = 0, OverloadOnly = 1 }

	public sealed partial class TMethodAttribute
	{
		public TMethodAttribute(TMethodKind Kind) { }
		public TMethodAttribute(TMemberAttributes Kind) { }
		public TMethodAttribute(TMethodAttributeKind Kind) { }
		public TMethodAttribute(TMethodImplementationFlags Kind) { }
		public TMethodAttribute(HeaderMethodKind Kind) { }
		public TMethodAttribute(MethodKind Kind) { }
	}

	/// <summary>Metaclass (class reference) as the code names it; a class's nested metaclasses derive from it.</summary>
	public partial class TMetaclass : __na21253d601aa31a4612b438b
	{
		public TMetaclass() { }
		public TMetaclass(Type T) { FInstanceTypeHandle = T.TypeHandle; }
	}

	/// <summary>The root class as the code names it.</summary>
	public partial class TObject { }

	/// <summary>8-bit boolean.</summary>
	public partial struct ByteBool { }

	/// <summary>16-bit Win32/COM boolean: any non-zero value is true.</summary>
	public partial struct WordBool
	{
		public short Value;
		public static bool operator ==(WordBool a, WordBool b) => (a.Value != 0) == (b.Value != 0);
		public static bool operator !=(WordBool a, WordBool b) => !(a == b);
		public override bool Equals(object o) => o is WordBool w && w == this;
		public override int GetHashCode() => Value != 0 ? 1 : 0;
	}
}

namespace Borland.Delphi
{
	public static partial class TObjectHelper
	{
		/// <summary>The class reference of a TObject, as the TMetaclass that the code's ClassType returns.</summary>
		public static TMetaclass ClassType(TObject Self) => __na21253d601aa31a4612b438b.Of(Self.GetType()) as TMetaclass ?? new TMetaclass(Self.GetType());
	}
}
