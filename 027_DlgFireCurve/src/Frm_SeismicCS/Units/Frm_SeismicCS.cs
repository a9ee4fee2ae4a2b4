namespace Frm_SeismicCS.Units
{
	// Begining of the class definition that respresents the Unit
	sealed public class Frm_SeismicCS
	{
		 
	}
}
