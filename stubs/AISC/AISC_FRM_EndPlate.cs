// Stand-in for the AISC calculation library's unit AISC_FRM_EndPlate (not in the repository): plain, it checks nothing.
using System.Collections.Generic;
using AISC_CommonClasses;

namespace AISC_FRM_EndPlate
{
	public class THaunch : TSteelElement
	{
		public bool Active;
		public double FlangeThicknAtColumn;
		public TWelds WebWelds = new TWelds();
	}

	public class TGusset
	{
		public bool Active;
	}

	public partial class TEndPlate_FRM : TSteelElement
	{
		public TMember Beam = new TMember(), Column = new TMember();
		public AISC_BoltGroup.TBoltGroup BoltGroup = new AISC_BoltGroup.TBoltGroup();
		public THaunch UHaunch = new THaunch(), LHaunch = new THaunch();
		public TGusset UGusset = new TGusset(), LGusset = new TGusset();
		public TWelds UpperFlangeWelds = new TWelds(), LowerFlangeWelds = new TWelds(), WebWelds = new TWelds();
		public double ColumnUpperLength, AppliedMoment;
		public string DesignMethod;
		public readonly List<AISC_Stiffener.TStiffener> ColumnStiffeners = new List<AISC_Stiffener.TStiffener>();
		public readonly List<AISC_Stiffener.TStiffener> EndPlateStiffeners = new List<AISC_Stiffener.TStiffener>();
		readonly Dictionary<int, TVerticalDimension> FFlanges = new Dictionary<int, TVerticalDimension>();

		public void AddColStiffener(AISC_Stiffener.TStiffener Stiffener) => ColumnStiffeners.Add(Stiffener);
		public void AddEPStiffener(AISC_Stiffener.TStiffener Stiffener) => EndPlateStiffeners.Add(Stiffener);
		public void set_Flange(int Index, TVerticalDimension Flange) => FFlanges[Index] = Flange;
		public void SetAppliedMoment(double Moment) => AppliedMoment = Moment;

		/// <summary>Runs no check: the design-check engine is not in the repository.</summary>
		public void Calculate(string Method) => DesignMethod = Method;
	}
}
