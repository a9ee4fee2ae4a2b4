// Stand-in for the AISC calculation library's unit AISC_SSC, simple shear connections (not in the repository):
// plain, it checks nothing, so the most critical check has ratio 0.
using AISC_CommonClasses;
using Enumerators;

namespace AISC_SSC
{
	public partial class TSpecialWeldGroup : TSteelElement
	{
		public double ElectrodeStrength;
		public double UpperThroat, UpperLength, UpperReturn, LowerThroat, LowerLength, LowerReturn;

		public void SetUpperGeometry(double Throat, double Length, double Return)
		{
			UpperThroat = Throat; UpperLength = Length; UpperReturn = Return;
		}

		public void SetLowerGeometry(double Throat, double Length, double Return)
		{
			LowerThroat = Throat; LowerLength = Length; LowerReturn = Return;
		}
	}

	/// <summary>A bolted or welded group of a connecting stub; GetGroup hands the one of its connection method.</summary>
	public class TConnectingGroup : TSteelElement
	{
		public EConnectionMethod ConnectionMethod;
		public AISC_BoltGroup.TBoltGroup BoltGroup = new AISC_BoltGroup.TBoltGroup();
		public TSpecialWeldGroup WeldGroup = new TSpecialWeldGroup();
		public double Width, Thickness, ForceX, ForceY;

		public TSteelElement GetGroup() => ConnectionMethod == EConnectionMethod.cmWeld ? (TSteelElement)WeldGroup : BoltGroup;

		public void SetGeometry(double AWidth, double AThickness)
		{
			Width = AWidth;
			Thickness = AThickness;
		}

		public void SetForcePosition(double X, double Y)
		{
			ForceX = X;
			ForceY = Y;
		}
	}

	public class TWebConnectingStub : TSteelElement
	{
		public EStubType StubType;
		public bool DoubleSided, TakesNormalForce;
		public double Depth;
		public TConnectingGroup FrontalGroup = new TConnectingGroup();
		public TConnectingGroup LateralGroup = new TConnectingGroup();
	}

	public partial class TSimpleShearConnection
	{
		public TMember Column = new TMember();
		public TMember CopedBeam = new TMember();
		public TWebConnectingStub WebConnectingStub = new TWebConnectingStub();
		public TCheck MostCriticalCheck = new TCheck();
		public int DesignMethod;

		public virtual void SetUpGeometricEntities()
		{
		}

		/// <summary>Runs no check: the design-check engine is not in the repository.</summary>
		public void Calculate(int Method) => DesignMethod = Method;
	}
}
