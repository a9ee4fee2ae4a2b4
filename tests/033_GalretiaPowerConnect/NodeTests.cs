using System;
using System.IO;
using Borland.Vcl;
using Galretia;
using Galretia.PowerConnect;
using GalreTia;
using GalreTia.PowerConnect;
using GalreTia.UBSM.General;
using Xunit;
using GT = Galretia.Units.GeneralTools;

namespace Tests.PowerConnect
{
	/// <summary>TDLL_Node: files and XML nodes, Assign/IsTheSame, usage rate, drawing.</summary>
	[Collection("021 GeneralTools")]
	public class NodeTests
	{
		/// <summary>A column (bar type 3) and a beam with an end plate and a fin plate, of one I section and one steel, in an end-plate connection (100).</summary>
		static TDLL_Node SampleNode()
		{
			// Every test that calls SampleNode gets a fresh node, so changes made by one test
			// never reach another.
			var node = new TDLL_Node();
			node.Set_Name("N12");
			node.Set_PriorityStandard(Standards.AISC);
			// Load combinations are read back 1-based, so AssertSame expects
			// GetLoadCombinationName(2) to be "SLS 1", the second name added here.
			node.AddNewLoadCombinationName("ULS 1");
			node.AddNewLoadCombinationName("SLS 1");
			node.AddComment("checked by hand");
			var section = new TParametricSection(true) { SectionType = ESectionType.SymmetricI };
			// Measurements are set by name and read back the same way; AssertSame checks that "B"
			// still reads 150 after a round trip.
			foreach (var (name, mm) in new[] { ("H", 300.0), ("B", 150.0), ("tw", 7.1), ("tf", 10.7), ("r", 15.0) })
				section.SetMeasurement(name, mm);
			node.UseSectionInNode(section);
			var steel = new TMaterial { DefaultName = "S355", MaterialType = GalreTia.UBSM.Physical.MaterialType.Steel };
			// The value stored under Standards.AISC is read back in AssertSame, so every round
			// trip must keep a material's per-standard values.
			steel[Standards.AISC] = 200000;
			node.UseMaterialInNode(steel);
			var connection = new TDLL_Connection();
			connection.Set_ConnectionType(100);
			// The column is added first and the beam second, so Get_Bar(0) is the column and
			// Get_Bar(1) the beam in every later lookup.
			foreach (int barType in new[] { 3, 1 })
			{
				var bar = new TDLL_Bar();
				bar.Set_BarType(barType);
				bar.Set_Angle2(Math.PI / 2);
				bar.SectionID = section.ID;
				bar.MaterialID = steel.ID;
				// The Assign test adds a second load that differs from this one only in its third
				// value, 21 for 20, to make IsTheSame fail.
				bar.AddNewLoad(1, 10, 20, 30, 0, 0);
				connection.AddBar(bar);
			}
			var plate = new TDLL_EndPlate();
			plate.Set_Width(200);
			plate.Set_Height(400);
			plate.Set_Thickness(20);
			plate.MaterialID = steel.ID;
			// Connected elements are numbered from 1 in the order added, so the end plate is
			// element 1 and the fin plate element 2.
			connection.Get_Bar(1).AddConnectedElement(plate);
			// A fin plate with a row of bolts (origin in 3D) and a row of anchorages (placed in 2D).
			var bolts = new TDLL_BoltRow { Origin = new doublexyz { x = 1, y = 2, z = 3 } };
			bolts.AddBolt(new TDLL_Bolt(), 40);
			var anchorages = new TDLL_BoltRow();
			anchorages.Set_WithAnchorage(true);
			anchorages.AddAnchorage(new TDLL_Anchorage { Coordinate = new doublexy { x = 5, y = 6 } }, 40);
			var fin = new TDLL_FinPlate();
			// Bolt rows are numbered from 1 as added, so the 3D bolt row is row 1 and the
			// anchorage row is row 2.
			fin.Get_BoltGroup().AddBoltRow(bolts);
			fin.Get_BoltGroup().AddBoltRow(anchorages);
			connection.Get_Bar(1).AddConnectedElement(fin);
			node.AddConnection(connection);
			return node;
		}

