using Borland.Vcl.Units;
using Borland.Delphi.Units;
using Borland.Delphi;
using Language.Units;
using Diamonds.Types;
using Diamonds.Units;
using Lists;

namespace Dlg_CalculationEvolution.Units
{
	// Begining of the class definition that respresents the Unit
	sealed public class Dlg_CalculationEvolution
	{
		#region DIAMONDS-specific

		/// <summary>
		/// Message codes used to report calculation progress; they must stay distinct from each
		/// other.
		/// </summary>
		public const ushort CM_OVERVIEW = 1024;
		public const ushort CM_PROGRESSLOCAL = 1025;

		#endregion
		// End of DIAMONDS section
	}
}
