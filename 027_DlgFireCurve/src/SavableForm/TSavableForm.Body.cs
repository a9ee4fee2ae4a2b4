using System.ComponentModel;
using Borland.Vcl;

namespace SavableForm
{
	/// <summary>Base of the forms that keep their place (the constructors its descendants call).</summary>
	public partial class TSavableForm
	{
		public TSavableForm(Component AOwner) : base(AOwner) { }
		public TSavableForm(Component AOwner, int Dummy, TCustomForm.__n0be0df517a220723ab663310 CreateMode) : base(AOwner, Dummy, CreateMode) { }
	}
}
