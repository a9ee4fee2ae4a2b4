/*
 * Converts Vector2, KeyStringValue, AliasedString, Tag, Material, PropertyValue and PropertyFlag
 * objects to and from XML nodes. Each Write/Read pair exists twice, once for TXmlNode and once for
 * IXMLNode, and each version calls its own GeneralTools helper family (…InXML versus …InXMLFile,
 * SetXMLChild versus SetXMLChildObject). Writers compare every field with a freshly constructed
 * instance through AreEqual and emit only fields that differ, while readers hand that same
 * instance's values to the GeneralTools readers, so writer and reader agree on one default per
 * field. Nested types recurse: Tag and Material write Name through the AliasedString writer, which
 * writes each alias through the KeyStringValue writer. Readers fill the supplied itm in place
 * instead of returning a new object, so its nested members must already exist.
 */
using System;

using Borland.Delphi;
using Borland.Vcl;

using Galretia.Units;

using GalreTia.UBSM.General;
using GalreTia.UBSM.Analysis;
using GalreTia.UBSM.Physical;

namespace GalreTia.UBSM
{
    [TUnitName("GalreTia.UBSM.XML")]
    public partial class TUBSMXMLGenerator
    {
        /// <summary>
        /// Decides whether a field still holds its default so writers can skip it. Two nulls are
        /// equal and exactly one null is unequal. Values of different runtime types are unequal, so
        /// a boxed int 1 against a boxed double 1.0 returns false. Boxed int and bool are cast back
        /// before ==, because == on two object references would compare identity rather than value.
        /// Every other type falls through to Equals, so strings match only when they are ordinally
        /// identical, which is case-sensitive.
        /// </summary>
        internal static bool AreEqual(ha Self, object a, object b)
        {
            if (a == null && b == null)
                return true;
            // XOR is true when exactly one side is null. The both-null case has already returned,
            // so past this line neither value is null and GetType is safe to call.
            if ((a == null) ^ (b == null))
                return false;
            if (a.GetType() != b.GetType())
                return false;
            // The tolerance is absolute, not relative. For example, 1e-10 and 5e-10 differ by
            // 4e-10 and count as equal even though one is five times the other. Likewise 0.1 + 0.2
            // against 0.3 differ by about 5.6e-17 and also count as equal.
            if (a.GetType() == typeof(double))
                return System.Math.Abs((double)a - (double)b) < 1e-09;
            if (a.GetType() == typeof(int))
                return (int)a == (int)b;
            if (a.GetType() == typeof(bool))
                return (bool)a == (bool)b;
            return a.Equals(b);
        }

        /// <summary>
        /// Writes X and Y as attributes directly on ParentObject and creates no child element, so
        /// the caller chooses the element the vector lives in. A coordinate within 1e-09 of a new
        /// Vector2's value is omitted entirely.
        /// </summary>
        public static void WriteVector2InXMLFile(ha Self, GalreTia.UBSM.Math.Vector2 itm, TXmlNode ParentObject)
        {
            GalreTia.UBSM.Math.Vector2 def = new GalreTia.UBSM.Math.Vector2();
            if (!AreEqual((ha)(Self), (object)itm.X, (object)def.X))
                GeneralTools.WriteAttributeInXML((TXmlNode)(ParentObject), "X", (object)itm.X);
            if (!AreEqual((ha)(Self), (object)itm.Y, (object)def.Y))
                GeneralTools.WriteAttributeInXML((TXmlNode)(ParentObject), "Y", (object)itm.Y);
        }
        /// <summary>
        /// This is the IXMLNode twin of the writer above. It must stay field-for-field identical,
        /// and differs only in calling WriteAttributeInXMLFile.
        /// </summary>
        public static void WriteVector2InXMLFile(ha Self, GalreTia.UBSM.Math.Vector2 itm, IXMLNode ParentObject)
        {
            GalreTia.UBSM.Math.Vector2 def = new GalreTia.UBSM.Math.Vector2();
            if (!AreEqual((ha)(Self), (object)itm.X, (object)def.X))
                GeneralTools.WriteAttributeInXMLFile((IXMLNode)(ParentObject), "X", (object)itm.X);
            if (!AreEqual((ha)(Self), (object)itm.Y, (object)def.Y))
                GeneralTools.WriteAttributeInXMLFile((IXMLNode)(ParentObject), "Y", (object)itm.Y);
        }
        /// <summary>
        /// Reads X and Y into the supplied itm. Each new Vector2 coordinate is passed as the third
        /// argument to the double attribute reader, matching the default the writer compared
        /// against.
        /// </summary>
        public static void ReadVector2FromXMLFile(ha Self, GalreTia.UBSM.Math.Vector2 itm, TXmlNode ParentObject)
        {
            GalreTia.UBSM.Math.Vector2 def = new GalreTia.UBSM.Math.Vector2();
            itm.X = GeneralTools.ReadDoubleAttributeInXML(ParentObject, "X", def.X);
            itm.Y = GeneralTools.ReadDoubleAttributeInXML(ParentObject, "Y", def.Y);
        }
        /// <summary>
        /// This is the IXMLNode twin of the reader above, using the …InXMLFile attribute reader.
        /// </summary>
        public static void ReadVector2FromXMLFile(ha Self, GalreTia.UBSM.Math.Vector2 itm, IXMLNode ParentObject)
        {
            GalreTia.UBSM.Math.Vector2 def = new GalreTia.UBSM.Math.Vector2();
            itm.X = GeneralTools.ReadDoubleAttributeInXMLFile(ParentObject, "X", def.X);
            itm.Y = GeneralTools.ReadDoubleAttributeInXMLFile(ParentObject, "Y", def.Y);
        }

