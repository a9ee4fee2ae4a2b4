namespace Frm_SeismicASCE.Units
{
	// Begining of the class definition that respresents the Unit
	sealed public class Frm_SeismicASCE
	{
		 
	}
}
