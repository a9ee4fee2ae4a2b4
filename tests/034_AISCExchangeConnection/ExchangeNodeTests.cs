/*
 * Builds exchange nodes of I-section connections and runs TExchangeNode.CalculateNode on them,
 * checking the returned ratio and the UsageRate each connection keeps. Node gives the node one
 * steel and one section. For each requested connection type it adds two bars carrying two load
 * entries each, all referring to those IDs. Before calculating, the tests add end or fin plates,
 * change a bar type, preset ratios or break a section reference.
 */
using System.Collections;
using System.Linq;
using AISC_Exchange_Connection;
using Galretia;
using Galretia.PowerConnect;
using GalreTia;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Math;
using Xunit;

namespace Tests.AISCExchange
{
	/// <summary>TExchangeNode.CalculateNode through the AISC library stand-in (which checks nothing: ratio 0).</summary>
	[Collection("021 GeneralTools")]
	public class ExchangeNodeTests
	{
		/// <summary>A node of the standard with a welded beam-to-column connection (type 200) of I sections in S355.</summary>
		static TDLL_Node Node(Standards standard, params int[] types)
		{
			var node = new TDLL_Node();
			node.Set_PriorityStandard(standard);
			var steel = new TMaterial { MaterialType = GalreTia.UBSM.Physical.MaterialType.Steel };
			// The modulus and Poisson ratio are set only for AISC, the standard the calculating
			// tests use.
			steel[Standards.AISC] = 200000;
			steel.set_PoissonRatio(Standards.AISC, 0.3);
			// Each strength curve is flat: the same value at X 0 and at X 0.04, 355e6 for fy and
			// 490e6 for fu.
			foreach (var (type, mpa) in new[] { (TSteelParameterType.sptFy, 355e6), (TSteelParameterType.sptFu, 490e6) })
				steel.SetSteelStrengthFunction(new ArrayList { new Vector2 { X = 0, Y = mpa }, new Vector2 { X = 0.04, Y = mpa } }, type, Standards.AISC);
			var section = new TParametricSection(true) { SectionType = ESectionType.SymmetricI };
			// The section is 300 high and 150 wide, with web 7.1, flange 10.7 and r 15.
			foreach (var (name, mm) in new[] { ("H", 300.0), ("B", 150.0), ("tw", 7.1), ("tf", 10.7), ("r", 15.0) })
				section.SetMeasurement(name, mm);
			node.UseMaterialInNode(steel);
			node.UseSectionInNode(section);
			foreach (int type in types)
			{
				var connection = new TDLL_Connection();
				connection.Set_ConnectionType(type);
				// Each connection gets a type 3 bar first (index 0) and a type 1 bar second (index
				// 1). The tests address the bars by these indices.
				foreach (int barType in new[] { 3, 1 })
				{
					var bar = new TDLL_Bar();
					bar.Set_BarType(barType);
					bar.Set_Angle2(System.Math.PI / 2);
					bar.MaterialID = steel.ID;
					bar.SectionID = section.ID;
					bar.AddNewLoad(1, 10, 20, 30, 0, 0);
					bar.AddNewLoad(2, 5, 40, 15, 0, 0);
					connection.AddBar(bar);
				}
				node.AddConnection(connection);
			}
			return node;
		}

		[Fact]
		public void OtherStandardsAreNotCalculated()
		{
			var node = Node(Standards.Eurocode, 200);
			node.GetConnection(0).Get_Results().UsageRate = 0.7;
			Assert.Equal(-1, TExchangeNode.CalculateNode(node));
			// The preset 0.7 survives. For a node whose priority standard is not AISC, the call
			// returns -1 without touching any result.
			Assert.Equal(0.7, node.GetConnection(0).Get_Results().UsageRate);
		}