        /// <summary>
        /// Key and Value become attributes on ParentObject. Both strings reach AreEqual's Equals
        /// branch, so only an exact, case-sensitive match with a new KeyStringValue's field
        /// suppresses an attribute.
        /// </summary>
        public static void WriteKeyStringValueInXMLFile(ha Self, GalreTia.UBSM.General.KeyStringValue itm, TXmlNode ParentObject)
        {
            GalreTia.UBSM.General.KeyStringValue def = new GalreTia.UBSM.General.KeyStringValue();
            if (!AreEqual((ha)(Self), (object)itm.Key, (object)def.Key))
                GeneralTools.WriteAttributeInXML((TXmlNode)(ParentObject), "Key", (object)itm.Key);
            if (!AreEqual((ha)(Self), (object)itm.Value, (object)def.Value))
                GeneralTools.WriteAttributeInXML((TXmlNode)(ParentObject), "Value", (object)itm.Value);
        }
        /// <summary>
        /// This is the IXMLNode twin of the KeyStringValue writer. Keep attribute names and order
        /// identical to the TXmlNode version.
        /// </summary>
        public static void WriteKeyStringValueInXMLFile(ha Self, GalreTia.UBSM.General.KeyStringValue itm, IXMLNode ParentObject)
        {
            GalreTia.UBSM.General.KeyStringValue def = new GalreTia.UBSM.General.KeyStringValue();
            if (!AreEqual((ha)(Self), (object)itm.Key, (object)def.Key))
                GeneralTools.WriteAttributeInXMLFile((IXMLNode)(ParentObject), "Key", (object)itm.Key);
            if (!AreEqual((ha)(Self), (object)itm.Value, (object)def.Value))
                GeneralTools.WriteAttributeInXMLFile((IXMLNode)(ParentObject), "Value", (object)itm.Value);
        }
        /// <summary>
        /// Reads both attributes back into itm, with a new KeyStringValue's Key and Value passed as
        /// the fallback arguments.
        /// </summary>
        public static void ReadKeyStringValueFromXMLFile(ha Self, GalreTia.UBSM.General.KeyStringValue itm, TXmlNode ParentObject)
        {
            GalreTia.UBSM.General.KeyStringValue def = new GalreTia.UBSM.General.KeyStringValue();
            itm.Key = GeneralTools.ReadStringAttributeInXML(ParentObject, "Key", def.Key);
            itm.Value = GeneralTools.ReadStringAttributeInXML(ParentObject, "Value", def.Value);
        }
        public static void ReadKeyStringValueFromXMLFile(ha Self, GalreTia.UBSM.General.KeyStringValue itm, IXMLNode ParentObject)
        {
            GalreTia.UBSM.General.KeyStringValue def = new GalreTia.UBSM.General.KeyStringValue();
            itm.Key = GeneralTools.ReadStringAttributeInXMLFile(ParentObject, "Key", def.Key);
            itm.Value = GeneralTools.ReadStringAttributeInXMLFile(ParentObject, "Value", def.Value);
        }

