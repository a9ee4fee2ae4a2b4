/*
 * Holds one set of connection results: stiffnesses, stiffness classifications, positive and
 * negative M, V and N values, a usage rate, an N–M table and per-configuration diagonal forces. It
 * can copy and compare these results, and it can save and load them through two XML node APIs that
 * use the same element layout. It can also draw two diagrams on a VCL canvas. InitResults is the
 * shared reset that the constructor, Assign and both readers call first, so anything not supplied
 * afterwards stays at its reset value. Lookups by index return 0 or -1 when the index is out of
 * range, and lookups by configuration use the first entry whose LoadConfiguration matches. The
 * drawing and XML methods catch every exception and show a message instead of rethrowing it.
 */
using Galretia.Units;
using Borland.Vcl;
using System;
using Borland.Delphi;
using System.Runtime.InteropServices;

namespace Galretia.PowerConnect
{
[Borland.Delphi.TUnitName("Galretia.PowerConnect.ConnectionResults")]
public partial class TDLL_ConnectionResults: IDisposable
{
	/// <summary>
	/// The scalar results below are set to 0 by InitResults and copied one by one in Assign.
	/// IsTheSame compares the integers exactly and the doubles through GeneralTools.CompareReal
	/// with 0.001. Each is saved under its own field name, except FUsageRate.
	/// </summary>
	internal int ResultsType;
	internal double ElasticStiffnessWithPositiveMoment;
	internal double ElasticStiffnessWithNegativeMoment;
	internal double PlasticStiffnessWithPositiveMoment;
	internal double PlasticStiffnessWithNegativeMoment;
	internal int StiffnessClassificationWithPositiveMoment;
	internal int StiffnessClassificationWithNegativeMoment;
	internal double Mpos;
	internal double Mneg;
	internal double Vpos;
	internal double VNeg;
	internal double NPos;
	internal double NNeg;
	/// <summary>
	/// Saved and loaded under the element name "UsageRate". The only outside access is the
	/// UsageRate property, because no Set_/Get_ method pair exists for it.
	/// </summary>
	internal double FUsageRate;
	/// <summary>
	/// Each entry pairs an axial force N in x with a moment M in y. The XML writers store them as
	/// "N" and "M", and DrawGraphColumnBaseResistance plots x horizontally and y vertically as a
	/// closed polygon.
	/// </summary>
	internal doublexy[] MNTableForColumnBase;
	/// <summary>
	/// Each entry has a LoadConfiguration and a NormalForceOnEachDiagonal array. Setters and
	/// getters find an entry by scanning for the first matching LoadConfiguration, so a duplicate
	/// configuration after the first is never reached by them.
	/// </summary>
	internal NormalForcesOnConnectionWithHollowSections[] NForConnectionWithHollowSections;
	/// <summary>
	/// Set by Dispose so that repeated calls see the object as already disposed.
	/// </summary>
	protected internal bool Disposed_;

	/// <summary>
	/// Bundles the canvas, the drawing zone and the centre point PC, so that DrawCompression can be
	/// passed one value by ref instead of several parameters.
	/// </summary>
	private struct DrawContext
	{
		public Borland.Vcl.TCanvas ACanvas;
		public Borland.Vcl.TRect Zone;
		/// <summary>
		/// Centre that DrawCompression measures every member radius from.
		/// DrawLoadConfigurationForHollowSectionConnection sets it before any member is drawn.
		/// </summary>
		public Borland.Vcl.TPoint PC;
	}

	/// <summary>
	/// Starting from InitResults means both arrays are empty rather than null, and every scalar is
	/// 0.
	/// </summary>
	public TDLL_ConnectionResults()
	{
		InitResults();
	}

	/// <summary>
	/// Only sets Disposed_ the first time; a second call finds the flag already set and does
	/// nothing.
	/// </summary>
	public virtual void Dispose()
	{
		if (!Disposed_)
		{
		    Disposed_ = true;
		}
	}

	/// <summary>
	/// Replaces this object's contents with those of Results, which must not be null. Because
	/// InitResults runs first, passing this same object leaves every field at its reset value.
	/// </summary>
	public void Assign(TDLL_ConnectionResults Results)
	{
		InitResults();
		ResultsType = Results.ResultsType;
		ElasticStiffnessWithPositiveMoment = Results.ElasticStiffnessWithPositiveMoment;
		ElasticStiffnessWithNegativeMoment = Results.ElasticStiffnessWithNegativeMoment;
		PlasticStiffnessWithPositiveMoment = Results.PlasticStiffnessWithPositiveMoment;
		PlasticStiffnessWithNegativeMoment = Results.PlasticStiffnessWithNegativeMoment;
		StiffnessClassificationWithPositiveMoment = Results.StiffnessClassificationWithPositiveMoment;
		StiffnessClassificationWithNegativeMoment = Results.StiffnessClassificationWithNegativeMoment;
		Mpos = Results.Mpos;
		Mneg = Results.Mneg;
		Vpos = Results.Vpos;
		VNeg = Results.VNeg;
		NPos = Results.NPos;
		NNeg = Results.NNeg;
		FUsageRate = Results.FUsageRate;
		// Array.Resize on the empty array left by InitResults gives an array of the source length.
		// A null source counts as length 0, so the copy ends up empty.
		Array.Resize(ref MNTableForColumnBase, Results.MNTableForColumnBase?.Length ?? 0);
		for (var x = 0; x <= (Results.MNTableForColumnBase?.Length ?? 0) - 1; x++)
		{
		    // Copies each pair's N (x) and M (y) field by field into this object's own array.
		    MNTableForColumnBase[x].x = Results.MNTableForColumnBase[x].x;
		    MNTableForColumnBase[x].y = Results.MNTableForColumnBase[x].y;
		}
		// The outer array is sized to the source's. Each entry's diagonal array is then sized to
		// the source entry's length, or 0 when the source entry's array is null, before its values
		// are copied one by one.
		Array.Resize(ref NForConnectionWithHollowSections, Results.NForConnectionWithHollowSections?.Length ?? 0);
		for (var x = 0; x <= (Results.NForConnectionWithHollowSections?.Length ?? 0) - 1; x++)
		{
		    NForConnectionWithHollowSections[x].LoadConfiguration = Results.NForConnectionWithHollowSections[x].LoadConfiguration;
		    Array.Resize(ref NForConnectionWithHollowSections[x].NormalForceOnEachDiagonal, Results.NForConnectionWithHollowSections[x].NormalForceOnEachDiagonal?.Length ?? 0);
		    for (var y = 0; y <= (Results.NForConnectionWithHollowSections[x].NormalForceOnEachDiagonal?.Length ?? 0) - 1; y++)
		    {
		        NForConnectionWithHollowSections[x].NormalForceOnEachDiagonal[y] = Results.NForConnectionWithHollowSections[x].NormalForceOnEachDiagonal[y];
		    }
		}
	}

	/// <summary>
	/// Returns true only when every scalar and every array element matches. Doubles count as equal
	/// when CompareReal accepts them at 0.001, and a null array counts as equal to an empty one.
	/// </summary>
	public bool IsTheSame(TDLL_ConnectionResults Results)
	{
		var result = true;
		// Each step ANDs into result, so after the first mismatch the && short-circuits and the
		// later CompareReal calls are skipped.
		result = result && (ResultsType == Results.ResultsType);
		result = result && (GeneralTools.CompareReal(ElasticStiffnessWithPositiveMoment, Results.ElasticStiffnessWithPositiveMoment, 0.001));
		result = result && (GeneralTools.CompareReal(ElasticStiffnessWithNegativeMoment, Results.ElasticStiffnessWithNegativeMoment, 0.001));
		result = result && (GeneralTools.CompareReal(PlasticStiffnessWithPositiveMoment, Results.PlasticStiffnessWithPositiveMoment, 0.001));
		result = result && (GeneralTools.CompareReal(PlasticStiffnessWithNegativeMoment, Results.PlasticStiffnessWithNegativeMoment, 0.001));
		result = result && (StiffnessClassificationWithPositiveMoment == Results.StiffnessClassificationWithPositiveMoment);
		result = result && (StiffnessClassificationWithNegativeMoment == Results.StiffnessClassificationWithNegativeMoment);
		result = result && (GeneralTools.CompareReal(Mpos, Results.Mpos, 0.001));
		result = result && (GeneralTools.CompareReal(Mneg, Results.Mneg, 0.001));
		result = result && (GeneralTools.CompareReal(Vpos, Results.Vpos, 0.001));
		result = result && (GeneralTools.CompareReal(VNeg, Results.VNeg, 0.001));
		result = result && (GeneralTools.CompareReal(NPos, Results.NPos, 0.001));
		result = result && (GeneralTools.CompareReal(NNeg, Results.NNeg, 0.001));
		result = result && (GeneralTools.CompareReal(FUsageRate, Results.FUsageRate, 0.001));
		// The lengths are checked before the elements. This keeps the element loop below from
		// indexing past the end of the shorter array.
		if (result)
		{
			if ((MNTableForColumnBase?.Length ?? 0) == (Results.MNTableForColumnBase?.Length ?? 0))
			{
			} else
			{
				result = false;
			}
		}
		if (result)
		{
			// Reached only when both lengths are equal, so Results.MNTableForColumnBase[y] is
			// always in range here.
			for (var y = 0; y <= (MNTableForColumnBase?.Length ?? 0) - 1; y++)
			{
			    result = result && (GeneralTools.CompareReal(MNTableForColumnBase[y].x, Results.MNTableForColumnBase[y].x, 0.001));
			    result = result && (GeneralTools.CompareReal(MNTableForColumnBase[y].y, Results.MNTableForColumnBase[y].y, 0.001));
			}
		}
		if (result)
		{
			if ((NForConnectionWithHollowSections?.Length ?? 0) == (Results.NForConnectionWithHollowSections?.Length ?? 0))
			{
			} else
			{
				result = false;
			}
		}
		if (result)
		{
			for (var y = 0; y <= (NForConnectionWithHollowSections?.Length ?? 0) - 1; y++)
			{
			    // Entries are compared by position, not matched by LoadConfiguration. The same
			    // configurations stored in a different order therefore compare as different.
			    result = result && (NForConnectionWithHollowSections[y].LoadConfiguration == Results.NForConnectionWithHollowSections[y].LoadConfiguration);
			    if (result)
			    {
			    	if ((NForConnectionWithHollowSections[y].NormalForceOnEachDiagonal?.Length ?? 0) == (Results.NForConnectionWithHollowSections[y].NormalForceOnEachDiagonal?.Length ?? 0))
			    	{
			    	} else
			    	{
			    	    result = false;
			    	}
			    }
			    if (result)
			    {
			    	// Runs only after this entry's diagonal lengths matched, for the same reason
			    	// as the outer length checks.
			    	for (var as1 = 0; as1 <= (NForConnectionWithHollowSections[y].NormalForceOnEachDiagonal?.Length ?? 0) - 1; as1++)
			    	{
			    	    result = result && (GeneralTools.CompareReal(NForConnectionWithHollowSections[y].NormalForceOnEachDiagonal[as1], Results.NForConnectionWithHollowSections[y].NormalForceOnEachDiagonal[as1], 0.001));
			    	}
			    }
			}
		}
		return result;
	}