		static void AssertSame(TDLL_Node copy, TDLL_Node node)
		{
			// The copy takes the original's GUID before IsTheSame is called, so the comparison
			// does not depend on the GUID the copy received when it was built or read.
			copy.Set_NodeGUID(node.Get_NodeGUID());
			Assert.True(copy.IsTheSame(node, false, false, false));
			Assert.Equal("SLS 1", copy.GetLoadCombinationName(2));
			Assert.Equal("checked by hand", copy.GetLineInComments(0));
			// The casts reach into the beam's nested elements, so they also check that element
			// kinds and order survive the copy; an element of another kind would make a cast
			// throw.
			Assert.Equal(400, ((TDLL_EndPlate)copy.GetConnection(0).Get_Bar(1).GetConnectedElement(1)).Get_Height());
			var group = ((TDLL_FinPlate)copy.GetConnection(0).Get_Bar(1).GetConnectedElement(2)).Get_BoltGroup();
			// The tuple packs two checks: the bolt row keeps its z origin of 3 and its single
			// bolt.
			Assert.Equal((3, 1), (group.GetBoltRow(1).Origin.z, group.GetBoltRow(1).GetNumberOfBolts()));
			Assert.Equal(6, group.GetBoltRow(2).GetAnchorage(1).Coordinate.y);
			// Assert.Single also proves the copy holds exactly one section, and the 6 compares to
			// six decimal places.
			Assert.Equal(150, ((TParametricSection)Assert.Single(copy.SectionList)).GetMeasurement("B"), 6);
			var steel = (TMaterial)Assert.Single(copy.MaterialList);
			// The material must keep its ID, since bars and plates refer to it by ID.
			Assert.Equal(((TMaterial)node.MaterialList[0]).ID, steel.ID);
			Assert.Equal(200000, steel[Standards.AISC]);
		}

		[Fact]
		public void SaveToFileAndLoadFromFileGiveBackAnEqualNode()
		{
			var node = SampleNode();
			// A fresh GUID name in the temp folder keeps repeated runs from sharing a file; the
			// finally block removes it under either name.
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ebc");
			try
			{
				node.SaveToFile(path);
				// Reading the raw text shows the file is written as XML with the node's root
				// element.
				Assert.Contains("<NODE_POWERCONNECT", File.ReadAllText(path));
				var copy = new TDLL_Node();
				copy.LoadFromFile(path);
				AssertSame(copy, node);
				// Only .ebc and .bpc files are read.
				File.Move(path, path + ".xml");
				var other = new TDLL_Node();
				other.LoadFromFile(path + ".xml");
				// The renamed file holds the same XML, yet loading leaves the node with no
				// connections, so the extension decides whether anything is read.
				Assert.Equal(0, other.GetNumberOfConnection());
			}
			finally
			{
				File.Delete(path);
				File.Delete(path + ".xml");
			}
		}

		[Fact]
		public void XMLNodeWriterAndReaderGiveBackAnEqualNode()
		{
			var node = SampleNode();
			// The document lives in memory with a null owner component, and the node writes under
			// and reads from the same root element without touching disk.
			var doc = new TXMLDocument((System.ComponentModel.Component)null);
			var root = doc.AddChild("NODE_POWERCONNECT", "");
			node.WriteToXMLDocument(root);
			var copy = new TDLL_Node();
			copy.ReadFromXMLDocument(root);
			AssertSame(copy, node);
		}

