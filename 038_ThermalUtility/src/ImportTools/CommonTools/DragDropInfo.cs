/*
 * Plain property bag holding a conversion flag, calculation method, integer index and source file
 * path.
 */
using System;

namespace ThermalUtility.ImportTools.CommonTools
{
	public class DragDropInfo
	{
		public bool AllowConversion { get; set; }
		public BSThermics.Tools.CalculationMethod Method { get; set; }
		public int Index { get; set; }
		public string SourceFilePath { get; set; }
	}
}
