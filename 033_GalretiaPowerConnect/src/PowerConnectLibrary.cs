/*
 * Holds bolt-connection data in memory and moves it to and from XML. A bolt group keeps an ordered
 * list of bolt rows. An angle cleat element owns one bolt group and one weld group alongside its
 * own dimensions. Two small structs carry coordinates for drawing lines and triangles. Each data
 * class has two parallel XML paths, one over TXmlNode and one over IXMLNode, that use the same tag
 * names in the same order. Copying and comparing go top-down: the cleat handles its own fields and
 * then delegates to its groups, and the bolt group walks its rows by 1-based index.
 */
namespace Galretia.PowerConnect
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using GalreTia;
	using GalreTia.UBSM;
	using Borland.Vcl;
	using Borland.Delphi;
	using Math = System.Math;
	using Exception = System.Exception;
	using Random = System.Random;
	using Galretia.Units;
	using Galretia.PowerConnect.Units;

	/// <summary>
	/// Describes a group of bolt rows (<see cref="TDLL_BoltRow"/>) kept in a <see cref="TAdvList"/>
	/// </summary>
	[TUnitNameAttribute("Galretia.PowerConnect.BoltGroup")]
	public partial class TDLL_BoltGroup : IDisposable
	{
		#region Fields

		/// <summary>
		/// Rows are stored 0-based here but exposed 1-based through GetBoltRow. IniBoltRowList
		/// replaces the whole list object, so never hold on to this reference across a read or an
		/// Assign.
		/// </summary>
		internal TAdvList BoltRowList = null;
		/// <summary>
		/// Set by Dispose so that a second call does not free the list again.
		/// </summary>
		protected internal bool Disposed_ = false;

		#endregion

		#region Constructors

		public TDLL_BoltGroup()
			: base()
		{
			// Created here so that GetNumberOfBoltRows, AddBoltRow and the loops in Assign and
			// IsTheSame work straight after construction, with a count of 0.
			this.BoltRowList = new TAdvList();
		}

		#endregion

		#region Destructor

		public virtual void Dispose()
		{
			// The guard makes Dispose idempotent: the list is freed at most once through this
			// path.
			if (!Disposed_)
			{
				Borland.Delphi.TObjectHelper.Free(this.BoltRowList);
				Disposed_ = true;
			}
		}

		#endregion

		#region General Methods

		/// <summary>
		/// Makes a deep copy. Each source row gets a fresh TDLL_BoltRow filled by its own Assign,
		/// so the two groups never share row objects and editing one leaves the other untouched.
		/// With a source of 3 rows, the loop runs I = 1, 2, 3 and the list ends with 3 new rows in
		/// the same order.
		/// </summary>
		public void Assign(TDLL_BoltGroup BoltGroup)
		{
			// Clearing first means the rows held before the call are dropped, not merged with the
			// copied ones.
			IniBoltRowList();
			// The loop is 1-based because GetBoltRow is 1-based; starting at 0 would return null
			// for the first row.
			for (int I = 1, stop_0 = BoltGroup.GetNumberOfBoltRows(); I <= stop_0; I++)
			{
				TDLL_BoltRow NewBoltRow = new TDLL_BoltRow();
				NewBoltRow.Assign(BoltGroup.GetBoltRow(I));
				BoltRowList.Add(NewBoltRow);
			}
		}

		/// <summary>
		/// Returns true only when both groups have the same row count and each row equals the row
		/// at the same position. Order therefore matters: rows A,B against B,A gives false. Two
		/// empty groups give true because the loop never runs.
		/// </summary>
		public bool IsTheSame(TDLL_BoltGroup BoltGroup)
		{
			bool Result = true;
			// Result is still true at this point, so only the row-count comparison decides the
			// starting value.
			if (!(Result) || GetNumberOfBoltRows() != BoltGroup.GetNumberOfBoltRows())
				Result = false;
			else
				Result = true;
			// The Result == true test in the loop condition stops the walk at the first
			// mismatching row.
			for (int I = 0, stop_1 = BoltGroup.GetNumberOfBoltRows(); Result == true && I < stop_1; I++)
			{
				// I + 1 turns the 0-based loop index into the 1-based position that GetBoltRow
				// expects.
				if (!(Result) || !GetBoltRow(I+1).IsTheSame(BoltGroup.GetBoltRow(I+1)))
					Result = false;
				else
					Result = true;
			}
			return Result;
		}
		
		/// <summary>
		/// Writes one "ListWithBoltRows" child and, beneath it, one "BoltRow" child per row,
		/// passing each row's 0-based position. Each row then writes its own fields into its node.
		/// ReadFromXMLDoc expects this same layout.
		/// </summary>
		public void WriteToXMLDoc(TXmlNode Objet)
		{
			try
			{
				TXmlNode ListNode = Galretia.Units.GeneralTools.SetXMLChild(Objet, "ListWithBoltRows", -1);
				for (int I = 0, stop_2 = GetNumberOfBoltRows() - 1; I <= stop_2; I++)
				{
					TXmlNode RowNode = Galretia.Units.GeneralTools.SetXMLChild(ListNode, "BoltRow", I);
					GetBoltRow(I+1).WriteToXMLDoc(RowNode);
				}
			}
			catch (Exception)
			{
				// The exception is swallowed after the message box, so the method returns normally
				// to its caller.
				Borland.Vcl.Units.Dialogs.ShowMessage("Problem to write " + ClassName((object)ClassType() as TDLL_BoltGroup.j) + " in XML document");
			}
		}

		/// <summary>
		/// Rebuilds the group from XML. The list is emptied first, so a node without
		/// "ListWithBoltRows" leaves the group empty rather than keeping its old rows. Children are
		/// visited by position, and any position for which the lookup reports no tag is skipped
		/// instead of stopping the loop.
		/// </summary>
		public void ReadFromXMLDoc(TXmlNode Objet)
		{
			bool TagExist = false;
			TDLL_BoltRow NewBoltRow = null;
			try
			{
				TXmlNode XMLRowList = null;
				// Clearing before reading stops a repeated read from appending duplicate rows.
				IniBoltRowList();
				XMLRowList = Galretia.Units.GeneralTools.GetXMLChild(Objet, "ListWithBoltRows", ref TagExist);
				if (TagExist == true)
				{
					// With no child nodes, NodeCount - 1 is -1 and the loop body never runs.
					for (int I = 0, stop_3 = XMLRowList.NodeCount - 1; I <= stop_3; I++)
					{
						TXmlNode XMLBoltRow = Galretia.Units.GeneralTools.GetXMLChildWithIndex(XMLRowList, I, ref TagExist);
						if (TagExist == true)
						{
							NewBoltRow = new TDLL_BoltRow();
							NewBoltRow.ReadFromXMLDoc(XMLBoltRow);
							BoltRowList.Add(NewBoltRow);
						}
					}
				}
			}
			catch (Exception)
			{
				// As in the write path, a failure shows a message and is not rethrown. Rows added
				// before the failure stay in the list.
				Borland.Vcl.Units.Dialogs.ShowMessage("Problem to read " + ClassName((object)ClassType() as TDLL_BoltGroup.j) + " in XML document");
			}
		}

		/// <summary>
		/// Mirror of WriteToXMLDoc for IXMLNode, using the same "ListWithBoltRows" and "BoltRow"
		/// tag names and the same order.
		/// </summary>
		public void WriteToXMLDocument(Borland.Vcl.IXMLNode Objet)
		{
			try
			{
				Borland.Vcl.IXMLNode ListNode = Galretia.Units.GeneralTools.SetXMLChildObject(Objet, "ListWithBoltRows", -1);
				for (int I = 0, stop_4 = GetNumberOfBoltRows() - 1; I <= stop_4; I++)
				{
					Borland.Vcl.IXMLNode RowNode = Galretia.Units.GeneralTools.SetXMLChildObject(ListNode, "BoltRow", I);
					GetBoltRow(I+1).WriteToXMLDocument(RowNode);
				}
			}
			catch (Exception)
			{
				Borland.Vcl.Units.Dialogs.ShowMessage("Problem to write " + ClassName((object)ClassType() as TDLL_BoltGroup.j) + " in XML document");
			}
		}

		/// <summary>
		/// Mirror of ReadFromXMLDoc for IXMLNode. The child count comes from
		/// GetChildNodes().GetCount() instead of NodeCount.
		/// </summary>
		public void ReadFromXMLDocument(Borland.Vcl.IXMLNode Objet)
		{
			bool TagExist = false;
			TDLL_BoltRow NewBoltRow = null;
			try
			{
				Borland.Vcl.IXMLNode XMLRowList = null;
				// Emptying the list first gives the same empty-result behaviour when the list tag
				// is missing.
				IniBoltRowList();
				XMLRowList = Galretia.Units.GeneralTools.GetXMLChildObject(Objet, "ListWithBoltRows", ref TagExist);
				if (TagExist == true)
				{
					for (int I = 0, stop_5 = XMLRowList.GetChildNodes().GetCount() - 1; I <= stop_5; I++)
					{
						Borland.Vcl.IXMLNode XMLBoltRow = Galretia.Units.GeneralTools.GetXMLChildObjectWithIndex(XMLRowList, I, ref TagExist);
						if (TagExist == true)
						{
							NewBoltRow = new TDLL_BoltRow();
							NewBoltRow.ReadFromXMLDocument(XMLBoltRow);
							BoltRowList.Add(NewBoltRow);
						}
					}
				}
			}
			catch (Exception)
			{
				Borland.Vcl.Units.Dialogs.ShowMessage("Problem to read " + ClassName((object)ClassType() as TDLL_BoltGroup.j) + " in XML document");
			}
		}

		/// <summary>
		/// Frees the current list object and starts a new empty one. Assign and both readers call
		/// this first. Any list reference taken before the call no longer belongs to the group.
		/// </summary>
		public void IniBoltRowList()
		{
			Borland.Delphi.TObjectHelper.Free(this.BoltRowList);
			this.BoltRowList = new TAdvList();
		}
		
		/// <summary>
		/// Appends the caller's object itself, not a copy, so later changes to that object show in
		/// this group. Its 1-based position becomes the new count.
		/// </summary>
		public void AddBoltRow(TDLL_BoltRow NewBoltRow)
		{
			BoltRowList.Add(NewBoltRow);
		}

		public int GetNumberOfBoltRows()
		{
			int Result;
			Result = BoltRowList.Count;
			return Result;
		}

		/// <summary>
		/// Positions run from 1 to the count. Out-of-range numbers return null instead of throwing.
		/// With 2 rows: 1 gives list[0], 2 gives list[1], and 0 or 3 give null.
		/// </summary>
		public TDLL_BoltRow GetBoltRow(int number)
		{
			TDLL_BoltRow Result;
			if (number > 0 && number <= BoltRowList.Count)
				Result = (TDLL_BoltRow)BoltRowList[number - 1];
			else
				Result = null;
			return Result;
		}

		/// <summary>
		/// Delegates to the runtime helper's Free for this object. TDLL_AngleCleat.Dispose releases
		/// its bolt group through this method.
		/// </summary>
		public void Free()
		{
			Borland.Delphi.TObjectHelper.Free(this);
		}

		/// <summary>
		/// Returns the runtime class reference from the helper. The XML error messages pass it to
		/// ClassName to put the class name into the text.
		/// </summary>
		[return: TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
		public Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
		{
			return Borland.Delphi.TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// Like the static methods below it, this forwards straight to the matching TObjectHelper
		/// routine and adds no logic of its own.
		/// </summary>
		[TMethodAttribute(4u)]
		public static string ClassName(TDLL_BoltGroup.j Self)
		{
			return Borland.Delphi.TObjectHelper.ClassName(Self);
		}
		
		[TMethodAttribute(4u)]
		public static bool ClassNameIs(TDLL_BoltGroup.j Self, [In] string Name)
		{
			return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethodAttribute(4u)]
		[return: TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
		public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(TDLL_BoltGroup.j Self)
		{
			return Borland.Delphi.TObjectHelper.ClassParent(Self);
		}
		
		[TMethodAttribute(4u)]
		public static Type ClassInfo(TDLL_BoltGroup.j Self)
		{
			return Borland.Delphi.TObjectHelper.ClassInfo(Self);
		}
		
		[TMethodAttribute(4u)]
		public static bool InheritsFrom(TDLL_BoltGroup.j Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass)
		{
			return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TDLL_BoltGroup.j Self, [In] string AName)
		{
			return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethodAttribute(4u)]
		public static string MethodName(TDLL_BoltGroup.j Self, System.Reflection.MemberInfo ACode)
		{
			return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		
		/// <summary>
		/// Looks up the named field through the helper; the result comes from TObjectHelper, not
		/// from code in this class.
		/// </summary>
		public object FieldAddress([In] string AName)
		{
			return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		
		/// <summary>
		/// Message is passed by reference, so the helper's dispatch can replace it.
		/// </summary>
		public void Dispatch(ref object Message)
		{
			Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Forces the class constructor of Units.BoltGroup to run before TDLL_BoltGroup is first
		/// used, so that type's static setup is already done.
		/// </summary>
		static TDLL_BoltGroup()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.PowerConnect.Units.BoltGroup).TypeHandle);
		}
		
		#endregion

	}

}


namespace Galretia.PowerConnect
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using GalreTia;
	using GalreTia.PowerConnect;
	using GalreTia.UBSM;
	using Borland.Vcl;
	using Borland.Delphi;
	using Math = System.Math;
	using Exception = System.Exception;
	using Random = System.Random;
	using Galretia.PowerConnect.Units;

	/// <summary>
	/// Describe an angle cleat
	/// </summary>
	[TUnitNameAttribute("Galretia.PowerConnect.AngleCleat")]
	public partial class TDLL_AngleCleat : TDLL_Element
	{
		#region Fields

		/// <summary>
		/// Read calls pass 100 as the fallback when the tag is absent.
		/// </summary>
		internal double Length = (double)0;
		/// <summary>
		/// An integer, compared by exact equality in IsTheSame; read calls fall back to 0.
		/// </summary>
		internal int DoubleSided = 0;
		internal double UpperDistance = (double)0;
		/// <summary>
		/// Read calls fall back to 0.2. It is compared with tolerance 0.001 like the other real
		/// fields.
		/// </summary>
		internal double FrictionCoefficient = (double)0;
		internal bool FWeldOnBeamSide = false;
		internal bool FWeldOnColumnSide = false;
		/// <summary>
		/// Exposed through the aFrontal property; both throat values fall back to 5 on read.
		/// </summary>
		internal double FaFrontal = (double)0;
		internal double FaLateral = (double)0;
		/// <summary>
		/// Owned by this cleat: created in the constructor and freed in Dispose. Assign and the
		/// readers fill the existing object rather than replacing it.
		/// </summary>
		internal TDLL_BoltGroup BoltGroup = null;
		internal TDLL_Welds WeldGroup = null;
		/// <summary>
		/// Guid.Empty means no id was stored. The readers then ask UBSMConverter for an id.
		/// </summary>
		internal System.Guid FSectionID = Guid.Empty;
		#endregion
		#region Constructors

		/// <summary>
		/// The groups are created before anything can call Assign or a reader, both of which use
		/// them directly. 5 is the type code that Assign tests before casting.
		/// </summary>
		public TDLL_AngleCleat()
			: base()
		{
			this.WeldGroup = new TDLL_Welds();
			this.BoltGroup = new TDLL_BoltGroup();
			this.Set_ElementType(5);
		}
		
		#endregion

		#region Destructor

		/// <summary>
		/// Frees both owned groups, then runs the base disposal. The flag stops a second call from
		/// freeing them twice.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				WeldGroup.Free();
				BoltGroup.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}

		#endregion

		#region Assign
		/// <summary> Assign
		/// </summary>
		public override void Assign(TDLL_Element Element)
		{
			// The base part is copied for any element. Cleat fields are copied only when the
			// source carries type code 5; otherwise they keep their current values.
			base.Assign(Element);
			if (Element.Get_ElementType() == 5)
			{
				TDLL_AngleCleat AngleCleat = (TDLL_AngleCleat)Element;
				// Cleat
				this.Length = AngleCleat.Length;
				this.DoubleSided = AngleCleat.DoubleSided;
				this.UpperDistance = AngleCleat.UpperDistance;
				this.FrictionCoefficient = AngleCleat.FrictionCoefficient;
				// Welding
				this.FWeldOnBeamSide = AngleCleat.FWeldOnBeamSide;
				this.FWeldOnColumnSide = AngleCleat.FWeldOnColumnSide;
				this.FaFrontal = AngleCleat.FaFrontal;
				this.FaLateral = AngleCleat.FaLateral;
				// Copies into this cleat's own weld and bolt groups, so the source's group objects
				// are never shared.
				WeldGroup.Assign(AngleCleat.Get_WeldGroup());
				// Bolting
				this.BoltGroup.Assign(AngleCleat.Get_BoltGroup());
				this.FSectionID = AngleCleat.FSectionID;
			}
		}
		
		#endregion 

		#region Is The Same

		/// <summary>
		/// Compare this element with another element
		/// </summary>
		/// <param name="Element">Element to compare</param>
		/// <returns>True if the elements are the same</returns>
		public override bool IsTheSame(TDLL_Element Element)
		{
			// Cleat fields are compared only if the base comparison succeeds. Each later test
			// keeps Result false once any earlier one fails. Reals use CompareReal with 0.001;
			// integers, booleans and the Guid must match exactly.
			bool Result = base.IsTheSame(Element);
			if (Result == true)
			{
				TDLL_AngleCleat AngleCleat = (TDLL_AngleCleat)Element;
				// Cleat
				if (!(Result) || !Galretia.Units.GeneralTools.CompareReal(Length, AngleCleat.Length, 0.001))
					Result = false;
				else
					Result = true;
				if (!(Result) || DoubleSided != AngleCleat.DoubleSided)
					Result = false;
				else
					Result = true;
				if (!(Result) || !Galretia.Units.GeneralTools.CompareReal(UpperDistance, AngleCleat.UpperDistance, 0.001))
					Result = false;
				else
					Result = true;
				if (!(Result) || !Galretia.Units.GeneralTools.CompareReal(FrictionCoefficient, AngleCleat.FrictionCoefficient, 0.001))
					Result = false;
				else
					Result = true;
				// Welding
				if (!(Result) || FWeldOnBeamSide != AngleCleat.FWeldOnBeamSide)
					Result = false;
				else
					Result = true;
				if (!(Result) || FWeldOnColumnSide != AngleCleat.FWeldOnColumnSide)
					Result = false;
				else
					Result = true;
				if (!(Result) || !Galretia.Units.GeneralTools.CompareReal(FaFrontal, AngleCleat.FaFrontal, 0.001))
					Result = false;
				else
					Result = true;
				if (!(Result) || !Galretia.Units.GeneralTools.CompareReal(FaLateral, AngleCleat.FaLateral, 0.001))
					Result = false;
				else
					Result = true;
				// Group comparisons delegate downward, so two cleats with the same rows in a
				// different order compare unequal.
				if (!(Result) || !WeldGroup.IsTheSame(AngleCleat.Get_WeldGroup()))
					Result = false;
				else
					Result = true;
				// Bolting
				if (!(Result) || !BoltGroup.IsTheSame(AngleCleat.Get_BoltGroup()))
					Result = false;
				else
					Result = true;
				if (!(Result) || FSectionID != AngleCleat.FSectionID)
					Result = false;
				else
					Result = true;
			}
			return Result;
		}
		
		#endregion

		#region write to XML document

		/// <summary>
		/// Writes the base data first, then the scalars, the section id as Guid text, and finally
		/// "BoltGroup" and "WeldGroup" child nodes. These tag names must match those in
		/// ReadFromXMLDoc.
		/// </summary>
		public override void WriteToXMLDoc(TXmlNode Objet)
		{
			try
			{
				base.WriteToXMLDoc(Objet);
				Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "Length", Length, -1);
				Galretia.Units.GeneralTools.WriteIntegerInXML(Objet, "DoubleSided", DoubleSided, -1);
				Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "UpperDistance", UpperDistance, -1);
				Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "FrictionCoefficient", FrictionCoefficient, -1);
				Galretia.Units.GeneralTools.WriteBooleanInXML(Objet, "WeldOnBeamSide", FWeldOnBeamSide, -1);
				Galretia.Units.GeneralTools.WriteBooleanInXML(Objet, "WeldOnColumnSide", FWeldOnColumnSide, -1);
				Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "aFrontal", FaFrontal, -1);
				Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "aLateral", FaLateral, -1);
				// Guid.ToString() gives the standard hyphenated form, which new Guid(string) in
				// the reader parses back.
				Galretia.Units.GeneralTools.WriteStringInXML(Objet, "SectionID", FSectionID.ToString(), -1);
				TXmlNode BoltGroupNode = Galretia.Units.GeneralTools.SetXMLChild(Objet, "BoltGroup", -1);
				BoltGroup.WriteToXMLDoc(BoltGroupNode);
				TXmlNode WeldGroupNode = Galretia.Units.GeneralTools.SetXMLChild(Objet, "WeldGroup", -1);
				WeldGroup.WriteToXMLDoc(WeldGroupNode);
			}
			catch (Exception)
			{
				Borland.Vcl.Units.Dialogs.ShowMessage("Problem to write " + TDLL_Element.ClassName((object)Borland.Delphi.TObjectHelper.ClassType(this) as TDLL_AngleCleat.k) + " in XML document");
			}
		}
		
		#endregion

		#region read from xml document

		/// <summary>
		/// Each read call passes a fallback as its third argument, so missing tags give 100, 0, 0,
		/// 0.2, false, false, 5 and 5. The reads happen in order inside one try block, so an
		/// exception stops every later read.
		/// </summary>
		public override void ReadFromXMLDoc(TXmlNode Objet, TUBSMConverter UBSMConverter)
		{
			try
			{
				base.ReadFromXMLDoc(Objet, UBSMConverter);
				Length = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "Length", 100, -1);
				DoubleSided = Galretia.Units.GeneralTools.ReadIntegerInXML(Objet, "DoubleSided", 0, -1);
				UpperDistance = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "UpperDistance", 0, -1);
				FrictionCoefficient = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "FrictionCoefficient", 0.2, -1);
				FWeldOnBeamSide = Galretia.Units.GeneralTools.ReadBooleanInXML(Objet, "WeldOnBeamSide", false, -1);
				FWeldOnColumnSide = Galretia.Units.GeneralTools.ReadBooleanInXML(Objet, "WeldOnColumnSide", false, -1);
				FaFrontal = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "aFrontal", 5, -1);
				FaLateral = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "aLateral", 5, -1);
				// Text that is not a valid Guid makes the Guid constructor throw. The catch then
				// shows a message, and the bolt and weld groups are left unread.
				FSectionID = new Guid(Galretia.Units.GeneralTools.ReadStringInXML(Objet, "SectionID", Guid.Empty.ToString(), -1));
				if (FSectionID == Guid.Empty)
				{
					// An empty id, whether missing or stored as empty, is replaced by whatever the
					// converter derives from this same node.
					FSectionID = UBSMConverter.SectionFromOldXML(Objet);
				}
				{
					bool TagExist = false;
					// Each group is read only if its child tag exists. If a tag is missing, that
					// group keeps its current contents and is not cleared.
					TXmlNode XMLNode = Galretia.Units.GeneralTools.GetXMLChild(Objet, "BoltGroup", ref TagExist);
					if (TagExist == true)
						BoltGroup.ReadFromXMLDoc(XMLNode);
					XMLNode = Galretia.Units.GeneralTools.GetXMLChild(Objet, "WeldGroup", ref TagExist);
					if (TagExist == true)
						WeldGroup.ReadFromXMLDoc(XMLNode);
				}
			}
			catch (Exception)
			{
				Borland.Vcl.Units.Dialogs.ShowMessage("Problem to read " + TDLL_Element.ClassName((object)Borland.Delphi.TObjectHelper.ClassType(this) as TDLL_AngleCleat.k) + " in XML document");
			}
		}
		
		#endregion

		#region write to XML document

		/// <summary>
		/// IXMLNode twin of WriteToXMLDoc, using the same tags and order through the "File"
		/// variants of the helpers.
		/// </summary>
		public override void WriteToXMLDocument(Borland.Vcl.IXMLNode Objet)
		{
			try
			{
				base.WriteToXMLDocument(Objet);
				Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "Length", Length, -1);
				Galretia.Units.GeneralTools.WriteIntegerInXMLFile(Objet, "DoubleSided", DoubleSided, -1);
				Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "UpperDistance", UpperDistance, -1);
				Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "FrictionCoefficient", FrictionCoefficient, -1);
				Galretia.Units.GeneralTools.WriteBooleanInXMLFile(Objet, "WeldOnBeamSide", FWeldOnBeamSide, -1);
				Galretia.Units.GeneralTools.WriteBooleanInXMLFile(Objet, "WeldOnColumnSide", FWeldOnColumnSide, -1);
				Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "aFrontal", FaFrontal, -1);
				Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "aLateral", FaLateral, -1);
				Galretia.Units.GeneralTools.WriteStringInXMLFile(Objet, "SectionID", FSectionID.ToString(), -1);
				Borland.Vcl.IXMLNode BoltGroupNode = Galretia.Units.GeneralTools.SetXMLChildObject(Objet, "BoltGroup", -1);
				BoltGroup.WriteToXMLDocument(BoltGroupNode);
				Borland.Vcl.IXMLNode WeldGroupNode = Galretia.Units.GeneralTools.SetXMLChildObject(Objet, "WeldGroup", -1);
				WeldGroup.WriteToXMLDocument(WeldGroupNode);
			}
			catch (Exception)
			{
				Borland.Vcl.Units.Dialogs.ShowMessage("Problem to write " + TDLL_Element.ClassName((object)Borland.Delphi.TObjectHelper.ClassType(this) as TDLL_AngleCleat.k) + " in XML document");
			}
		}
		
		#endregion

		#region read from xml document

		/// <summary>
		/// IXMLNode twin of ReadFromXMLDoc, with the same fallbacks, the same Guid parsing and the
		/// same behaviour when a group tag is missing.
		/// </summary>
		public override void ReadFromXMLDocument(Borland.Vcl.IXMLNode Objet, TUBSMConverter UBSMConverter)
		{
			try
			{
				base.ReadFromXMLDocument(Objet, UBSMConverter);
				Length = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "Length", 100, -1);
				DoubleSided = Galretia.Units.GeneralTools.ReadIntegerInXMLFile(Objet, "DoubleSided", 0, -1);
				UpperDistance = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "UpperDistance", 0, -1);
				FrictionCoefficient = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "FrictionCoefficient", 0.2, -1);
				FWeldOnBeamSide = Galretia.Units.GeneralTools.ReadBooleanInXMLFile(Objet, "WeldOnBeamSide", false, -1);
				FWeldOnColumnSide = Galretia.Units.GeneralTools.ReadBooleanInXMLFile(Objet, "WeldOnColumnSide", false, -1);
				FaFrontal = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "aFrontal", 5, -1);
				FaLateral = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "aLateral", 5, -1);
				FSectionID = new Guid(Galretia.Units.GeneralTools.ReadStringInXMLFile(Objet, "SectionID", Guid.Empty.ToString(), -1));
				if (FSectionID == Guid.Empty)
				{
					FSectionID = UBSMConverter.SectionFromOldXML(Objet);
				}
				{
					bool TagExist = false;
					Borland.Vcl.IXMLNode XMLNode = Galretia.Units.GeneralTools.GetXMLChildObject(Objet, "BoltGroup", ref TagExist);
					if (TagExist == true)
						BoltGroup.ReadFromXMLDocument(XMLNode);
					XMLNode = Galretia.Units.GeneralTools.GetXMLChildObject(Objet, "WeldGroup", ref TagExist);
					if (TagExist == true)
						WeldGroup.ReadFromXMLDocument(XMLNode);
				}
			}
			catch (Exception)
			{
				Borland.Vcl.Units.Dialogs.ShowMessage("Problem to read " + TDLL_Element.ClassName((object)Borland.Delphi.TObjectHelper.ClassType(this) as TDLL_AngleCleat.k) + " in XML document");
			}
		}
		
		#endregion


		#region property

		public double Get_Length()
		{
			double Result;
			Result = Length;
			return Result;
		}

		public int Get_DoubleSided()
		{
			int Result;
			Result = DoubleSided;
			return Result;
		}

		public double Get_UpperDistance()
		{
			double Result;
			Result = UpperDistance;
			return Result;
		}

		public double Get_FrictionCoefficient()
		{
			double Result;
			Result = FrictionCoefficient;
			return Result;
		}

		/// <summary>
		/// Browsable(false) hides this property from design-time property grids. The property gives
		/// plain read and write access to the field, with no checks.
		/// </summary>
		[Browsable(false)]
		public bool WeldOnBeamSide
		{
			get
			{
				bool Result;
				Result = FWeldOnBeamSide;
				return Result;
			}
			set
			{
				FWeldOnBeamSide = value;
			}
		}

		[Browsable(false)]
		public bool WeldOnColumnSide
		{
			get
			{
				bool Result;
				Result = FWeldOnColumnSide;
				return Result;
			}
			set
			{
				FWeldOnColumnSide = value;
			}
		}

		[Browsable(false)]
		public double aFrontal
		{
			get
			{
				double Result;
				Result = FaFrontal;
				return Result;
			}
			set
			{
				FaFrontal = value;
			}
		}

		[Browsable(false)]
		public double aLateral
		{
			get
			{
				double Result;
				Result = FaLateral;
				return Result;
			}
			set
			{
				FaLateral = value;
			}
		}

		/// <summary>
		/// Returns the owned object itself, not a copy. Edits through it change this cleat, and it
		/// is freed when the cleat is disposed.
		/// </summary>
		public TDLL_Welds Get_WeldGroup()
		{
			TDLL_Welds Result;
			Result = WeldGroup;
			return Result;
		}

		public TDLL_BoltGroup Get_BoltGroup()
		{
			TDLL_BoltGroup Result;
			Result = BoltGroup;
			return Result;
		}

		/// <summary>
		/// The setter stores any Guid without checks. Storing Guid.Empty makes the next XML read
		/// fall back to the converter.
		/// </summary>
		[Browsable(false)]
		public System.Guid SectionID
		{
			get
			{
				System.Guid Result;
				Result = FSectionID;
				return Result;
			}
			set
			{
				FSectionID = value;
			}
		}

		public void Set_Length(double NewValue)
		{
			Length = NewValue;
		}

		public void Set_DoubleSided(int NewValue)
		{
			DoubleSided = NewValue;
		}

		public void Set_UpperDistance(double NewValue)
		{
			UpperDistance = NewValue;
		}

		public void Set_FrictionCoefficient(double NewValue)
		{
			FrictionCoefficient = NewValue;
		}

		/// <summary>
		/// Runs the Units.AngleCleat class constructor before this type is first used.
		/// </summary>
		static TDLL_AngleCleat()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Galretia.PowerConnect.Units.AngleCleat).TypeHandle);
		}
		
		#endregion

	}

}

