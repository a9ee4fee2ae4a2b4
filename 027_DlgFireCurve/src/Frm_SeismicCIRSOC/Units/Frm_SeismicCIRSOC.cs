namespace Frm_SeismicCIRSOC.Units
{
	// Begining of the class definition that respresents the Unit
	sealed public partial class Frm_SeismicCIRSOC
	{
		 
	}
}
