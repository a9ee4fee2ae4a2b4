/*
 * Loads and saves a section library as XML, and pushes sections into a model's three section
 * databases. ReadSections walks the children of a Sections node. It turns legacy nodes and the
 * newer ParametricSection, CustomSection and VariableSection nodes into section objects, then
 * resolves variable sections against the sections already collected, gathers default materials for
 * custom sections and reads section groups. WriteSections and WriteSectionGroups emit the same
 * node names in the other direction. Each reader and writer exists twice, once for IXMLNode and
 * once for TXmlNode, with near-identical logic. The Update overloads add or replace an item in the
 * parametric, custom or variable database, first deleting the same ID from the databases of the
 * other two kinds, and can cascade to child sections.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Galretia;
using Galretia.Units;
using GalreTia.Gateway.Client.Data;
using GalreTia.UBSM;
using GalreTia.UBSM.Physical;
using GalreTia.Gateway.Client;
using GalreTia.Gateway.Client.Delphi;
using Model = GalreTia.Gateway.Client.Delphi.Model;
using VariableSectionItem = GalreTia.Gateway.Client.Data.VariableSectionItem;
using ParametricSectionItem = GalreTia.Gateway.Client.Data.ParametricSectionItem;
using CustomSectionItem = GalreTia.Gateway.Client.Data.CustomSectionItem;
using GalreTia.Gateway.Contracts.Remoting;

namespace GalreTia
{
	public partial class TSectionLibraryOperations
	{
		/// <summary>
		/// Element names shared by the readers and writers. The readers lower both sides before an
		/// ordinal compare, so "customsection" and "CUSTOMSECTION" both match CUSTOMSECTIONNODE.
		/// </summary>
		public const string PARAMETRICSECTIONNODE = "ParametricSection";
		public const string CUSTOMSECTIONNODE = "CustomSection";
		public const string VARIABLESECTIONNODE = "VariableSection";
		public const string SECTIONNODE = "Sections";
		public const string SECTIONSETS = "SectionGroups";
		public const string SECTION_SET = "ItemSet";

		/// <summary>
		/// For callers that only want sections. The material and group lists built by the full
		/// overload are thrown away.
		/// </summary>
		public static void ReadSections(TSectionLibraryOperations.ic Self, IXMLNode parentNode, ref ArrayList sectionList)
		{
			ArrayList materialList = null;
			ArrayList groupList = null;
			TSectionLibraryOperations.ReadSections(Self, parentNode, ref sectionList, ref materialList, ref groupList);
		}

		/// <summary>
		/// TXmlNode counterpart of the overload above. Material and group results are dropped here
		/// as well.
		/// </summary>
		public static void ReadSections(TSectionLibraryOperations.ic Self, TXmlNode parentNode, ref ArrayList sectionList)
		{
			ArrayList materialList = null;
			ArrayList groupList = null;
			TSectionLibraryOperations.ReadSections(Self, parentNode, ref sectionList, ref materialList, ref groupList);
		}

		/// <summary>
		/// Appends to sectionList, which must already exist because it is only added to, and
		/// replaces materialList and groupList with fresh lists. groupList can hold two kinds of
		/// entry: KeyValuePair&lt;Guid, string&gt; pairs of item ID and group name from legacy
		/// nodes, and ItemSet objects read from SectionGroups. The work runs in four phases: read
		/// each child of Sections, resolve variable sections, collect custom-section materials,
		/// then read section sets.
		/// </summary>
		public static void ReadSections(TSectionLibraryOperations.ic Self, IXMLNode parentNode, ref ArrayList sectionList, ref ArrayList materialList, ref ArrayList groupList)
		{
			int index;
			int last;
			int childIndex;
			int childLast;
			TSection beginSection;
			TSection endSection;
			IXMLNode childNode;
			IXMLNode node;
			bool found = false;
			IDatabaseItem databaseItem = null;
			TSection newSection;
			VariableSection variableSection;
			// Variable sections wait here instead of being added at once. Their begin and end
			// sections may appear later in the file, so they can only be looked up after every
			// node has been read.
			ArrayList variableSections = new ArrayList();
			materialList = new ArrayList();
			groupList = new ArrayList();
			ArrayList materials = null;
			string groupName = null;
			bool hasCustomSections;
			bool hasNewSectionNodes = false;
			hasCustomSections = false;
			// Without a Sections child, both flags stay false and every later phase is skipped.
			// sectionList is then unchanged, and materialList and groupList are returned empty.
			childNode = GeneralTools.GetXMLChildObject(parentNode, TSectionLibraryOperations.SECTIONNODE, ref found);
			ItemSet itemSet;
			if (found)
			{
				last = childNode.GetChildNodes().GetCount() - 1;
				for (index = 0; index <= last; index++)
				{
					node = GeneralTools.GetXMLChildObjectWithIndex(childNode, index, ref found);
					// One TSectionIO call decodes a legacy node and also yields its materials and
					// an optional group name. A non-empty group name is recorded as an ID-to-name
					// pair.
					if (TSectionIO.IsOldSectionNode(TSectionIO.hw.uk, node))
					{
						TSectionIO.ReadFromXMLDocument(TSectionIO.hw.uk, node, ref databaseItem, ref materials, ref groupName);
						materialList.AddRange(materials);
						if (!string.IsNullOrEmpty(groupName))
						{
							groupList.Add(new KeyValuePair<Guid, string>(databaseItem.ID, groupName));
						}
						// TCustomSection must be tested before TSection. Both kinds are assigned
						// to the TSection variable further down, so a custom section would also
						// pass the TSection test and its children would not be flattened. A custom
						// section with three children adds four entries: the section, then each
						// child in order.
						if (databaseItem is TCustomSection)
						{
							sectionList.Add(databaseItem);
							childLast = (databaseItem as TCustomSection).Count - 1;
							for (childIndex = 0; childIndex <= childLast; childIndex++)
							{
								sectionList.Add((databaseItem as TCustomSection)[childIndex]);
							}
						}
						else if (databaseItem is TSection)
						{
							sectionList.Add(databaseItem);
						}
						else if (databaseItem is TVariableSection)
						{
							// A legacy variable section brings its begin and end sections with it.
							// All three go into the list and need no later resolving.
							sectionList.Add(databaseItem);
							sectionList.Add((databaseItem as TVariableSection).BeginSection);
							sectionList.Add((databaseItem as TVariableSection).EndSection);
						}
					}
					else
					{
						// Any node that is not legacy format marks the file as new format, even
						// one with an unrecognised name. That flag later enables reading
						// SectionGroups.
						hasNewSectionNodes = true;
						if (string.CompareOrdinal(node.GetNodeName().ToLower(), TSectionLibraryOperations.VARIABLESECTIONNODE.ToLower()) == 0)
						{
							variableSection = new VariableSection();
							TUBSMXMLGenerator.ReadVariableSectionFromXMLFile(TUBSMXMLGenerator.ha.tk, variableSection, node);
							variableSections.Add(variableSection);
						}
						else
						{
							// A node whose name matches neither parametric nor custom leaves
							// newSection null and is skipped.
							newSection = null;
							if (string.CompareOrdinal(node.GetNodeName().ToLower(), TSectionLibraryOperations.PARAMETRICSECTIONNODE.ToLower()) == 0)
							{
								newSection = new TParametricSection(true);
							}
							else if (string.CompareOrdinal(node.GetNodeName().ToLower(), TSectionLibraryOperations.CUSTOMSECTIONNODE.ToLower()) == 0)
							{
								newSection = new TCustomSection(true);
								// Only a new-format custom section switches on the material pass
								// below.
								hasCustomSections = true;
							}
							if (newSection != null)
							{
								newSection.ReadFromXMLDocument(node);
								sectionList.Add(newSection);
							}
						}
					}
				}
				// Runs after all nodes are read and before variable sections are resolved, so the
				// searches below see the list as it stands after this call.
				TUBSMIO.LoadCustomSections(TUBSMIO.hr.uf, sectionList);
				last = variableSections.Count - 1;
				for (index = 0; index <= last; index++)
				{
					beginSection = null;
					// Linear search for the first TSection whose ID equals BeginSectionID. The
					// loop stops at the first hit, so if IDs repeat, the earliest entry wins; the
					// EndSectionID search below works the same way.
					for (int searchIndex = 0; searchIndex < sectionList.Count && beginSection == null; searchIndex++)
					{
						if (sectionList[searchIndex] is TSection && (sectionList[searchIndex] as TSection).ID == (variableSections[index] as VariableSection).BeginSectionID)
						{
							beginSection = (TSection)sectionList[searchIndex];
						}
					}
					endSection = null;
					for (int searchIndex = 0; searchIndex < sectionList.Count && endSection == null; searchIndex++)
					{
						if (sectionList[searchIndex] is TSection && (sectionList[searchIndex] as TSection).ID == (variableSections[index] as VariableSection).EndSectionID)
						{
							endSection = (TSection)sectionList[searchIndex];
						}
					}
					// A variable section is kept only if both ends were found; otherwise it is
					// dropped without any message. The raw VariableSection data is wrapped in the
					// MVVM VariableSection and added after all other sections.
					if (beginSection != null && endSection != null)
					{
						sectionList.Add(new TVariableSection(new GalreTia.MVVM.UBSM.Physical.VariableSection { Data = (VariableSection)variableSections[index] }, beginSection, endSection));
					}
				}
			}
			if (hasCustomSections)
			{
				materials = new ArrayList();
				// Materials are read from the same parent node. Every TCustomSection in the list
				// is checked, legacy ones and children included, and the first material whose ID
				// equals its DefaultMaterial is appended. Two custom sections sharing a material
				// add it twice, and a section with no match adds nothing.
				TXMLMaterialOp.ib.us.ReadMaterials(parentNode, ref materials);
				last = sectionList.Count - 1;
				for (index = 0; index <= last; index++)
				{
					if (sectionList[index] is TCustomSection)
					{
						found = false;
						for (int materialIndex = 0; materialIndex < materials.Count && !found; materialIndex++)
						{
							if ((sectionList[index] as TCustomSection).DefaultMaterial == (materials[materialIndex] as IDatabaseItem).ID)
							{
								found = true;
								materialList.Add(materials[materialIndex]);
							}
						}
					}
				}
			}
			// The SectionGroups node is read only when at least one new-format section node was
			// seen.
			if (hasNewSectionNodes)
			{
				childNode = GeneralTools.GetXMLChildObject(parentNode, TSectionLibraryOperations.SECTIONSETS, ref found);
				if (found)
				{
					last = childNode.GetChildNodes().GetCount() - 1;
					for (index = 0; index <= last; index++)
					{
						node = GeneralTools.GetXMLChildObjectWithIndex(childNode, index, ref found);
						if (found)
						{
							itemSet = new ItemSet();
							TUBSMXMLGenerator.ReadSectionSetFromXMLFile(TUBSMXMLGenerator.ha.tk, itemSet, node);
							// Sets loaded from the file are always marked editable, whatever the
							// reader set.
							itemSet.IsReadOnly = false;
							groupList.Add(itemSet);
						}
					}
				}
			}
		}

		/// <summary>
		/// Runs the same phases as the IXMLNode reader, with two differences. A VariableSection
		/// node does not set hasNewSectionNodes, so a file holding only legacy and variable nodes
		/// skips SectionGroups. The list returned by LoadCustomSections replaces sectionList.
		/// </summary>
		public static void ReadSections(TSectionLibraryOperations.ic Self, TXmlNode parentNode, ref ArrayList sectionList, ref ArrayList materialList, ref ArrayList groupList)
		{
			int index;
			int last;
			int childIndex;
			int childLast;
			TSection beginSection;
			TSection endSection;
			TXmlNode childNode;
			TXmlNode node;
			bool found = false;
			IDatabaseItem databaseItem = null;
			TSection newSection;
			VariableSection variableSection;
			ArrayList variableSections = new ArrayList();
			materialList = new ArrayList();
			groupList = new ArrayList();
			ArrayList materials = null;
			string groupName = null;
			bool hasCustomSections = false;
			bool hasNewSectionNodes = false;
			childNode = GeneralTools.GetXMLChild(parentNode, TSectionLibraryOperations.SECTIONNODE, ref found);
			ItemSet itemSet;
			if (found)
			{
				last = childNode.NodeCount - 1;
				for (index = 0; index <= last; index++)
				{
					node = GeneralTools.GetXMLChildWithIndex(childNode, index, ref found);
					if (TSectionIO.IsOldSectionNode(TSectionIO.hw.uk, node))
					{
						TSectionIO.ReadFromXMLDoc(TSectionIO.hw.uk, node, ref databaseItem, ref materials, ref groupName);
						materialList.AddRange(materials);
						if (!string.IsNullOrEmpty(groupName))
						{
							groupList.Add(new KeyValuePair<Guid, string>(databaseItem.ID, groupName));
						}
						if (databaseItem is TCustomSection)
						{
							sectionList.Add(databaseItem);
							childLast = (databaseItem as TCustomSection).Count - 1;
							for (childIndex = 0; childIndex <= childLast; childIndex++)
							{
								sectionList.Add((databaseItem as TCustomSection)[childIndex]);
							}
						}
						else if (databaseItem is TSection)
						{
							sectionList.Add(databaseItem);
						}
						else if (databaseItem is TVariableSection)
						{
							sectionList.Add(databaseItem);
							sectionList.Add((databaseItem as TVariableSection).BeginSection);
							sectionList.Add((databaseItem as TVariableSection).EndSection);
						}
					}
					else if (string.CompareOrdinal(node.Name.ToLower(), TSectionLibraryOperations.VARIABLESECTIONNODE.ToLower()) == 0)
					{
						variableSection = new VariableSection();
						TUBSMXMLGenerator.ReadVariableSectionFromXMLFile(TUBSMXMLGenerator.ha.tk, variableSection, node);
						variableSections.Add(variableSection);
					}
					else
					{
						newSection = null;
						// Set for every node that is neither legacy nor VariableSection, including
						// names this reader ignores.
						hasNewSectionNodes = true;
						if (string.CompareOrdinal(node.Name.ToLower(), TSectionLibraryOperations.PARAMETRICSECTIONNODE.ToLower()) == 0)
						{
							newSection = new TParametricSection(true);
						}
						else if (string.CompareOrdinal(node.Name.ToLower(), TSectionLibraryOperations.CUSTOMSECTIONNODE.ToLower()) == 0)
						{
							newSection = new TCustomSection(true);
							hasCustomSections = true;
						}
						if (newSection != null)
						{
							newSection.ReadFromXMLDoc(node);
							sectionList.Add(newSection);
						}
					}
				}
				// The returned list is assigned to sectionList, so the caller's ref variable
				// receives whatever list LoadCustomSections returns.
				sectionList = TUBSMIO.LoadCustomSections(TUBSMIO.hr.uf, sectionList);
				last = variableSections.Count - 1;
				for (index = 0; index <= last; index++)
				{
					beginSection = null;
					// Resolving works as in the IXMLNode reader. The first TSection matching each
					// ID wins, and a variable section missing either end is dropped.
					for (int searchIndex = 0; searchIndex < sectionList.Count && beginSection == null; searchIndex++)
					{
						if (sectionList[searchIndex] is TSection && (sectionList[searchIndex] as TSection).ID == (variableSections[index] as VariableSection).BeginSectionID)
						{
							beginSection = (TSection)sectionList[searchIndex];
						}
					}
					endSection = null;
					for (int searchIndex = 0; searchIndex < sectionList.Count && endSection == null; searchIndex++)
					{
						if (sectionList[searchIndex] is TSection && (sectionList[searchIndex] as TSection).ID == (variableSections[index] as VariableSection).EndSectionID)
						{
							endSection = (TSection)sectionList[searchIndex];
						}
					}
					if (beginSection != null && endSection != null)
					{
						sectionList.Add(new TVariableSection(new GalreTia.MVVM.UBSM.Physical.VariableSection { Data = (VariableSection)variableSections[index] }, beginSection, endSection));
					}
				}
			}
			if (hasCustomSections)
			{
				materials = new ArrayList();
				// Same material pass as the IXMLNode reader: the first matching material per
				// custom section is appended, and repeats are possible.
				TXMLMaterialOp.ib.us.ReadMaterials(parentNode, ref materials);
				last = sectionList.Count - 1;
				for (index = 0; index <= last; index++)
				{
					if (sectionList[index] is TCustomSection)
					{
						found = false;
						for (int materialIndex = 0; materialIndex < materials.Count && !found; materialIndex++)
						{
							if ((sectionList[index] as TCustomSection).DefaultMaterial == (materials[materialIndex] as IDatabaseItem).ID)
							{
								found = true;
								materialList.Add(materials[materialIndex]);
							}
						}
					}
				}
			}
			if (hasNewSectionNodes)
			{
				childNode = GeneralTools.GetXMLChild(parentNode, TSectionLibraryOperations.SECTIONSETS, ref found);
				if (found)
				{
					last = childNode.NodeCount - 1;
					for (index = 0; index <= last; index++)
					{
						node = GeneralTools.GetXMLChildWithIndex(childNode, index, ref found);
						if (found)
						{
							itemSet = new ItemSet();
							TUBSMXMLGenerator.ReadSectionSetFromXMLFile(TUBSMXMLGenerator.ha.tk, itemSet, node);
							itemSet.IsReadOnly = false;
							groupList.Add(itemSet);
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes one child under a Sections node for each parametric, custom or variable section.
		/// Items of any other type are skipped. Materials and groups are not written here; groups
		/// go through WriteSectionGroups.
		/// </summary>
		public static void WriteSections(TSectionLibraryOperations.ic Self, IXMLNode parentNode, ArrayList sectionList)
		{
			int index;
			int last;
			int counter;
			IXMLNode childNode;
			IXMLNode sectionNode;
			childNode = GeneralTools.SetXMLChildObject(parentNode, TSectionLibraryOperations.SECTIONNODE, -1);
			// counter, not index, is passed as the child's position, and it grows only when a node
			// is written. For a list of parametric, other, custom, the two nodes get 0 and 1.
			counter = 0;
			last = sectionList.Count - 1;
			for (index = 0; index <= last; index++)
			{
				if (sectionList[index] is TParametricSection)
				{
					sectionNode = GeneralTools.SetXMLChildObject(childNode, TSectionLibraryOperations.PARAMETRICSECTIONNODE, counter);
					(sectionList[index] as TParametricSection).WriteToXMLDocument(sectionNode);
					counter++;
				}
				else if (sectionList[index] is TCustomSection)
				{
					sectionNode = GeneralTools.SetXMLChildObject(childNode, TSectionLibraryOperations.CUSTOMSECTIONNODE, counter);
					(sectionList[index] as TCustomSection).WriteToXMLDocument(sectionNode);
					counter++;
				}
				else if (sectionList[index] is TVariableSection)
				{
					sectionNode = GeneralTools.SetXMLChildObject(childNode, TSectionLibraryOperations.VARIABLESECTIONNODE, counter);
					// The VariableSection data is taken from the definition's NotifyObject
					// wrapper. This is the same Data that ReadSections wraps when it builds a
					// TVariableSection, so a read followed by a write carries it through
					// unchanged.
					TUBSMXMLGenerator.WriteVariableSectionInXMLFile(TUBSMXMLGenerator.ha.tk, ((GalreTia.MVVM.NotifyObject<VariableSection>)(sectionList[index] as TVariableSection).Definition).Data, sectionNode);
					counter++;
				}
			}
		}

		/// <summary>
		/// TXmlNode counterpart of the writer above, with the same skipping and counter rules.
		/// </summary>
		public static void WriteSections(TSectionLibraryOperations.ic Self, TXmlNode parentNode, ArrayList sectionList)
		{
			int index;
			int last;
			int counter;
			TXmlNode childNode;
			TXmlNode sectionNode;
			childNode = GeneralTools.SetXMLChild(parentNode, TSectionLibraryOperations.SECTIONNODE, -1);
			counter = 0;
			last = sectionList.Count - 1;
			for (index = 0; index <= last; index++)
			{
				if (sectionList[index] is TParametricSection)
				{
					sectionNode = GeneralTools.SetXMLChild(childNode, TSectionLibraryOperations.PARAMETRICSECTIONNODE, counter);
					(sectionList[index] as TParametricSection).WriteToXMLDoc(sectionNode);
					counter++;
				}
				else if (sectionList[index] is TCustomSection)
				{
					sectionNode = GeneralTools.SetXMLChild(childNode, TSectionLibraryOperations.CUSTOMSECTIONNODE, counter);
					(sectionList[index] as TCustomSection).WriteToXMLDoc(sectionNode);
					counter++;
				}
				else if (sectionList[index] is TVariableSection)
				{
					sectionNode = GeneralTools.SetXMLChild(childNode, TSectionLibraryOperations.VARIABLESECTIONNODE, counter);
					TUBSMXMLGenerator.WriteVariableSectionInXMLFile(TUBSMXMLGenerator.ha.tk, ((GalreTia.MVVM.NotifyObject<VariableSection>)(sectionList[index] as TVariableSection).Definition).Data, sectionNode);
					counter++;
				}
			}
		}

		/// <summary>
		/// A null list writes nothing at all, not even the SectionGroups node. Each entry is cast
		/// with as ItemSet and written into its own new ItemSet child, which is passed -1 like the
		/// container.
		/// </summary>
		public static void WriteSectionGroups(TSectionLibraryOperations.ic Self, IXMLNode parentNode, ArrayList sectionGroupList)
		{
			if (sectionGroupList != null)
			{
				int index;
				int last;
				IXMLNode childNode;
				ItemSet itemSet;
				IXMLNode setNode;
				childNode = GeneralTools.SetXMLChildObject(parentNode, TSectionLibraryOperations.SECTIONSETS, -1);
				last = sectionGroupList.Count - 1;
				for (index = 0; index <= last; index++)
				{
					itemSet = (sectionGroupList[index] as ItemSet);
					setNode = GeneralTools.SetXMLChildObject(childNode, TSectionLibraryOperations.SECTION_SET, -1);
					TUBSMXMLGenerator.WriteSectionSetInXMLFile(TUBSMXMLGenerator.ha.tk, itemSet, setNode);
				}
			}
		}

		/// <summary>
		/// TXmlNode counterpart, with the same null rule and the same per-entry cast.
		/// </summary>
		public static void WriteSectionGroups(TSectionLibraryOperations.ic Self, TXmlNode parentNode, ArrayList sectionGroupList)
		{
			if (sectionGroupList != null)
			{
				int index;
				int last;
				TXmlNode childNode;
				ItemSet itemSet;
				TXmlNode setNode;
				childNode = GeneralTools.SetXMLChild(parentNode, TSectionLibraryOperations.SECTIONSETS, -1);
				last = sectionGroupList.Count - 1;
				for (index = 0; index <= last; index++)
				{
					itemSet = (sectionGroupList[index] as ItemSet);
					setNode = GeneralTools.SetXMLChild(childNode, TSectionLibraryOperations.SECTION_SET, -1);
					TUBSMXMLGenerator.WriteSectionSetInXMLFile(TUBSMXMLGenerator.ha.tk, itemSet, setNode);
				}
			}
		}

		/// <summary>
		/// setInProject decides where a newly added item goes: true gives ItemLocation.Project and
		/// false gives ItemLocation.File. Items already in the model keep their own location either
		/// way.
		/// </summary>
		public static void Update(TSectionLibraryOperations.ic Self, TVariableSection value, Model model, bool withChildSections, [DefaultParameterValue(true)] bool setInProject)
		{
			ItemLocation initLocation;
			if (setInProject)
			{
				initLocation = ItemLocation.Project;
			}
			else
			{
				initLocation = ItemLocation.File;
			}
			TSectionLibraryOperations.Update(Self, value, model, withChildSections, initLocation);
		}

		/// <summary>
		/// Same mapping for parametric sections: true gives Project, false gives File. Parametric
		/// sections have no children, so there is no cascade flag.
		/// </summary>
		public static void Update(TSectionLibraryOperations.ic Self, TParametricSection value, Model model, [DefaultParameterValue(true)] bool setInProject)
		{
			ItemLocation initLocation;
			if (setInProject)
			{
				initLocation = ItemLocation.Project;
			}
			else
			{
				initLocation = ItemLocation.File;
			}
			TSectionLibraryOperations.Update(Self, value, model, initLocation);
		}

		/// <summary>
		/// Same true-to-Project, false-to-File mapping for custom sections; withChildSections is
		/// passed through unchanged.
		/// </summary>
		public static void Update(TSectionLibraryOperations.ic Self, TCustomSection value, Model model, bool withChildSections, [DefaultParameterValue(true)] bool setInProject)
		{
			ItemLocation initLocation;
			if (setInProject)
			{
				initLocation = ItemLocation.Project;
			}
			else
			{
				initLocation = ItemLocation.File;
			}
			TSectionLibraryOperations.Update(Self, value, model, withChildSections, initLocation);
		}

		/// <summary>
		/// Adds or replaces one variable section, looked up by ID and Version. With no hit, the ID
		/// is first cleared from the custom and parametric databases, then a new item holding the
		/// definition's data is added at initlocation. With a hit, a read-only existing definition
		/// is left as it is. Otherwise its data is replaced at the edit model's current location,
		/// and initlocation is not used.
		/// </summary>
		public static void Update(TSectionLibraryOperations.ic Self, TVariableSection value, Model model, bool withChildSections, ItemLocation initlocation)
		{
			VariableSectionItem variableSectionItem = model.GetVariableSectionDataItem(value.ID, value.Version);
			VariableSectionDataContainer.EditModel editModel;
			Guid guid;
			Guid existingGuid;
			if (variableSectionItem == null)
			{
				TSectionLibraryOperations.RemoveFromOtherContainers(Self, value, model);
				guid = value.ID;
				// Trace output only; Debug.WriteLine produces it in DEBUG builds.
				System.Diagnostics.Debug.WriteLine(SysUtils.Format("Add %s (%s)", new Object[]
				{
					value.DefaultName,
					guid.ToString()
				}));
				variableSectionItem = new VariableSectionItem();
				variableSectionItem.Definition = ((GalreTia.MVVM.NotifyObject<VariableSection>)value.Definition).Data;
				model.VariableSectionDatabase.AddItem(variableSectionItem, true, initlocation);
			}
			else
			{
				existingGuid = value.ID;
				System.Diagnostics.Debug.WriteLine(SysUtils.Format("Update %s (%s)", new Object[]
				{
					value.DefaultName,
					existingGuid.ToString()
				}));
				if (!variableSectionItem.Definition.ReadOnly)
				{
					variableSectionItem = new VariableSectionItem();
					variableSectionItem.Definition = ((GalreTia.MVVM.NotifyObject<VariableSection>)value.Definition).Data;
					editModel = model.GetVariableSectionEditModel(value.ID);
					editModel.ReplaceCurrentData(variableSectionItem, editModel.CurrentState.Location);
				}
			}
			// With withChildSections set, the begin and end sections are pushed too, using the
			// same initlocation, and a custom end cascades further into its own children. Child
			// updates run even when the variable section itself was read-only and left untouched.
			if (withChildSections)
			{
				if (value.BeginSection is TParametricSection)
				{
					TSectionLibraryOperations.Update(Self, (value.BeginSection as TParametricSection), model, initlocation);
				}
				else if (value.BeginSection is TCustomSection)
				{
					TSectionLibraryOperations.Update(Self, (value.BeginSection as TCustomSection), model, withChildSections, initlocation);
				}
				if (value.EndSection is TParametricSection)
				{
					TSectionLibraryOperations.Update(Self, (value.EndSection as TParametricSection), model, initlocation);
				}
				else if (value.EndSection is TCustomSection)
				{
					TSectionLibraryOperations.Update(Self, (value.EndSection as TCustomSection), model, withChildSections, initlocation);
				}
			}
		}

		/// <summary>
		/// Parametric version of the same add-or-replace flow, copying Definition and Properties
		/// into a new item. Unlike the variable and custom versions, an existing item is replaced
		/// without any read-only check.
		/// </summary>
		public static void Update(TSectionLibraryOperations.ic Self, TParametricSection value, Model model, ItemLocation initlocation)
		{
			ParametricSectionItem parametricSectionItem = model.GetParametricSectionDataItem(value.ID, value.Version);
			ParametricSectionDataContainer.EditModel editModel;
			Guid guid;
			Guid existingGuid;
			if (parametricSectionItem == null)
			{
				TSectionLibraryOperations.RemoveFromOtherContainers(Self, value, model);
				guid = value.ID;
				System.Diagnostics.Debug.WriteLine(SysUtils.Format("Add %s (%s)", new Object[]
				{
					value.DefaultName,
					guid.ToString()
				}));
				parametricSectionItem = new ParametricSectionItem();
				parametricSectionItem.Definition = value.Definition;
				parametricSectionItem.Properties = value.Properties;
				model.ParametricSectionDatabase.AddItem(parametricSectionItem, true, initlocation);
			}
			else
			{
				existingGuid = value.ID;
				System.Diagnostics.Debug.WriteLine(SysUtils.Format("Update %s (%s)", new Object[]
				{
					value.DefaultName,
					existingGuid.ToString()
				}));
				parametricSectionItem = new ParametricSectionItem();
				parametricSectionItem.Definition = value.Definition;
				parametricSectionItem.Properties = value.Properties;
				editModel = model.GetParametricSectionEditModel(value.ID);
				editModel.ReplaceCurrentData(parametricSectionItem, editModel.CurrentState.Location);
			}
		}

		/// <summary>
		/// Custom version of the add-or-replace flow. Definition and Properties are copied, and the
		/// read-only guard applies to existing items.
		/// </summary>
		public static void Update(TSectionLibraryOperations.ic Self, TCustomSection value, Model model, bool withChildSections, ItemLocation initlocation)
		{
			int index;
			int last;
			CustomSectionItem customSectionItem = model.GetCustomSectionDataItem(value.ID, value.Version);
			CustomSectionDataContainer.EditModel editModel;
			Guid guid;
			Guid existingGuid;
			if (customSectionItem == null)
			{
				TSectionLibraryOperations.RemoveFromOtherContainers(Self, value, model);
				guid = value.ID;
				System.Diagnostics.Debug.WriteLine(SysUtils.Format("Add %s (%s)", new Object[]
				{
					value.DefaultName,
					guid.ToString()
				}));
				customSectionItem = new CustomSectionItem();
				customSectionItem.Definition = value.Definition;
				customSectionItem.Properties = value.Properties;
				model.CustomSectionDatabase.AddItem(customSectionItem, true, initlocation);
			}
			else
			{
				existingGuid = value.ID;
				System.Diagnostics.Debug.WriteLine(SysUtils.Format("Update %s (%s)", new Object[]
				{
					value.DefaultName,
					existingGuid.ToString()
				}));
				if (!customSectionItem.Definition.ReadOnly)
				{
					customSectionItem = new CustomSectionItem();
					customSectionItem.Definition = value.Definition;
					customSectionItem.Properties = value.Properties;
					editModel = model.GetCustomSectionEditModel(value.ID);
					editModel.ReplaceCurrentData(customSectionItem, editModel.CurrentState.Location);
				}
			}
			// Children are walked depth-first in index order. Nested custom sections recurse with
			// withChildSections still true, so a whole tree is pushed. Children that are neither
			// parametric nor custom are ignored.
			if (withChildSections)
			{
				last = value.Count - 1;
				for (index = 0; index <= last; index++)
				{
					if (value[index] is TParametricSection)
					{
						TSectionLibraryOperations.Update(Self, (value[index] as TParametricSection), model, initlocation);
					}
					else if (value[index] is TCustomSection)
					{
						TSectionLibraryOperations.Update(Self, (value[index] as TCustomSection), model, withChildSections, initlocation);
					}
				}
			}
		}

		/// <summary>
		/// Keeps an ID in one section database only. Each kind except the value's own is checked,
		/// and any item with the same ID there is deleted. Example: a TParametricSection whose ID
		/// already sits in the custom database loses that custom item before being added as
		/// parametric. A value of none of the three kinds is removed from all three.
		/// </summary>
		public static void RemoveFromOtherContainers(TSectionLibraryOperations.ic Self, IDatabaseItem value, Model model)
		{
			if (!(value is TCustomSection))
			{
				CustomSectionDataContainer.Item customItem = model.GetCustomSection(value.ID);
				if (customItem != null)
				{
					model.CustomSectionDatabase.DeleteItem(customItem);
				}
			}
			if (!(value is TVariableSection))
			{
				VariableSectionDataContainer.Item variableItem = model.GetVariableSection(value.ID);
				if (variableItem != null)
				{
					model.VariableSectionDatabase.DeleteItem(variableItem);
				}
			}
			if (!(value is TParametricSection))
			{
				ParametricSectionDataContainer.Item parametricItem = model.GetParametricSection(value.ID);
				if (parametricItem != null)
				{
					model.ParametricSectionDatabase.DeleteItem(parametricItem);
				}
			}
		}

		/// <summary>
		/// Delphi-style TObject members. Each one delegates to TObjectHelper with this instance or
		/// Self.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		public Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName(TSectionLibraryOperations.ic Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(TSectionLibraryOperations.ic Self, string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(TSectionLibraryOperations.ic Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		public static Type ClassInfo(TSectionLibraryOperations.ic Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(TSectionLibraryOperations.ic Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static System.Reflection.MemberInfo MethodAddress(TSectionLibraryOperations.ic Self, string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(TSectionLibraryOperations.ic Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress(string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
