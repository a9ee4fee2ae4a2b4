/*
 * Converts material property data (texts, functions, property groups and whole material property
 * sets) to and from XML nodes. Each type gets a write/read pair in two overloads: one for TXmlNode
 * using the *InXML helpers, and one for Borland.Vcl.IXMLNode using the *InXMLFile helpers. Writers
 * compare every field against a freshly constructed default instance and emit only the fields that
 * differ. Readers fill every scalar field, passing the same default as the fallback. Lists become
 * a container child holding one child per item, and nested types are handled by calling the
 * matching writer or reader, so MaterialProperties reaches PropertyGroups, then the group lists,
 * and then each function's Points.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace GalreTia.UBSM
{
	/// <remarks>
	/// <b>Unit:</b> GalreTia.UBSM.XML
	/// </remarks>
	public partial class TUBSMXMLGenerator
	{
		/// <param name="Self">Allows access to instance data.</param>
		[TMethod(MethodKind.mkClassProcedure)]
		public static void WritePropertyTextInXMLFile(TUBSMXMLGenerator.ha Self, GalreTia.UBSM.Analysis.PropertyText itm, TXmlNode ParentObject)
		{
			// The new instance exists only as the reference values; a PropertyText whose fields
			// all match AreEqual's view of the defaults leaves ParentObject unchanged.
			GalreTia.UBSM.Analysis.PropertyText defaults = new GalreTia.UBSM.Analysis.PropertyText();
			if((!AreEqual(Self, itm.ID, defaults.ID)))
			{
				// ID is stored as an attribute rather than a child string, and the reader uses the
				// integer attribute helper to match; change both sides together.
				Galretia.Units.GeneralTools.WriteAttributeInXML(ParentObject, "ID", itm.ID);
			}
			if((!AreEqual(Self, itm.Key, defaults.Key)))
			{
				// The trailing -1 is passed identically on the read side for the same name, so
				// keep the two calls paired if it changes.
				Galretia.Units.GeneralTools.WriteStringInXML(ParentObject, "Key", itm.Key, -1);
			}
			if((!AreEqual(Self, itm.Value, defaults.Value)))
			{
				Galretia.Units.GeneralTools.WriteStringInXML(ParentObject, "Value", itm.Value, -1);
			}
		}

		/// <param name="Self">Allows access to instance data.</param>
		[TMethod(MethodKind.mkClassProcedure)]
		public static void WritePropertyTextInXMLFile(TUBSMXMLGenerator.ha Self, GalreTia.UBSM.Analysis.PropertyText itm, Borland.Vcl.IXMLNode ParentObject)
		{
			// Mirror of the TXmlNode overload for IXMLNode; any field added to one overload needs
			// the same write in the other or the two formats will diverge.
			GalreTia.UBSM.Analysis.PropertyText defaults = new GalreTia.UBSM.Analysis.PropertyText();
			if((!AreEqual(Self, itm.ID, defaults.ID)))
			{
				Galretia.Units.GeneralTools.WriteAttributeInXMLFile(ParentObject, "ID", itm.ID);
			}
			if((!AreEqual(Self, itm.Key, defaults.Key)))
			{
				Galretia.Units.GeneralTools.WriteStringInXMLFile(ParentObject, "Key", itm.Key, -1);
			}
			if((!AreEqual(Self, itm.Value, defaults.Value)))
			{
				Galretia.Units.GeneralTools.WriteStringInXMLFile(ParentObject, "Value", itm.Value, -1);
			}
		}

		/// <param name="Self">Allows access to instance data.</param>
		[TMethod(MethodKind.mkClassProcedure)]
		public static void ReadPropertyTextFromXMLFile(TUBSMXMLGenerator.ha Self, GalreTia.UBSM.Analysis.PropertyText itm, TXmlNode ParentObject)
		{
			// Every field is assigned, and the matching default is given to the helper as its
			// fallback, so values already on itm are replaced rather than kept.
			GalreTia.UBSM.Analysis.PropertyText defaults = new GalreTia.UBSM.Analysis.PropertyText();
			itm.ID = Galretia.Units.GeneralTools.ReadIntegerAttributeInXML(ParentObject, "ID", defaults.ID);
			itm.Key = Galretia.Units.GeneralTools.ReadStringInXML(ParentObject, "Key", defaults.Key, -1);
			itm.Value = Galretia.Units.GeneralTools.ReadStringInXML(ParentObject, "Value", defaults.Value, -1);
		}

		/// <param name="Self">Allows access to instance data.</param>
		[TMethod(MethodKind.mkClassProcedure)]
		public static void ReadPropertyTextFromXMLFile(TUBSMXMLGenerator.ha Self, GalreTia.UBSM.Analysis.PropertyText itm, Borland.Vcl.IXMLNode ParentObject)
		{
			// Same field order and fallbacks as the TXmlNode reader, through the *InXMLFile
			// helpers.
			GalreTia.UBSM.Analysis.PropertyText defaults = new GalreTia.UBSM.Analysis.PropertyText();
			itm.ID = Galretia.Units.GeneralTools.ReadIntegerAttributeInXMLFile(ParentObject, "ID", defaults.ID);
			itm.Key = Galretia.Units.GeneralTools.ReadStringInXMLFile(ParentObject, "Key", defaults.Key, -1);
			itm.Value = Galretia.Units.GeneralTools.ReadStringInXMLFile(ParentObject, "Value", defaults.Value, -1);
		}

		/// <param name="Self">Allows access to instance data.</param>
		[TMethod(MethodKind.mkClassProcedure)]
		public static void WritePropertyFunctionInXMLFile(TUBSMXMLGenerator.ha Self, GalreTia.UBSM.Analysis.PropertyFunction itm, TXmlNode ParentObject)
		{
			// childNode and i serve only the Points loop further down; the scalar fields follow
			// the same compare-with-default rule as PropertyText.
			GalreTia.UBSM.Analysis.PropertyFunction defaults = new GalreTia.UBSM.Analysis.PropertyFunction();
			TXmlNode childNode;
			int i = 0;
			if((!AreEqual(Self, itm.ID, defaults.ID)))
			{
				Galretia.Units.GeneralTools.WriteAttributeInXML(ParentObject, "ID", itm.ID);
			}
			if((!AreEqual(Self, itm.InterpolationMethod, defaults.InterpolationMethod)))
			{
				// The enum is written by member name (GetEnumName on its integer value), not as a
				// number, and the reader turns the name back with Enum.Parse.
				Galretia.Units.GeneralTools.WriteStringInXML(ParentObject, "InterpolationMethod", TypInfo.GetEnumName(typeof(GalreTia.UBSM.Math.Interpolation), (int)itm.InterpolationMethod), -1);
			}
			if((!AreEqual(Self, itm.Key, defaults.Key)))
			{
				Galretia.Units.GeneralTools.WriteStringInXML(ParentObject, "Key", itm.Key, -1);
			}
			// Both tests must pass, so an empty Points list writes no container; the reader then
			// finds nothing and leaves itm.Points as it was.
			if((!AreEqual(Self, itm.Points, defaults.Points) && (itm.Points.Count > 0)))
			{
				TXmlNode listNode;
				// The container is created with -1, while each item gets its loop position: with
				// three points, Vector2 children are made with indices 0, 1 and 2.
				listNode = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "Points", -1);
				for (i = 0; i <= itm.Points.Count - 1; i++)
				{
					childNode = Galretia.Units.GeneralTools.SetXMLChild(listNode, "Vector2", i);
					// The point's own fields are written by WriteVector2InXMLFile, with the fresh
					// child node as its parent.
					WriteVector2InXMLFile(Self, itm.Points[i], childNode);
				}
			}
		}

		/// <param name="Self">Allows access to instance data.</param>
		[TMethod(MethodKind.mkClassProcedure)]
		public static void WritePropertyFunctionInXMLFile(TUBSMXMLGenerator.ha Self, GalreTia.UBSM.Analysis.PropertyFunction itm, Borland.Vcl.IXMLNode ParentObject)
		{
			// IXMLNode twin of the writer above; it builds containers with SetXMLChildObject
			// instead of SetXMLChild.
			GalreTia.UBSM.Analysis.PropertyFunction defaults = new GalreTia.UBSM.Analysis.PropertyFunction();
			Borland.Vcl.IXMLNode childNode;
			int i = 0;
			if((!AreEqual(Self, itm.ID, defaults.ID)))
			{
				Galretia.Units.GeneralTools.WriteAttributeInXMLFile(ParentObject, "ID", itm.ID);
			}
			if((!AreEqual(Self, itm.InterpolationMethod, defaults.InterpolationMethod)))
			{
				Galretia.Units.GeneralTools.WriteStringInXMLFile(ParentObject, "InterpolationMethod", TypInfo.GetEnumName(typeof(GalreTia.UBSM.Math.Interpolation), (int)itm.InterpolationMethod), -1);
			}
			if((!AreEqual(Self, itm.Key, defaults.Key)))
			{
				Galretia.Units.GeneralTools.WriteStringInXMLFile(ParentObject, "Key", itm.Key, -1);
			}
			if((!AreEqual(Self, itm.Points, defaults.Points) && (itm.Points.Count > 0)))
			{
				Borland.Vcl.IXMLNode listNode;
				// Same container name "Points" as the TXmlNode path, so both readers look it up by
				// that name.
				listNode = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "Points", -1);
				for (i = 0; i <= itm.Points.Count - 1; i++)
				{
					childNode = Galretia.Units.GeneralTools.SetXMLChildObject(listNode, "Vector2", i);
					WriteVector2InXMLFile(Self, itm.Points[i], childNode);
				}
			}
		}

		/// <param name="Self">Allows access to instance data.</param>
		[TMethod(MethodKind.mkClassProcedure)]
		public static void ReadPropertyFunctionFromXMLFile(TUBSMXMLGenerator.ha Self, GalreTia.UBSM.Analysis.PropertyFunction itm, TXmlNode ParentObject)
		{
			// found carries the result of each lookup through its ref argument and is reused for
			// the container and for every item.
			GalreTia.UBSM.Analysis.PropertyFunction defaults = new GalreTia.UBSM.Analysis.PropertyFunction();
			TXmlNode childNode;
			bool found = false;
			TXmlNode listNode;
			int i = 0;
			itm.ID = Galretia.Units.GeneralTools.ReadIntegerAttributeInXML(ParentObject, "ID", defaults.ID);
			{
				// The fallback passed here is the default's member name, so a missing element
				// parses back to the default InterpolationMethod.
				string enumName = Galretia.Units.GeneralTools.ReadStringInXML(ParentObject, "InterpolationMethod", TypInfo.GetEnumName(typeof(GalreTia.UBSM.Math.Interpolation), (int)defaults.InterpolationMethod), -1);
				// Enum.Parse throws if the stored name is not a member of Interpolation, and that
				// aborts the rest of this read.
				itm.InterpolationMethod = ((GalreTia.UBSM.Math.Interpolation)Enum.Parse(typeof(GalreTia.UBSM.Math.Interpolation), enumName));
			}
			itm.Key = Galretia.Units.GeneralTools.ReadStringInXML(ParentObject, "Key", defaults.Key, -1);
			// If no Points container is found, the list is left untouched.
			listNode = Galretia.Units.GeneralTools.GetXMLChild(ParentObject, "Points", ref found);
			if(found)
			{
				// Children are walked by position from 0 to NodeCount - 1 and their names are not
				// checked, so every child under Points is read as a Vector2.
				for (i = 0; i <= listNode.NodeCount - 1; i++)
				{
					childNode = Galretia.Units.GeneralTools.GetXMLChildWithIndex(listNode, i, ref found);
					// A position whose lookup reports not found is skipped, and the loop continues
					// with the next index.
					if(found)
					{
						GalreTia.UBSM.Math.Vector2 newItem = new GalreTia.UBSM.Math.Vector2();
						ReadVector2FromXMLFile(Self, newItem, childNode);
						// Each point is appended; nothing here empties itm.Points first, so
						// entries already present stay ahead of the ones read.
						itm.Points.Add(newItem);
					}
				}
			}
		}

		/// <param name="Self">Allows access to instance data.</param>
		[TMethod(MethodKind.mkClassProcedure)]
		public static void ReadPropertyFunctionFromXMLFile(TUBSMXMLGenerator.ha Self, GalreTia.UBSM.Analysis.PropertyFunction itm, Borland.Vcl.IXMLNode ParentObject)
		{
			// IXMLNode version; its child count comes from GetChildNodes().GetCount() rather than
			// NodeCount.
			GalreTia.UBSM.Analysis.PropertyFunction defaults = new GalreTia.UBSM.Analysis.PropertyFunction();
			Borland.Vcl.IXMLNode childNode;
			bool found = false;
			Borland.Vcl.IXMLNode listNode;
			int i = 0;
			itm.ID = Galretia.Units.GeneralTools.ReadIntegerAttributeInXMLFile(ParentObject, "ID", defaults.ID);
			{
				string enumName = Galretia.Units.GeneralTools.ReadStringInXMLFile(ParentObject, "InterpolationMethod", TypInfo.GetEnumName(typeof(GalreTia.UBSM.Math.Interpolation), (int)defaults.InterpolationMethod), -1);
				itm.InterpolationMethod = ((GalreTia.UBSM.Math.Interpolation)Enum.Parse(typeof(GalreTia.UBSM.Math.Interpolation), enumName));
			}
			itm.Key = Galretia.Units.GeneralTools.ReadStringInXMLFile(ParentObject, "Key", defaults.Key, -1);
			listNode = Galretia.Units.GeneralTools.GetXMLChildObject(ParentObject, "Points", ref found);
			if(found)
			{
				// Bounds work as in the TXmlNode reader: a container with two children gives i = 0
				// and 1.
				for (i = 0; i <= listNode.GetChildNodes().GetCount() - 1; i++)
				{
					childNode = Galretia.Units.GeneralTools.GetXMLChildObjectWithIndex(listNode, i, ref found);
					if(found)
					{
						GalreTia.UBSM.Math.Vector2 newItem = new GalreTia.UBSM.Math.Vector2();
						ReadVector2FromXMLFile(Self, newItem, childNode);
						itm.Points.Add(newItem);
					}
				}
			}
		}

		/// <param name="Self">Allows access to instance data.</param>
		[TMethod(MethodKind.mkClassProcedure)]
		public static void WriteMaterialPropertyGroupInXMLFile(TUBSMXMLGenerator.ha Self, GalreTia.UBSM.Analysis.MaterialPropertyGroup itm, TXmlNode ParentObject)
		{
			// Holds four lists (Values, Flags, Texts, Functions), each written into its own
			// container named after the field, with items named after their type.
			GalreTia.UBSM.Analysis.MaterialPropertyGroup defaults = new GalreTia.UBSM.Analysis.MaterialPropertyGroup();
			TXmlNode listNode;
			TXmlNode childNode;
			int i = 0;
			if((!AreEqual(Self, itm.ID, defaults.ID)))
			{
				Galretia.Units.GeneralTools.WriteAttributeInXML(ParentObject, "ID", itm.ID);
			}
			if((!AreEqual(Self, itm.Standard, defaults.Standard)))
			{
				// Standard is stored as an enum member name, like InterpolationMethod.
				Galretia.Units.GeneralTools.WriteStringInXML(ParentObject, "Standard", TypInfo.GetEnumName(typeof(GalreTia.UBSM.General.Standards), (int)itm.Standard), -1);
			}
			if((!AreEqual(Self, itm.UserDefined, defaults.UserDefined)))
			{
				// The boolean goes through its own helper and is read back with ReadBooleanInXML
				// using the same name.
				Galretia.Units.GeneralTools.WriteBooleanInXML(ParentObject, "UserDefined", itm.UserDefined, -1);
			}
			if((!AreEqual(Self, itm.Values, defaults.Values) && (itm.Values.Count > 0)))
			{
				// The same listNode variable is reused for each container, so each loop must
				// finish before the next container is created.
				listNode = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "Values", -1);
				for (i = 0; i <= itm.Values.Count - 1; i++)
				{
					childNode = Galretia.Units.GeneralTools.SetXMLChild(listNode, "PropertyValue", i);
					WritePropertyValueInXMLFile(Self, itm.Values[i], childNode);
				}
			}
			// Each list is tested separately, so a group with only Flags filled writes just the
			// Flags container.
			if((!AreEqual(Self, itm.Flags, defaults.Flags) && (itm.Flags.Count > 0)))
			{
				listNode = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "Flags", -1);
				for (i = 0; i <= itm.Flags.Count - 1; i++)
				{
					childNode = Galretia.Units.GeneralTools.SetXMLChild(listNode, "PropertyFlag", i);
					WritePropertyFlagInXMLFile(Self, itm.Flags[i], childNode);
				}
			}
			if((!AreEqual(Self, itm.Texts, defaults.Texts) && (itm.Texts.Count > 0)))
			{
				listNode = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "Texts", -1);
				for (i = 0; i <= itm.Texts.Count - 1; i++)
				{
					childNode = Galretia.Units.GeneralTools.SetXMLChild(listNode, "PropertyText", i);
					// Each text item gets the PropertyText writer, so its ID is stored as an
					// attribute of the PropertyText child.
					WritePropertyTextInXMLFile(Self, itm.Texts[i], childNode);
				}
			}
			if((!AreEqual(Self, itm.Functions, defaults.Functions) && (itm.Functions.Count > 0)))
			{
				listNode = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "Functions", -1);
				for (i = 0; i <= itm.Functions.Count - 1; i++)
				{
					childNode = Galretia.Units.GeneralTools.SetXMLChild(listNode, "PropertyFunction", i);
					// Each function writes its own nested Points container, so points sit three
					// levels below this group's node.
					WritePropertyFunctionInXMLFile(Self, itm.Functions[i], childNode);
				}
			}
		}

		/// <param name="Self">Allows access to instance data.</param>
		[TMethod(MethodKind.mkClassProcedure)]
		public static void WriteMaterialPropertyGroupInXMLFile(TUBSMXMLGenerator.ha Self, GalreTia.UBSM.Analysis.MaterialPropertyGroup itm, Borland.Vcl.IXMLNode ParentObject)
		{
			// IXMLNode overload; it has the same container and item names as the TXmlNode writer
			// so that both readers accept its output.
			GalreTia.UBSM.Analysis.MaterialPropertyGroup defaults = new GalreTia.UBSM.Analysis.MaterialPropertyGroup();
			Borland.Vcl.IXMLNode listNode;
			Borland.Vcl.IXMLNode childNode;
			int i = 0;
			if((!AreEqual(Self, itm.ID, defaults.ID)))
			{
				Galretia.Units.GeneralTools.WriteAttributeInXMLFile(ParentObject, "ID", itm.ID);
			}
			if((!AreEqual(Self, itm.Standard, defaults.Standard)))
			{
				Galretia.Units.GeneralTools.WriteStringInXMLFile(ParentObject, "Standard", TypInfo.GetEnumName(typeof(GalreTia.UBSM.General.Standards), (int)itm.Standard), -1);
			}
			if((!AreEqual(Self, itm.UserDefined, defaults.UserDefined)))
			{
				Galretia.Units.GeneralTools.WriteBooleanInXMLFile(ParentObject, "UserDefined", itm.UserDefined, -1);
			}
			if((!AreEqual(Self, itm.Values, defaults.Values) && (itm.Values.Count > 0)))
			{
				listNode = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "Values", -1);
				for (i = 0; i <= itm.Values.Count - 1; i++)
				{
					childNode = Galretia.Units.GeneralTools.SetXMLChildObject(listNode, "PropertyValue", i);
					WritePropertyValueInXMLFile(Self, itm.Values[i], childNode);
				}
			}
			if((!AreEqual(Self, itm.Flags, defaults.Flags) && (itm.Flags.Count > 0)))
			{
				listNode = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "Flags", -1);
				for (i = 0; i <= itm.Flags.Count - 1; i++)
				{
					childNode = Galretia.Units.GeneralTools.SetXMLChildObject(listNode, "PropertyFlag", i);
					WritePropertyFlagInXMLFile(Self, itm.Flags[i], childNode);
				}
			}
			if((!AreEqual(Self, itm.Texts, defaults.Texts) && (itm.Texts.Count > 0)))
			{
				listNode = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "Texts", -1);
				for (i = 0; i <= itm.Texts.Count - 1; i++)
				{
					childNode = Galretia.Units.GeneralTools.SetXMLChildObject(listNode, "PropertyText", i);
					WritePropertyTextInXMLFile(Self, itm.Texts[i], childNode);
				}
			}
			if((!AreEqual(Self, itm.Functions, defaults.Functions) && (itm.Functions.Count > 0)))
			{
				listNode = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "Functions", -1);
				for (i = 0; i <= itm.Functions.Count - 1; i++)
				{
					childNode = Galretia.Units.GeneralTools.SetXMLChildObject(listNode, "PropertyFunction", i);
					WritePropertyFunctionInXMLFile(Self, itm.Functions[i], childNode);
				}
			}
		}

		/// <param name="Self">Allows access to instance data.</param>
		[TMethod(MethodKind.mkClassProcedure)]
		public static void ReadMaterialPropertyGroupFromXMLFile(TUBSMXMLGenerator.ha Self, GalreTia.UBSM.Analysis.MaterialPropertyGroup itm, TXmlNode ParentObject)
		{
			// The scalar fields are read first, then the four lists in the same order they are
			// written.
			GalreTia.UBSM.Analysis.MaterialPropertyGroup defaults = new GalreTia.UBSM.Analysis.MaterialPropertyGroup();
			TXmlNode childNode;
			bool found = false;
			TXmlNode listNode;
			int i = 0;
			itm.ID = Galretia.Units.GeneralTools.ReadIntegerAttributeInXML(ParentObject, "ID", defaults.ID);
			{
				string enumName = Galretia.Units.GeneralTools.ReadStringInXML(ParentObject, "Standard", TypInfo.GetEnumName(typeof(GalreTia.UBSM.General.Standards), (int)defaults.Standard), -1);
				// An unknown Standard name makes Enum.Parse throw before any list is read.
				itm.Standard = ((GalreTia.UBSM.General.Standards)Enum.Parse(typeof(GalreTia.UBSM.General.Standards), enumName));
			}
			itm.UserDefined = Galretia.Units.GeneralTools.ReadBooleanInXML(ParentObject, "UserDefined", defaults.UserDefined, -1);
			// Value items are read by position like Points, so any child element under Values
			// becomes a PropertyValue.
			listNode = Galretia.Units.GeneralTools.GetXMLChild(ParentObject, "Values", ref found);
			if(found)
			{
				for (i = 0; i <= listNode.NodeCount - 1; i++)
				{
					childNode = Galretia.Units.GeneralTools.GetXMLChildWithIndex(listNode, i, ref found);
					if(found)
					{
						GalreTia.UBSM.Analysis.PropertyValue newItem = new GalreTia.UBSM.Analysis.PropertyValue();
						ReadPropertyValueFromXMLFile(Self, newItem, childNode);
						itm.Values.Add(newItem);
					}
				}
			}
			// found is reassigned here by the container lookup before it is tested, replacing
			// whatever the previous item loop left in it.
			listNode = Galretia.Units.GeneralTools.GetXMLChild(ParentObject, "Flags", ref found);
			if(found)
			{
				for (i = 0; i <= listNode.NodeCount - 1; i++)
				{
					childNode = Galretia.Units.GeneralTools.GetXMLChildWithIndex(listNode, i, ref found);
					if(found)
					{
						GalreTia.UBSM.Analysis.PropertyFlag newItem = new GalreTia.UBSM.Analysis.PropertyFlag();
						ReadPropertyFlagFromXMLFile(Self, newItem, childNode);
						itm.Flags.Add(newItem);
					}
				}
			}
			// Texts items go through the PropertyText reader, which overwrites all three fields of
			// each new item.
			listNode = Galretia.Units.GeneralTools.GetXMLChild(ParentObject, "Texts", ref found);
			if(found)
			{
				for (i = 0; i <= listNode.NodeCount - 1; i++)
				{
					childNode = Galretia.Units.GeneralTools.GetXMLChildWithIndex(listNode, i, ref found);
					if(found)
					{
						GalreTia.UBSM.Analysis.PropertyText newItem = new GalreTia.UBSM.Analysis.PropertyText();
						ReadPropertyTextFromXMLFile(Self, newItem, childNode);
						itm.Texts.Add(newItem);
					}
				}
			}
			// Function items recurse into ReadPropertyFunctionFromXMLFile, which appends their
			// nested Points as well.
			listNode = Galretia.Units.GeneralTools.GetXMLChild(ParentObject, "Functions", ref found);
			if(found)
			{
				for (i = 0; i <= listNode.NodeCount - 1; i++)
				{
					childNode = Galretia.Units.GeneralTools.GetXMLChildWithIndex(listNode, i, ref found);
					if(found)
					{
						GalreTia.UBSM.Analysis.PropertyFunction newItem = new GalreTia.UBSM.Analysis.PropertyFunction();
						ReadPropertyFunctionFromXMLFile(Self, newItem, childNode);
						itm.Functions.Add(newItem);
					}
				}
			}
		}

		/// <param name="Self">Allows access to instance data.</param>
		[TMethod(MethodKind.mkClassProcedure)]
		public static void ReadMaterialPropertyGroupFromXMLFile(TUBSMXMLGenerator.ha Self, GalreTia.UBSM.Analysis.MaterialPropertyGroup itm, Borland.Vcl.IXMLNode ParentObject)
		{
			// IXMLNode reader; every list is appended to itm's existing lists, as in the TXmlNode
			// version.
			GalreTia.UBSM.Analysis.MaterialPropertyGroup defaults = new GalreTia.UBSM.Analysis.MaterialPropertyGroup();
			Borland.Vcl.IXMLNode childNode;
			bool found = false;
			Borland.Vcl.IXMLNode listNode;
			int i = 0;
			itm.ID = Galretia.Units.GeneralTools.ReadIntegerAttributeInXMLFile(ParentObject, "ID", defaults.ID);
			{
				string enumName = Galretia.Units.GeneralTools.ReadStringInXMLFile(ParentObject, "Standard", TypInfo.GetEnumName(typeof(GalreTia.UBSM.General.Standards), (int)defaults.Standard), -1);
				itm.Standard = ((GalreTia.UBSM.General.Standards)Enum.Parse(typeof(GalreTia.UBSM.General.Standards), enumName));
			}
			itm.UserDefined = Galretia.Units.GeneralTools.ReadBooleanInXMLFile(ParentObject, "UserDefined", defaults.UserDefined, -1);
			listNode = Galretia.Units.GeneralTools.GetXMLChildObject(ParentObject, "Values", ref found);
			if(found)
			{
				// Child count comes from the node's child list; items that cannot be fetched by
				// index are skipped.
				for (i = 0; i <= listNode.GetChildNodes().GetCount() - 1; i++)
				{
					childNode = Galretia.Units.GeneralTools.GetXMLChildObjectWithIndex(listNode, i, ref found);
					if(found)
					{
						GalreTia.UBSM.Analysis.PropertyValue newItem = new GalreTia.UBSM.Analysis.PropertyValue();
						ReadPropertyValueFromXMLFile(Self, newItem, childNode);
						itm.Values.Add(newItem);
					}
				}
			}
			listNode = Galretia.Units.GeneralTools.GetXMLChildObject(ParentObject, "Flags", ref found);
			if(found)
			{
				for (i = 0; i <= listNode.GetChildNodes().GetCount() - 1; i++)
				{
					childNode = Galretia.Units.GeneralTools.GetXMLChildObjectWithIndex(listNode, i, ref found);
					if(found)
					{
						GalreTia.UBSM.Analysis.PropertyFlag newItem = new GalreTia.UBSM.Analysis.PropertyFlag();
						ReadPropertyFlagFromXMLFile(Self, newItem, childNode);
						itm.Flags.Add(newItem);
					}
				}
			}
			listNode = Galretia.Units.GeneralTools.GetXMLChildObject(ParentObject, "Texts", ref found);
			if(found)
			{
				for (i = 0; i <= listNode.GetChildNodes().GetCount() - 1; i++)
				{
					childNode = Galretia.Units.GeneralTools.GetXMLChildObjectWithIndex(listNode, i, ref found);
					if(found)
					{
						GalreTia.UBSM.Analysis.PropertyText newItem = new GalreTia.UBSM.Analysis.PropertyText();
						ReadPropertyTextFromXMLFile(Self, newItem, childNode);
						itm.Texts.Add(newItem);
					}
				}
			}
			listNode = Galretia.Units.GeneralTools.GetXMLChildObject(ParentObject, "Functions", ref found);
			if(found)
			{
				for (i = 0; i <= listNode.GetChildNodes().GetCount() - 1; i++)
				{
					childNode = Galretia.Units.GeneralTools.GetXMLChildObjectWithIndex(listNode, i, ref found);
					if(found)
					{
						GalreTia.UBSM.Analysis.PropertyFunction newItem = new GalreTia.UBSM.Analysis.PropertyFunction();
						ReadPropertyFunctionFromXMLFile(Self, newItem, childNode);
						itm.Functions.Add(newItem);
					}
				}
			}
		}

		/// <param name="Self">Allows access to instance data.</param>
		[TMethod(MethodKind.mkClassProcedure)]
		public static void WriteMaterialPropertiesInXMLFile(TUBSMXMLGenerator.ha Self, GalreTia.UBSM.Analysis.MaterialProperties itm, TXmlNode ParentObject)
		{
			// Top of the chain here: property groups are written through
			// WriteMaterialPropertyGroupInXMLFile, which in turn writes functions and their
			// points.
			GalreTia.UBSM.Analysis.MaterialProperties defaults = new GalreTia.UBSM.Analysis.MaterialProperties();
			TXmlNode listNode;
			TXmlNode childNode;
			int i = 0;
			if((!AreEqual(Self, itm.ID, defaults.ID)))
			{
				Galretia.Units.GeneralTools.WriteAttributeInXML(ParentObject, "ID", itm.ID);
			}
			if((!AreEqual(Self, itm.MaterialID, defaults.MaterialID)))
			{
				// MaterialID is written as its ToString text through the string helper, unlike ID,
				// which is an attribute.
				Galretia.Units.GeneralTools.WriteStringInXML(ParentObject, "MaterialID", itm.MaterialID.ToString(), -1);
			}
			if((!AreEqual(Self, itm.IsFireCoating, defaults.IsFireCoating)))
			{
				// The two flags are written only when they differ from the defaults, so a
				// default-valued material emits neither.
				Galretia.Units.GeneralTools.WriteBooleanInXML(ParentObject, "IsFireCoating", itm.IsFireCoating, -1);
			}
			if((!AreEqual(Self, itm.IsStructural, defaults.IsStructural)))
			{
				Galretia.Units.GeneralTools.WriteBooleanInXML(ParentObject, "IsStructural", itm.IsStructural, -1);
			}
			if((!AreEqual(Self, itm.PropertyGroups, defaults.PropertyGroups) && (itm.PropertyGroups.Count > 0)))
			{
				// One container holds all groups; each group's own lists nest inside its
				// MaterialPropertyGroup child.
				listNode = Galretia.Units.GeneralTools.SetXMLChild(ParentObject, "PropertyGroups", -1);
				for (i = 0; i <= itm.PropertyGroups.Count - 1; i++)
				{
					childNode = Galretia.Units.GeneralTools.SetXMLChild(listNode, "MaterialPropertyGroup", i);
					WriteMaterialPropertyGroupInXMLFile(Self, itm.PropertyGroups[i], childNode);
				}
			}
		}

		/// <param name="Self">Allows access to instance data.</param>
		[TMethod(MethodKind.mkClassProcedure)]
		public static void WriteMaterialPropertiesInXMLFile(TUBSMXMLGenerator.ha Self, GalreTia.UBSM.Analysis.MaterialProperties itm, Borland.Vcl.IXMLNode ParentObject)
		{
			// IXMLNode twin of the MaterialProperties writer; it uses the *InXMLFile and
			// SetXMLChildObject helpers throughout.
			GalreTia.UBSM.Analysis.MaterialProperties defaults = new GalreTia.UBSM.Analysis.MaterialProperties();
			Borland.Vcl.IXMLNode listNode;
			Borland.Vcl.IXMLNode childNode;
			int i = 0;
			if((!AreEqual(Self, itm.ID, defaults.ID)))
			{
				Galretia.Units.GeneralTools.WriteAttributeInXMLFile(ParentObject, "ID", itm.ID);
			}
			if((!AreEqual(Self, itm.MaterialID, defaults.MaterialID)))
			{
				Galretia.Units.GeneralTools.WriteStringInXMLFile(ParentObject, "MaterialID", itm.MaterialID.ToString(), -1);
			}
			if((!AreEqual(Self, itm.IsFireCoating, defaults.IsFireCoating)))
			{
				Galretia.Units.GeneralTools.WriteBooleanInXMLFile(ParentObject, "IsFireCoating", itm.IsFireCoating, -1);
			}
			if((!AreEqual(Self, itm.IsStructural, defaults.IsStructural)))
			{
				Galretia.Units.GeneralTools.WriteBooleanInXMLFile(ParentObject, "IsStructural", itm.IsStructural, -1);
			}
			if((!AreEqual(Self, itm.PropertyGroups, defaults.PropertyGroups) && (itm.PropertyGroups.Count > 0)))
			{
				// The container uses -1 and each group uses its position, matching the TXmlNode
				// layout.
				listNode = Galretia.Units.GeneralTools.SetXMLChildObject(ParentObject, "PropertyGroups", -1);
				for (i = 0; i <= itm.PropertyGroups.Count - 1; i++)
				{
					childNode = Galretia.Units.GeneralTools.SetXMLChildObject(listNode, "MaterialPropertyGroup", i);
					WriteMaterialPropertyGroupInXMLFile(Self, itm.PropertyGroups[i], childNode);
				}
			}
		}
	}
}
