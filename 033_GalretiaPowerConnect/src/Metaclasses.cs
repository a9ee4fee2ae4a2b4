// Metaclasses (Delphi class references) of 033's classes under the names their class methods use;
// each keeps its single instance in Instance, where the stand-in's metaclass lookup finds it.
using Borland.Delphi;

namespace Galretia.PowerConnect
{
	public partial class TDLL_Connection
	{
		public partial class MetaTDLL_Connection : __na21253d601aa31a4612b438b { public MetaTDLL_Connection() { FInstanceTypeHandle = typeof(TDLL_Connection).TypeHandle; } public static readonly MetaTDLL_Connection Instance = new MetaTDLL_Connection(); }
	}
	public partial class TDLL_Welds
	{
		public partial class _TClass : __na21253d601aa31a4612b438b { public _TClass() { FInstanceTypeHandle = typeof(TDLL_Welds).TypeHandle; } }
		public partial class Meta : _TClass { public static readonly Meta Instance = new Meta(); }
	}
	public partial class TDLL_AngleCleat
	{
		public partial class k : __na21253d601aa31a4612b438b { public k() { FInstanceTypeHandle = typeof(TDLL_AngleCleat).TypeHandle; } public static readonly k Instance = new k(); }
	}
	public partial class TDLL_BoltGroup
	{
		public partial class j : __na21253d601aa31a4612b438b { public j() { FInstanceTypeHandle = typeof(TDLL_BoltGroup).TypeHandle; } public static readonly j Instance = new j(); }
	}
	public partial class TDLL_Anchorage
	{
		public partial class MetaClass : TClass { public MetaClass() : base(typeof(TDLL_Anchorage)) { } public static readonly MetaClass Instance = new MetaClass(); }
	}
	public partial class TDLL_BoltRow
	{
		public partial class MetaClass : TClass, IClassReference { public MetaClass() : base(typeof(TDLL_BoltRow)) { } public static readonly MetaClass Instance = new MetaClass(); }
	}
	public partial class TDLL_ConnectionResults
	{
		public partial class ah : __na21253d601aa31a4612b438b { public ah() { FInstanceTypeHandle = typeof(TDLL_ConnectionResults).TypeHandle; } public static readonly ah Instance = new ah(); }
	}
}

namespace GalreTia.PowerConnect
{
	public partial class TDLL_CircularFastenerGroup
	{
		public partial class l : __na21253d601aa31a4612b438b { public l() { FInstanceTypeHandle = typeof(TDLL_CircularFastenerGroup).TypeHandle; } public static readonly l Instance = new l(); }
	}
}
