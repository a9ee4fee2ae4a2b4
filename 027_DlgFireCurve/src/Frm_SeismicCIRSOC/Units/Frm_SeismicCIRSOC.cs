namespace Frm_SeismicCIRSOC.Units
{
	// Begining of the class definition that respresents the Unit
	sealed public class Frm_SeismicCIRSOC
	{
		 
	}
}