		[Fact]
		public void AnOlderFileGetsCalculationMethodTwoOnlyForSubCodeTwoOrSeven()
		{
			// The older format has no standard name: EN 1993 (PriorityStandard 2) and its annex as SubCode.
			foreach (var (subCode, method) in new[] { (0, 1), (2, 2), (6, 1), (7, 2) })
			{
				var doc = new TXMLDocument((System.ComponentModel.Component)null);
				var root = doc.AddChild("NODE_POWERCONNECT", "");
				GT.WriteIntegerInXMLFile(root, "PriorityStandard", 2);
				GT.WriteIntegerInXMLFile(root, "SubCode", subCode);
				var node = new TDLL_Node();
				node.ReadFromXMLDocument(root);
				// The same two values also go through a TNativeXml file on disk, so the in-memory
				// XML reader and LoadFromFile are held to the same rule.
				var file = new TNativeXml("NODE_POWERCONNECT", TRootEncoding.eUTF8);
				GT.WriteIntegerInXML(file.Root, "PriorityStandard", 2);
				GT.WriteIntegerInXML(file.Root, "SubCode", subCode);
				string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ebc");
				file.SaveToFile(path);
				var fromFile = new TDLL_Node();
				try { fromFile.LoadFromFile(path); }
				finally { File.Delete(path); }
				Assert.Equal((method, method), (node.CalculationMethod, fromFile.CalculationMethod));
			}
		}

		[Fact]
		public void AssignCopiesAndIsTheSameSeesADifference()
		{
			var node = SampleNode();
			var copy = new TDLL_Node();
			// Assign must copy the bars deeply: if the copy shared them with the original, the
			// load added below would appear on both and IsTheSame would still pass.
			copy.Assign(node);
			Assert.True(copy.IsTheSame(node, false, false, false));
			copy.GetConnection(0).Get_Bar(1).AddNewLoad(1, 10, 21, 30, 0, 0);
			Assert.False(copy.IsTheSame(node, false, false, false));
		}

		[Fact]
		public void UsageRateIsTheWorstOfTheConnections()
		{
			var node = SampleNode();
			// The empty connection added here becomes index 1, beside the sample's connection at
			// index 0.
			node.AddConnection(new TDLL_Connection());
			node.GetConnection(0).Get_Results().UsageRate = 0.4;
			node.GetConnection(1).Get_Results().UsageRate = 0.9;
			// With rates 0.4 and 0.9 the node reports 0.9, the largest, not an average such as
			// 0.65.
			Assert.Equal(0.9, node.GetUsageRate());
		}

		[Fact]
		public void MaterialsInUseAreKeptOnceAndChangedEverywhere()
		{
			var node = SampleNode();
			var steel = (TMaterial)node.MaterialList[0];
			// Using the same material a second time must not add a second entry; Assert.Single
			// below confirms one material remains after the change.
			node.UseMaterialInNode(steel);
			var other = new TMaterial { MaterialType = GalreTia.UBSM.Physical.MaterialType.Steel };
			// ChangeMaterial swaps the material by ID in the node's list and in the places that
			// refer to it, so the beam and its end plate both move to the new ID.
			node.ChangeMaterial(steel.ID, other);
			Assert.Equal(other.ID, ((TMaterial)Assert.Single(node.MaterialList)).ID);
			var beam = node.GetConnection(0).Get_Bar(1);
			Assert.Equal(other.ID, beam.MaterialID);
			Assert.Equal(other.ID, beam.GetConnectedElement(1).MaterialID);
		}

		[Fact]
		public void DrawAssemblyFitsTheBarsOnTheCanvas()
		{
			var node = SampleNode();
			// ConstructDrawing runs before the length check and DrawAssembly; the check shows it
			// has built lines to draw for the column.
			node.ConstructDrawing();
			var column = node.GetConnection(0).Get_Bar(0);
			Assert.True(column.GetLengthListLineToDraw() > 0);
			var canvas = new TCanvas();
			canvas.Pen.Color = TColor.clYellow;
			// The asserts below treat 400 as the canvas height and 600 as its width.
			node.DrawAssembly(canvas, 400, 600, 1, true);
			// The pen is back as the caller left it, and the last line ends inside the canvas.
			Assert.Equal(TColor.clYellow, canvas.Pen.Color);
			Assert.InRange(canvas.PenPos.X, 0, 600);
			Assert.InRange(canvas.PenPos.Y, 0, 400);
			// A pen still at the origin would mean nothing was drawn, so the sum of its
			// coordinates must not be zero.
			Assert.NotEqual(0, canvas.PenPos.X + canvas.PenPos.Y);
		}
	}

