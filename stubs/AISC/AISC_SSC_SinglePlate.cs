// Stand-in for the AISC calculation library's unit AISC_SSC_SinglePlate (not in the repository): plain, it checks nothing.
using AISC_CommonClasses;
using Enumerators;

namespace AISC_SSC_SinglePlate
{
	public partial class TSinglePlate_SSC : TSteelElement
	{
		public TMember Column = new TMember(), CopedBeam = new TMember();
		public AISC_BoltGroup.TBoltGroup BoltGroup = new AISC_BoltGroup.TBoltGroup();
		public TSteelElement WeldGroup = new TSteelElement();
		public double WeldBaseL, WeldBaseR, WeldLengthL, WeldLengthR, WeldFy, WeldThroatSize, ForceX, ForceY;
		public int NumberOfFillets;
		public EWeldType WeldType;
		public string DesignMethod;

		public void SetForcePosition(double X, double Y)
		{
			ForceX = X;
			ForceY = Y;
		}

		public void SetNumberOfFilltets(int Count) => NumberOfFillets = Count;
		public void SetWeldFy(double Value) => WeldFy = Value;
		public void SetWeldThroatSize(double Value) => WeldThroatSize = Value;
		public void SetWeldType(EWeldType Value) => WeldType = Value;

		public void SetUpGeometricEntities()
		{
		}

		/// <summary>Runs no check: the design-check engine is not in the repository.</summary>
		public void Calculate(string Method) => DesignMethod = Method;
	}
}