		[Fact]
		public void EachConnectionGetsTheWorstRatioSoFar()
		{
			// 400 is no type the library calculates: it keeps -1 until the welded connection (200) gives 0;
			// the end-plate connection (100) is calculated too.
			var node = Node(Standards.AISC, 400, 200, 100);
			// The node holds only the one steel, so index 0 is that material.
			var plate = new TDLL_EndPlate { MaterialID = ((TMaterial)node.MaterialList[0]).ID };
			plate.Set_Height(400);
			plate.Set_Width(200);
			plate.Set_Thickness(20);
			// The end plate goes on bar index 1 of the third connection, type 100.
			node.GetConnection(2).Get_Bar(1).AddConnectedElement(plate);
			Assert.Equal(0, TExchangeNode.CalculateNode(node));
			// The ratios by connection index are -1 for type 400 and 0 for the other two. The
			// return value 0 is the worst of them.
			Assert.Equal(new[] { -1.0, 0, 0 }, new[] { 0, 1, 2 }.Select(i => node.GetConnection(i).Get_Results().UsageRate));
		}

		[Fact]
		public void EachConnectionKeepsItsOwnRatioAndAFinPlateWithoutAColumnIsNotCalculated()
		{
			Tests.Galretia.TranslationFile.Ensure();
			// The fin-plate connection (700) between the welded ones has two beams and no column: it gives -1.
			var node = Node(Standards.AISC, 200, 700, 200);
			// Only the fin-plate connection's first bar changes type, so the welded connections
			// keep their type 3 bar.
			node.GetConnection(1).Get_Bar(0).Set_BarType(2);
			var plate = new TDLL_FinPlate { MaterialID = ((TMaterial)node.MaterialList[0]).ID };
			plate.Set_Height(200);
			plate.Set_Width(100);
			plate.Set_Thickness(10);
			node.GetConnection(1).Get_Bar(1).AddConnectedElement(plate);
			// This preset 0.5 ends up as 0, so each connection's ratio is replaced by its own
			// result.
			node.GetConnection(2).Get_Results().UsageRate = 0.5;
			Assert.Equal(0, TExchangeNode.CalculateNode(node));
			Assert.Equal(new[] { 0, -1.0, 0 }, new[] { 0, 1, 2 }.Select(i => node.GetConnection(i).Get_Results().UsageRate));
		}

		[Fact]
		public void AFailingConnectionIsReportedAndEndsTheCalculation()
		{
			Tests.Galretia.TranslationFile.Ensure();
			var node = Node(Standards.AISC, 200, 200);
			// A beam section the node does not hold cannot be converted.
			node.GetConnection(0).Get_Bar(1).SectionID = System.Guid.NewGuid();
			node.GetConnection(1).Get_Results().UsageRate = 0.5;
			// Clearing the caption first lets the last assertion show that this call put a message
			// in the error box.
			GalreTia.Units.Dlg_ErrorBox.ErrorBox.Label1.Caption = "";
			Assert.Equal(-1, TExchangeNode.CalculateNode(node));
			// The second connection's preset stays, because the failure in the first connection
			// ends the calculation.
			Assert.Equal(0.5, node.GetConnection(1).Get_Results().UsageRate);
			Assert.NotEqual("", GalreTia.Units.Dlg_ErrorBox.ErrorBox.Label1.Caption);
		}
	
		[Fact]
		public void ASimpleShearConnectionWithAFinPlateGoesToTheSinglePlateCheck()
		{
			Tests.Galretia.TranslationFile.Ensure();
			// Without a fin plate (or other element) the general shear check finds no web tee to convert.
			var node = Node(Standards.AISC, 700);
			// The same node returns -1 here and 0 once the fin plate is attached below.
			Assert.Equal(-1, TExchangeNode.CalculateNode(node));
			var plate = new TDLL_FinPlate();
			plate.MaterialID = ((TMaterial)node.MaterialList[0]).ID;
			plate.Set_Height(200);
			plate.Set_Width(100);
			plate.Set_Thickness(10);
			node.GetConnection(0).Get_Bar(1).AddConnectedElement(plate);
			Assert.Equal(0, TExchangeNode.CalculateNode(node));
		}
	}
}
