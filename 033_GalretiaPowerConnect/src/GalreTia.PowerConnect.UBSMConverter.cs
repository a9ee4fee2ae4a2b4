/*
 * Merges the materials and sections that older XML embeds in each element into the two lists given
 * to the constructor, and returns the ID under which each one is kept. Each XML overload finds the
 * "Material" or "Section" child and reads it into an object. It then looks the object up first in
 * an ID-string dictionary and then by equality in the list. A new item is appended and mapped to
 * its own ID, while an equal one maps its ID to the kept item's ID.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Borland.Delphi;
using GalreTia;
using Borland.Vcl;
using Galretia;
using Galretia.Units;
using GalreTia.PowerConnect.Units;

namespace GalreTia.PowerConnect
{
	[TUnitName("GalreTia.PowerConnect.UBSMConverter")]
	public class TUBSMConverter
	{
		internal ArrayList     matList;
		/// <summary>
		/// Keys and objects are both ID strings, one per ID already resolved, which is why lookups
		/// cast the object to String and parse it back into a Guid.
		/// </summary>
		internal TStringList   matDictionary = new TStringList();
		internal ArrayList     sectionList;
		internal TStringList   sectionDictionary = new TStringList();
		/// <summary>
		/// Example: section S1 with ID a comes first, goes into the list and adds a→a. S2 with ID
		/// b, equal to S1, misses the dictionary, matches S1 in the list, adds b→a and returns a. A
		/// later S2 hits b→a directly.
		/// </summary>
		internal Guid AddSection(IDatabaseItem section)
		{
			int x;
			Guid tmpsectionid = section.GetID();
			String tmpSectionIDStr;
			// Found by the dictionary or by an equal section, even one under the same ID.
			bool found = false;
			tmpSectionIDStr = section.GetID().ToString();
			x = 0;
			// Loops stop at the first match.
			while ((!found && (x < sectionDictionary.Count)) == true )
			{
				// The assignment sets found on every comparison, so the loop condition ends the
				// scan right after a hit, with tmpsectionid already swapped for the mapped ID.
				if (found = String.CompareOrdinal(sectionDictionary.get_Strings(x), tmpSectionIDStr) == 0)
					tmpsectionid = new Guid((String) sectionDictionary.get_Objects(x));
				x = x + 1;
			}
			if (!found)
			{
				x = 0;
				while ((!found && (x < sectionList.Count)) == true )
				{
					if (found = section.Equals(sectionList[x]))
						tmpsectionid = ((IDatabaseItem) sectionList[x]).GetID();
					x = x + 1;
				}
				if (!found)
				{
					sectionList.Add(section);
					sectionDictionary.AddObject(section.GetID().ToString(), section.GetID().ToString());
				}
				else
				{
					sectionDictionary.AddObject(section.GetID().ToString(), tmpsectionid.ToString());
				}
			}
			return tmpsectionid;
		}
		/// <summary>
		/// The lists are stored by reference, so every section or material added here is seen by
		/// whoever holds them; both must be non-null before any lookup.
		/// </summary>
		public TUBSMConverter(ArrayList matList, ArrayList sectionList)
		{
			this.matList = matList;
			this.sectionList = sectionList;
		}
		
		/// <summary>
		/// Returns Guid.Empty when Objet has no "Material" child, otherwise the ID of the equal
		/// list entry or of the material just added.
		/// </summary>
		public Guid MaterialFromOldXML(TXmlNode Objet)
		{
			int x;
			TMaterial Material;
			TXmlNode node;
			Guid id = Guid.Empty;
			bool _found_ = default(bool);
			node = GeneralTools.GetXMLChild(Objet, "Material", ref _found_);
			if (_found_) 
			{
				Material = new TMaterial();
				Material.ReadFromXMLDoc(node);
				String tmpIDString;
				tmpIDString = Material.ID.ToString();
				x = 0;
				while (((id == Guid.Empty) && (x < matDictionary.Count)) == true )
				{
					if (String.CompareOrdinal(matDictionary.get_Strings(x), tmpIDString) == 0)
						id = new Guid((String) matDictionary.get_Objects(x));
					x = x + 1;
				}
				if ((id == Guid.Empty) == true )
				{
					x = 0;
					while (((id == Guid.Empty) && (x < matList.Count)) == true )
					{
						// Equality, not ID, decides merging, so materials with different IDs but
						// equal content end up under one ID.
						if ((TMaterial.Equals(matList[x] as TMaterial, Material)) == true )
							id = ((TMaterial) matList[x]).ID;
						x = x + 1;
					}
					if ((id == Guid.Empty) == true )
					{
						matList.Add(Material);
						matDictionary.AddObject(Material.ID.ToString(), Material.ID.ToString());
						id = Material.ID;
					}
					else
					{
						// The recorded alias lets the next read of this ID resolve from the
						// dictionary without scanning the list.
						matDictionary.AddObject(Material.ID.ToString(), id.ToString());
					}
				}
			}
			return id;
		}
		
		public Guid MaterialFromOldXML(IXMLNode Objet)
		{
			int x;
			TMaterial Material;
			Guid id = Guid.Empty;
			IXMLNode node;
			bool _found_ = default(bool);
			node = GeneralTools.GetXMLChildObject(Objet, "Material", ref _found_);
			if (_found_) 
			{
				Material = new TMaterial();
				Material.ReadFromXMLDocument(node);
				String tmpIDString;
				tmpIDString = Material.ID.ToString();
				x = 0;
				while (((id == Guid.Empty) && (x < matDictionary.Count)) == true )
				{
					if (String.CompareOrdinal(matDictionary.get_Strings(x), tmpIDString) == 0)
						id = new Guid((String) matDictionary.get_Objects(x));
					x = x + 1;
				}
				if ((id == Guid.Empty) == true )
				{
					x = 0;
					while (((id == Guid.Empty) && (x < matList.Count)) == true )
					{
						if ((TMaterial.Equals(matList[x] as TMaterial, Material)) == true )
							id = ((TMaterial) matList[x]).ID;
						x = x + 1;
					}
					if ((id == Guid.Empty) == true )
					{
						matList.Add(Material);
						matDictionary.AddObject(Material.ID.ToString(), Material.ID.ToString());
						id = Material.ID;
					}
					else
					{
						matDictionary.AddObject(Material.ID.ToString(), id.ToString());
					}
				}
			}
			return id;
		}
		
		/// <summary>
		/// Returns Guid.Empty when there is no "Section" child; otherwise the section read by
		/// TSectionIO is merged through AddSection.
		/// </summary>
		public Guid SectionFromOldXML(TXmlNode Objet)
		{
			TXmlNode node;
			Guid id = Guid.Empty;
			bool _found_ = default(bool);
			node = GeneralTools.GetXMLChild(Objet, "Section", ref _found_);
			if (_found_) 
			{
				IDatabaseItem Section= default(IDatabaseItem);
				TSectionIO.ReadFromXMLDoc(TSectionIO.Section, node, ref Section);
				id = AddSection(Section);
			}
			return id;
		}
		
		public Guid SectionFromOldXML(IXMLNode Objet)
		{
			Guid id = Guid.Empty;
			IXMLNode node;
			bool _found_ = default(bool);
			node = GeneralTools.GetXMLChildObject(Objet, "Section", ref _found_);
			if (_found_) 
			{
				IDatabaseItem Section= default(IDatabaseItem);
				TSectionIO.ReadFromXMLDocument(TSectionIO.Section, node, ref Section);
				id = AddSection(Section);
			}
			return id;
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		public Object FieldAddress([In]String AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref Object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
