// Stand-in for the AISC calculation library's unit AISC_SSC_WebEndPlate (not in the repository): plain, it checks nothing.
using AISC_CommonClasses;

namespace AISC_SSC_WebEndPlate
{
	public partial class TWebEndPlate_SSC : TSteelElement
	{
		public TMember Beam = new TMember(), Column = new TMember();
		public AISC_BoltGroup.TBoltGroup BoltGroup = new AISC_BoltGroup.TBoltGroup();
		public TCheck MostCriticalCheck = new TCheck();
		public double WeldBegin, WeldEnd, WeldStrength, WeldThroat;
		public short DesignMethod;

		public void SetWeldData(double Begin, double End, double Strength, double Throat)
		{
			WeldBegin = Begin; WeldEnd = End; WeldStrength = Strength; WeldThroat = Throat;
		}

		public void SetUpEdges()
		{
		}

		/// <summary>Runs no check: the design-check engine is not in the repository.</summary>
		public void Calculate(short Method) => DesignMethod = Method;
	}
}
