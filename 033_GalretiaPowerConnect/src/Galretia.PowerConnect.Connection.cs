/*
 * Holds one connection's data (a list of bars plus type, bracing, result and variable-section
 * settings) and copies, compares and serializes it. Assign and both XML readers first replace the
 * bar list through IniBarList and then rebuild it bar by bar with AddBar, so any bars held before
 * are dropped. There are two serializer pairs, one over GalreTia.TXmlNode and one over
 * Borland.Vcl.IXMLNode. Both write the same element names in the same order, and each reader has
 * to stay in step with its writer. IsTheSame compares field by field, with flags that narrow the
 * check, and can show messages naming mismatches.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;

using GalreTia;
using GalreTia.UBSM;
using GalreTia.Math;
using GalreTia.PowerConnect;
using Galretia.Units;
using Borland.Vcl;

using ShortString = System.String;
using AnsiString = System.String;
using WideString = System.String;

namespace Galretia.PowerConnect
{
	[TUnitName("Galretia.PowerConnect.Connection")]
	public partial class TDLL_Connection : IDisposable
	{
		/// <summary>
		/// Starts at -1. It is written and read by the XML methods but is not copied by Assign.
		/// </summary>
		internal Int32 ConnectionNumber;
		/// <summary>
		/// Holds the connection's bars; Get_Bar casts each entry to TDLL_Bar. IniBarList replaces
		/// this list object, so a reference to it kept by other code goes stale.
		/// </summary>
		internal TAdvList BarList;
		internal Int32 ConnectionType;
		internal bool Braced;
		/// <summary>
		/// Controls whether Results is written, read and compared. When it is false, Results is
		/// left out of all three.
		/// </summary>
		internal bool WithGeneralResults;
		/// <summary>
		/// Created once in the constructor. Assign and the readers fill this object in place rather
		/// than swapping in another one.
		/// </summary>
		internal TDLL_ConnectionResults Results;
		/// <summary>
		/// When true, IsTheSame also compares PossibleToChangeVariableSection.
		/// </summary>
		internal bool ConnectionWithVariableSection;
		internal bool PossibleToChangeVariableSection;
		/// <summary>
		/// The length and the two added heights are copied and serialized, but IsTheSame never
		/// compares them.
		/// </summary>
		internal double LengthVariableSection;
		internal double AddedHeightVariableSection;
		internal double AddedLowerHeightVariableSection;
		/// <summary>
		/// Backing field for UseAxialShearInteraction. The constructor does not set it, so it
		/// starts false. It is serialized under the element name "UseAxialShearInteraction".
		/// </summary>
		internal bool FUseAxialShearInteraction;

		public TDLL_Connection()
			: base()
		{
			// ConnectionNumber and ConnectionType both start at -1, and every flag and length
			// starts false or zero.
			this.ConnectionNumber = (Int32)(-1);
			this.BarList = new TAdvList();
			this.ConnectionType = (Int32)(-1);
			this.Braced = (bool)(false);
			this.WithGeneralResults = (bool)(false);
			this.Results = new TDLL_ConnectionResults();
			this.ConnectionWithVariableSection = (bool)(false);
			this.PossibleToChangeVariableSection = (bool)(false);
			this.LengthVariableSection = (double)(0);
			this.AddedHeightVariableSection = (double)(0);
			this.AddedLowerHeightVariableSection = (double)(0);
		}
		/// <summary>
		/// Set by the first Dispose so that later calls skip freeing the list and results again.
		/// </summary>
		protected internal bool Disposed_;
		public virtual void Dispose()
		{
			if (!this.Disposed_)
			{
				// Frees the bar list and the results object. Because of the flag, a second call
				// does nothing.
				Borland.Delphi.TObjectHelper.Free((object)this.BarList);
				this.Results.Free();
				this.Disposed_ = true;
			}
		}

		/// <summary>
		/// Copies every field from Connection except ConnectionNumber, which keeps its current
		/// value.
		/// </summary>
		public void Assign(TDLL_Connection Connection)
		{
			// Drops the current bars so the copied ones are not appended after them.
			this.IniBarList();
			{
				Int32 LastIndex = Connection.Get_NumberOfBars() - 1;
				Int32 I = (Int32)(0);
				if (LastIndex >= I)
				{
					LastIndex = LastIndex + 1;
					do
					{
						// Each source bar gets a new TDLL_Bar that is added to the list and then
						// filled by its Assign, so the two connections do not share bar objects.
						TDLL_Bar ThisBar = new TDLL_Bar();
						this.AddBar(ThisBar);
						ThisBar.Assign(Connection.Get_Bar(I));
						I++;
					} while (!(I == LastIndex));
				}
			}
			this.Set_ConnectionType(Connection.Get_ConnectionType());
			this.Set_Braced(Connection.Get_Braced());
			this.WithGeneralResults = Connection.Get_WithGeneralResults();
			// Copies into this connection's own Results object rather than taking the other
			// connection's reference.
			this.Get_Results().Assign(Connection.Get_Results());
			this.ConnectionWithVariableSection = Connection.ConnectionWithVariableSection;
			this.PossibleToChangeVariableSection = Connection.PossibleToChangeVariableSection;
			this.LengthVariableSection = Connection.LengthVariableSection;
			this.AddedHeightVariableSection = Connection.AddedHeightVariableSection;
			this.AddedLowerHeightVariableSection = Connection.AddedLowerHeightVariableSection;
			this.FUseAxialShearInteraction = Connection.FUseAxialShearInteraction;
		}

		/// <summary>
		/// Returns true only when every check selected by the flags passes. OnlySimplifiedNode
		/// narrows the check to the bars and, in some cases, the type.
		/// WithVariableSectionVerification adds the variable-section checks back in that mode, and
		/// WithReport shows a message for mismatches.
		/// </summary>
		public bool IsTheSame(TDLL_Connection Connection, [DefaultParameterValue(false)] bool OnlySimplifiedNode, [DefaultParameterValue(false)] bool WithVariableSectionVerification, [DefaultParameterValue(false)] bool WithReport)
		{
			// The bar counts are compared first. A mismatch makes Result false, and every later
			// check is ANDed with it.
			bool Result = this.Get_NumberOfBars() == Connection.Get_NumberOfBars();
			// With a count mismatch and WithReport set, only this message is shown and the else
			// branch is skipped. Without WithReport, the else branch still runs, but Result stays
			// false throughout.
			if (!Result && WithReport)
			{
				Borland.Vcl.Units.Dialogs.ShowMessage(((((("TDLL_Connection(" + Borland.Vcl.Units.SysUtils.IntToStr(this.Get_ConnectionNumber())) + ") : number of bars = ") + Borland.Vcl.Units.SysUtils.IntToStr(this.Get_NumberOfBars())) + " <> ") + Borland.Vcl.Units.SysUtils.IntToStr(Connection.Get_NumberOfBars())));
			}
			else
			{
				{
					int I = 0;
					// Bars are compared pair by pair at the same index, and the loop stops at the
					// first pair that differs. OnlySimplifiedNode and WithReport are passed down
					// to each bar's IsTheSame.
					while (Result && I < Connection.Get_NumberOfBars())
					{
						if (Result && Get_Bar(I).IsTheSame(Connection.Get_Bar(I), OnlySimplifiedNode, WithReport)) Result = true;
						else Result = false;
						if (!Result && WithReport)
						{
							// The bar is reported with a one-based number, so index 0 shows as bar
							// 1.
							Borland.Vcl.Units.Dialogs.ShowMessage((((("TDLL_Connection(" + Borland.Vcl.Units.SysUtils.IntToStr(this.Get_ConnectionNumber())) + ") : bar ") + Borland.Vcl.Units.SysUtils.IntToStr(I + 1)) + " not the same"));
						}
						I++;
					};
				}
				if (OnlySimplifiedNode)
				{
					// In simplified mode, types are compared only if either side has a type
					// strictly between 600 and 699. For example, 650 against 620 gives false,
					// while 500 against 700 is not compared at all.
					if ((((this.Get_ConnectionType() > 600) && (this.Get_ConnectionType() < 699)) || ((Connection.Get_ConnectionType() > 600) && (Connection.Get_ConnectionType() < 699))))
					{
						if (Result && (this.Get_ConnectionType() == Connection.Get_ConnectionType())) Result = true;
						else Result = false;
						if (!Result && WithReport)
						{
							Borland.Vcl.Units.Dialogs.ShowMessage(((((("TDLL_Connection(" + Borland.Vcl.Units.SysUtils.IntToStr(this.Get_ConnectionNumber())) + ") : connection type = ") + Borland.Vcl.Units.SysUtils.IntToStr(this.Get_ConnectionType())) + " <> ") + Borland.Vcl.Units.SysUtils.IntToStr(Connection.Get_ConnectionType())));
							// Returns early only when reporting, which skips the remaining checks.
							// Without WithReport, the false result simply carries on to the end.
							return Result;
						}
					}
				}
				else
				{
					// Outside simplified mode, the connection types are always compared.
					if (Result && (this.Get_ConnectionType() == Connection.Get_ConnectionType())) Result = true;
					else Result = false;
				}
				if (!OnlySimplifiedNode)
				{
					// Braced and the axial-shear flag are compared only outside simplified mode.
					if (Result && (this.Get_Braced() == Connection.Get_Braced())) Result = true;
					else Result = false;
					if (Result && (this.FUseAxialShearInteraction == Connection.FUseAxialShearInteraction)) Result = true;
					else Result = false;
				}
				if (!OnlySimplifiedNode)
				{
					if (Result && (this.WithGeneralResults == Connection.Get_WithGeneralResults())) Result = true;
					else Result = false;
					// The results are compared only when WithGeneralResults is set. At this point
					// the flags on both sides are already known to be equal.
					if (((Result) && (this.WithGeneralResults)))
					{
						if (Result && this.Get_Results().IsTheSame(Connection.Get_Results())) Result = true;
						else Result = false;
					}
				}
				// The variable-section flags are checked in full mode, or in simplified mode when
				// WithVariableSectionVerification is set.
				if (((!OnlySimplifiedNode) || WithVariableSectionVerification))
				{
					if (Result && (this.ConnectionWithVariableSection == Connection.ConnectionWithVariableSection)) Result = true;
					else Result = false;
					// This message appears whenever Result is false here with WithReport set,
					// whichever earlier check made it false.
					if (!Result && WithReport)
					{
						Borland.Vcl.Units.Dialogs.ShowMessage(("TDLL_Connection(" + Borland.Vcl.Units.SysUtils.IntToStr(this.Get_ConnectionNumber())) + ") : ConnectionWithVariableSection not the same");
					}
					else
					{
						// PossibleToChangeVariableSection matters only when the connection uses a
						// variable section.
						if (((Result) && (this.ConnectionWithVariableSection)))
						{
							if (Result && (this.PossibleToChangeVariableSection == Connection.PossibleToChangeVariableSection)) Result = true;
							else Result = false;
							if (!Result && WithReport)
							{
								Borland.Vcl.Units.Dialogs.ShowMessage(("TDLL_Connection(" + Borland.Vcl.Units.SysUtils.IntToStr(this.Get_ConnectionNumber())) + ") : PossibleToChangeVariableSection not the same");
							}
						}
					}
				}
			}
			return Result;
		}

		/// <summary>
		/// Writes to the GalreTia.TXmlNode format. Field names and order must match ReadFromXMLDoc.
		/// Any exception is caught, shown to the user and not rethrown, so the caller cannot tell
		/// that the node may be partly written.
		/// </summary>
		public void WriteToXMLDoc(GalreTia.TXmlNode Objet)
		{
			try
			{
				// Elements are written in a fixed order: number, the bar list, type, bracing, the
				// results flag and optional Results node, then the variable-section values and the
				// axial-shear flag.
				Galretia.Units.GeneralTools.WriteIntegerInXML(Objet, "ConnectionNumber", this.Get_ConnectionNumber(), -1);
				GalreTia.TXmlNode ListWithBars = Galretia.Units.GeneralTools.SetXMLChild(Objet, "ListWithBars", -1);
				{
					Int32 I = (Int32)(0);
					Int32 LastIndex = this.Get_NumberOfBars() - 1;
					Int32 FirstIndex = (Int32)(I);
					if (LastIndex >= FirstIndex)
					{
						LastIndex = LastIndex + 1;
						do
						{
							GalreTia.TXmlNode BarObjet = Galretia.Units.GeneralTools.SetXMLChild(ListWithBars, "Bar", I);
							this.Get_Bar(I).WriteToXMLDoc(BarObjet);
							I = I + 1;
						} while (!(I == LastIndex));
					}
				}
				Galretia.Units.GeneralTools.WriteIntegerInXML(Objet, "ConnectionType", this.Get_ConnectionType(), -1);
				Galretia.Units.GeneralTools.WriteBooleanInXML(Objet, "Braced", this.Get_Braced(), -1);
				Galretia.Units.GeneralTools.WriteBooleanInXML(Objet, "WithGeneralResults", this.Get_WithGeneralResults(), -1);
				// The Results node is written only when WithGeneralResults is set. The
				// ListWithBars variable is reused to hold that node.
				if (((this.WithGeneralResults)))
				{
					ListWithBars = Galretia.Units.GeneralTools.SetXMLChild(Objet, "Results", -1);
					this.Get_Results().WriteToXMLDoc(ListWithBars);
				}
				Galretia.Units.GeneralTools.WriteBooleanInXML(Objet, "ConnectionWithVariableSection", this.ConnectionWithVariableSection, -1);
				Galretia.Units.GeneralTools.WriteBooleanInXML(Objet, "PossibleToChangeVariableSection", this.PossibleToChangeVariableSection, -1);
				Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "LengthVariableSection", this.LengthVariableSection, -1);
				Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "AddedHeightVariableSection", this.AddedHeightVariableSection, -1);
				Galretia.Units.GeneralTools.WriteDoubleInXML(Objet, "AddedLowerHeightVariableSection", this.AddedLowerHeightVariableSection, -1);
				Galretia.Units.GeneralTools.WriteBooleanInXML(Objet, "UseAxialShearInteraction", this.FUseAxialShearInteraction, -1);
			}
			catch (Exception Ex)
			{
				// A thrown object that is not an Exception reaches this handler wrapped in
				// RuntimeWrappedException, so it is unwrapped to the object that was actually
				// thrown.
				RuntimeWrappedException WrappedEx = Ex as RuntimeWrappedException;
				object E = (WrappedEx != null) ? WrappedEx.WrappedException : Ex;
				// ExceptObject holds the caught object only while the message is shown and is
				// reset to null afterwards.
				Borland.Delphi.Units.System.ExceptObject = E;
				Borland.Vcl.Units.Dialogs.ShowMessage("Problem to write " + ClassName((object)this.ClassType() as MetaTDLL_Connection) + " in XML document");
				Borland.Delphi.Units.System.ExceptObject = null;
			}
		}

		/// <summary>
		/// Mirrors WriteToXMLDoc: the element names, their order and the conditional Results node
		/// must match. Exceptions are caught and shown, so a failed read leaves the object partly
		/// updated, with the fields read before the failure set and the rest unchanged.
		/// </summary>
		public void ReadFromXMLDoc(GalreTia.TXmlNode Objet, GalreTia.PowerConnect.TUBSMConverter UBSMConverter)
		{
			Int32 I = 0;
			GalreTia.TXmlNode ListWithBars = null;
			Int32 FirstIndex = (Int32)(0);
			Int32 LastIndex = (Int32)(0);
			TDLL_Bar ThisBar = null;
			GalreTia.TXmlNode BarObject = null;
			bool Found = (bool)(default(bool));
			bool NodeExists = (bool)(default(bool));
			try
			{
				this.Set_ConnectionNumber(Galretia.Units.GeneralTools.ReadIntegerInXML(Objet, "ConnectionNumber", -1, -1));
				// The bars are cleared before reading, so a missing ListWithBars node leaves the
				// connection with no bars.
				this.IniBarList();
				ListWithBars = Galretia.Units.GeneralTools.GetXMLChild(Objet, "ListWithBars", ref Found);
				NodeExists = Found;
				if (NodeExists)
				{
					FirstIndex = (Int32)(0);
					// NodeCount drives the loop, so every child of ListWithBars is treated as a
					// bar whatever its name. A child that cannot be fetched by index is skipped.
					LastIndex = ListWithBars.NodeCount - 1;
					I = FirstIndex;
					if (LastIndex >= I)
					{
						LastIndex = LastIndex + 1;
						do
						{
							BarObject = Galretia.Units.GeneralTools.GetXMLChildWithIndex(ListWithBars, I, ref Found);
							NodeExists = Found;
							if (NodeExists)
							{
								ThisBar = new TDLL_Bar();
								// Each bar is read in full before being added, and UBSMConverter
								// is passed down to it.
								ThisBar.ReadFromXMLDoc(BarObject, UBSMConverter);
								this.AddBar(ThisBar);
							}
							I = I + 1;
						} while (!(I == LastIndex));
					}
				}
				this.Set_ConnectionType(Galretia.Units.GeneralTools.ReadIntegerInXML(Objet, "ConnectionType", -1, -1));
				this.Set_Braced(Galretia.Units.GeneralTools.ReadBooleanInXML(Objet, "Braced", false, -1));
				this.WithGeneralResults = Galretia.Units.GeneralTools.ReadBooleanInXML(Objet, "WithGeneralResults", false, -1);
				if (this.WithGeneralResults)
				{
					ListWithBars = Galretia.Units.GeneralTools.GetXMLChild(Objet, "Results", ref Found);
					NodeExists = Found;
					if (NodeExists)
					{
						this.Get_Results().ReadFromXMLDoc(ListWithBars);
					}
					else
					{
						// A missing Results node turns WithGeneralResults off, so the flag is not
						// left set when no results were read. Results keeps whatever it held
						// before.
						this.WithGeneralResults = false;
					}
				}
				this.ConnectionWithVariableSection = Galretia.Units.GeneralTools.ReadBooleanInXML(Objet, "ConnectionWithVariableSection", false, -1);
				this.PossibleToChangeVariableSection = Galretia.Units.GeneralTools.ReadBooleanInXML(Objet, "PossibleToChangeVariableSection", false, -1);
				// The fields below are read in the same order WriteToXMLDoc writes them.
				this.LengthVariableSection = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "LengthVariableSection", 0, -1);
				this.AddedHeightVariableSection = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "AddedHeightVariableSection", 0, -1);
				this.AddedLowerHeightVariableSection = Galretia.Units.GeneralTools.ReadDoubleInXML(Objet, "AddedLowerHeightVariableSection", 0, -1);
				this.FUseAxialShearInteraction = Galretia.Units.GeneralTools.ReadBooleanInXML(Objet, "UseAxialShearInteraction", false, -1);
			}
			catch (Exception Ex)
			{
				RuntimeWrappedException WrappedEx = Ex as RuntimeWrappedException;
				object E = (WrappedEx != null) ? WrappedEx.WrappedException : Ex;
				Borland.Delphi.Units.System.ExceptObject = E;
				Borland.Vcl.Units.Dialogs.ShowMessage("Problem to read " + ClassName((object)this.ClassType() as MetaTDLL_Connection) + " in XML document");
				Borland.Delphi.Units.System.ExceptObject = null;
			}
		}

		/// <summary>
		/// Same layout as WriteToXMLDoc, but it works on Borland.Vcl.IXMLNode through the *File and
		/// *Object helpers. The element names must stay identical in both writers.
		/// </summary>
		public void WriteToXMLDocument(Borland.Vcl.IXMLNode Objet)
		{
			try
			{
				Galretia.Units.GeneralTools.WriteIntegerInXMLFile(Objet, "ConnectionNumber", this.Get_ConnectionNumber(), -1);
				// Bars go under a "ListWithBars" child, one "Bar" child per bar, with the bar
				// index passed as the last argument.
				IXMLNode ListWithBars = Galretia.Units.GeneralTools.SetXMLChildObject(Objet, "ListWithBars", -1);
				{
					Int32 I = (Int32)(0);
					Int32 LastIndex = this.Get_NumberOfBars() - 1;
					Int32 FirstIndex = (Int32)(I);
					if (LastIndex >= FirstIndex)
					{
						LastIndex = LastIndex + 1;
						do
						{
							IXMLNode BarObjet = Galretia.Units.GeneralTools.SetXMLChildObject(ListWithBars, "Bar", I);
							this.Get_Bar(I).WriteToXMLDocument(BarObjet);
							I = I + 1;
						} while (!(I == LastIndex));
					}
				}
				Galretia.Units.GeneralTools.WriteIntegerInXMLFile(Objet, "ConnectionType", this.Get_ConnectionType(), -1);
				Galretia.Units.GeneralTools.WriteBooleanInXMLFile(Objet, "Braced", this.Get_Braced(), -1);
				Galretia.Units.GeneralTools.WriteBooleanInXMLFile(Objet, "WithGeneralResults", this.Get_WithGeneralResults(), -1);
				// As in the other writer, the Results node is written only when WithGeneralResults
				// is set.
				if (((this.WithGeneralResults)))
				{
					ListWithBars = Galretia.Units.GeneralTools.SetXMLChildObject(Objet, "Results", -1);
					this.Get_Results().WriteToXMLDocument(ListWithBars);
				}
				Galretia.Units.GeneralTools.WriteBooleanInXMLFile(Objet, "ConnectionWithVariableSection", this.ConnectionWithVariableSection, -1);
				Galretia.Units.GeneralTools.WriteBooleanInXMLFile(Objet, "PossibleToChangeVariableSection", this.PossibleToChangeVariableSection, -1);
				Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "LengthVariableSection", this.LengthVariableSection, -1);
				Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "AddedHeightVariableSection", this.AddedHeightVariableSection, -1);
				Galretia.Units.GeneralTools.WriteDoubleInXMLFile(Objet, "AddedLowerHeightVariableSection", this.AddedLowerHeightVariableSection, -1);
				Galretia.Units.GeneralTools.WriteBooleanInXMLFile(Objet, "UseAxialShearInteraction", this.FUseAxialShearInteraction, -1);
			}
			catch (Exception Ex)
			{
				// Unwraps a non-Exception throwable, exposes it through ExceptObject while the
				// message is shown, and then clears it.
				RuntimeWrappedException WrappedEx = Ex as RuntimeWrappedException;
				object E = (WrappedEx != null) ? WrappedEx.WrappedException : Ex;
				Borland.Delphi.Units.System.ExceptObject = E;
				Borland.Vcl.Units.Dialogs.ShowMessage("Problem to write " + ClassName((object)this.ClassType() as MetaTDLL_Connection) + " in XML document");
				Borland.Delphi.Units.System.ExceptObject = null;
			}
		}

		/// <summary>
		/// Reads what WriteToXMLDocument writes. Like ReadFromXMLDoc, it catches any exception, so
		/// the object can end up partly read.
		/// </summary>
		public void ReadFromXMLDocument(Borland.Vcl.IXMLNode Objet, GalreTia.PowerConnect.TUBSMConverter UBSMConverter)
		{
			Int32 I = 0;
			IXMLNode ListWithBars = null;
			Int32 FirstIndex = (Int32)(0);
			Int32 LastIndex = (Int32)(0);
			TDLL_Bar ThisBar = null;
			IXMLNode BarObject = null;
			bool Found = (bool)(default(bool));
			bool NodeExists = (bool)(default(bool));
			try
			{
				this.Set_ConnectionNumber(Galretia.Units.GeneralTools.ReadIntegerInXMLFile(Objet, "ConnectionNumber", -1, -1));
				// The existing bars are discarded before reading.
				this.IniBarList();
				ListWithBars = Galretia.Units.GeneralTools.GetXMLChildObject(Objet, "ListWithBars", ref Found);
				NodeExists = Found;
				if (NodeExists)
				{
					FirstIndex = (Int32)(0);
					// The child count comes from GetChildNodes().GetCount(), so every child node
					// is read as a bar.
					LastIndex = ListWithBars.GetChildNodes().GetCount() - 1;
					I = FirstIndex;
					if (LastIndex >= I)
					{
						LastIndex = LastIndex + 1;
						do
						{
							BarObject = Galretia.Units.GeneralTools.GetXMLChildObjectWithIndex(ListWithBars, I, ref Found);
							NodeExists = Found;
							if (NodeExists)
							{
								// A bar is created, read and then added only when its child node
								// is found.
								ThisBar = new TDLL_Bar();
								ThisBar.ReadFromXMLDocument(BarObject, UBSMConverter);
								this.AddBar(ThisBar);
							}
							I = I + 1;
						} while (!(I == LastIndex));
					}
				}
				this.Set_ConnectionType(Galretia.Units.GeneralTools.ReadIntegerInXMLFile(Objet, "ConnectionType", -1, -1));
				this.Set_Braced(Galretia.Units.GeneralTools.ReadBooleanInXMLFile(Objet, "Braced", false, -1));
				this.WithGeneralResults = Galretia.Units.GeneralTools.ReadBooleanInXMLFile(Objet, "WithGeneralResults", false, -1);
				if (this.WithGeneralResults)
				{
					ListWithBars = Galretia.Units.GeneralTools.GetXMLChildObject(Objet, "Results", ref Found);
					NodeExists = Found;
					if (NodeExists)
					{
						this.Get_Results().ReadFromXMLDocument(ListWithBars);
					}
					else
					{
						// Without a Results node, WithGeneralResults is cleared so that a later
						// write does not emit a Results node.
						this.WithGeneralResults = false;
					}
				}
				this.ConnectionWithVariableSection = Galretia.Units.GeneralTools.ReadBooleanInXMLFile(Objet, "ConnectionWithVariableSection", false, -1);
				this.PossibleToChangeVariableSection = Galretia.Units.GeneralTools.ReadBooleanInXMLFile(Objet, "PossibleToChangeVariableSection", false, -1);
				this.LengthVariableSection = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "LengthVariableSection", 0, -1);
				this.AddedHeightVariableSection = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "AddedHeightVariableSection", 0, -1);
				this.AddedLowerHeightVariableSection = Galretia.Units.GeneralTools.ReadDoubleInXMLFile(Objet, "AddedLowerHeightVariableSection", 0, -1);
				this.FUseAxialShearInteraction = Galretia.Units.GeneralTools.ReadBooleanInXMLFile(Objet, "UseAxialShearInteraction", false, -1);
			}
			catch (Exception Ex)
			{
				RuntimeWrappedException WrappedEx = Ex as RuntimeWrappedException;
				object E = (WrappedEx != null) ? WrappedEx.WrappedException : Ex;
				Borland.Delphi.Units.System.ExceptObject = E;
				Borland.Vcl.Units.Dialogs.ShowMessage("Problem to read " + ClassName((object)this.ClassType() as MetaTDLL_Connection) + " in XML document");
				Borland.Delphi.Units.System.ExceptObject = null;
			}
		}

		/// <summary>
		/// Browsable(false) hides this property from property grids and designers. It reads and
		/// writes the same field that Assign, IsTheSame and the XML methods use.
		/// </summary>
		[Browsable(false)]
		public bool UseAxialShearInteraction
		{
			get
			{
				bool result = this.FUseAxialShearInteraction;
				return result;
			}
			set
			{
				this.FUseAxialShearInteraction = value;
			}
		}

		public Int32 Get_ConnectionNumber()
		{
			Int32 Result = this.ConnectionNumber;
			return Result;
		}

		public Int32 Get_ConnectionType()
		{
			Int32 Result = this.ConnectionType;
			return Result;
		}

		public bool Get_Braced()
		{
			bool Result = this.Braced;
			return Result;
		}

		/// <summary>
		/// Returns null for an index outside 0 to Count-1 instead of throwing.
		/// </summary>
		public TDLL_Bar Get_Bar(Int32 index)
		{
			TDLL_Bar Result;
			if (index > -1 && index < BarList.Count)
				Result = (TDLL_Bar)BarList[index];
			else Result = null;
			return Result;
		}

		/// <summary>
		/// IsTheSame and the copy and write loops use this count as their upper bound.
		/// </summary>
		public Int32 Get_NumberOfBars()
		{
			Int32 Result = this.BarList.Count;
			return Result;
		}

		public bool Get_WithGeneralResults()
		{
			bool Result = this.WithGeneralResults;
			return Result;
		}

		public TDLL_ConnectionResults Get_Results()
		{
			TDLL_ConnectionResults Result = this.Results;
			return Result;
		}

		public bool Get_ConnectionWithVariableSection()
		{
			bool Result = this.ConnectionWithVariableSection;
			return Result;
		}

		public bool Get_PossibleToChangeVariableSection()
		{
			bool Result = this.PossibleToChangeVariableSection;
			return Result;
		}

		public double Get_LengthVariableSection()
		{
			double Result = this.LengthVariableSection;
			return Result;
		}

		public double Get_AddedHeightVariableSection()
		{
			double Result = this.AddedHeightVariableSection;
			return Result;
		}

		public double Get_AddedLowerHeightVariableSection()
		{
			double Result = this.AddedLowerHeightVariableSection;
			return Result;
		}

		public void Set_ConnectionNumber(Int32 NewValue)
		{
			this.ConnectionNumber = NewValue;
		}

		public void Set_ConnectionType(Int32 NewValue)
		{
			this.ConnectionType = NewValue;
		}

		public void Set_Braced(bool NewValue)
		{
			this.Braced = NewValue;
		}

		public void Set_WithGeneralResults(bool NewValue)
		{
			this.WithGeneralResults = NewValue;
		}

		public void Set_ConnectionWithVariableSection(bool NewValue)
		{
			this.ConnectionWithVariableSection = NewValue;
		}

		public void Set_PossibleToChangeVariableSection(bool NewValue)
		{
			this.PossibleToChangeVariableSection = NewValue;
		}

		public void Set_LengthVariableSection(double NewValue)
		{
			this.LengthVariableSection = NewValue;
		}

		public void Set_AddedHeightVariableSection(double NewValue)
		{
			this.AddedHeightVariableSection = NewValue;
		}

		public void Set_AddedLowerHeightVariableSection(double NewValue)
		{
			this.AddedLowerHeightVariableSection = NewValue;
		}

		/// <summary>
		/// Appends the bar at the end, so its index is the previous bar count.
		/// </summary>
		public void AddBar(TDLL_Bar NewBar)
		{
			this.BarList.Add(NewBar);
		}

		/// <summary>
		/// An out-of-range index is ignored without any error.
		/// </summary>
		public void DeleteBar(Int32 index)
		{
			if (index > -1 && index < BarList.Count)
				this.BarList.DeleteItem(index);
		}

		/// <summary>
		/// Frees the current list and installs a new empty one. Assign and both readers call this
		/// before rebuilding the bars.
		/// </summary>
		public void IniBarList()
		{
			Borland.Delphi.TObjectHelper.Free((object)this.BarList);
			this.BarList = new TAdvList();
		}

		public void Free()
		{
			Borland.Delphi.TObjectHelper.Free((object)this);
		}

		/// <summary>
		/// Forwards to TObjectHelper.ClassType for this instance. The error handlers pass the
		/// result to ClassName to name the class in their messages.
		/// </summary>
		[return: TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
		public Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
		{
			Borland.Delphi.__na21253d601aa31a4612b438b Result = Borland.Delphi.TObjectHelper.ClassType((object)this);
			return Result;
		}

		/// <summary>
		/// This and the following static helpers take a MetaTDLL_Connection, cast it, and forward
		/// the call to the TObjectHelper method of the same name.
		/// </summary>
		[TMethod((uint)4)]
		public static ShortString ClassName(MetaTDLL_Connection Self)
		{
			ShortString Result = Borland.Delphi.TObjectHelper.ClassName((Borland.Delphi.__na21253d601aa31a4612b438b)(Self));
			return Result;
		}

		[TMethod((uint)4)]
		public static bool ClassNameIs(MetaTDLL_Connection Self, [In]string Name)
		{
			bool Result = Borland.Delphi.TObjectHelper.ClassNameIs((Borland.Delphi.__na21253d601aa31a4612b438b)(Self), Name);
			return Result;
		}

		[TMethod((uint)4)]
		[return: TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
		public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(MetaTDLL_Connection Self)
		{
			Borland.Delphi.__na21253d601aa31a4612b438b Result = Borland.Delphi.TObjectHelper.ClassParent((Borland.Delphi.__na21253d601aa31a4612b438b)(Self));
			return Result;
		}

		[TMethod((uint)4)]
		public static Type ClassInfo(MetaTDLL_Connection Self)
		{
			Type Result = Borland.Delphi.TObjectHelper.ClassInfo((Borland.Delphi.__na21253d601aa31a4612b438b)(Self));
			return Result;
		}

		[TMethod((uint)4)]
		public static bool InheritsFrom(MetaTDLL_Connection Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass)
		{
			bool Result = Borland.Delphi.TObjectHelper.InheritsFrom((Borland.Delphi.__na21253d601aa31a4612b438b)(Self), AClass);
			return Result;
		}

		[TMethod((uint)4)]
		public static MemberInfo MethodAddress(MetaTDLL_Connection Self, [In]string AName)
		{
			MemberInfo Result = Borland.Delphi.TObjectHelper.MethodAddress((Borland.Delphi.__na21253d601aa31a4612b438b)(Self), AName);
			return Result;
		}

		[TMethod((uint)4)]
		public static string MethodName(MetaTDLL_Connection Self, MemberInfo ACode)
		{
			string Result = Borland.Delphi.TObjectHelper.MethodName((Borland.Delphi.__na21253d601aa31a4612b438b)(Self), ACode);
			return Result;
		}

		/// <summary>
		/// Instance-level forwards to TObjectHelper, passing this object and the arguments
		/// unchanged.
		/// </summary>
		public object FieldAddress([In]string AName)
		{
			object Result = Borland.Delphi.TObjectHelper.FieldAddress((object)this, AName);
			return Result;
		}

		public void Dispatch(ref object Message)
		{
			Borland.Delphi.TObjectHelper.Dispatch((object)this, ref Message);
		}

		/// <summary>
		/// Forces the class constructor of Galretia.PowerConnect.Units.Connection to run before
		/// this type is first used.
		/// </summary>
		static TDLL_Connection()
		{
			RuntimeHelpers.RunClassConstructor(typeof(global::Galretia.PowerConnect.Units.Connection).TypeHandle);
		}
	}
}