	/// <summary>Connection results drawings, the old-XML converter, the info dialog and the region test.</summary>
	[Collection("021 GeneralTools")]
	public class PowerConnectToolsTests
	{
		[Fact]
		public void ResultsDrawTheColumnBaseTableAndTheHollowSectionLoads()
		{
			var results = new TDLL_ConnectionResults();
			// Each pair is appended at index Get_LengthMNTableForColumnBase, the current length,
			// giving four points of the table around the origin.
			foreach (var (n, m) in new[] { (-100.0, 0.0), (0.0, 50.0), (100.0, 0.0), (0.0, -50.0) })
				results.Set_MNTableForColumnBase(results.Get_LengthMNTableForColumnBase(), n, m);
			var canvas = new TCanvas();
			var zone = new TRect(0, 0, 300, 200);
			// LastMessage is cleared first so that the final check sees only messages raised by
			// the two drawing calls.
			Borland.Vcl.Units.Dialogs.LastMessage = null;
			// One load point (10, 5) is drawn against the table inside the 300 by 200 zone.
			results.DrawGraphColumnBaseResistance(zone, canvas, 1, new[] { new doublexy { x = 10, y = 5 } });
			Assert.InRange(canvas.PenPos.X, 0, 300);
			results.DrawLoadConfigurationForHollowSectionConnection(zone, canvas, 605, 1);
			Assert.InRange(canvas.PenPos.Y, 0, 200);
			Assert.Null(Borland.Vcl.Units.Dialogs.LastMessage);
		}

		[Fact]
		public void ConverterMergesEqualOldSections()
		{
			var doc = new TXMLDocument((System.ComponentModel.Component)null);
			var sections = new System.Collections.ArrayList();
			var converter = new TUBSMConverter(new System.Collections.ArrayList(), sections);
			// Read builds an old-format Bar element with a Section child in the shared document
			// and hands it to the converter, returning the section GUID it assigns.
			Guid Read(string name, double height)
			{
				var element = doc.AddChild("Bar", "");
				var old = GT.SetXMLChildObject(element, "Section");
				GT.WriteStringInXMLFile(old, "Name", name);
				GT.WriteStringInXMLFile(old, "Group", "IPE");
				GT.WriteIntegerInXMLFile(old, "SectionType", 4);
				var measurements = GT.SetXMLChildObject(old, "Measurements");
				// B, H, tw, tf, r and H at the end: one height, so no tapered section.
				foreach (double mm in new[] { 150.0, height, 7.1, 10.7, 15.0, height })
					GT.WriteDoubleInXMLFile(measurements, "M", mm, 0);
				return converter.SectionFromOldXML(element);
			}
			var first = Read("IPE 300", 300);
			// An old IPE 300 maps to the fixed GUID for that section.
			Assert.Equal(new Guid(ESectionGUIDS.IPE300), first);
			// Reading the same old section again returns the same GUID and adds no second entry to
			// the list.
			Assert.Equal(first, Read("IPE 300", 300));
			Assert.Single(sections);
			// A section of its own is added beside it.
			Assert.NotEqual(first, Read("Welded 320", 320));
			// The differing name and height give a second entry, so the list grows to 2.
			Assert.Equal(2, sections.Count);
		}