	/// <summary>
	/// Saves to a GalreTia.TXmlNode. Element names must match ReadFromXMLDoc; the field FUsageRate
	/// is stored under "UsageRate". Any exception is shown to the user in a message and not
	/// rethrown, so a failed save can leave the node partly written.
	/// </summary>
	public void WriteToXMLDoc(GalreTia.TXmlNode Objet)
	{
		// Scalars pass -1 as the last argument; the repeated "Load" and "N" children below pass
		// their loop index there instead. The read methods use the same indexes.
		try
		{
		    {
		    	GeneralTools.WriteIntegerInXML(Objet, "ResultsType", ResultsType, -1);
		    	GeneralTools.WriteDoubleInXML(Objet, "ElasticStiffnessWithPositiveMoment", ElasticStiffnessWithPositiveMoment, -1);
		    	GeneralTools.WriteDoubleInXML(Objet, "ElasticStiffnessWithNegativeMoment", ElasticStiffnessWithNegativeMoment, -1);
		    	GeneralTools.WriteDoubleInXML(Objet, "PlasticStiffnessWithPositiveMoment", PlasticStiffnessWithPositiveMoment, -1);
		    	GeneralTools.WriteDoubleInXML(Objet, "PlasticStiffnessWithNegativeMoment", PlasticStiffnessWithNegativeMoment, -1);
		    	GeneralTools.WriteIntegerInXML(Objet, "StiffnessClassificationWithPositiveMoment", StiffnessClassificationWithPositiveMoment, -1);
		    	GeneralTools.WriteIntegerInXML(Objet, "StiffnessClassificationWithNegativeMoment", StiffnessClassificationWithNegativeMoment, -1);
		    	GeneralTools.WriteDoubleInXML(Objet, "Mpos", Mpos, -1);
		    	GeneralTools.WriteDoubleInXML(Objet, "Mneg", Mneg, -1);
		    	GeneralTools.WriteDoubleInXML(Objet, "Vpos", Vpos, -1);
		    	GeneralTools.WriteDoubleInXML(Objet, "VNeg", VNeg, -1);
		    	GeneralTools.WriteDoubleInXML(Objet, "NPos", NPos, -1);
		    	GeneralTools.WriteDoubleInXML(Objet, "NNeg", NNeg, -1);
		    	GeneralTools.WriteDoubleInXML(Objet, "UsageRate", FUsageRate, -1);
		    	GalreTia.TXmlNode ANode, AANode, AAANode;
		    	// The table element is written only when it has rows. On reading, a missing
		    	// element leaves the table empty, so an empty table survives a save and load as
		    	// empty.
		    	if ((MNTableForColumnBase?.Length ?? 0) > 0)
		    	{
		    		AANode = GeneralTools.SetXMLChild(Objet, "MNTableForColumnBase", -1);
		    		for (var x = 0; x <= (MNTableForColumnBase?.Length ?? 0) - 1; x++)
		    		{
		    		    // Each row becomes a "Load" child numbered by its position, holding x as
		    		    // "N" and y as "M".
		    		    ANode = GeneralTools.SetXMLChild(AANode, "Load", x);
		    		    GeneralTools.WriteDoubleInXML(ANode, "N", MNTableForColumnBase[x].x, -1);
		    		    GeneralTools.WriteDoubleInXML(ANode, "M", MNTableForColumnBase[x].y, -1);
		    		}
		    	}
		    	if ((NForConnectionWithHollowSections?.Length ?? 0) > 0)
		    	{
		    		// One "NormalForcesOnConnectionWithHollowSections" child is written per entry,
		    		// in array order, so the stored order is the order IsTheSame compares by.
		    		AANode = GeneralTools.SetXMLChild(Objet, "NForConnectionWithHollowSections", -1);
		    		for (var x = 0; x <= (NForConnectionWithHollowSections?.Length ?? 0) - 1; x++)
		    		{
		    		    ANode = GeneralTools.SetXMLChild(AANode, "NormalForcesOnConnectionWithHollowSections", x);
		    		    GeneralTools.WriteIntegerInXML(ANode, "LoadConfiguration", NForConnectionWithHollowSections[x].LoadConfiguration, -1);
		    		    // The "NormalForceOnEachDiagonal" container is created even when that
		    		    // entry has no forces. Its indexed "N" children follow in diagonal order.
		    		    AAANode = GeneralTools.SetXMLChild(ANode, "NormalForceOnEachDiagonal", -1);
		    		    for (var y = 0; y <= (NForConnectionWithHollowSections[x].NormalForceOnEachDiagonal?.Length ?? 0) - 1; y++)
		    		    {
		    		        GeneralTools.WriteDoubleInXML(AAANode, "N", NForConnectionWithHollowSections[x].NormalForceOnEachDiagonal[y], y);
		    		    }
		    		}
		    	}
		    }
		} catch (Exception E)
		{
			// The message includes the class name returned by ClassName. Whatever was written
			// before the exception stays in the node.
			Borland.Vcl.Units.Dialogs.ShowMessage("Problem to write " + ClassName((object)ClassType() as TDLL_ConnectionResults.ah) + " in XML document");
		}
	}

	/// <summary>
	/// Loads from a GalreTia.TXmlNode. A missing scalar reads as 0. On any exception the user gets
	/// a message, and the fields read so far stay set while the rest keep their reset values.
	/// </summary>
	public void ReadFromXMLDoc(GalreTia.TXmlNode Objet)
	{
		// HasChild is reused by every GetXMLChild call. Each test reads the value just returned by
		// the call right above it.
		bool HasChild = default;
		GalreTia.TXmlNode ANode, AANode, AAANode;
		try
		{
		    {
		    	// Resets everything first, so any element missing from the node leaves that field
		    	// at 0 and the arrays empty.
		    	InitResults();
		    	ResultsType = GeneralTools.ReadIntegerInXML(Objet, "ResultsType", 0, -1);
		    	ElasticStiffnessWithPositiveMoment = GeneralTools.ReadDoubleInXML(Objet, "ElasticStiffnessWithPositiveMoment", 0, -1);
		    	ElasticStiffnessWithNegativeMoment = GeneralTools.ReadDoubleInXML(Objet, "ElasticStiffnessWithNegativeMoment", 0, -1);
		    	PlasticStiffnessWithPositiveMoment = GeneralTools.ReadDoubleInXML(Objet, "PlasticStiffnessWithPositiveMoment", 0, -1);
		    	PlasticStiffnessWithNegativeMoment = GeneralTools.ReadDoubleInXML(Objet, "PlasticStiffnessWithNegativeMoment", 0, -1);
		    	StiffnessClassificationWithPositiveMoment = GeneralTools.ReadIntegerInXML(Objet, "StiffnessClassificationWithPositiveMoment", 0, -1);
		    	StiffnessClassificationWithNegativeMoment = GeneralTools.ReadIntegerInXML(Objet, "StiffnessClassificationWithNegativeMoment", 0, -1);
		    	Mpos = GeneralTools.ReadDoubleInXML(Objet, "Mpos", 0, -1);
		    	Mneg = GeneralTools.ReadDoubleInXML(Objet, "Mneg", 0, -1);
		    	Vpos = GeneralTools.ReadDoubleInXML(Objet, "Vpos", 0, -1);
		    	VNeg = GeneralTools.ReadDoubleInXML(Objet, "VNeg", 0, -1);
		    	NPos = GeneralTools.ReadDoubleInXML(Objet, "NPos", 0, -1);
		    	NNeg = GeneralTools.ReadDoubleInXML(Objet, "NNeg", 0, -1);
		    	FUsageRate = GeneralTools.ReadDoubleInXML(Objet, "UsageRate", 0, -1);
		    	MNTableForColumnBase = new doublexy[0];
		    	AANode = GeneralTools.GetXMLChild(Objet, "MNTableForColumnBase", ref HasChild);
		    	if (HasChild)
		    	{
		    		// The table takes the node's child count. A child that cannot be fetched by
		    		// index becomes a zero row instead of shortening the table, so positions stay
		    		// aligned with the stored "Load" indexes.
		    		Array.Resize(ref MNTableForColumnBase, AANode.NodeCount);
		    		for (var x = 0; x <= AANode.NodeCount - 1; x++)
		    		{
		    		    AAANode = GeneralTools.GetXMLChildWithIndex(AANode, x, ref HasChild);
		    		    if (HasChild)
		    		    {
		    		        MNTableForColumnBase[x].x = GeneralTools.ReadDoubleInXML(AAANode, "N", 0, -1);
		    		        MNTableForColumnBase[x].y = GeneralTools.ReadDoubleInXML(AAANode, "M", 0, -1);
		    		    } else
		    		    {
		    		        MNTableForColumnBase[x].x = 0;
		    		        MNTableForColumnBase[x].y = 0;
		    		    }
		    		}
		    	}
		    	NForConnectionWithHollowSections = new NormalForcesOnConnectionWithHollowSections[0];
		    	AANode = GeneralTools.GetXMLChild(Objet, "NForConnectionWithHollowSections", ref HasChild);
		    	if (HasChild)
		    	{
		    		// Sized to the child count. Each element starts as a default entry until its
		    		// child is read below.
		    		Array.Resize(ref NForConnectionWithHollowSections, AANode.NodeCount);
		    		for (var x = 0; x <= AANode.NodeCount - 1; x++)
		    		{
		    		    AAANode = GeneralTools.GetXMLChildWithIndex(AANode, x, ref HasChild);
		    		    if (HasChild)
		    		    {
		    		        // A missing LoadConfiguration reads as -1, not 0. This is the same
		    		        // value Get_ConfigurationsInNForConnectionWithHollowSections returns
		    		        // for an invalid index.
		    		        NForConnectionWithHollowSections[x].LoadConfiguration = GeneralTools.ReadIntegerInXML(AAANode, "LoadConfiguration", -1, -1);
		    		        // If the entry has no "NormalForceOnEachDiagonal" child, its array is
		    		        // never allocated. The getters read it as length 0 through ?.Length ??
		    		        // 0.
		    		        ANode = GeneralTools.GetXMLChild(AAANode, "NormalForceOnEachDiagonal", ref HasChild);
		    		        if (HasChild)
		    		        {
		    		        	Array.Resize(ref NForConnectionWithHollowSections[x].NormalForceOnEachDiagonal, ANode.NodeCount);
		    		        	for (var y = 0; y <= ANode.NodeCount - 1; y++)
		    		        	{
		    		        	    // Values are read back by their stored index y under the name
		    		        	    // "N", matching how the writers numbered them.
		    		        	    NForConnectionWithHollowSections[x].NormalForceOnEachDiagonal[y] = GeneralTools.ReadDoubleInXML(ANode, "N", 0, y);
		    		        	}
		    		        }
		    		    }
		    		}
		    	}
		    }
		} catch (Exception E)
		{
			// Any fields read before the exception keep their values, and the rest keep the values
			// InitResults gave them.
			Borland.Vcl.Units.Dialogs.ShowMessage("Problem to read " + ClassName((object)ClassType() as TDLL_ConnectionResults.ah) + " in XML document");
		}
	}

