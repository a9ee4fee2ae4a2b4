namespace Frm_TrainTracks.Units
{
	// Begining of the class definition that respresents the Unit
	sealed public class Frm_TrainTracks
	{
		 
	}
}
