using Borland.Vcl.Units;
using Borland.Delphi.Units;
using Language.Units;
using Borland.Delphi;
using Diamonds.Units;

namespace AdvEdit.Units
{
	// Begining of the class definition that respresents the Unit
	sealed public class AdvEdit
	{
		// Method that registers components in the 'Delphi component pallette'
		public static void Register()
		{
			string Temp = "Samples";
			Borland.Delphi.TClass[] ComponentClasses = new Borland.Delphi.TClass[1];
			// One-element array: TAdvEdit is the only class registered, on the "Samples" palette
			// page.
			ComponentClasses[0] = TAdvEdit.MetaClass.Instance;
			Borland.Vcl.Units.Classes.RegisterComponents(Temp, ComponentClasses);
		}
		 
	}
}