	/// <summary>
	/// Writes the same element names and structure as WriteToXMLDoc, but to a Borland.Vcl.IXMLNode
	/// through the *InXMLFile and SetXMLChildObject helpers. Files written either way share one
	/// layout.
	/// </summary>
	public void WriteToXMLDocument(Borland.Vcl.IXMLNode Objet)
	{
		try
		{
		    {
		    	GeneralTools.WriteIntegerInXMLFile(Objet, "ResultsType", ResultsType, -1);
		    	GeneralTools.WriteDoubleInXMLFile(Objet, "ElasticStiffnessWithPositiveMoment", ElasticStiffnessWithPositiveMoment, -1);
		    	GeneralTools.WriteDoubleInXMLFile(Objet, "ElasticStiffnessWithNegativeMoment", ElasticStiffnessWithNegativeMoment, -1);
		    	GeneralTools.WriteDoubleInXMLFile(Objet, "PlasticStiffnessWithPositiveMoment", PlasticStiffnessWithPositiveMoment, -1);
		    	GeneralTools.WriteDoubleInXMLFile(Objet, "PlasticStiffnessWithNegativeMoment", PlasticStiffnessWithNegativeMoment, -1);
		    	GeneralTools.WriteIntegerInXMLFile(Objet, "StiffnessClassificationWithPositiveMoment", StiffnessClassificationWithPositiveMoment, -1);
		    	GeneralTools.WriteIntegerInXMLFile(Objet, "StiffnessClassificationWithNegativeMoment", StiffnessClassificationWithNegativeMoment, -1);
		    	GeneralTools.WriteDoubleInXMLFile(Objet, "Mpos", Mpos, -1);
		    	GeneralTools.WriteDoubleInXMLFile(Objet, "Mneg", Mneg, -1);
		    	GeneralTools.WriteDoubleInXMLFile(Objet, "Vpos", Vpos, -1);
		    	GeneralTools.WriteDoubleInXMLFile(Objet, "VNeg", VNeg, -1);
		    	GeneralTools.WriteDoubleInXMLFile(Objet, "NPos", NPos, -1);
		    	GeneralTools.WriteDoubleInXMLFile(Objet, "NNeg", NNeg, -1);
		    	GeneralTools.WriteDoubleInXMLFile(Objet, "UsageRate", FUsageRate, -1);
		    	Borland.Vcl.IXMLNode ANode, AANode, AAANode;
		    	// As in WriteToXMLDoc, the table is written only when it has rows, so the reader
		    	// leaves an absent table empty.
		    	if ((MNTableForColumnBase?.Length ?? 0) > 0)
		    	{
		    		AANode = GeneralTools.SetXMLChildObject(Objet, "MNTableForColumnBase", -1);
		    		for (var x = 0; x <= (MNTableForColumnBase?.Length ?? 0) - 1; x++)
		    		{
		    		    ANode = GeneralTools.SetXMLChildObject(AANode, "Load", x);
		    		    GeneralTools.WriteDoubleInXMLFile(ANode, "N", MNTableForColumnBase[x].x, -1);
		    		    GeneralTools.WriteDoubleInXMLFile(ANode, "M", MNTableForColumnBase[x].y, -1);
		    		}
		    	}
		    	if ((NForConnectionWithHollowSections?.Length ?? 0) > 0)
		    	{
		    		AANode = GeneralTools.SetXMLChildObject(Objet, "NForConnectionWithHollowSections", -1);
		    		for (var x = 0; x <= (NForConnectionWithHollowSections?.Length ?? 0) - 1; x++)
		    		{
		    		    ANode = GeneralTools.SetXMLChildObject(AANode, "NormalForcesOnConnectionWithHollowSections", x);
		    		    GeneralTools.WriteIntegerInXMLFile(ANode, "LoadConfiguration", NForConnectionWithHollowSections[x].LoadConfiguration, -1);
		    		    // The container is always created, even when that entry has no forces, and
		    		    // its indexed "N" children follow.
		    		    AAANode = GeneralTools.SetXMLChildObject(ANode, "NormalForceOnEachDiagonal", -1);
		    		    for (var y = 0; y <= (NForConnectionWithHollowSections[x].NormalForceOnEachDiagonal?.Length ?? 0) - 1; y++)
		    		    {
		    		        GeneralTools.WriteDoubleInXMLFile(AAANode, "N", NForConnectionWithHollowSections[x].NormalForceOnEachDiagonal[y], y);
		    		    }
		    		}
		    	}
		    }
		} catch (Exception E)
		{
			// Writing stops at the failing element and the node keeps whatever was already added.
			Borland.Vcl.Units.Dialogs.ShowMessage("Problem to write " + ClassName((object)ClassType() as TDLL_ConnectionResults.ah) + " in XML document");
		}
	}

	/// <summary>
	/// Mirrors ReadFromXMLDoc for a Borland.Vcl.IXMLNode, with the same defaults: 0 for scalars and
	/// -1 for LoadConfiguration. Missing children leave the arrays at their reset state.
	/// </summary>
	public void ReadFromXMLDocument(Borland.Vcl.IXMLNode Objet)
	{
		bool HasChild = default;
		Borland.Vcl.IXMLNode ANode, AANode, AAANode;
		try
		{
		    {
		    	InitResults();
		    	ResultsType = GeneralTools.ReadIntegerInXMLFile(Objet, "ResultsType", 0, -1);
		    	ElasticStiffnessWithPositiveMoment = GeneralTools.ReadDoubleInXMLFile(Objet, "ElasticStiffnessWithPositiveMoment", 0, -1);
		    	ElasticStiffnessWithNegativeMoment = GeneralTools.ReadDoubleInXMLFile(Objet, "ElasticStiffnessWithNegativeMoment", 0, -1);
		    	PlasticStiffnessWithPositiveMoment = GeneralTools.ReadDoubleInXMLFile(Objet, "PlasticStiffnessWithPositiveMoment", 0, -1);
		    	PlasticStiffnessWithNegativeMoment = GeneralTools.ReadDoubleInXMLFile(Objet, "PlasticStiffnessWithNegativeMoment", 0, -1);
		    	StiffnessClassificationWithPositiveMoment = GeneralTools.ReadIntegerInXMLFile(Objet, "StiffnessClassificationWithPositiveMoment", 0, -1);
		    	StiffnessClassificationWithNegativeMoment = GeneralTools.ReadIntegerInXMLFile(Objet, "StiffnessClassificationWithNegativeMoment", 0, -1);
		    	Mpos = GeneralTools.ReadDoubleInXMLFile(Objet, "Mpos", 0, -1);
		    	Mneg = GeneralTools.ReadDoubleInXMLFile(Objet, "Mneg", 0, -1);
		    	Vpos = GeneralTools.ReadDoubleInXMLFile(Objet, "Vpos", 0, -1);
		    	VNeg = GeneralTools.ReadDoubleInXMLFile(Objet, "VNeg", 0, -1);
		    	NPos = GeneralTools.ReadDoubleInXMLFile(Objet, "NPos", 0, -1);
		    	NNeg = GeneralTools.ReadDoubleInXMLFile(Objet, "NNeg", 0, -1);
		    	FUsageRate = GeneralTools.ReadDoubleInXMLFile(Objet, "UsageRate", 0, -1);
		    	MNTableForColumnBase = new doublexy[0];
		    	AANode = GeneralTools.GetXMLChildObject(Objet, "MNTableForColumnBase", ref HasChild);
		    	if (HasChild)
		    	{
		    		// The child count comes from GetChildNodes().GetCount() and is read again on
		    		// each pass of the loop below, so it must not change while reading.
		    		Array.Resize(ref MNTableForColumnBase, AANode.GetChildNodes().GetCount());
		    		for (var x = 0; x <= AANode.GetChildNodes().GetCount() - 1; x++)
		    		{
		    		    // An unreadable child gives a zero row, keeping the table length equal to
		    		    // the stored child count.
		    		    AAANode = GeneralTools.GetXMLChildObjectWithIndex(AANode, x, ref HasChild);
		    		    if (HasChild)
		    		    {
		    		        MNTableForColumnBase[x].x = GeneralTools.ReadDoubleInXMLFile(AAANode, "N", 0, -1);
		    		        MNTableForColumnBase[x].y = GeneralTools.ReadDoubleInXMLFile(AAANode, "M", 0, -1);
		    		    } else
		    		    {
		    		        MNTableForColumnBase[x].x = 0;
		    		        MNTableForColumnBase[x].y = 0;
		    		    }
		    		}
		    	}
		    	NForConnectionWithHollowSections = new NormalForcesOnConnectionWithHollowSections[0];
		    	AANode = GeneralTools.GetXMLChildObject(Objet, "NForConnectionWithHollowSections", ref HasChild);
		    	if (HasChild)
		    	{
		    		Array.Resize(ref NForConnectionWithHollowSections, AANode.GetChildNodes().GetCount());
		    		for (var x = 0; x <= AANode.GetChildNodes().GetCount() - 1; x++)
		    		{
		    		    AAANode = GeneralTools.GetXMLChildObjectWithIndex(AANode, x, ref HasChild);
		    		    if (HasChild)
		    		    {
		    		        // The -1 default keeps entries without a configuration apart from any
		    		        // configuration 0 read from the file.
		    		        NForConnectionWithHollowSections[x].LoadConfiguration = GeneralTools.ReadIntegerInXMLFile(AAANode, "LoadConfiguration", -1, -1);
		    		        ANode = GeneralTools.GetXMLChildObject(AAANode, "NormalForceOnEachDiagonal", ref HasChild);
		    		        if (HasChild)
		    		        {
		    		        	// Sized only when the container exists, so an entry without one
		    		        	// keeps an unallocated diagonal array.
		    		        	Array.Resize(ref NForConnectionWithHollowSections[x].NormalForceOnEachDiagonal, ANode.GetChildNodes().GetCount());
		    		        	for (var y = 0; y <= ANode.GetChildNodes().GetCount() - 1; y++)
		    		        	{
		    		        	    NForConnectionWithHollowSections[x].NormalForceOnEachDiagonal[y] = GeneralTools.ReadDoubleInXMLFile(ANode, "N", 0, y);
		    		        	}
		    		        }
		    		    }
		    		}
		    	}
		    }
		} catch (Exception E)
		{
			// Fields read before the failure keep their values, and the rest stay at the values
			// InitResults set.
			Borland.Vcl.Units.Dialogs.ShowMessage("Problem to read " + ClassName((object)ClassType() as TDLL_ConnectionResults.ah) + " in XML document");
		}
	}

	/// <summary>
	/// Common reset used by the constructor, Assign and both readers. After it runs, every scalar
	/// is 0 and both arrays are empty.
	/// </summary>
	public void InitResults()
	{
		ResultsType = 0;
		ElasticStiffnessWithPositiveMoment = 0;
		ElasticStiffnessWithNegativeMoment = 0;
		PlasticStiffnessWithPositiveMoment = 0;
		PlasticStiffnessWithNegativeMoment = 0;
		StiffnessClassificationWithPositiveMoment = 0;
		StiffnessClassificationWithNegativeMoment = 0;
		Mpos = 0;
		Mneg = 0;
		Vpos = 0;
		VNeg = 0;
		NPos = 0;
		NNeg = 0;
		FUsageRate = 0;
		// Empty arrays rather than null let Length be read directly. The rest of the code still
		// guards against null with ?.Length ?? 0, because the readers can leave inner arrays
		// unallocated.
		MNTableForColumnBase = new doublexy[0];
		NForConnectionWithHollowSections = new NormalForcesOnConnectionWithHollowSections[0];
	}

	/// <summary>
	/// The only accessor for FUsageRate. It reads and writes the field directly, and
	/// Browsable(false) keeps it out of the component designer.
	/// </summary>
	[System.ComponentModel.Browsable(false)]
	public double UsageRate
	{
		get
		{
			var result = FUsageRate;
			return result;
		}
		set
		{
			FUsageRate = value;
		}
	}

