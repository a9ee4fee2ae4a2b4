// Stand-in for the AISC calculation library's unit AISC_FMC_BeamSplice (not in the repository): plain, it checks nothing.
using AISC_CommonClasses;

namespace AISC_FMC_BeamSplice
{
	public partial class TBeamSplice_FMC
	{
		public TMember Beam = new TMember();
		public double BeamGap;
		public bool BoltedToFlanges;
		public TWelds UpperFlangeWelds = new TWelds(), LowerFlangeWelds = new TWelds();
		public TPlate UpperPlate = new TPlate(), LowerPlate = new TPlate(), WebPlate = new TPlate();
		public TCheck MostCriticalCheck = new TCheck();
		public double Horizontal, Vertical, Moment;
		public short DesignMethod;

		public void SetForce(double AHorizontal, double AVertical, double AMoment)
		{
			Horizontal = AHorizontal; Vertical = AVertical; Moment = AMoment;
		}

		/// <summary>Runs no check: the design-check engine is not in the repository.</summary>
		public void Calculate(short Method) => DesignMethod = Method;
	}
}
