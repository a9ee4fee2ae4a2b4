// Stand-in for the AISC calculation library's unit AISC_FMC, flexible moment connections (not in the repository):
// plain, it checks nothing.
using AISC_CommonClasses;

namespace AISC_FMC
{
	public partial class TFlexibleMomentConnection : AISC_SSC.TSimpleShearConnection
	{
		public TFlangeConnectingStub UpperStub = new TFlangeConnectingStub();
		public TFlangeConnectingStub LowerStub = new TFlangeConnectingStub();
		public double HorizontalForce, VerticalForce, Moment;

		public void SetExternalForce(double Horizontal, double Vertical, double AMoment)
		{
			HorizontalForce = Horizontal; VerticalForce = Vertical; Moment = AMoment;
		}
	}
}
