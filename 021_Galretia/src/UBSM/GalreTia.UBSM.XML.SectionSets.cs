/*
 * Fills an ItemSet from an XML element, with one overload for TXmlNode trees and one for IXMLNode
 * trees that perform the same steps through their matching GeneralTools helpers. Each overload
 * first creates any missing Name and ID lists, then reads the ID attribute, the Name child as an
 * aliased string, the IsPrivate and IsReadOnly flags, and finally the ItemIDs and UserIDs child
 * lists. Fallback values come from a freshly constructed ItemSet, so an absent attribute takes
 * that type's default. IDs are appended, so entries already in the lists are kept.
 */
using System;
using System.Collections.Generic;
using Borland.Vcl;
using GalreTia.Gateway.Contracts.Remoting;
using GalreTia.UBSM.General;
using Galretia.Units;

namespace GalreTia.UBSM
{
    public partial class TUBSMXMLGenerator
    {
        public static void ReadSectionSetFromXMLFile(ha Self, ItemSet itm, TXmlNode ParentObject)
        {
            // A new ItemSet supplies the fallback for every missing scalar value.
            ItemSet defaults = new ItemSet();
            defaults.ItemIDs = new List<Guid>();
            defaults.UserIDs = new List<Guid>();
            // Null parts are created here so the reads below can fill them without null checks.
            if (itm.Name == null)
                itm.Name = new AliasedString();
            if (itm.ItemIDs == null)
                itm.ItemIDs = new List<Guid>();
            if (itm.UserIDs == null)
                itm.UserIDs = new List<Guid>();

            itm.ID = GeneralTools.ReadGuidAttributeInXML(ParentObject, "ID", defaults.ID);

            // One flag is reused by every lookup; each GetXMLChild call sets it again before it is
            // tested.
            bool found = false;
            TXmlNode node = GeneralTools.GetXMLChild(ParentObject, "Name", ref found);
            if (found)
                ReadAliasedStringFromXMLFile(Self, itm.Name, node);

            // A missing IsPrivate or IsReadOnly attribute yields the default ItemSet's value.
            itm.IsPrivate = GeneralTools.ReadBooleanInXML(ParentObject, "IsPrivate", defaults.IsPrivate, -1);
            itm.IsReadOnly = GeneralTools.ReadBooleanInXML(ParentObject, "IsReadOnly", defaults.IsReadOnly, -1);

            node = GeneralTools.GetXMLChild(ParentObject, "ItemIDs", ref found);
            if (found)
            {
                int count = node.NodeCount;
                // Each child of ItemIDs adds one Guid from its ID attribute; a child that cannot
                // be fetched is skipped, and one without an ID attribute still adds the fallback
                // value. For example, three children where one lacks ID add three entries.
                for (int index = 0; index < count; index++)
                {
                    TXmlNode child = GeneralTools.GetXMLChildWithIndex(node, index, ref found);
                    if (found)
                        itm.ItemIDs.Add(GeneralTools.ReadGuidAttributeInXML(child, "ID", Guid.Empty));
                }
            }

            // Same reading as ItemIDs, applied to the UserIDs child.
            node = GeneralTools.GetXMLChild(ParentObject, "UserIDs", ref found);
            if (found)
            {
                int count = node.NodeCount;
                for (int index = 0; index < count; index++)
                {
                    TXmlNode child = GeneralTools.GetXMLChildWithIndex(node, index, ref found);
                    if (found)
                        itm.UserIDs.Add(GeneralTools.ReadGuidAttributeInXML(child, "ID", Guid.Empty));
                }
            }
        }

        /// <summary>
        /// Same sequence as the TXmlNode overload, using the IXMLNode variants of each GeneralTools
        /// helper.
        /// </summary>
        public static void ReadSectionSetFromXMLFile(ha Self, ItemSet itm, IXMLNode ParentObject)
        {
            ItemSet defaults = new ItemSet();
            defaults.ItemIDs = new List<Guid>();
            defaults.UserIDs = new List<Guid>();
            if (itm.Name == null)
                itm.Name = new AliasedString();
            if (itm.ItemIDs == null)
                itm.ItemIDs = new List<Guid>();
            if (itm.UserIDs == null)
                itm.UserIDs = new List<Guid>();

            itm.ID = GeneralTools.ReadGuidAttributeInXMLFile(ParentObject, "ID", defaults.ID);

            bool found = false;
            IXMLNode node = GeneralTools.GetXMLChildObject(ParentObject, "Name", ref found);
            if (found)
                ReadAliasedStringFromXMLFile(Self, itm.Name, node);

            itm.IsPrivate = GeneralTools.ReadBooleanInXMLFile(ParentObject, "IsPrivate", defaults.IsPrivate, -1);
            itm.IsReadOnly = GeneralTools.ReadBooleanInXMLFile(ParentObject, "IsReadOnly", defaults.IsReadOnly, -1);

            node = GeneralTools.GetXMLChildObject(ParentObject, "ItemIDs", ref found);
            if (found)
            {
                // The count comes from the node's child list, so each direct child is visited once
                // by index.
                int count = node.GetChildNodes().GetCount();
                for (int index = 0; index < count; index++)
                {
                    IXMLNode child = GeneralTools.GetXMLChildObjectWithIndex(node, index, ref found);
                    if (found)
                        itm.ItemIDs.Add(GeneralTools.ReadGuidAttributeInXMLFile(child, "ID", Guid.Empty));
                }
            }

            node = GeneralTools.GetXMLChildObject(ParentObject, "UserIDs", ref found);
            if (found)
            {
                int count = node.GetChildNodes().GetCount();
                for (int index = 0; index < count; index++)
                {
                    IXMLNode child = GeneralTools.GetXMLChildObjectWithIndex(node, index, ref found);
                    if (found)
                        itm.UserIDs.Add(GeneralTools.ReadGuidAttributeInXMLFile(child, "ID", Guid.Empty));
                }
            }
        }
    }
}
