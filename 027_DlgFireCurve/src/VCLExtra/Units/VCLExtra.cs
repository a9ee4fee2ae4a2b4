using Borland.Vcl.Units;
using Borland.Delphi;
using Borland.Delphi.Units;
using Diamonds.Units;
using Language.Units;
using UBSM_ToolsLib.Units;

namespace VCLExtra.Units
{
	// Begining of the class definition that respresents the Unit
	sealed public class VCLExtra
	{
		 
	}
}