		[Fact]
		public void ShowFormInfoShowsEachLineInItsDialog()
		{
			string[] shown = null;
			// The User helper runs this callback on the info dialog it catches and splits the memo
			// text on CRLF with empty entries dropped, so a trailing line break adds no empty
			// line.
			using (var user = new Tests.DlgFireCurve.User<TDlg_Info>(d => shown = d.Memo1.Lines.Text.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)))
			{
				GalreTia.PowerConnect.Units.Info.ShowFormInfo("first", "second");
				// The caught dialog's OK button is checked while the using block still holds it.
				Assert.Equal("OK", user.Seen.Button1.Caption);
			}
			Assert.Equal(new[] { "first", "second" }, shown);
		}

		[Fact]
		public void IsPointInTheRegionTellsInsideFromOutside()
		{
			var square = new[] { new doublexy { x = 0, y = 0 }, new doublexy { x = 10, y = 0 }, new doublexy { x = 10, y = 10 }, new doublexy { x = 0, y = 10 } };
			// The vertex count is passed apart from the array; (5, 5) lies inside the 10 by 10
			// square, (15, 5) to its right and (5, -1) below it.
			Assert.True(GalreTia.PowerConnect.Units.TypeToDraw.IsPointInTheRegion(square, 4, 5, 5));
			Assert.False(GalreTia.PowerConnect.Units.TypeToDraw.IsPointInTheRegion(square, 4, 15, 5));
			Assert.False(GalreTia.PowerConnect.Units.TypeToDraw.IsPointInTheRegion(square, 4, 5, -1));
		}

		[Fact]
		public void IsPointInTheRegionCountsVerticalEdgesAndVerticesAtThePointsX()
		{
			// outline turns a flat list of x, y values into points, so 12 values give 6 vertices,
			// matching the count passed to IsPointInTheRegion.
			Func<double[], doublexy[]> outline = v => { var p = new doublexy[v.Length / 2]; for (int i = 0; i < p.Length; i++) p[i] = new doublexy { x = v[2 * i], y = v[2 * i + 1] }; return p; };
			// An L whose vertical edge at x = 4 runs from y 0 to 2; (4, 3) lies above it, outside.
			Assert.False(GalreTia.PowerConnect.Units.TypeToDraw.IsPointInTheRegion(outline(new double[] { 0, 0, 4, 0, 4, 2, 2, 2, 2, 6, 0, 6 }), 6, 4, 3));
			// A square with a notch whose tip (2, 2) touches x = 2, and a diamond whose top and bottom lie on x = 1.
			Assert.True(GalreTia.PowerConnect.Units.TypeToDraw.IsPointInTheRegion(outline(new double[] { 0, 0, 4, 0, 4, 4, 0, 4, 2, 2 }), 5, 2, 3));
			// The point (1, 1) is the diamond's centre, on the line through its top vertex (1, 2)
			// and bottom vertex (1, 0).
			Assert.True(GalreTia.PowerConnect.Units.TypeToDraw.IsPointInTheRegion(outline(new double[] { 0, 1, 1, 2, 2, 1, 1, 0 }), 4, 1, 1));
		}

		[Fact]
		public void IsTheSameSeesAMissingPlateAndPlatesOfAnotherSize()
		{
			var plain = new TDLL_Bar();
			var plated = new TDLL_Bar();
			plated.AddConnectedElement(new TDLL_EndPlate());
			// The comparison fails in both directions, so a missing element is caught whichever
			// bar makes the call.
			Assert.False(plain.IsTheSame(plated));
			Assert.False(plated.IsTheSame(plain));
			var fin = new TDLL_FinPlate();
			var widerFin = new TDLL_FinPlate();
			// Only the width differs, by 50 from the default, so any difference found comes from
			// that one field.
			widerFin.Set_Width(fin.Get_Width() + 50);
			Assert.False(fin.IsTheSame(widerFin));
			var endPlate = new TDLL_FlexibleEndPlate();
			var thickerEndPlate = new TDLL_FlexibleEndPlate();
			// Only the thickness differs, by 5, so the flexible end plate comparison must look at
			// thickness.
			thickerEndPlate.Set_Thickness(endPlate.Get_Thickness() + 5);
			Assert.False(endPlate.IsTheSame(thickerEndPlate));
		}
	}
}