	/// <summary>
	/// The Set_ methods from here to Set_NNeg store their argument unchanged, with no range or sign
	/// check.
	/// </summary>
	public void Set_ResultsType(int NewValue)
	{
		ResultsType = NewValue;
	}

	public void Set_ElasticStiffnessWithPositiveMoment(double NewValue)
	{
		ElasticStiffnessWithPositiveMoment = NewValue;
	}

	public void Set_ElasticStiffnessWithNegativeMoment(double NewValue)
	{
		ElasticStiffnessWithNegativeMoment = NewValue;
	}

	public void Set_PlasticStiffnessWithPositiveMoment(double NewValue)
	{
		PlasticStiffnessWithPositiveMoment = NewValue;
	}

	public void Set_PlasticStiffnessWithNegativeMoment(double NewValue)
	{
		PlasticStiffnessWithNegativeMoment = NewValue;
	}

	public void Set_StiffnessClassificationWithPositiveMoment(int NewValue)
	{
		StiffnessClassificationWithPositiveMoment = NewValue;
	}

	public void Set_StiffnessClassificationWithNegativeMoment(int NewValue)
	{
		StiffnessClassificationWithNegativeMoment = NewValue;
	}

	public void Set_Mpos(double NewValue)
	{
		Mpos = NewValue;
	}

	public void Set_Mneg(double NewValue)
	{
		Mneg = NewValue;
	}

	public void Set_Vpos(double NewValue)
	{
		Vpos = NewValue;
	}

	public void Set_VNeg(double NewValue)
	{
		VNeg = NewValue;
	}

	public void Set_NPos(double NewValue)
	{
		NPos = NewValue;
	}

	public void Set_NNeg(double NewValue)
	{
		NNeg = NewValue;
	}

	/// <summary>
	/// Stores the pair (N, M) at row index and grows the table when needed. For example, on an
	/// empty table index 3 resizes it to length 4: rows 0 to 2 stay zero and row 3 gets the values.
	/// </summary>
	public void Set_MNTableForColumnBase(int index, double N, double M)
	{
		// Growing only when index reaches past the end keeps existing rows. Array.Resize copies
		// the old rows into the longer array.
		if (index >= (MNTableForColumnBase?.Length ?? 0))
		{
			Array.Resize(ref MNTableForColumnBase, index + 1);
		}
		// A negative index skips the growth above and fails this test, so the table is left
		// untouched. After growth the inner length test always passes.
		if (index > -1)
		{
			if (index < (MNTableForColumnBase?.Length ?? 0))
			{
				MNTableForColumnBase[index].x = N;
				MNTableForColumnBase[index].y = M;
			}
		}
	}

	/// <summary>
	/// Sets one diagonal force for Configuration. If an entry with that configuration exists, its
	/// diagonal array is resized to exactly 1, dropping any extra forces. Otherwise a new entry is
	/// appended at the end.
	/// </summary>
	public void Set_NForConnectionWithHollowSections_1diagonal(int Configuration, double N1)
	{
		int x;
		bool test = false;
		x = 0;
		// Stops at the first match, so only the first entry carrying this configuration is
		// updated.
		while (!test && x < (NForConnectionWithHollowSections?.Length ?? 0))
		{
			if (NForConnectionWithHollowSections[x].LoadConfiguration == Configuration)
			{
				test = true;
				Array.Resize(ref NForConnectionWithHollowSections[x].NormalForceOnEachDiagonal, 1);
				NForConnectionWithHollowSections[x].NormalForceOnEachDiagonal[0] = N1;
			}
			x = x + 1;
		}
		// No match was found, so the array grows by one. The new last entry gets the configuration
		// and a one-element force array.
		if (!test)
		{
			Array.Resize(ref NForConnectionWithHollowSections, (NForConnectionWithHollowSections?.Length ?? 0) + 1);
			NForConnectionWithHollowSections[NForConnectionWithHollowSections.Length - 1].LoadConfiguration = Configuration;
			Array.Resize(ref NForConnectionWithHollowSections[NForConnectionWithHollowSections.Length - 1].NormalForceOnEachDiagonal, 1);
			NForConnectionWithHollowSections[NForConnectionWithHollowSections.Length - 1].NormalForceOnEachDiagonal[0] = N1;
		}
	}

	/// <summary>
	/// Same search-then-append logic as the 1-diagonal setter, with the force array set to exactly
	/// 2. For example, with entries for configurations [1, 3], a call for 3 rewrites entry 1, while
	/// a call for 5 appends entry 2.
	/// </summary>
	public void Set_NForConnectionWithHollowSections_2diagonals(int Configuration, double N1, double N2)
	{
		int x;
		bool test = false;
		x = 0;
		while (!test && x < (NForConnectionWithHollowSections?.Length ?? 0))
		{
			if (NForConnectionWithHollowSections[x].LoadConfiguration == Configuration)
			{
				test = true;
				Array.Resize(ref NForConnectionWithHollowSections[x].NormalForceOnEachDiagonal, 2);
				NForConnectionWithHollowSections[x].NormalForceOnEachDiagonal[0] = N1;
				NForConnectionWithHollowSections[x].NormalForceOnEachDiagonal[1] = N2;
			}
			x = x + 1;
		}
		if (!test)
		{
			Array.Resize(ref NForConnectionWithHollowSections, (NForConnectionWithHollowSections?.Length ?? 0) + 1);
			NForConnectionWithHollowSections[NForConnectionWithHollowSections.Length - 1].LoadConfiguration = Configuration;
			Array.Resize(ref NForConnectionWithHollowSections[NForConnectionWithHollowSections.Length - 1].NormalForceOnEachDiagonal, 2);
			NForConnectionWithHollowSections[NForConnectionWithHollowSections.Length - 1].NormalForceOnEachDiagonal[0] = N1;
			NForConnectionWithHollowSections[NForConnectionWithHollowSections.Length - 1].NormalForceOnEachDiagonal[1] = N2;
		}
	}

	/// <summary>
	/// Same as the 2-diagonal setter but with three forces. An existing entry with more or fewer
	/// forces is resized to exactly 3 before N1 to N3 are written.
	/// </summary>
	public void Set_NForConnectionWithHollowSections_3diagonals(int Configuration, double N1, double N2, double N3)
	{
		int x;
		bool test = false;
		x = 0;
		while (!test && x < (NForConnectionWithHollowSections?.Length ?? 0))
		{
			if (NForConnectionWithHollowSections[x].LoadConfiguration == Configuration)
			{
				test = true;
				Array.Resize(ref NForConnectionWithHollowSections[x].NormalForceOnEachDiagonal, 3);
				NForConnectionWithHollowSections[x].NormalForceOnEachDiagonal[0] = N1;
				NForConnectionWithHollowSections[x].NormalForceOnEachDiagonal[1] = N2;
				NForConnectionWithHollowSections[x].NormalForceOnEachDiagonal[2] = N3;
			}
			x = x + 1;
		}
		if (!test)
		{
			Array.Resize(ref NForConnectionWithHollowSections, (NForConnectionWithHollowSections?.Length ?? 0) + 1);
			NForConnectionWithHollowSections[NForConnectionWithHollowSections.Length - 1].LoadConfiguration = Configuration;
			Array.Resize(ref NForConnectionWithHollowSections[NForConnectionWithHollowSections.Length - 1].NormalForceOnEachDiagonal, 3);
			NForConnectionWithHollowSections[NForConnectionWithHollowSections.Length - 1].NormalForceOnEachDiagonal[0] = N1;
			NForConnectionWithHollowSections[NForConnectionWithHollowSections.Length - 1].NormalForceOnEachDiagonal[1] = N2;
			NForConnectionWithHollowSections[NForConnectionWithHollowSections.Length - 1].NormalForceOnEachDiagonal[2] = N3;
		}
	}

	/// <summary>
	/// Same as the others with four forces. Array.Resize keeps any old values of a shorter array
	/// before they are overwritten, so every slot ends up with N1 to N4.
	/// </summary>
	public void Set_NForConnectionWithHollowSections_4diagonals(int Configuration, double N1, double N2, double N3, double N4)
	{
		int x;
		bool test = false;
		x = 0;
		while (!test && x < (NForConnectionWithHollowSections?.Length ?? 0))
		{
			if (NForConnectionWithHollowSections[x].LoadConfiguration == Configuration)
			{
				test = true;
				Array.Resize(ref NForConnectionWithHollowSections[x].NormalForceOnEachDiagonal, 4);
				NForConnectionWithHollowSections[x].NormalForceOnEachDiagonal[0] = N1;
				NForConnectionWithHollowSections[x].NormalForceOnEachDiagonal[1] = N2;
				NForConnectionWithHollowSections[x].NormalForceOnEachDiagonal[2] = N3;
				NForConnectionWithHollowSections[x].NormalForceOnEachDiagonal[3] = N4;
			}
			x = x + 1;
		}
		if (!test)
		{
			Array.Resize(ref NForConnectionWithHollowSections, (NForConnectionWithHollowSections?.Length ?? 0) + 1);
			NForConnectionWithHollowSections[NForConnectionWithHollowSections.Length - 1].LoadConfiguration = Configuration;
			Array.Resize(ref NForConnectionWithHollowSections[NForConnectionWithHollowSections.Length - 1].NormalForceOnEachDiagonal, 4);
			NForConnectionWithHollowSections[NForConnectionWithHollowSections.Length - 1].NormalForceOnEachDiagonal[0] = N1;
			NForConnectionWithHollowSections[NForConnectionWithHollowSections.Length - 1].NormalForceOnEachDiagonal[1] = N2;
			NForConnectionWithHollowSections[NForConnectionWithHollowSections.Length - 1].NormalForceOnEachDiagonal[2] = N3;
			NForConnectionWithHollowSections[NForConnectionWithHollowSections.Length - 1].NormalForceOnEachDiagonal[3] = N4;
		}
	}

	/// <summary>
	/// The Get_ methods down to Get_NNeg return the stored field unchanged.
	/// </summary>
	public int Get_ResultsType()
	{
		var result = ResultsType;
		return result;
	}

	public double Get_ElasticStiffnessWithPositiveMoment()
	{
		var result = ElasticStiffnessWithPositiveMoment;
		return result;
	}

	public double Get_ElasticStiffnessWithNegativeMoment()
	{
		var result = ElasticStiffnessWithNegativeMoment;
		return result;
	}

	public double Get_PlasticStiffnessWithPositiveMoment()
	{
		var result = PlasticStiffnessWithPositiveMoment;
		return result;
	}

	public double Get_PlasticStiffnessWithNegativeMoment()
	{
		var result = PlasticStiffnessWithNegativeMoment;
		return result;
	}

	public int Get_StiffnessClassificationWithPositiveMoment()
	{
		var result = StiffnessClassificationWithPositiveMoment;
		return result;
	}

	public int Get_StiffnessClassificationWithNegativeMoment()
	{
		var result = StiffnessClassificationWithNegativeMoment;
		return result;
	}

	public double Get_Mpos()
	{
		var result = Mpos;
		return result;
	}

	public double Get_Mneg()
	{
		var result = Mneg;
		return result;
	}

	public double Get_Vpos()
	{
		var result = Vpos;
		return result;
	}

	public double Get_VNeg()
	{
		var result = VNeg;
		return result;
	}

	public double Get_NPos()
	{
		var result = NPos;
		return result;
	}

	public double Get_NNeg()
	{
		var result = NNeg;
		return result;
	}

