using System.ComponentModel;
using Borland.Vcl;

namespace Dlg_TrainDefinition
{
	public partial class TTrainDefinitionDialog
	{
		/// <summary>CreateNew, as the metaclass calls it: the form without its layout.</summary>
		public TTrainDefinitionDialog(Component AOwner, int Dummy, TCustomForm.__n0be0df517a220723ab663310 CreateMode) : base(AOwner, Dummy, CreateMode) { }
	}
}