namespace GalreTia.PowerConnect
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using GalreTia;
	using GalreTia.UBSM;
	using Borland.Vcl;
	using Borland.Delphi;
	using Math = System.Math;
	using Exception = System.Exception;
	using Random = System.Random;

	// General Types
	[StructLayout(LayoutKind.Auto)]
	[TUnitNameAttribute("GalreTia.PowerConnect.TypeToDraw")]
	public partial struct TLineToDraw
	{
		/// <summary>
		/// The two end points of a line are (XB, YB) and (XE, YE); no units or coordinate system
		/// are fixed here.
		/// </summary>
		public double XB;
		public double YB;
		public double XE;
		public double YE;

		/// <summary>
		/// Both drawing structs trigger the same TypeToDraw class constructor, so whichever is used
		/// first runs it.
		/// </summary>
		static TLineToDraw()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.PowerConnect.Units.TypeToDraw).TypeHandle);
		}

	}

	/// <summary>
	/// With LayoutKind.Auto the runtime may reorder fields, so neither struct can be relied on for
	/// a fixed memory layout when passed to unmanaged code. The struct holds three vertices: (X1,
	/// Y1), (X2, Y2) and (X3, Y3).
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	[TUnitNameAttribute("GalreTia.PowerConnect.TypeToDraw")]
	public struct TTriangleToDraw
	{
		public double X1;
		public double Y1;
		public double X2;
		public double Y2;
		public double X3;
		public double Y3;

		static TTriangleToDraw()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalreTia.PowerConnect.Units.TypeToDraw).TypeHandle);
		}

	}
}
