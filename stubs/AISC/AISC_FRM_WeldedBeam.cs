// Stand-in for the AISC calculation library's unit AISC_FRM_WeldedBeam (not in the repository): plain, it checks nothing.
using AISC_CommonClasses;

namespace AISC_FRM_WeldedBeam
{
	public partial class TWeldedBeamToColumn_FRM
	{
		public TMember Beam = new TMember(), Column = new TMember();
		public TWelds UpperFlangeWelds = new TWelds(), LowerFlangeWelds = new TWelds(), WebWelds = new TWelds();
		public TVector2D Force = new TVector2D();
		public double Moment;
		public TCheck MostCriticalCheck = new TCheck();
		public string DesignMethod;

		/// <summary>Runs no check: the design-check engine is not in the repository.</summary>
		public void Calculate(string Method) => DesignMethod = Method;
	}
}
