// Stands in for the Borland.Delphi runtime (Delphi for .NET): TObject's class methods on the
// metaclasses that 021 (Galretia) declares as TMetaclass.
namespace Borland.Delphi
{
	public static partial class TObjectHelper
	{
		/// <summary>The parent class's metaclass, as the TMetaclass that the code's ClassParent returns.</summary>
		public static TMetaclass ClassParent(TMetaclass Self) =>
			ClassParent((__na21253d601aa31a4612b438b)Self) as TMetaclass ?? new TMetaclass(Self.InstanceType.BaseType);
	}
}
