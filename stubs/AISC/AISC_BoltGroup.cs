// Stand-in for the AISC calculation library's unit AISC_BoltGroup (not in the repository): plain, it checks nothing.
using System.Collections.Generic;
using AISC_CommonClasses;

namespace AISC_BoltGroup
{
	public class TBolt
	{
		public double X, Y, Fnv, Fnt, SlipCoefficient, Diameter, HoleDiameter, HeadHeight, NutHeight, Pretension;
	}

	public partial class TBoltGroup : TSteelElement
	{
		public readonly List<TBolt> Bolts = new List<TBolt>();
		public int NumberOfIterations;
		public double ConvergenceCriterium;

		public void AddBolt(double X, double Y, double Fnv, double Fnt, double SlipCoefficient, double Diameter, double HoleDiameter, double HeadHeight, double NutHeight, double Pretension)
		{
			Bolts.Add(new TBolt { X = X, Y = Y, Fnv = Fnv, Fnt = Fnt, SlipCoefficient = SlipCoefficient, Diameter = Diameter, HoleDiameter = HoleDiameter, HeadHeight = HeadHeight, NutHeight = NutHeight, Pretension = Pretension });
		}

		public void SetConvergenceCriterium(double Value) => ConvergenceCriterium = Value;
	}
}