	/// <summary>
	/// Returns the M (y) value of row index. A negative or too-large index gives 0, which cannot be
	/// told apart from a stored zero.
	/// </summary>
	public double Get_MFromTableForColumnBase(int index)
	{
		double result;
		if (index > -1)
		{
			if (index < (MNTableForColumnBase?.Length ?? 0))
			{
				result = MNTableForColumnBase[index].y;
			} else
			{
				result = 0;
			}
		} else
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Returns the N (x) value of row index, with the same rule that any out-of-range index gives
	/// 0.
	/// </summary>
	public double Get_NFromTableForColumnBase(int index)
	{
		double result;
		if (index > -1)
		{
			if (index < (MNTableForColumnBase?.Length ?? 0))
			{
				result = MNTableForColumnBase[index].x;
			} else
			{
				result = 0;
			}
		} else
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// A null table counts as length 0. The drawing code uses this count for its loop bounds.
	/// </summary>
	public int Get_LengthMNTableForColumnBase()
	{
		int result;
		if (MNTableForColumnBase == null)
		{
		result = 0;
		} else
		{
		result = MNTableForColumnBase.Length;
		}
		return result;
	}

	/// <summary>
	/// Plots the N–M table as a filled polygon around axes through the origin, then marks each
	/// NMList point with a cross. The cross colour depends on whether the point falls inside the
	/// polygon. Axis scaling covers both the table and NMList, and TextScale sizes the pen, font,
	/// arrowheads and tick marks.
	/// </summary>
	public void DrawGraphColumnBaseResistance(Borland.Vcl.TRect Zone, Borland.Vcl.TCanvas ACanvas, double TextScale, doublexy[] NMList)
	{
		try
		{
		    // With an empty table nothing is drawn at all, including the NMList points.
		    if (Get_LengthMNTableForColumnBase() > 0)
		    {
		    	// Font, pen and brush settings are saved here and restored in the finally block,
		    	// so the caller's canvas looks unchanged afterwards.
		    	Borland.Vcl.TFontStyles oldFontStyle = ACanvas.Font.Style;
		    	var oldFontSize = ACanvas.Font.Size;
		    	var oldFontColor = (int)ACanvas.Font.Color;
		    	var oldPenWidth = ACanvas.Pen.Width;
		    	var oldPenColor = (int)ACanvas.Pen.Color;
		    	var oldBrushColor = (int)ACanvas.Brush.Color;
		    	try
		    	{
		    	    ACanvas.Font.Style = (Borland.Vcl.TFontStyles)0;
		    	    // The extremes start at 0, not at the first row, so the plotted ranges always
		    	    // include the origin where the axes cross.
		    	    double xmi = 0, xma = 0, mmi = 0, mma = 0;
		    	    for (var x = 0; x <= Get_LengthMNTableForColumnBase() - 1; x++)
		    	    {
		    	        xmi = System.Math.Min(xmi, Get_NFromTableForColumnBase(x));
		    	        xma = System.Math.Max(xma, Get_NFromTableForColumnBase(x));
		    	        mmi = System.Math.Min(mmi, Get_MFromTableForColumnBase(x));
		    	        mma = System.Math.Max(mma, Get_MFromTableForColumnBase(x));
		    	    }
		    	    // These ranges widen the table's range to take in the NMList points. Because
		    	    // they start from the table extremes, they are never narrower than the table
		    	    // range.
		    	    double DxMi = xmi;
		    	    double DxMa = xma;
		    	    double DyMi = mmi;
		    	    double DyMa = mma;
		    	    int NMCount;
		    	    // A null NMList is treated as empty, so only the table sets the scale.
		    	    if (NMList == null)
		    	    {
		    	    	NMCount = 0;
		    	    } else
		    	    {
		    	    	NMCount = NMList.Length;
		    	    }
		    	    for (var x = 0; x <= NMCount - 1; x++)
		    	    {
		    	        DxMi = System.Math.Min(DxMi, NMList[x].x);
		    	        DxMa = System.Math.Max(DxMa, NMList[x].x);
		    	        DyMi = System.Math.Min(DyMi, NMList[x].y);
		    	        DyMa = System.Math.Max(DyMa, NMList[x].y);
		    	    }
		    	    // The pixels-per-unit scale fits the wider range into 80% of the zone. Because
		    	    // the D range is never narrower, the Max always picks it. Example: width 500,
		    	    // table N from -200 to 800 and an NMList point at 1000 give 400 / 1200, about
		    	    // 0.333 px per kN.
		    	    double ax = 0.8 * (double)(Zone.Right - Zone.Left) / System.Math.Max(xma - xmi, DxMa - DxMi);
		    	    double ay = 0.8 * (double)(Zone.Bottom - Zone.Top) / System.Math.Max(mma - mmi, DyMa - DyMi);
		    	    Borland.Vcl.TPoint C;
		    	    // Origin x is the 10% left margin plus room for the most negative N.
		    	    // Continuing the example: 50 + 0.333 × 200 ≈ 116.7, rounded to 117, so C.X =
		    	    // Zone.Left + 117.
		    	    C.X = (int)(Zone.Left + System.Math.Round(0.1 * (double)(Zone.Right - Zone.Left) + ax * System.Math.Abs(System.Math.Min(xmi, DxMi))));
		    	    // Origin y sits below the 10% top margin by the largest positive M, because
		    	    // screen y grows downward and positive moments are drawn upward from C.
		    	    C.Y = (int)(Zone.Top + System.Math.Round(0.1 * (double)(Zone.Bottom - Zone.Top) + ay * System.Math.Max(mma, DyMa)));
		    	    // The pen width is capped at 1 and rounds to 0 for a small TextScale such as
		    	    // 0.4.
		    	    ACanvas.Pen.Width = (int)System.Math.Round(System.Math.Min(1, TextScale));
		    	    ACanvas.Brush.Color = (Borland.Vcl.TColor)0xC4FFC4;
		    	    ACanvas.Pen.Color = (Borland.Vcl.TColor)0x008000;
		    	    // plg keeps the same vertices as P without rounding. The inside test for the
		    	    // NMList points below uses it.
		    	    doublexy[] plg = default;
		    	    Array.Resize(ref plg, Get_LengthMNTableForColumnBase());
		    	    Borland.Vcl.TPoint[] P = default;
		    	    Array.Resize(ref P, Get_LengthMNTableForColumnBase());
		    	    for (var x = 0; x <= Get_LengthMNTableForColumnBase() - 1; x++)
		    	    {
		    	        var xpoint = Get_NFromTableForColumnBase(x);
		    	        var ypoint = Get_MFromTableForColumnBase(x);
		    	        // N maps to x to the right of C, and M maps to y upward from C, hence the
		    	        // subtraction.
		    	        P[x].X = (int)(C.X + System.Math.Round(ax * xpoint));
		    	        P[x].Y = (int)(C.Y - System.Math.Round(ay * ypoint));
		    	        plg[x].x = C.X + ax * xpoint;
		    	        plg[x].y = C.Y - ay * ypoint;
		    	    }
		    	    // Drawn with the brush and pen just set. The axes and labels come afterwards
		    	    // so that they appear on top of the fill.
		    	    ACanvas.Polygon(P);
		    	    ACanvas.Pen.Color = (Borland.Vcl.TColor)0x000000;
		    	    ACanvas.Brush.Color = (Borland.Vcl.TColor)0xFFFFFF;
		    	    ACanvas.Font.Size = (int)System.Math.Round(8 * TextScale);
		    	    ACanvas.Font.Color = (Borland.Vcl.TColor)0x000000;
		    	    // The N axis spans the whole zone width at the origin's height. Its arrowhead
		    	    // is two strokes, 10 × TextScale back from the right end and 4 × TextScale to
		    	    // either side.
		    	    Borland.Vcl.TPoint POUNat_ = default, POUNat2_ = default, POUNat3_ = default, POUNat4_ = default;
		    	    POUNat_.X = Zone.Left;
		    	    POUNat_.Y = C.Y;
		    	    POUNat2_.X = Zone.Right;
		    	    POUNat2_.Y = C.Y;
		    	    POUNat3_.X = (int)(POUNat2_.X - System.Math.Round(10 * TextScale));
		    	    POUNat3_.Y = (int)(POUNat2_.Y - System.Math.Round(4 * TextScale));
		    	    POUNat4_.X = (int)(POUNat2_.X - System.Math.Round(10 * TextScale));
		    	    POUNat4_.Y = (int)(POUNat2_.Y + System.Math.Round(4 * TextScale));
		    	    ACanvas.MoveTo(POUNat_.X, POUNat_.Y);
		    	    ACanvas.LineTo(POUNat2_.X, POUNat2_.Y);
		    	    ACanvas.LineTo(POUNat3_.X, POUNat3_.Y);
		    	    ACanvas.MoveTo(POUNat2_.X, POUNat2_.Y);
		    	    ACanvas.LineTo(POUNat4_.X, POUNat4_.Y);
		    	    string n;
		    	    // Five ticks divide the table's positive N range into fifths. Ticks follow the
		    	    // table's xma, not the NMList extent, so NMList points beyond xma lie past the
		    	    // last tick.
		    	    for (var x = 1; x <= 5; x++)
		    	    {
		    	        Borland.Vcl.TPoint POUNat5_ = default, POUNat6_ = default, POUNat7_ = default;
		    	        // Tick x is C.X + x·xma/5·ax. For example, with xma = 800 and ax = 0.333,
		    	        // the first tick is 53 px right of the origin.
		    	        POUNat5_.X = (int)(C.X + System.Math.Round(x * xma / 5 * ax));
		    	        POUNat5_.Y = (int)(C.Y - System.Math.Round(3 * TextScale));
		    	        POUNat6_.X = POUNat5_.X;
		    	        POUNat6_.Y = (int)(C.Y + System.Math.Round(3 * TextScale));
		    	        ACanvas.MoveTo(POUNat5_.X, POUNat5_.Y);
		    	        ACanvas.LineTo(POUNat6_.X, POUNat6_.Y);
		    	        n = Borland.Vcl.Units.SysUtils.Format("%.1f", new object[] { xma / 5 * x });
		    	        POUNat7_.X = (int)(POUNat5_.X - System.Math.Round(ACanvas.TextWidth(n) / 2.0));
		    	        POUNat7_.Y = POUNat5_.Y - ACanvas.TextHeight(n);
		    	        // A label is drawn only when a "000.0"-wide text is narrower than a tenth
		    	        // of the positive span, or for the fifth tick. Example: span 800 × 0.333 ≈
		    	        // 266 px gives 26.6 px; if "000.0" is 30 px wide, only "800.0" is printed.
		    	        if ((int)(ACanvas.TextWidth("000.0")) < xma * ax / 10 || x == 5)
		    	        {
		    	            ACanvas.TextOut(POUNat7_.X, POUNat7_.Y, n);
		    	        }
		    	        // Negative ticks are drawn only when the table reaches below -0.001, so
		    	        // values near zero add no tiny ticks on the left.
		    	        if (xmi < -0.001)
		    	        {
		    	            POUNat5_.X = (int)(C.X + System.Math.Round(x * xmi / 5 * ax));
		    	            POUNat5_.Y = (int)(C.Y - System.Math.Round(3 * TextScale));
		    	            POUNat6_.X = POUNat5_.X;
		    	            POUNat6_.Y = (int)(C.Y + System.Math.Round(3 * TextScale));
		    	            ACanvas.MoveTo(POUNat5_.X, POUNat5_.Y);
		    	            ACanvas.LineTo(POUNat6_.X, POUNat6_.Y);
		    	            n = Borland.Vcl.Units.SysUtils.Format("%.1f", new object[] { xmi / 5 * x });
		    	            POUNat7_.X = (int)(POUNat5_.X - System.Math.Round(ACanvas.TextWidth(n) / 2.0));
		    	            POUNat7_.Y = POUNat5_.Y - ACanvas.TextHeight(n);
		    	            if ((int)(ACanvas.TextWidth("000.0")) < System.Math.Abs(xmi) * ax / 10 || x == 5)
		    	            {
		    	                ACanvas.TextOut(POUNat7_.X, POUNat7_.Y, n);
		    	            }
		    	        }
		    	    }
		    	    // The unit label sits at the right end of the N axis, just above its
		    	    // arrowhead.
		    	    n = "N(" + "kN" + ")";
		    	    Borland.Vcl.TPoint POUNat8_ = default;
		    	    POUNat8_.X = Zone.Right - ACanvas.TextWidth(n);
		    	    POUNat8_.Y = (int)(C.Y - System.Math.Round(4 * TextScale) - ACanvas.TextHeight(n));
		    	    ACanvas.TextOut(POUNat8_.X, POUNat8_.Y, n);
		    	    // The M axis runs the full zone height through the origin's x, with the
		    	    // arrowhead at the top edge.
		    	    Borland.Vcl.TPoint AxisBottom = default, AxisTop = default, ArrowLeft = default, ArrowRight = default;
		    	    AxisBottom.X = C.X;
		    	    AxisBottom.Y = Zone.Bottom;
		    	    AxisTop.X = C.X;
		    	    AxisTop.Y = Zone.Top;
		    	    ArrowLeft.X = (int)(AxisTop.X - System.Math.Round(4 * TextScale));
		    	    ArrowLeft.Y = (int)(AxisTop.Y + System.Math.Round(10 * TextScale));
		    	    ArrowRight.X = (int)(AxisTop.X + System.Math.Round(4 * TextScale));
		    	    ArrowRight.Y = (int)(AxisTop.Y + System.Math.Round(10 * TextScale));
		    	    ACanvas.MoveTo(AxisBottom.X, AxisBottom.Y);
		    	    ACanvas.LineTo(AxisTop.X, AxisTop.Y);
		    	    ACanvas.LineTo(ArrowLeft.X, ArrowLeft.Y);
		    	    ACanvas.MoveTo(AxisTop.X, AxisTop.Y);
		    	    ACanvas.LineTo(ArrowRight.X, ArrowRight.Y);
		    	    // Same five-tick scheme on the M axis using the table's mma and mmi. Labels
		    	    // are right-aligned to the tick and vertically centred on it.
		    	    for (var x = 1; x <= 5; x++)
		    	    {
		    	        Borland.Vcl.TPoint POUNat10_ = default, POUNat11_ = default, POUNat12_ = default;
		    	        POUNat10_.X = (int)(C.X - System.Math.Round(3 * TextScale));
		    	        POUNat10_.Y = (int)(C.Y - System.Math.Round(x * mma / 5 * ay));
		    	        POUNat11_.X = (int)(C.X + System.Math.Round(3 * TextScale));
		    	        POUNat11_.Y = POUNat10_.Y;
		    	        ACanvas.MoveTo(POUNat10_.X, POUNat10_.Y);
		    	        ACanvas.LineTo(POUNat11_.X, POUNat11_.Y);
		    	        n = Borland.Vcl.Units.SysUtils.Format("%.1f", new object[] { mma / 5 * x });
		    	        POUNat12_.X = POUNat10_.X - ACanvas.TextWidth(n);
		    	        POUNat12_.Y = (int)(POUNat10_.Y - System.Math.Round(ACanvas.TextHeight(n) / 2.0));
		    	        // The spacing test uses text height here, because the labels stack
		    	        // vertically along this axis.
		    	        if ((int)(ACanvas.TextHeight(n)) < mma * ay / 10 || x == 5)
		    	        {
		    	            ACanvas.TextOut(POUNat12_.X, POUNat12_.Y, n);
		    	        }
		    	        if (mmi < -0.001)
		    	        {
		    	            POUNat10_.X = (int)(C.X - System.Math.Round(3 * TextScale));
		    	            POUNat10_.Y = (int)(C.Y - System.Math.Round(x * mmi / 5 * ay));
		    	            POUNat11_.X = (int)(C.X + System.Math.Round(3 * TextScale));
		    	            POUNat11_.Y = POUNat10_.Y;
		    	            ACanvas.MoveTo(POUNat10_.X, POUNat10_.Y);
		    	            ACanvas.LineTo(POUNat11_.X, POUNat11_.Y);
		    	            n = Borland.Vcl.Units.SysUtils.Format("%.1f", new object[] { mmi / 5 * x });
		    	            POUNat12_.X = POUNat10_.X - ACanvas.TextWidth(n);
		    	            POUNat12_.Y = (int)(POUNat10_.Y - System.Math.Round(ACanvas.TextHeight(n) / 2.0));
		    	            if ((int)(ACanvas.TextHeight(n)) < System.Math.Abs(mmi) * ay / 10 || x == 5)
		    	            {
		    	                ACanvas.TextOut(POUNat12_.X, POUNat12_.Y, n);
		    	            }
		    	        }
		    	    }
		    	    n = "M(" + "kNm" + ")";
		    	    Borland.Vcl.TPoint POUNat13_ = default;
		    	    // Placed left of the M axis at the top of the zone, clear of the arrowhead.
		    	    POUNat13_.X = (int)(C.X - System.Math.Round(4 * TextScale) - ACanvas.TextWidth(n) - 2);
		    	    POUNat13_.Y = Zone.Top + 2;
		    	    ACanvas.TextOut(POUNat13_.X, POUNat13_.Y, n);
		    	    // Half-length of each cross, from the smaller of width/40 and height/30.
		    	    // Example: a 400 × 300 zone gives min(10, 10) = 10 px.
		    	    int rr = (int)System.Math.Min(System.Math.Round((double)(Zone.Right - Zone.Left) / 40), System.Math.Round((double)(Zone.Bottom - Zone.Top) / 30));
		    	    if (NMList == null)
		    	    {
		    	    	NMCount = 0;
		    	    } else
		    	    {
		    	    	NMCount = NMList.Length;
		    	    }
		    	    for (var x = 0; x <= NMCount - 1; x++)
		    	    {
		    	        Borland.Vcl.TPoint POUNat15_ = default, POUNat16_ = default, POUNat17_ = default, POUNat18_ = default, POUNat19_ = default;
		    	        // Each NMList point maps through the same origin and scales as the polygon
		    	        // vertices.
		    	        POUNat15_.X = (int)(C.X + System.Math.Round(ax * NMList[x].x));
		    	        POUNat15_.Y = (int)(C.Y - System.Math.Round(ay * NMList[x].y));
		    	        int plgLength;
		    	        if (plg == null)
		    	        {
		    	        plgLength = 0;
		    	        } else
		    	        {
		    	        plgLength = plg.Length;
		    	        }
		    	        // The integer pixel position is tested against the unrounded polygon plg.
		    	        // A point inside gets the polygon's outline colour, and any other point
		    	        // gets 0xFF.
		    	        if (GalreTia.PowerConnect.Units.TypeToDraw.IsPointInTheRegion(plg, plgLength, POUNat15_.X, POUNat15_.Y))
		    	        {
		    	            ACanvas.Pen.Color = (Borland.Vcl.TColor)0x008000;
		    	        } else
		    	        {
		    	            ACanvas.Pen.Color = (Borland.Vcl.TColor)0xFF;
		    	        }
		    	        // The four arm ends of a plus-shaped cross centred on the point, each rr
		    	        // pixels away.
		    	        POUNat16_ = POUNat15_;
		    	        POUNat16_.Y -= rr;
		    	        POUNat17_ = POUNat15_;
		    	        POUNat17_.Y += rr;
		    	        POUNat18_ = POUNat15_;
		    	        POUNat18_.X -= rr;
		    	        POUNat19_ = POUNat15_;
		    	        POUNat19_.X += rr;
		    	        ACanvas.MoveTo(POUNat16_.X, POUNat16_.Y);
		    	        ACanvas.LineTo(POUNat17_.X, POUNat17_.Y);
		    	        ACanvas.MoveTo(POUNat18_.X, POUNat18_.Y);
		    	        ACanvas.LineTo(POUNat19_.X, POUNat19_.Y);
		    	    }
		    	    ACanvas.Pen.Color = (Borland.Vcl.TColor)0x000000;
		    	}
		    	finally
		    	{
		    	    // Runs even when drawing throws. The outer catch then shows a message, so
		    	    // drawing errors never reach the caller.
		    	    ACanvas.Font.Style = oldFontStyle;
		    	    ACanvas.Font.Size = oldFontSize;
		    	    ACanvas.Font.Color = (Borland.Vcl.TColor)oldFontColor;
		    	    ACanvas.Pen.Width = oldPenWidth;
		    	    ACanvas.Pen.Color = (Borland.Vcl.TColor)oldPenColor;
		    	    ACanvas.Brush.Color = (Borland.Vcl.TColor)oldBrushColor;
		    	}
		    }
		} catch (Exception E)
		{
			Borland.Vcl.Units.Dialogs.ShowMessage("Problem in TDLL_ConnectionResults.DrawGraphColumnBaseResistance");
		}
	}

	/// <summary>
	/// Number of configuration entries, or 0 when the array is null.
	/// </summary>
	public int Get_NumberOfConfigurationsInNForConnectionWithHollowSections()
	{
		int result;
		if (NForConnectionWithHollowSections == null)
		{
			result = 0;
		} else
		{
			result = NForConnectionWithHollowSections.Length;
		}
		return result;
	}

	/// <summary>
	/// Force count of the first entry whose LoadConfiguration equals Configuration. It is 0 when no
	/// entry matches or when that entry's array is unallocated.
	/// </summary>
	public int Get_NumberOfNormalForceInNForConnectionWithHollowSections(int Configuration)
	{
		int result;
		int FLength = 0;
		bool test = false;
		int x = 0;
		while (!test && x < (NForConnectionWithHollowSections?.Length ?? 0))
		{
			if (NForConnectionWithHollowSections[x].LoadConfiguration == Configuration)
			{
				if (NForConnectionWithHollowSections[x].NormalForceOnEachDiagonal == null)
				{
					FLength = 0;
				} else
				{
					FLength = NForConnectionWithHollowSections[x].NormalForceOnEachDiagonal.Length;
				}
				test = true;
			}
			x = x + 1;
		}
		result = FLength;
		return result;
	}

	/// <summary>
	/// Returns the configuration stored at position index, or -1 when index is outside 0..Length-1.
	/// </summary>
	public int Get_ConfigurationsInNForConnectionWithHollowSections(int index)
	{
		int result;
		if (index > -1)
		{
			if (index < (NForConnectionWithHollowSections?.Length ?? 0))
			{
				result = NForConnectionWithHollowSections[index].LoadConfiguration;
			} else
			{
				result = -1;
			}
		} else
		{
			result = -1;
		}
		return result;
	}

	/// <summary>
	/// Looks up the first entry with the given configuration and returns its force at index. It
	/// returns 0 when no entry matches or index is out of range, and the search stops at the first
	/// match even then.
	/// </summary>
	public double Get_NormalForceInNForConnectionWithHollowSections(int Configuration, int index)
	{
		double result;
		double fNormalForce = 0;
		bool test = false;
		int x = 0;
		while (!test && x < (NForConnectionWithHollowSections?.Length ?? 0))
		{
			if (NForConnectionWithHollowSections[x].LoadConfiguration == Configuration)
			{
				test = true;
				if (index > -1)
				{
					if (index < (NForConnectionWithHollowSections[x].NormalForceOnEachDiagonal?.Length ?? 0))
					{
						fNormalForce = NForConnectionWithHollowSections[x].NormalForceOnEachDiagonal[index];
					}
				}
			}
			x = x + 1;
		}
		result = fNormalForce;
		return result;
	}

	/// <summary>
	/// Draws a horizontal chord line with up to four diagonal members meeting at a centre point.
	/// Each member gets a force arrow and a label N1 to N4, and ConnectionType chooses the members'
	/// directions. Configuration chooses each arrow's Compr flag, which DrawCompression turns into
	/// an inward or outward arrowhead.
	/// </summary>
	public void DrawLoadConfigurationForHollowSectionConnection(Borland.Vcl.TRect Zone, Borland.Vcl.TCanvas ACanvas, int ConnectionType, int Configuration)
	{
		// Frame carries the canvas, zone and centre to every DrawCompression call. PC is filled in
		// below before the first call.
		DrawContext Frame = default;
		Frame.ACanvas = ACanvas;
		Frame.Zone = Zone;
		try
		{
		    bool YAllign;
		    Borland.Vcl.TFontStyles oldFontStyle = ACanvas.Font.Style;
		    var oldFontSize = ACanvas.Font.Size;
		    var oldFontColor = (int)ACanvas.Font.Color;
		    var oldPenWidth = ACanvas.Pen.Width;
		    var oldPenColor = (int)ACanvas.Pen.Color;
		    var oldBrushColor = (int)ACanvas.Brush.Color;
		    try
		    {
		        ACanvas.Font.Style = (Borland.Vcl.TFontStyles)0;
		        ACanvas.Font.Size = 8;
		        ACanvas.Font.Color = (Borland.Vcl.TColor)0x000000;
		        // For these four types some members point downward (orientations 4, 5 or 6), so
		        // the centre goes mid-height. YAllign then makes DrawCompression use shorter radii
		        // that fit both above and below.
		        if (ConnectionType == 605 || ConnectionType == 606 || ConnectionType == 608 || ConnectionType == 615)
		        {
		        	Frame.PC.X = (int)System.Math.Round((double)(Zone.Right + Zone.Left) / 2);
		        	Frame.PC.Y = (int)System.Math.Round((double)(Zone.Bottom + Zone.Top) / 2);
		        	YAllign = true;
		        } else
		        {
		        	// The other types use only the upward orientations 1 to 3, so the centre is
		        	// set 4/5 of the way down to give the members the longer radii.
		        	Frame.PC.X = (int)System.Math.Round((double)(Zone.Right + Zone.Left) / 2);
		        	Frame.PC.Y = (int)(Zone.Top + System.Math.Round(4 * (double)(Zone.Bottom - Zone.Top) / 5));
		        	YAllign = false;
		        }
		        ACanvas.Pen.Color = (Borland.Vcl.TColor)0x000000;
		        ACanvas.Pen.Width = 1;
		        Borland.Vcl.TPoint PI_ = default, PF_ = default;
		        // The chord runs from 1/6 to 5/6 of the zone width through the centre. For
		        // example, a zone from 0 to 300 gives a line from x = 50 to x = 250.
		        PI_.X = (int)(Zone.Left + System.Math.Round((double)(Zone.Right - Zone.Left) / 6));
		        PI_.Y = Frame.PC.Y;
		        PF_.X = (int)(Zone.Left + System.Math.Round(5 * (double)(Zone.Right - Zone.Left) / 6));
		        PF_.Y = Frame.PC.Y;
		        ACanvas.MoveTo(PI_.X, PI_.Y);
		        ACanvas.LineTo(PF_.X, PF_.Y);
		        // A ConnectionType not listed below draws only the chord line.
		        switch (ConnectionType)
		        {
		        	case 601:
		        		// With a single member, only Configuration 1 sets Compr. Types 601 and 602
		        		// differ only in the member direction, orientation 2 or 3.
		        		DrawCompression(ref Frame, 2, YAllign, (Configuration == 1), "N1");
		        		break;
		        	case 602:
		        		DrawCompression(ref Frame, 3, YAllign, (Configuration == 1), "N1");
		        		break;
		        	case 603:
		        		// Compr for each member follows one binary digit of Configuration - 1: the
		        		// digit is 0 when Compr is true. Here N2 uses the lowest digit (odd
		        		// configurations) and N1 the next one, so configuration 3 (binary 10)
		        		// gives N1 false and N2 true.
		        		if (Configuration == 1 || Configuration == 2 || Configuration == 5 || Configuration == 6)
		        		{
		        		    DrawCompression(ref Frame, 1, YAllign, true, "N1");
		        		} else
		        		{
		        		    DrawCompression(ref Frame, 1, YAllign, false, "N1");
		        		}
		        		switch (Configuration)
		        		{
		        			case 1: case 3: case 5: case 7:
		        				DrawCompression(ref Frame, 3, YAllign, true, "N2");
		        				break;
		        			default:
		        				DrawCompression(ref Frame, 3, YAllign, false, "N2");
		        				break;
		        		}
		        		break;
		        	case 604:
		        		// Three members use three digits of Configuration - 1: N1 the third, N2
		        		// the second and N3 the lowest. For example, configuration 6 gives 5 =
		        		// binary 101, so N1 is false, N2 is true and N3 is false.
		        		if (Configuration == 1 || Configuration == 2 || Configuration == 3 || Configuration == 4 || Configuration == 9 || Configuration == 10 || Configuration == 11 || Configuration == 12)
		        		{
		        		    DrawCompression(ref Frame, 1, YAllign, true, "N1");
		        		} else
		        		{
		        		    DrawCompression(ref Frame, 1, YAllign, false, "N1");
		        		}
		        		if (Configuration == 1 || Configuration == 2 || Configuration == 5 || Configuration == 6 || Configuration == 9 || Configuration == 10 || Configuration == 13 || Configuration == 14)
		        		{
		        		    DrawCompression(ref Frame, 2, YAllign, true, "N2");
		        		} else
		        		{
		        		    DrawCompression(ref Frame, 2, YAllign, false, "N2");
		        		}
		        		switch (Configuration)
		        		{
		        			case 1: case 3: case 5: case 7: case 9: case 11: case 13: case 15:
		        				DrawCompression(ref Frame, 3, YAllign, true, "N3");
		        				break;
		        			default:
		        				DrawCompression(ref Frame, 3, YAllign, false, "N3");
		        				break;
		        		}
		        		break;
		        	// Same two-member digit pattern as 603, but with orientations 3 and 4, one
		        	// above and one below the chord.
		        	case 605:
		        		if (Configuration == 1 || Configuration == 2 || Configuration == 5 || Configuration == 6)
		        		{
		        		    DrawCompression(ref Frame, 3, YAllign, true, "N1");
		        		} else
		        		{
		        		    DrawCompression(ref Frame, 3, YAllign, false, "N1");
		        		}
		        		switch (Configuration)
		        		{
		        			case 1: case 3: case 5: case 7:
		        				DrawCompression(ref Frame, 4, YAllign, true, "N2");
		        				break;
		        			default:
		        				DrawCompression(ref Frame, 4, YAllign, false, "N2");
		        				break;
		        		}
		        		break;
		        	case 606:
		        		// Four members use four digits of Configuration - 1: N1 the fourth, N2 the
		        		// third, N3 the second and N4 the lowest. For example, configuration 20
		        		// gives 19 = binary 10011, whose lower four digits 0011 make N1 and N2
		        		// true and N3 and N4 false.
		        		if (Configuration == 1 || Configuration == 2 || Configuration == 3 || Configuration == 4 || Configuration == 5 || Configuration == 6 || Configuration == 7 || Configuration == 8 || Configuration == 17 || Configuration == 18 || Configuration == 19 || Configuration == 20 || Configuration == 21 || Configuration == 22 || Configuration == 23 || Configuration == 24)
		        		{
		        		    DrawCompression(ref Frame, 1, YAllign, true, "N1");
		        		} else
		        		{
		        		    DrawCompression(ref Frame, 1, YAllign, false, "N1");
		        		}
		        		if (Configuration == 1 || Configuration == 2 || Configuration == 3 || Configuration == 4 || Configuration == 9 || Configuration == 10 || Configuration == 11 || Configuration == 12 || Configuration == 17 || Configuration == 18 || Configuration == 19 || Configuration == 20 || Configuration == 25 || Configuration == 26 || Configuration == 27 || Configuration == 28)
		        		{
		        		    DrawCompression(ref Frame, 3, YAllign, true, "N2");
		        		} else
		        		{
		        		    DrawCompression(ref Frame, 3, YAllign, false, "N2");
		        		}
		        		if (Configuration == 1 || Configuration == 2 || Configuration == 5 || Configuration == 6 || Configuration == 9 || Configuration == 10 || Configuration == 13 || Configuration == 14 || Configuration == 17 || Configuration == 18 || Configuration == 21 || Configuration == 22 || Configuration == 25 || Configuration == 26 || Configuration == 29 || Configuration == 30)
		        		{
		        		    DrawCompression(ref Frame, 4, YAllign, true, "N3");
		        		} else
		        		{
		        		    DrawCompression(ref Frame, 4, YAllign, false, "N3");
		        		}
		        		switch (Configuration)
		        		{
		        			case 1: case 3: case 5: case 7: case 9: case 11: case 13: case 15: case 17: case 19: case 21: case 23: case 25: case 27: case 29: case 31:
		        				DrawCompression(ref Frame, 6, YAllign, true, "N4");
		        				break;
		        			default:
		        				DrawCompression(ref Frame, 6, YAllign, false, "N4");
		        				break;
		        		}
		        		break;
		        	// Two-member pattern as in 603, drawn at orientations 2 and 3.
		        	case 607:
		        		if (Configuration == 1 || Configuration == 2 || Configuration == 5 || Configuration == 6)
		        		{
		        		    DrawCompression(ref Frame, 2, YAllign, true, "N1");
		        		} else
		        		{
		        		    DrawCompression(ref Frame, 2, YAllign, false, "N1");
		        		}
		        		switch (Configuration)
		        		{
		        			case 1: case 3: case 5: case 7:
		        				DrawCompression(ref Frame, 3, YAllign, true, "N2");
		        				break;
		        			default:
		        				DrawCompression(ref Frame, 3, YAllign, false, "N2");
		        				break;
		        		}
		        		break;
		        	// Two-member pattern with orientation 2 above the chord and orientation 5
		        	// directly below it.
		        	case 608:
		        		if (Configuration == 1 || Configuration == 2 || Configuration == 5 || Configuration == 6)
		        		{
		        		    DrawCompression(ref Frame, 2, YAllign, true, "N1");
		        		} else
		        		{
		        		    DrawCompression(ref Frame, 2, YAllign, false, "N1");
		        		}
		        		switch (Configuration)
		        		{
		        			case 1: case 3: case 5: case 7:
		        				DrawCompression(ref Frame, 5, YAllign, true, "N2");
		        				break;
		        			default:
		        				DrawCompression(ref Frame, 5, YAllign, false, "N2");
		        				break;
		        		}
		        		break;
		        	// Two-member pattern with orientation 3 above and orientation 6 below, on
		        	// opposite sides of the centre.
		        	case 615:
		        		if (Configuration == 1 || Configuration == 2 || Configuration == 5 || Configuration == 6)
		        		{
		        		    DrawCompression(ref Frame, 3, YAllign, true, "N1");
		        		} else
		        		{
		        		    DrawCompression(ref Frame, 3, YAllign, false, "N1");
		        		}
		        		switch (Configuration)
		        		{
		        			case 1: case 3: case 5: case 7:
		        				DrawCompression(ref Frame, 6, YAllign, true, "N2");
		        				break;
		        			default:
		        				DrawCompression(ref Frame, 6, YAllign, false, "N2");
		        				break;
		        		}
		        		break;
		        }
		    }
		    finally
		    {
		        // Restores the caller's font, pen and brush, undoing the colour changes made
		        // inside DrawCompression.
		        ACanvas.Font.Style = oldFontStyle;
		        ACanvas.Font.Size = oldFontSize;
		        ACanvas.Font.Color = (Borland.Vcl.TColor)oldFontColor;
		        ACanvas.Pen.Width = oldPenWidth;
		        ACanvas.Pen.Color = (Borland.Vcl.TColor)oldPenColor;
		        ACanvas.Brush.Color = (Borland.Vcl.TColor)oldBrushColor;
		    }
		} catch (Exception E)
		{
			// Any drawing exception ends here as a message and is not passed to the caller.
			Borland.Vcl.Units.Dialogs.ShowMessage("Problem in TDLL_ConnectionResults.DrawLoadConfigurationForHollowSectionConnection");
		}
	}

	/// <summary>
	/// Passes this object to Borland.Delphi.TObjectHelper.Free.
	/// </summary>
	public void Free()
	{
		Borland.Delphi.TObjectHelper.Free(this);
	}

	[return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
	public Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
	{
		return Borland.Delphi.TObjectHelper.ClassType(this);
	}

	[Borland.Delphi.TMethod(4)]
	public static string ClassName(TDLL_ConnectionResults.ah Self)
	{
		return Borland.Delphi.TObjectHelper.ClassName(Self);
	}

	[Borland.Delphi.TMethod(4)]
	public static bool ClassNameIs(TDLL_ConnectionResults.ah Self, [System.Runtime.InteropServices.In] string Name)
	{
		return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
	}

	[Borland.Delphi.TMethod(4)]
	[return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
	public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(TDLL_ConnectionResults.ah Self)
	{
		return Borland.Delphi.TObjectHelper.ClassParent(Self);
	}

	[Borland.Delphi.TMethod(4)]
	public static System.Type ClassInfo(TDLL_ConnectionResults.ah Self)
	{
		return Borland.Delphi.TObjectHelper.ClassInfo(Self);
	}

	[Borland.Delphi.TMethod(4)]
	public static bool InheritsFrom(TDLL_ConnectionResults.ah Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass)
	{
		return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
	}

	[Borland.Delphi.TMethod(4)]
	public static System.Reflection.MemberInfo MethodAddress(TDLL_ConnectionResults.ah Self, [System.Runtime.InteropServices.In] string AName)
	{
		return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
	}

	[Borland.Delphi.TMethod(4)]
	public static string MethodName(TDLL_ConnectionResults.ah Self, System.Reflection.MemberInfo ACode)
	{
		return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
	}

	/// <summary>
	/// Passes AName with this object to TObjectHelper.FieldAddress and returns its result.
	/// </summary>
	public object FieldAddress([System.Runtime.InteropServices.In] string AName)
	{
		return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
	}

	/// <summary>
	/// Forwards Message by ref to TObjectHelper.Dispatch, so any change that call makes to Message
	/// reaches the caller.
	/// </summary>
	public void Dispatch(ref object Message)
	{
		Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
	}

	/// <summary>
	/// Draws one member from Frame.PC in direction Orient, a force arrow further out along the same
	/// line, and ForceName beyond it. Mil selects the short radii used when the centre is
	/// mid-height, and Compr selects an arrowhead at the arrow's inner or outer end.
	/// </summary>
	private static void DrawCompression([System.Runtime.InteropServices.In] ref DrawContext Frame, int Orient, bool Mil, bool Compr, string ForceName)
	{
		double Angle;
		// Angles are measured counter-clockwise from the +x axis. 1, 2 and 3 point upper-left,
		// straight up and upper-right, and 4, 5 and 6 point lower-left, straight down and
		// lower-right. Any other value, including 0, points right.
		switch (Orient)
		{
			case 1:
				Angle = 3 * System.Math.PI / 4;
				break;
			case 2:
				Angle = System.Math.PI / 2;
				break;
			case 3:
				Angle = System.Math.PI / 4;
				break;
			case 4:
				Angle = 5 * System.Math.PI / 4;
				break;
			case 5:
				Angle = 3 * System.Math.PI / 2;
				break;
			case 6:
				Angle = 7 * System.Math.PI / 4;
				break;
			case 0:
				Angle = 0;
				break;
			default:
				Angle = 0;
				break;
		}
		int RRL, RR1, RR2, RR3;
		// Radii are fractions of the zone height: the member ends at RRL, the arrow runs from RR1
		// to RR2 and the label sits at RR3. Example with Mil and height 160: 40, 50, 60 and 71.
		// Without Mil and height 100: 40, 50, 60 and 71.
		if (Mil)
		{
			RRL = (int)System.Math.Round((double)(Frame.Zone.Bottom - Frame.Zone.Top) / 4);
			RR1 = (int)System.Math.Round((double)(5 * (Frame.Zone.Bottom - Frame.Zone.Top)) / 16);
			RR2 = (int)System.Math.Round((double)(6 * (Frame.Zone.Bottom - Frame.Zone.Top)) / 16);
			RR3 = (int)(System.Math.Round((double)(7 * (Frame.Zone.Bottom - Frame.Zone.Top)) / 16) + 1);
		} else
		{
			RRL = (int)System.Math.Round((double)(2 * (Frame.Zone.Bottom - Frame.Zone.Top)) / 5);
			RR1 = (int)System.Math.Round((double)(5 * (Frame.Zone.Bottom - Frame.Zone.Top)) / 10);
			RR2 = (int)System.Math.Round((double)(6 * (Frame.Zone.Bottom - Frame.Zone.Top)) / 10);
			RR3 = (int)(System.Math.Round((double)(7 * (Frame.Zone.Bottom - Frame.Zone.Top)) / 10) + 1);
		}
		Borland.Vcl.TPoint PPC;
		PPC = Frame.PC;
		Borland.Vcl.TPoint PC1;
		// Sine is subtracted because screen y grows downward, so angles above the horizontal move
		// up the screen.
		PC1.X = (int)(PPC.X + System.Math.Round(System.Math.Cos(Angle) * RRL));
		PC1.Y = (int)(PPC.Y - System.Math.Round(System.Math.Sin(Angle) * RRL));
		Frame.ACanvas.MoveTo(PPC.X, PPC.Y);
		Frame.ACanvas.LineTo(PC1.X, PC1.Y);
		// The force arrow and its label are drawn in 0xFF. The pen and font go back to 0 at the
		// end, and the caller's finally restores its own saved settings.
		Frame.ACanvas.Pen.Color = (Borland.Vcl.TColor)0xFF;
		Frame.ACanvas.Font.Color = (Borland.Vcl.TColor)0xFF;
		// The arrow shaft is a separate segment beyond the member, from radius RR1 (PPC) to RR2
		// (PC1).
		PPC.X = (int)(Frame.PC.X + System.Math.Round(System.Math.Cos(Angle) * RR1));
		PPC.Y = (int)(Frame.PC.Y - System.Math.Round(System.Math.Sin(Angle) * RR1));
		PC1.X = (int)(Frame.PC.X + System.Math.Round(System.Math.Cos(Angle) * RR2));
		PC1.Y = (int)(Frame.PC.Y - System.Math.Round(System.Math.Sin(Angle) * RR2));
		Frame.ACanvas.MoveTo(PPC.X, PPC.Y);
		Frame.ACanvas.LineTo(PC1.X, PC1.Y);
		Borland.Vcl.TPoint PLine1;
		// The two 4-pixel wings sit at the shaft's inner end and lean away from the centre, so the
		// arrow points toward the centre. For example, at angle π/2 they go from (PPC.X ± 4, PPC.Y
		// - 4) to PPC.
		if (Compr)
		{
			//Line down
		    PLine1.X = (int)(PPC.X + System.Math.Round(System.Math.Sin(Angle) * 4) + System.Math.Round(System.Math.Cos(Angle) * 4));
		    PLine1.Y = (int)(PPC.Y + System.Math.Round(System.Math.Cos(Angle) * 4) - System.Math.Round(System.Math.Sin(Angle) * 4));
		    Frame.ACanvas.MoveTo(PLine1.X, PLine1.Y);
		    Frame.ACanvas.LineTo(PPC.X, PPC.Y);
		    //Line up
		    PLine1.X = (int)(PPC.X - System.Math.Round(System.Math.Sin(Angle) * 4) + System.Math.Round(System.Math.Cos(Angle) * 4));
		    PLine1.Y = (int)(PPC.Y - System.Math.Round(System.Math.Cos(Angle) * 4) - System.Math.Round(System.Math.Sin(Angle) * 4));
		    Frame.ACanvas.MoveTo(PLine1.X, PLine1.Y);
		    Frame.ACanvas.LineTo(PPC.X, PPC.Y);
		} else
		{
			//Line down
		    PLine1.X = (int)(PC1.X + System.Math.Round(System.Math.Sin(Angle) * 4) - System.Math.Round(System.Math.Cos(Angle) * 4));
		    PLine1.Y = (int)(PC1.Y + System.Math.Round(System.Math.Cos(Angle) * 4) + System.Math.Round(System.Math.Sin(Angle) * 4));
		    Frame.ACanvas.MoveTo(PLine1.X, PLine1.Y);
		    Frame.ACanvas.LineTo(PC1.X, PC1.Y);
		    //Line up
		    PLine1.X = (int)(PC1.X - System.Math.Round(System.Math.Sin(Angle) * 4) - System.Math.Round(System.Math.Cos(Angle) * 4));
		    PLine1.Y = (int)(PC1.Y - System.Math.Round(System.Math.Cos(Angle) * 4) + System.Math.Round(System.Math.Sin(Angle) * 4));
		    Frame.ACanvas.MoveTo(PLine1.X, PLine1.Y);
		    Frame.ACanvas.LineTo(PC1.X, PC1.Y);
		}
		PPC.X = (int)(Frame.PC.X + System.Math.Round(System.Math.Cos(Angle) * RR3));
		PPC.Y = (int)(Frame.PC.Y - System.Math.Round(System.Math.Sin(Angle) * RR3));
		// Shifting by half the text width and height centres ForceName on the RR3 point instead of
		// placing its top-left corner there.
		PPC.X = (int)(PPC.X - System.Math.Round(Frame.ACanvas.TextWidth(ForceName) / 2.0));
		PPC.Y = (int)(PPC.Y - System.Math.Round(Frame.ACanvas.TextHeight(ForceName) / 2.0));
		Frame.ACanvas.TextOut(PPC.X, PPC.Y, ForceName);
		Frame.ACanvas.Pen.Color = (Borland.Vcl.TColor)0x000000;
		Frame.ACanvas.Font.Color = (Borland.Vcl.TColor)0x000000;
	}
} //TDLL_ConnectionResults
}// namespace Galretia.PowerConnect
