namespace Galretia
{
	using Borland.Vcl;

	public partial class TAdvStringGrid
	{
		/// <summary>The grid's metaclass (the component class Register puts on the palette).</summary>
		public partial class cz : TComponentClass
		{
			public static readonly cz pk = new cz();
			public cz() { FInstanceTypeHandle = typeof(TAdvStringGrid).TypeHandle; }
		}
	}
}