        /// <summary>
        /// Default is written as an attribute on ParentObject. The aliases go into a single
        /// "Aliases" child that holds one "KeyStringValue" element per entry, in list order.
        /// Because the Count &gt; 0 test is joined with &amp;&amp;, an empty list never creates an
        /// empty Aliases element, even when AreEqual reports that the list differs from the default
        /// list.
        /// </summary>
        public static void WriteAliasedStringInXMLFile(ha Self, GalreTia.UBSM.General.AliasedString itm, TXmlNode ParentObject)
        {
            GalreTia.UBSM.General.AliasedString def = new GalreTia.UBSM.General.AliasedString();
            if (!AreEqual((ha)(Self), (object)itm.Default, (object)def.Default))
                GeneralTools.WriteAttributeInXML((TXmlNode)(ParentObject), "Default", (object)itm.Default);
            if (!AreEqual((ha)(Self), itm.Aliases, def.Aliases) && itm.Aliases.Count > 0)
            {
                // -1 is passed for the single container element, whereas the loop below passes its
                // index i for each entry.
                TXmlNode xAliases = GeneralTools.SetXMLChild((TXmlNode)(ParentObject), "Aliases", -1);
                {
                    // stop is Count - 1, so with three aliases the loop runs for i = 0, 1 and 2.
                    int stop = itm.Aliases.Count - 1;
                    for (int i = 0; i <= stop; i++)
                    {
                        TXmlNode xNew = GeneralTools.SetXMLChild((TXmlNode)(xAliases), "KeyStringValue", i);
                        // Each alias is written onto its own new element, so the Key and Value
                        // attributes of different aliases never land on the same node.
                        WriteKeyStringValueInXMLFile((ha)(Self), itm.Aliases[i], (TXmlNode)(xNew));
                    }
                }
            }
        }
        /// <summary>
        /// This is the IXMLNode twin of the AliasedString writer, using SetXMLChildObject for both
        /// the container and the entries.
        /// </summary>
        public static void WriteAliasedStringInXMLFile(ha Self, GalreTia.UBSM.General.AliasedString itm, IXMLNode ParentObject)
        {
            GalreTia.UBSM.General.AliasedString def = new GalreTia.UBSM.General.AliasedString();
            if (!AreEqual((ha)(Self), (object)itm.Default, (object)def.Default))
                GeneralTools.WriteAttributeInXMLFile((IXMLNode)(ParentObject), "Default", (object)itm.Default);
            if (!AreEqual((ha)(Self), itm.Aliases, def.Aliases) && itm.Aliases.Count > 0)
            {
                IXMLNode xAliases = GeneralTools.SetXMLChildObject((IXMLNode)(ParentObject), "Aliases", -1);
                {
                    int stop = itm.Aliases.Count - 1;
                    for (int i = 0; i <= stop; i++)
                    {
                        IXMLNode xNew = GeneralTools.SetXMLChildObject((IXMLNode)(xAliases), "KeyStringValue", i);
                        WriteKeyStringValueInXMLFile((ha)(Self), itm.Aliases[i], (IXMLNode)(xNew));
                    }
                }
            }
        }
        /// <summary>
        /// Default is read as an attribute. Aliases are then appended to itm.Aliases without
        /// clearing the list, so entries already present stay ahead of those read from the file.
        /// Reading into a new AliasedString therefore yields exactly the file's list. If there is
        /// no Aliases element, the list is left as it was.
        /// </summary>
        public static void ReadAliasedStringFromXMLFile(ha Self, GalreTia.UBSM.General.AliasedString itm, TXmlNode ParentObject)
        {
            GalreTia.UBSM.General.AliasedString def = new GalreTia.UBSM.General.AliasedString();
            itm.Default = GeneralTools.ReadStringAttributeInXML(ParentObject, "Default", def.Default);
            {
                TXmlNode xAliases;
                bool gotXAliases = false;
                // gotXAliases is passed by ref and set by the lookup. The loop runs only when the
                // Aliases child was found, so a missing child never reaches NodeCount.
                xAliases = GeneralTools.GetXMLChild(ParentObject, "Aliases", ref gotXAliases);
                if (gotXAliases)
                {
                    // Children are visited by position, not by name, so every child node of
                    // Aliases is read as a KeyStringValue whatever its element name. A NodeCount
                    // of 2 gives i = 0 and 1.
                    int stop = xAliases.NodeCount - 1;
                    for (int i = 0; i <= stop; i++)
                    {
                        // The same flag is reused for each child. A child that the indexed lookup
                        // cannot fetch is skipped, and the loop moves on to the next index.
                        TXmlNode xNew = GeneralTools.GetXMLChildWithIndex(xAliases, i, ref gotXAliases);
                        if (gotXAliases)
                        {
                            // A separate KeyStringValue is created per entry, so each list element
                            // is a distinct object rather than one instance added repeatedly.
                            GalreTia.UBSM.General.KeyStringValue newItm = new GalreTia.UBSM.General.KeyStringValue();
                            ReadKeyStringValueFromXMLFile((ha)(Self), (newItm), xNew);
                            itm.Aliases.Add(newItm);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// This is the IXMLNode twin of the AliasedString reader. Here the child count comes from
        /// GetChildNodes().GetCount(), and entries are fetched with GetXMLChildObjectWithIndex.
        /// </summary>
        public static void ReadAliasedStringFromXMLFile(ha Self, GalreTia.UBSM.General.AliasedString itm, IXMLNode ParentObject)
        {
            GalreTia.UBSM.General.AliasedString def = new GalreTia.UBSM.General.AliasedString();
            itm.Default = GeneralTools.ReadStringAttributeInXMLFile(ParentObject, "Default", def.Default);
            {
                IXMLNode xAliases;
                bool gotXAliases = false;
                xAliases = GeneralTools.GetXMLChildObject(ParentObject, "Aliases", ref gotXAliases);
                if (gotXAliases)
                {
                    int stop = xAliases.GetChildNodes().GetCount() - 1;
                    for (int i = 0; i <= stop; i++)
                    {
                        IXMLNode xNew = GeneralTools.GetXMLChildObjectWithIndex(xAliases, i, ref gotXAliases);
                        if (gotXAliases)
                        {
                            GalreTia.UBSM.General.KeyStringValue newItm = new GalreTia.UBSM.General.KeyStringValue();
                            ReadKeyStringValueFromXMLFile((ha)(Self), (newItm), xNew);
                            itm.Aliases.Add(newItm);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ID is written as an attribute. Name, an AliasedString, becomes a "Name" child element
        /// filled by the AliasedString writer, which places Default and Aliases inside that child.
        /// Name is compared with a new Tag's Name through Equals, so whether it is skipped depends
        /// on how AliasedString defines equality.
        /// </summary>
        public static void WriteTagInXMLFile(ha Self, GalreTia.UBSM.General.Tag itm, TXmlNode ParentObject)
        {
            GalreTia.UBSM.General.Tag def = new GalreTia.UBSM.General.Tag();
            if (!AreEqual((ha)(Self), (object)itm.ID, (object)def.ID))
                GeneralTools.WriteAttributeInXML((TXmlNode)(ParentObject), "ID", (object)itm.ID);
            if (!AreEqual((ha)(Self), (object)itm.Name, (object)def.Name))
            {
                TXmlNode xName = GeneralTools.SetXMLChild((TXmlNode)(ParentObject), "Name", -1);
                WriteAliasedStringInXMLFile((ha)(Self), itm.Name, (TXmlNode)(xName));
            }
        }
        /// <summary>
        /// This is the IXMLNode twin of the Tag writer. The Name child is created with
        /// SetXMLChildObject and index -1.
        /// </summary>
        public static void WriteTagInXMLFile(ha Self, GalreTia.UBSM.General.Tag itm, IXMLNode ParentObject)
        {
            GalreTia.UBSM.General.Tag def = new GalreTia.UBSM.General.Tag();
            if (!AreEqual((ha)(Self), (object)itm.ID, (object)def.ID))
                GeneralTools.WriteAttributeInXMLFile((IXMLNode)(ParentObject), "ID", (object)itm.ID);
            if (!AreEqual((ha)(Self), (object)itm.Name, (object)def.Name))
            {
                IXMLNode xName = GeneralTools.SetXMLChildObject((IXMLNode)(ParentObject), "Name", -1);
                WriteAliasedStringInXMLFile((ha)(Self), itm.Name, (IXMLNode)(xName));
            }
        }
        /// <summary>
        /// ID is parsed by the Guid attribute reader, with a new Tag's ID as fallback. Name is
        /// never reassigned: the AliasedString reader fills the existing itm.Name, so that member
        /// must be non-null. Its Aliases list gains the file's entries. Without a Name child,
        /// itm.Name keeps whatever it held.
        /// </summary>
        public static void ReadTagFromXMLFile(ha Self, GalreTia.UBSM.General.Tag itm, TXmlNode ParentObject)
        {
            GalreTia.UBSM.General.Tag def = new GalreTia.UBSM.General.Tag();
            itm.ID = GeneralTools.ReadGuidAttributeInXML(ParentObject, "ID", def.ID);
            {
                TXmlNode xName;
                bool gotXName = false;
                xName = GeneralTools.GetXMLChild(ParentObject, "Name", ref gotXName);
                if (gotXName)
                {
                    ReadAliasedStringFromXMLFile((ha)(Self), itm.Name, xName);
                }
            }
        }
        /// <summary>
        /// This is the IXMLNode twin of the Tag reader, with the same in-place filling of itm.Name.
        /// </summary>
        public static void ReadTagFromXMLFile(ha Self, GalreTia.UBSM.General.Tag itm, IXMLNode ParentObject)
        {
            GalreTia.UBSM.General.Tag def = new GalreTia.UBSM.General.Tag();
            itm.ID = GeneralTools.ReadGuidAttributeInXMLFile(ParentObject, "ID", def.ID);
            {
                IXMLNode xName;
                bool gotXName = false;
                xName = GeneralTools.GetXMLChildObject(ParentObject, "Name", ref gotXName);
                if (gotXName)
                {
                    ReadAliasedStringFromXMLFile((ha)(Self), itm.Name, xName);
                }
            }
        }

        /// <summary>
        /// Two layouts are used. ID is an attribute and Name is a nested AliasedString child. The
        /// remaining fields are child elements written through the typed string, integer and
        /// boolean helpers with -1 as the index argument. Each field is checked separately, so a
        /// Material differing from the default only in ReadOnly produces just a ReadOnly element.
        /// </summary>
        public static void WriteMaterialInXMLFile(ha Self, GalreTia.UBSM.Physical.Material itm, TXmlNode ParentObject)
        {
            GalreTia.UBSM.Physical.Material def = new GalreTia.UBSM.Physical.Material();
            if (!AreEqual((ha)(Self), (object)itm.ID, (object)def.ID))
                GeneralTools.WriteAttributeInXML((TXmlNode)(ParentObject), "ID", (object)itm.ID);
            if (!AreEqual((ha)(Self), (object)itm.Name, (object)def.Name))
            {
                TXmlNode xName = GeneralTools.SetXMLChild((TXmlNode)(ParentObject), "Name", -1);
                WriteAliasedStringInXMLFile((ha)(Self), itm.Name, (TXmlNode)(xName));
            }
            // Enums are stored as member names obtained from GetEnumName, not as numbers. Renaming
            // a MaterialType member stops existing files from parsing, while reordering members
            // leaves the stored text unchanged.
            if (!AreEqual((ha)(Self), (object)itm.MaterialType, (object)def.MaterialType))
                GeneralTools.WriteStringInXML((TXmlNode)(ParentObject), "MaterialType", Borland.Vcl.Units.TypInfo.GetEnumName(typeof(MaterialType), (int)itm.MaterialType), -1);
            if (!AreEqual((ha)(Self), (object)itm.Version, (object)def.Version))
                GeneralTools.WriteIntegerInXML((TXmlNode)(ParentObject), "Version", (int)itm.Version, -1);
            // The boxed DateTime values reach AreEqual's Equals branch. DateTime equality compares
            // ticks only, so two values with the same ticks but a different Kind count as equal
            // and are not written.
            if (!AreEqual((ha)(Self), (object)itm.LastChanged, (object)def.LastChanged))
            {
                // The "o" round-trip format with the invariant culture keeps full tick precision
                // and the Kind marker (Z for Utc, an offset for Local, nothing for Unspecified).
                // The output does not depend on the machine's regional settings.
                string s = itm.LastChanged.ToString("o", System.Globalization.CultureInfo.InvariantCulture);
                GeneralTools.WriteStringInXML((TXmlNode)(ParentObject), "LastChanged", s, -1);
            }
            // Status is stored by DatabaseStatus member name, with the same naming rule as
            // MaterialType.
            if (!AreEqual((ha)(Self), (object)itm.Status, (object)def.Status))
                GeneralTools.WriteStringInXML((TXmlNode)(ParentObject), "Status", Borland.Vcl.Units.TypInfo.GetEnumName(typeof(GalreTia.UBSM.General.DatabaseStatus), (int)itm.Status), -1);
            if (!AreEqual((ha)(Self), (object)itm.ReadOnly, (object)def.ReadOnly))
                GeneralTools.WriteBooleanInXML((TXmlNode)(ParentObject), "ReadOnly", (bool)itm.ReadOnly, -1);
        }
        /// <summary>
        /// This is the IXMLNode twin of the Material writer. Field names, order and formats must
        /// match the TXmlNode version so files written by either can be read by the other.
        /// </summary>
        public static void WriteMaterialInXMLFile(ha Self, GalreTia.UBSM.Physical.Material itm, IXMLNode ParentObject)
        {
            GalreTia.UBSM.Physical.Material def = new GalreTia.UBSM.Physical.Material();
            if (!AreEqual((ha)(Self), (object)itm.ID, (object)def.ID))
                GeneralTools.WriteAttributeInXMLFile((IXMLNode)(ParentObject), "ID", (object)itm.ID);
            if (!AreEqual((ha)(Self), (object)itm.Name, (object)def.Name))
            {
                IXMLNode xName = GeneralTools.SetXMLChildObject((IXMLNode)(ParentObject), "Name", -1);
                WriteAliasedStringInXMLFile((ha)(Self), itm.Name, (IXMLNode)(xName));
            }
            if (!AreEqual((ha)(Self), (object)itm.MaterialType, (object)def.MaterialType))
                GeneralTools.WriteStringInXMLFile((IXMLNode)(ParentObject), "MaterialType", Borland.Vcl.Units.TypInfo.GetEnumName(typeof(MaterialType), (int)itm.MaterialType), -1);
            if (!AreEqual((ha)(Self), (object)itm.Version, (object)def.Version))
                GeneralTools.WriteIntegerInXMLFile((IXMLNode)(ParentObject), "Version", (int)itm.Version, -1);
            if (!AreEqual((ha)(Self), (object)itm.LastChanged, (object)def.LastChanged))
            {
                string s = itm.LastChanged.ToString("o", System.Globalization.CultureInfo.InvariantCulture);
                GeneralTools.WriteStringInXMLFile((IXMLNode)(ParentObject), "LastChanged", s, -1);
            }
            if (!AreEqual((ha)(Self), (object)itm.Status, (object)def.Status))
                GeneralTools.WriteStringInXMLFile((IXMLNode)(ParentObject), "Status", Borland.Vcl.Units.TypInfo.GetEnumName(typeof(GalreTia.UBSM.General.DatabaseStatus), (int)itm.Status), -1);
            if (!AreEqual((ha)(Self), (object)itm.ReadOnly, (object)def.ReadOnly))
                GeneralTools.WriteBooleanInXMLFile((IXMLNode)(ParentObject), "ReadOnly", (bool)itm.ReadOnly, -1);
        }
        /// <summary>
        /// Reads fields in the order the writer emits them. For the enums and LastChanged, the
        /// default is first converted to the same text form the writer produces, so the fallback
        /// handed to the string reader can be parsed by the same code as a stored value. Fields
        /// assigned before a parse failure stay set on itm.
        /// </summary>
        public static void ReadMaterialFromXMLFile(ha Self, GalreTia.UBSM.Physical.Material itm, TXmlNode ParentObject)
        {
            GalreTia.UBSM.Physical.Material def = new GalreTia.UBSM.Physical.Material();
            itm.ID = GeneralTools.ReadGuidAttributeInXML(ParentObject, "ID", def.ID);
            {
                TXmlNode xName;
                bool gotXName = false;
                xName = GeneralTools.GetXMLChild(ParentObject, "Name", ref gotXName);
                if (gotXName)
                {
                    ReadAliasedStringFromXMLFile((ha)(Self), itm.Name, xName);
                }
            }
            {
                string s;
                s = GeneralTools.ReadStringInXML(ParentObject, "MaterialType", Borland.Vcl.Units.TypInfo.GetEnumName(typeof(MaterialType), (int)def.MaterialType), -1);
                // Enum.Parse here is case-sensitive and throws ArgumentException when the text
                // names no MaterialType member. An unknown name aborts the rest of the read after
                // ID and Name have already been filled.
                itm.MaterialType = (MaterialType)Enum.Parse(typeof(MaterialType), s);
            }
            itm.Version = GeneralTools.ReadIntegerInXML(ParentObject, "Version", def.Version, -1);
            {
                string s;
                // The default is formatted with "o" so that the fallback text matches what the
                // writer stores.
                s = def.LastChanged.ToString("o", System.Globalization.CultureInfo.InvariantCulture);
                s = GeneralTools.ReadStringInXML(ParentObject, "LastChanged", s, -1);
                // RoundtripKind restores the Kind recorded by "o": a trailing Z gives Utc, an
                // offset gives Local, and no marker gives Unspecified. Text that is not a valid
                // date throws FormatException.
                itm.LastChanged = System.DateTime.Parse(s, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.RoundtripKind);
            }
            {
                string s;
                s = GeneralTools.ReadStringInXML(ParentObject, "Status", Borland.Vcl.Units.TypInfo.GetEnumName(typeof(GalreTia.UBSM.General.DatabaseStatus), (int)def.Status), -1);
                // DatabaseStatus names follow the same rule: an exact member name is required,
                // otherwise Enum.Parse throws.
                itm.Status = (GalreTia.UBSM.General.DatabaseStatus)Enum.Parse(typeof(GalreTia.UBSM.General.DatabaseStatus), s);
            }
            itm.ReadOnly = GeneralTools.ReadBooleanInXML(ParentObject, "ReadOnly", def.ReadOnly, -1);
        }
        /// <summary>
        /// This is the IXMLNode twin of the Material reader, using the …InXMLFile string, integer
        /// and boolean readers with -1 as the index.
        /// </summary>
        public static void ReadMaterialFromXMLFile(ha Self, GalreTia.UBSM.Physical.Material itm, IXMLNode ParentObject)
        {
            GalreTia.UBSM.Physical.Material def = new GalreTia.UBSM.Physical.Material();
            itm.ID = GeneralTools.ReadGuidAttributeInXMLFile(ParentObject, "ID", def.ID);
            {
                IXMLNode xName;
                bool gotXName = false;
                xName = GeneralTools.GetXMLChildObject(ParentObject, "Name", ref gotXName);
                if (gotXName)
                {
                    ReadAliasedStringFromXMLFile((ha)(Self), itm.Name, xName);
                }
            }
            {
                string s;
                s = GeneralTools.ReadStringInXMLFile(ParentObject, "MaterialType", Borland.Vcl.Units.TypInfo.GetEnumName(typeof(MaterialType), (int)def.MaterialType), -1);
                itm.MaterialType = (MaterialType)Enum.Parse(typeof(MaterialType), s);
            }
            itm.Version = GeneralTools.ReadIntegerInXMLFile(ParentObject, "Version", def.Version, -1);
            {
                string s;
                s = def.LastChanged.ToString("o", System.Globalization.CultureInfo.InvariantCulture);
                s = GeneralTools.ReadStringInXMLFile(ParentObject, "LastChanged", s, -1);
                itm.LastChanged = System.DateTime.Parse(s, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.RoundtripKind);
            }
            {
                string s;
                s = GeneralTools.ReadStringInXMLFile(ParentObject, "Status", Borland.Vcl.Units.TypInfo.GetEnumName(typeof(GalreTia.UBSM.General.DatabaseStatus), (int)def.Status), -1);
                itm.Status = (GalreTia.UBSM.General.DatabaseStatus)Enum.Parse(typeof(GalreTia.UBSM.General.DatabaseStatus), s);
            }
            itm.ReadOnly = GeneralTools.ReadBooleanInXMLFile(ParentObject, "ReadOnly", def.ReadOnly, -1);
        }

        /// <summary>
        /// ID is an attribute, while Key and the double Value are child elements. A Value whose
        /// difference from a new PropertyValue's Value is below 1e-09 is not stored, so it reads
        /// back as that default rather than as itself.
        /// </summary>
        public static void WritePropertyValueInXMLFile(ha Self, GalreTia.UBSM.Analysis.PropertyValue itm, TXmlNode ParentObject)
        {
            GalreTia.UBSM.Analysis.PropertyValue def = new GalreTia.UBSM.Analysis.PropertyValue();
            if (!AreEqual((ha)(Self), (object)itm.ID, (object)def.ID))
                GeneralTools.WriteAttributeInXML((TXmlNode)(ParentObject), "ID", (object)itm.ID);
            if (!AreEqual((ha)(Self), (object)itm.Key, (object)def.Key))
                GeneralTools.WriteStringInXML((TXmlNode)(ParentObject), "Key", itm.Key, -1);
            if (!AreEqual((ha)(Self), (object)itm.Value, (object)def.Value))
                GeneralTools.WriteDoubleInXML((TXmlNode)(ParentObject), "Value", (double)itm.Value, -1);
        }
        /// <summary>
        /// This is the IXMLNode twin of the PropertyValue writer.
        /// </summary>
        public static void WritePropertyValueInXMLFile(ha Self, GalreTia.UBSM.Analysis.PropertyValue itm, IXMLNode ParentObject)
        {
            GalreTia.UBSM.Analysis.PropertyValue def = new GalreTia.UBSM.Analysis.PropertyValue();
            if (!AreEqual((ha)(Self), (object)itm.ID, (object)def.ID))
                GeneralTools.WriteAttributeInXMLFile((IXMLNode)(ParentObject), "ID", (object)itm.ID);
            if (!AreEqual((ha)(Self), (object)itm.Key, (object)def.Key))
                GeneralTools.WriteStringInXMLFile((IXMLNode)(ParentObject), "Key", itm.Key, -1);
            if (!AreEqual((ha)(Self), (object)itm.Value, (object)def.Value))
                GeneralTools.WriteDoubleInXMLFile((IXMLNode)(ParentObject), "Value", (double)itm.Value, -1);
        }
        /// <summary>
        /// Mirrors where the writer put each field: ID comes from an integer attribute, and Key and
        /// Value come from child elements, each with a new PropertyValue's field as the fallback
        /// argument.
        /// </summary>
        public static void ReadPropertyValueFromXMLFile(ha Self, GalreTia.UBSM.Analysis.PropertyValue itm, TXmlNode ParentObject)
        {
            GalreTia.UBSM.Analysis.PropertyValue def = new GalreTia.UBSM.Analysis.PropertyValue();
            itm.ID = GeneralTools.ReadIntegerAttributeInXML(ParentObject, "ID", def.ID);
            itm.Key = GeneralTools.ReadStringInXML(ParentObject, "Key", def.Key, -1);
            itm.Value = GeneralTools.ReadDoubleInXML(ParentObject, "Value", def.Value, -1);
        }
        public static void ReadPropertyValueFromXMLFile(ha Self, GalreTia.UBSM.Analysis.PropertyValue itm, IXMLNode ParentObject)
        {
            GalreTia.UBSM.Analysis.PropertyValue def = new GalreTia.UBSM.Analysis.PropertyValue();
            itm.ID = GeneralTools.ReadIntegerAttributeInXMLFile(ParentObject, "ID", def.ID);
            itm.Key = GeneralTools.ReadStringInXMLFile(ParentObject, "Key", def.Key, -1);
            itm.Value = GeneralTools.ReadDoubleInXMLFile(ParentObject, "Value", def.Value, -1);
        }

        /// <summary>
        /// Uses the same layout as PropertyValue but with a boolean Value element. Through
        /// AreEqual's bool branch, Value is written only when it differs from a new PropertyFlag's
        /// Value.
        /// </summary>
        public static void WritePropertyFlagInXMLFile(ha Self, GalreTia.UBSM.Analysis.PropertyFlag itm, TXmlNode ParentObject)
        {
            GalreTia.UBSM.Analysis.PropertyFlag def = new GalreTia.UBSM.Analysis.PropertyFlag();
            if (!AreEqual((ha)(Self), (object)itm.ID, (object)def.ID))
                GeneralTools.WriteAttributeInXML((TXmlNode)(ParentObject), "ID", (object)itm.ID);
            if (!AreEqual((ha)(Self), (object)itm.Key, (object)def.Key))
                GeneralTools.WriteStringInXML((TXmlNode)(ParentObject), "Key", itm.Key, -1);
            if (!AreEqual((ha)(Self), (object)itm.Value, (object)def.Value))
                GeneralTools.WriteBooleanInXML((TXmlNode)(ParentObject), "Value", (bool)itm.Value, -1);
        }
        /// <summary>
        /// This is the IXMLNode twin of the PropertyFlag writer.
        /// </summary>
        public static void WritePropertyFlagInXMLFile(ha Self, GalreTia.UBSM.Analysis.PropertyFlag itm, IXMLNode ParentObject)
        {
            GalreTia.UBSM.Analysis.PropertyFlag def = new GalreTia.UBSM.Analysis.PropertyFlag();
            if (!AreEqual((ha)(Self), (object)itm.ID, (object)def.ID))
                GeneralTools.WriteAttributeInXMLFile((IXMLNode)(ParentObject), "ID", (object)itm.ID);
            if (!AreEqual((ha)(Self), (object)itm.Key, (object)def.Key))
                GeneralTools.WriteStringInXMLFile((IXMLNode)(ParentObject), "Key", itm.Key, -1);
            if (!AreEqual((ha)(Self), (object)itm.Value, (object)def.Value))
                GeneralTools.WriteBooleanInXMLFile((IXMLNode)(ParentObject), "Value", (bool)itm.Value, -1);
        }
        /// <summary>
        /// Reads ID as an integer attribute, and Key and Value as child elements, with a new
        /// PropertyFlag's fields passed as fallback arguments.
        /// </summary>
        public static void ReadPropertyFlagFromXMLFile(ha Self, GalreTia.UBSM.Analysis.PropertyFlag itm, TXmlNode ParentObject)
        {
            GalreTia.UBSM.Analysis.PropertyFlag def = new GalreTia.UBSM.Analysis.PropertyFlag();
            itm.ID = GeneralTools.ReadIntegerAttributeInXML(ParentObject, "ID", def.ID);
            itm.Key = GeneralTools.ReadStringInXML(ParentObject, "Key", def.Key, -1);
            itm.Value = GeneralTools.ReadBooleanInXML(ParentObject, "Value", def.Value, -1);
        }
        /// <summary>
        /// This is the IXMLNode twin of the PropertyFlag reader, using the …InXMLFile readers.
        /// </summary>
        public static void ReadPropertyFlagFromXMLFile(ha Self, GalreTia.UBSM.Analysis.PropertyFlag itm, IXMLNode ParentObject)
        {
            GalreTia.UBSM.Analysis.PropertyFlag def = new GalreTia.UBSM.Analysis.PropertyFlag();
            itm.ID = GeneralTools.ReadIntegerAttributeInXMLFile(ParentObject, "ID", def.ID);
            itm.Key = GeneralTools.ReadStringInXMLFile(ParentObject, "Key", def.Key, -1);
            itm.Value = GeneralTools.ReadBooleanInXMLFile(ParentObject, "Value", def.Value, -1);
        }
    }
}
