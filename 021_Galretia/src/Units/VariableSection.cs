/*
 * Holds no logic: its static constructor makes sure the class constructors of the system, Section,
 * DatabaseItem and MVVM Common units have run before the empty InitializeUnit.
 */
using System.Runtime.CompilerServices;

namespace GalreTia.Units;

public sealed class VariableSection
{
	private sealed class UnitTypes
	{
		private TVariableSection TVariableSection;
	}

	public static void InitializeUnit()
	{
	}

	static VariableSection()
	{
		RuntimeHelpers.RunClassConstructor(typeof(VariableSection).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(Galretia.Units.Section).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(DatabaseItem).TypeHandle);
		RuntimeHelpers.RunClassConstructor(typeof(GalreTia.MVVM.Units.Common).TypeHandle);
		InitializeUnit();
	}
}
