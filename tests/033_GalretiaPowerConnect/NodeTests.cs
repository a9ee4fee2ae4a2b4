using System;
using System.IO;
using Galretia.PowerConnect;
using GalreTia.UBSM.General;
using Xunit;

namespace Tests.PowerConnect
{
	/// <summary>DRAFT (not yet compiled: 033 waits on 021). TDLL_Node file round trip, Assign/IsTheSame, usage rate.</summary>
	public class NodeTests
	{
		static TDLL_Node SampleNode()
		{
			var node = new TDLL_Node();
			node.Set_Name("N12");
			node.Set_PriorityStandard(Standards.AISC);
			node.AddNewLoadCombinationName("ULS 1");
			node.AddNewLoadCombinationName("SLS 1");
			node.AddComment("checked by hand");
			var connection = new TDLL_Connection();
			connection.Set_ConnectionType(100);
			var column = new TDLL_Bar();
			column.Set_BarType(3);
			var beam = new TDLL_Bar();
			beam.Set_BarType(1);
			beam.Set_Angle2(Math.PI / 2);
			beam.AddNewLoad(1, 10, 20, 30, 0, 0);
			var plate = new TDLL_EndPlate();
			plate.Set_Width(200);
			plate.Set_Height(400);
			plate.Set_Thickness(20);
			beam.AddConnectedElement(plate);
			connection.AddBar(column);
			connection.AddBar(beam);
			node.AddConnection(connection);
			return node;
		}

		[Fact]
		public void SaveToFileAndLoadFromFileGiveBackAnEqualNode()
		{
			var node = SampleNode();
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ebc");
			try
			{
				node.SaveToFile(path);
				Assert.Contains("<NODE_POWERCONNECT", File.ReadAllText(path));
				var copy = new TDLL_Node();
				copy.LoadFromFile(path);
				copy.Set_NodeGUID("");
				Assert.True(copy.IsTheSame(node, false, false, false));
				Assert.Equal("SLS 1", copy.GetLoadCombinationName(2));
				Assert.Equal("checked by hand", copy.GetLineInComments(0));
				Assert.Equal(400, ((TDLL_EndPlate)copy.GetConnection(0).Get_Bar(1).GetConnectedElement(1)).Get_Height());
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void AssignCopiesAndIsTheSameSeesADifference()
		{
			var node = SampleNode();
			var copy = new TDLL_Node();
			copy.Assign(node);
			copy.Set_NodeGUID("");
			Assert.True(copy.IsTheSame(node, false, false, false));
			copy.GetConnection(0).Get_Bar(1).AddNewLoad(1, 10, 21, 30, 0, 0);
			Assert.False(copy.IsTheSame(node, false, false, false));
		}

		[Fact]
		public void UsageRateIsTheWorstOfTheConnections()
		{
			var node = SampleNode();
			node.AddConnection(new TDLL_Connection());
			node.GetConnection(0).Get_Results().UsageRate = 0.4;
			node.GetConnection(1).Get_Results().UsageRate = 0.9;
			Assert.Equal(0.9, node.GetUsageRate());
		}
	}
}
