using System.ComponentModel;
using Borland.Vcl;

namespace Dlg_CatchAValue
{
	public partial class TCatchAValueForm
	{
		/// <summary>CreateNew, as the metaclass calls it: the form without its layout.</summary>
		public TCatchAValueForm(Component AOwner, int Dummy, TCustomForm.__n0be0df517a220723ab663310 CreateMode) : base(AOwner, Dummy, CreateMode) { }
	}
}
