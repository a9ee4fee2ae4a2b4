/*
 * Loads and saves a structural model stored as XML at one path: sections, materials, their
 * analysis properties, section groups and custom fire configurations. The readers open the file,
 * find the Model element, and collect raw definitions and property records into a flat list. For
 * sections and materials that list goes to Convert, which wraps the items in application objects,
 * links the properties by ID and computes section properties. LoadCustomSections and AddParts then
 * fold the parts of each custom section into its owner. Writing goes the other way, splitting
 * wrapper objects into definition and property lists and emitting them under Project/Model. Each
 * reader and writer clears GeneralTools.ConvertNamesToUpper while it runs and sets it back to true
 * in a finally block.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Math = System.Math;
using Galretia;
using Galretia.Units;
using GalreTia.UBSM.Physical;
using GalreTia.UBSM.Analysis;
using System.Collections;
using GalreTia.Gateway.Client.Data;
using ItemSet = GalreTia.Gateway.Contracts.Remoting.ItemSet;
using CustomFireConfiguration = GalreTia.UBSM.Analysis.Fire.CustomFireConfiguration;
using NativeXml = GalreTia.Units.NativeXml;

namespace GalreTia.UBSM {
  using Material = GalreTia.UBSM.Physical.Material;

[TUnitName("GalreTia.UBSM.IO")]
public partial class TUBSMIO {
  /// <summary>
  /// File that every reader opens and every writer saves to; it is set once by the constructor and
  /// not changed afterwards.
  /// </summary>
  internal String path;
  /// <summary>
  /// Element names shared by the readers and the writers, so a file written here can be read back
  /// here. They are compared exactly as spelled, because name upper-casing is switched off while a
  /// file is read or written.
  /// </summary>
  internal const String PROJECT = "Project";
  internal const String MODEL = "Model";
  internal const String PHYSICALMODEL = "PhysicalModel";
  internal const String ANALYSISMODELS = "AnalysisModels";
  internal const String ANALYSISMODEL = "AnalysisModel";
  internal const String PARAMETRICSECTIONS = "ParametricSections";
  internal const String PARAMETRIC_SECTION = "ParametricSection";
  internal const String CUSTOMSECTIONS = "CustomSections";
  internal const String CUSTOM_SECTION = "CustomSection";
  internal const String VARIABLESECTIONS = "VariableSections";
  internal const String VARIABLE_SECTION = "VariableSection";
  internal const String SECTIONPROPERTIES = "SectionProperties";
  internal const String MATERIALS = "Materials";
  internal const String MATERIAL = "Material";
  internal const String MATERIALPROPERTIES = "MaterialProperties";
  internal const String FIRESETTINGS = "FireSettings";
  internal const String CUSTOMFIRECONFIGS = "CustomFireConfigurations";
  internal const String CUSTOMFIRECONFIG = "CustomFireConfiguration";
  /// <summary>
  /// The container element is spelled "SectionGroups" in the file, although the constant is called
  /// SECTIONSETS; each entry inside it is an "ItemSet" element.
  /// </summary>
  internal const String SECTIONSETS = "SectionGroups";
  internal const String SECTION_SET = "ItemSet";
  /// <summary>
  /// Turns the flat list read from the file into application objects in three passes, and the order
  /// matters. Definitions are wrapped first, then analysis properties are attached by ID, and only
  /// then are section properties calculated, so each calculation sees the properties read from the
  /// file. A VariableSection is wrapped with the first sections read before it whose IDs match its
  /// begin and end, and is left out when either is missing.
  /// </summary>
  internal ArrayList Convert(ArrayList UBSMObjects) {
    ArrayList result = new ArrayList();
    {
      // First pass: each definition type is wrapped in its own application object. Property
      // records and any other types are skipped here and are handled in the second pass.
      int lastObject = UBSMObjects.Count - 1;
      for (int i = 0; i <= lastObject; i++) {
        if (UBSMObjects[i] is ParametricSection) {
          ParametricSectionItem newdef = new ParametricSectionItem();
          newdef.Definition = (ParametricSection)UBSMObjects[i];
          TParametricSection ts = new TParametricSection(true);
          ts.SetSection(newdef);
          result.Add(ts);
        }
        else if (UBSMObjects[i] is CustomSection) {
          CustomSectionItem newCustomDef = new CustomSectionItem();
          newCustomDef.Definition = (CustomSection)UBSMObjects[i];
          TCustomSection tcs = new TCustomSection(true);
          tcs.SetSection(newCustomDef);
          result.Add(tcs);
        }
        else if (UBSMObjects[i] is Material) {
          TMaterial tm = new TMaterial();
          tm.MaterialItem.Definition = (Material)UBSMObjects[i];
          result.Add(tm);
        }
        else if (UBSMObjects[i] is VariableSection) {
          VariableSection vs = (VariableSection)UBSMObjects[i];
          TSection beginSection = null, endSection = null;
          // The search covers only objects already in result, so the begin and end sections must
          // come earlier in the input list. Each keeps the first match, so a duplicated ID
          // resolves to the section read first.
          foreach (object o in result) {
            if (beginSection == null && o is TSection && ((TSection)o).ID == vs.BeginSectionID)
              beginSection = (TSection)o;
            if (endSection == null && o is TSection && ((TSection)o).ID == vs.EndSectionID)
              endSection = (TSection)o;
          }
          // When a referenced section is missing, the variable section is dropped without raising
          // an error.
          if (beginSection != null && endSection != null)
            result.Add(new TVariableSection(new GalreTia.MVVM.UBSM.Physical.VariableSection { Data = vs }, beginSection, endSection));
        }
      }
    }
    {
      // Second pass: for every wrapped item, scan the whole input list from the start for a
      // properties record carrying the item's ID. The cost grows with items times records.
      int lastResult = result.Count - 1;
      for (int i = 0; i <= lastResult; i++) {
        int j = 0;
        bool foundProps = false;
        // The scan stops at the first SectionProperties or MaterialProperties record whose ID
        // matches, whatever its kind. A later record with the same ID is never seen, for example
        // when several analysis models supply properties for one section.
        while (j < UBSMObjects.Count && !foundProps) {
          if (UBSMObjects[j] is SectionProperties) {
            if (((SectionProperties)UBSMObjects[j]).SectionID == ((IDatabaseItem)result[i]).ID) {
              foundProps = true;
              // SetSection receives the raw record and attaches it to the section; the same method
              // took the wrapped definition in the first pass.
              if (result[i] is TSection)
                ((TSection)result[i]).SetSection(UBSMObjects[j]);
            }
          }
          else if (UBSMObjects[j] is MaterialProperties) {
            if (((MaterialProperties)UBSMObjects[j]).MaterialID == ((IDatabaseItem)result[i]).ID) {
              foundProps = true;
              if (result[i] is TMaterial) {
                TMaterial tm = ((TMaterial)result[i]);
                tm.MaterialItem.Properties = (MaterialProperties)UBSMObjects[j];
              }
            }
          }
          // Advances past records of every kind, including definitions, which take no part in this
          // pass.
          j++;
        }
      }
    }
    {
      // Third pass, after every property record has been attached, so each calculation starts from
      // the values read from the file.
      int lastResult = result.Count - 1;
      for (int i = 0; i <= lastResult; i++) {
        if (result[i] is TSection) {
          // Hidden sections are not calculated. For example, parts folded into a custom section
          // are hidden by AddParts when that runs later.
          if (((IDatabaseItem)result[i]).Visible)
            ((TSection)result[i]).CalculateSectionProperty(true);
        }
      }
    }
    return result;
  }
  //------------------------------------------------------------------------------------------//
  // Verzamelt bij ieder CustomSection de onderliggende objecten
  //------------------------------------------------------------------------------------------//
  internal static void AddParts(hr Self, ref TCustomSection c, ref ArrayList sections) {
    {
      // Walks every sub-section reference of c and pulls the matching object out of the sections
      // list. The object then becomes a hidden part of c instead of a separate entry.
      int lastSection = c.GetNumberOfSections() - 1;
      for (int i = 0; i <= lastSection; i++) {
        int j = 0;
        bool foundSection = false;
        // The search stops at the first object whose ID matches the referenced SectionID. A
        // reference with no match adds nothing and is passed over.
        while (j < sections.Count && !foundSection) {
          if (c.get_Sections(i).SectionID == ((IDatabaseItem)sections[j]).ID) {
            foundSection = true;
            IDatabaseItem o = ((IDatabaseItem)sections[j]);
            // Removing the part shrinks the caller's list. The list is passed by reference, so
            // LoadCustomSections sees the shorter list and has to find its own position again.
            sections.RemoveAt(j);
            // A part that is itself a custom section gets its own parts folded in first,
            // recursively, so nested custom sections come out fully built before being attached.
            if (o is TCustomSection) {
              TCustomSection t = ((TCustomSection)o);
              AddParts(Self, ref t, ref sections);
              o = t;
            }
            // Hidden parts are not calculated by Convert's last pass. The flag also marks them as
            // belonging to a parent rather than standing alone.
            o.Visible = false;
            // The flag stays true only when no existing part of c equals o. An object is therefore
            // appended at most once, even if c references the same section twice.
            bool foundIdentical = true;
            {
              int lastPart = c.Count - 1;
              for (int k = 0; k <= lastPart; k++) {
                if (c[k].Equals(o))
                  foundIdentical = false;
              }
            }
            if (foundIdentical) {
              // Helemaal niet zo netjes, maar in een TList kan per ongeluk ook een ander type
              // object voorkomen, dus dan crasht je programma.
              c[c.Count] = o as TSection;
            }
          }
          j++;
        }
      }
    }
  }
  /// <summary>
  /// Keeps the path for later calls; nothing is read until one of the Read methods is called.
  /// </summary>
  public TUBSMIO(String path) : base() {
    this.path = path;
  }
  /// <summary>
  /// Folds the parts of every custom section into it and returns the remaining top-level objects.
  /// Example: [A custom with part B, B, C] becomes [A holding hidden B, C].
  /// </summary>
  public static ArrayList LoadCustomSections(hr Self, ArrayList sections) {
    ArrayList result = new ArrayList();
    // Working copy, so removing parts does not change the caller's sections list, although the
    // objects themselves are shared and get modified.
    ArrayList work_of_art = new ArrayList();
    TCustomSection tc;
    {
      int lastSection = sections.Count - 1;
      for (int i = 0; i <= lastSection; i++) {
        work_of_art.Add(sections[i]);
      }
    }
    int idx = 0;
    // The list can shrink during the loop, so Count is read on every iteration and a while loop is
    // used instead of a for loop with a fixed end.
    while (idx < work_of_art.Count) {
      bool isCust = false;
      if (work_of_art[idx] is TCustomSection) {
        tc = (TCustomSection)work_of_art[idx];
        // AddParts may remove entries that come before idx. The custom section's own position can
        // then move, which is why it is searched for again below.
        AddParts(Self, ref tc, ref work_of_art);
        int j = 0;
        while (j < work_of_art.Count && !isCust) {
          isCust = ((IDatabaseItem)work_of_art[j]).ID == tc.ID;
          if (isCust) {
            // The built custom section is stored back at the position where it was found. Scanning
            // resumes just after it: in the example, A stays at 0 after B is removed and idx
            // becomes 1, which points at C.
            work_of_art[j] = tc;
            idx = j + 1;
          }
          j++;
        }
      }
      // The index only moves here for non-custom entries, or when the custom section's ID was not
      // found again; the found case already set idx.
      if (!isCust)
        idx++;
    }
    {
      // Removes entries with a repeated ID, keeping the first one. For example, [X(id 1), Y(id 2),
      // Z(id 1)] returns [X, Y].
      int lastWork = work_of_art.Count - 1;
      for (int i = 0; i <= lastWork; i++) {
        bool alreadyinresult = false;
        int j = 0;
        while (j < result.Count && !alreadyinresult) {
          alreadyinresult = ((IDatabaseItem)result[j]).ID == ((IDatabaseItem)work_of_art[i]).ID;
          j++;
        }
        if (!alreadyinresult)
          result.Add(work_of_art[i]);
      }
    }
    return result;
  }
  public ArrayList ReadSections() {
    ArrayList result = new ArrayList();
    // A missing file throws at once instead of returning an empty list.
    if (SysUtils.FileExists(path)) {
      TXMLDocument doc = new TXMLDocument(path);
      // While this flag is false, the IfThen below compares against "Model" exactly; the finally
      // block sets it back to true even when reading fails.
      GeneralTools.ConvertNamesToUpper = false;
      try {
        IXMLNode nodeModel;
        bool found = false;
        // Accepts either a file whose root element is Model or one where Model is a child of the
        // root. Files from Write have root Project, so they go through the else branch.
        if (doc.DocumentElement.GetNodeName() == StrUtils.IfThen(GeneralTools.ConvertNamesToUpper, MODEL.ToUpper(), MODEL)) {
          nodeModel = doc.DocumentElement;
          found = true;
        }
        else {
          nodeModel = GeneralTools.GetXMLChildObject(doc.DocumentElement, MODEL, ref found);
        }
        if (!found)
          throw new System.Exception(SysUtils.Format("Root node not find in %s", new object[] { path }));
        ParametricSection pds;
        CustomSection cds;
        VariableSection vds;
        ArrayList defs = new ArrayList();
        IXMLNode nodes_met_param_sect, nodes_met_cust_sect;
        IXMLNode node, node_param_sect, node_cust_sect;
        bool foundChild = false;
        // Each section group is optional: a missing PhysicalModel or a missing container yields no
        // items of that kind and no error.
        IXMLNode nodePhysModel = GeneralTools.GetXMLChildObject(nodeModel, PHYSICALMODEL, ref foundChild);
        if (foundChild) {
          nodes_met_param_sect = GeneralTools.GetXMLChildObject(nodePhysModel, PARAMETRICSECTIONS, ref foundChild);
          if (foundChild) {
            int lastParam = nodes_met_param_sect.GetChildNodes().GetCount() - 1;
            for (int i = 0; i <= lastParam; i++) {
              // foundChild is reused and reset by each lookup; an index that yields no element is
              // skipped.
              node = GeneralTools.GetXMLChildObjectWithIndex(nodes_met_param_sect, i, ref foundChild);
              if (foundChild) {
                pds = new ParametricSection();
                TUBSMXMLGenerator.ReadParametricSectionFromXMLFile(TUBSMXMLGenerator.ha.tk, pds, node);
                // ReadOnly is cleared after the read, so the item can be edited whatever the
                // reader left in it.
                pds.ReadOnly = false;
                defs.Add(pds);
              }
            }
          }
          nodes_met_cust_sect = GeneralTools.GetXMLChildObject(nodePhysModel, CUSTOMSECTIONS, ref foundChild);
          if (foundChild) {
            int lastCustom = nodes_met_cust_sect.GetChildNodes().GetCount() - 1;
            for (int i = 0; i <= lastCustom; i++) {
              node = GeneralTools.GetXMLChildObjectWithIndex(nodes_met_cust_sect, i, ref foundChild);
              if (foundChild) {
                cds = new CustomSection();
                cds.ReadOnly = false;
                TUBSMXMLGenerator.ReadCustomSectionFromXMLFile(TUBSMXMLGenerator.ha.tk, cds, node);
                defs.Add(cds);
              }
            }
          }
          // The variable that held the custom-sections container is reused here for the
          // VariableSections container.
          nodes_met_cust_sect = GeneralTools.GetXMLChildObject(nodePhysModel, VARIABLESECTIONS, ref foundChild);
          if (foundChild) {
            int lastVariable = nodes_met_cust_sect.GetChildNodes().GetCount() - 1;
            for (int i = 0; i <= lastVariable; i++) {
              node = GeneralTools.GetXMLChildObjectWithIndex(nodes_met_cust_sect, i, ref foundChild);
              if (foundChild) {
                vds = new VariableSection();
                vds.ReadOnly = false;
                TUBSMXMLGenerator.ReadVariableSectionFromXMLFile(TUBSMXMLGenerator.ha.tk, vds, node);
                defs.Add(vds);
              }
            }
          }
        }
        // Analysis models
        SectionProperties sp;
        IXMLNode nodes_analysis_model;
        bool afound = false;
        // Reads SectionProperties from every child of AnalysisModels. All records land in one
        // list, so Convert takes the first record per section ID across all models.
        nodes_analysis_model = GeneralTools.GetXMLChildObject(nodeModel, ANALYSISMODELS, ref afound);
        if (afound) {
          int lastModel = nodes_analysis_model.GetChildNodes().GetCount() - 1;
          for (int i = 0; i <= lastModel; i++) {
            node = GeneralTools.GetXMLChildObjectWithIndex(nodes_analysis_model, i, ref afound);
            if (afound) {
              // node_param_sect holds the SectionProperties container and node_cust_sect below
              // holds one properties entry. The afound result of this lookup is not checked before
              // the container's children are counted.
              node_param_sect = GeneralTools.GetXMLChildObject(node, SECTIONPROPERTIES, ref afound);
              int lastProp = node_param_sect.GetChildNodes().GetCount() - 1;
              for (int j = 0; j <= lastProp; j++) {
                node_cust_sect = GeneralTools.GetXMLChildObjectWithIndex(node_param_sect, j, ref afound);
                if (afound) {
                  sp = new SectionProperties();
                  TUBSMXMLGenerator.ReadSectionPropertiesFromXMLFile(TUBSMXMLGenerator.ha.tk, sp, node_cust_sect);
                  defs.Add(sp);
                }
              }
            }
          }
        }
        // defs holds only sections and section properties, so Convert returns section wrappers
        // with their properties attached and calculated.
        result = Convert(defs);
      } finally {
        GeneralTools.ConvertNamesToUpper = true;
      }
    }
    else
      throw new System.Exception(SysUtils.Format("File %s does not exist", new object[] { path }));
    return result;
  }
  /// <summary>
  /// Reads materials and their properties the same way ReadSections reads sections, and returns
  /// TMaterial wrappers.
  /// </summary>
  public ArrayList ReadMaterials() {
    ArrayList result = new ArrayList();
    if (SysUtils.FileExists(path)) {
      TXMLDocument doc = new TXMLDocument(path);
      // The flag is set back to true in the finally block; the root check below therefore compares
      // against "Model" exactly.
      GeneralTools.ConvertNamesToUpper = false;
      try {
        IXMLNode nodeModel;
        bool found = false;
        if (doc.DocumentElement.GetNodeName() == StrUtils.IfThen(GeneralTools.ConvertNamesToUpper, MODEL.ToUpper(), MODEL)) {
          nodeModel = doc.DocumentElement;
          found = true;
        }
        else {
          nodeModel = GeneralTools.GetXMLChildObject(doc.DocumentElement, MODEL, ref found);
        }
        if (!found)
          throw new System.Exception(SysUtils.Format("Root node not find in %s", new object[] { path }));
        Material m;
        ArrayList defs = new ArrayList();
        IXMLNode nodes, node, nl;
        bool foundChild = false;
        IXMLNode nodePhysModel = GeneralTools.GetXMLChildObject(nodeModel, PHYSICALMODEL, ref foundChild);
        if (foundChild) {
          // Materials are read only from PhysicalModel/Materials; when either element is missing,
          // only the property records below are collected.
          nodes = GeneralTools.GetXMLChildObject(nodePhysModel, MATERIALS, ref foundChild);
          if (foundChild) {
            int lastMaterial = nodes.GetChildNodes().GetCount() - 1;
            for (int i = 0; i <= lastMaterial; i++) {
              node = GeneralTools.GetXMLChildObjectWithIndex(nodes, i, ref foundChild);
              if (foundChild) {
                m = new Material();
                TUBSMXMLGenerator.ReadMaterialFromXMLFile(TUBSMXMLGenerator.ha.tk, m, node);
                // Cleared after the read, so the material can be edited whatever the file held.
                m.ReadOnly = false;
                defs.Add(m);
              }
            }
          }
        }
        MaterialProperties mp;
        IXMLNode nodes_analysis_model, nodes_sect_props;
        bool afound = false;
        // MaterialProperties are gathered from every analysis model; Convert attaches the first
        // record whose MaterialID matches each material.
        nodes_analysis_model = GeneralTools.GetXMLChildObject(nodeModel, ANALYSISMODELS, ref afound);
        if (afound) {
          int lastModel = nodes_analysis_model.GetChildNodes().GetCount() - 1;
          for (int i = 0; i <= lastModel; i++) {
            node = GeneralTools.GetXMLChildObjectWithIndex(nodes_analysis_model, i, ref afound);
            if (afound) {
              nl = GeneralTools.GetXMLChildObject(node, MATERIALPROPERTIES, ref afound);
              int lastProp = nl.GetChildNodes().GetCount() - 1;
              for (int j = 0; j <= lastProp; j++) {
                nodes_sect_props = GeneralTools.GetXMLChildObjectWithIndex(nl, j, ref afound);
                if (afound) {
                  mp = new MaterialProperties();
                  TUBSMXMLGenerator.ReadMaterialPropertiesFromXMLFile(TUBSMXMLGenerator.ha.tk, mp, nodes_sect_props);
                  defs.Add(mp);
                }
              }
            }
          }
        }
        // The list holds no sections, so Convert's last pass calculates nothing and only wraps
        // materials and links their properties.
        result = Convert(defs);
      } finally {
        GeneralTools.ConvertNamesToUpper = true;
      }
    }
    else
      throw new System.Exception(SysUtils.Format("File %s does not exist", new object[] { path }));
    return result;
  }
  /// <summary>
  /// Returns the section groups as raw ItemSet objects, without passing them through Convert.
  /// </summary>
  public ArrayList ReadGroups() {
    ArrayList result = new ArrayList();
    if (SysUtils.FileExists(path)) {
      TXMLDocument doc = new TXMLDocument(path);
      GeneralTools.ConvertNamesToUpper = false;
      try {
        IXMLNode nodeModel;
        bool found = false;
        if (doc.DocumentElement.GetNodeName() == StrUtils.IfThen(GeneralTools.ConvertNamesToUpper, MODEL.ToUpper(), MODEL)) {
          nodeModel = doc.DocumentElement;
          found = true;
        }
        else {
          nodeModel = GeneralTools.GetXMLChildObject(doc.DocumentElement, MODEL, ref found);
        }
        if (!found)
          throw new System.Exception(SysUtils.Format("Root node not find in %s", new object[] { path }));
        ItemSet set;
        ArrayList defs = new ArrayList();
        IXMLNode nodes, node;
        bool foundChild = false;
        IXMLNode nodePhysModel = GeneralTools.GetXMLChildObject(nodeModel, PHYSICALMODEL, ref foundChild);
        if (foundChild) {
          // Groups live only under PhysicalModel/SectionGroups, which only the Write overload
          // taking sectSets produces.
          nodes = GeneralTools.GetXMLChildObject(nodePhysModel, SECTIONSETS, ref foundChild);
          if (foundChild) {
            int lastGroup = nodes.GetChildNodes().GetCount() - 1;
            for (int i = 0; i <= lastGroup; i++) {
              node = GeneralTools.GetXMLChildObjectWithIndex(nodes, i, ref foundChild);
              if (foundChild) {
                set = new ItemSet();
                TUBSMXMLGenerator.ReadSectionSetFromXMLFile(TUBSMXMLGenerator.ha.tk, set, node);
                // Cleared after the read so the group can be edited.
                set.IsReadOnly = false;
                defs.Add(set);
              }
            }
          }
        }
        // Groups are returned as read: no wrapping, ID linking or calculation.
        result = defs;
      } finally {
        GeneralTools.ConvertNamesToUpper = true;
      }
    }
    else
      throw new System.Exception(SysUtils.Format("File %s does not exist", new object[] { path }));
    return result;
  }
  /// <summary>
  /// Collects every custom fire configuration from all analysis models into one list, in file
  /// order.
  /// </summary>
  public ArrayList ReadCustomFireConfigurations() {
    ArrayList result = new ArrayList();
    if (SysUtils.FileExists(path)) {
      TXMLDocument doc = new TXMLDocument(path);
      GeneralTools.ConvertNamesToUpper = false;
      try {
        bool found = false;
        // Unlike the other readers, this one does not first check whether the root element itself
        // is Model; it asks only for a Model child of the root.
        IXMLNode nodeModel = GeneralTools.GetXMLChildObject(doc.DocumentElement, MODEL, ref found);
        if (!found)
          throw new System.Exception(SysUtils.Format("Root node not find in %s", new object[] { path }));
        IXMLNode nodeAnalysisModels, nodeFireConfigs, nodes1, nodes2, node;
        // found is reused by every lookup below; each level that is missing just skips that
        // branch.
        nodeAnalysisModels = GeneralTools.GetXMLChildObject(nodeModel, ANALYSISMODELS, ref found);
        if (found) {
          int lastModel = nodeAnalysisModels.GetChildNodes().GetCount() - 1;
          for (int i = 0; i <= lastModel; i++) {
            nodes1 = GeneralTools.GetXMLChildObjectWithIndex(nodeAnalysisModels, i, ref found);
            if (found) {
              // Path searched: AnalysisModels / each model / FireSettings /
              // CustomFireConfigurations / each entry.
              nodes2 = GeneralTools.GetXMLChildObject(nodes1, FIRESETTINGS, ref found);
              if (found) {
                nodeFireConfigs = GeneralTools.GetXMLChildObject(nodes2, CUSTOMFIRECONFIGS, ref found);
                if (found) {
                  int lastConfig = nodeFireConfigs.GetChildNodes().GetCount() - 1;
                  for (int j = 0; j <= lastConfig; j++) {
                    node = GeneralTools.GetXMLChildObjectWithIndex(nodeFireConfigs, j, ref found);
                    if (found) {
                      CustomFireConfiguration cfx = new CustomFireConfiguration();
                      TUBSMXMLGenerator.ReadCustomFireConfigurationFromXMLFile(TUBSMXMLGenerator.ha.tk, cfx, node);
                      result.Add(cfx);
                    }
                  }
                }
              }
            }
          }
        }
      } finally {
        GeneralTools.ConvertNamesToUpper = true;
      }
    }
    else
      throw new System.Exception(SysUtils.Format("File %s does not exist", new object[] { path }));
    return result;
  }
  /// <summary>
  /// Splits wrapper objects into definition and property lists and writes them without section
  /// groups.
  /// </summary>
  public void Write(ArrayList materialList, ArrayList sectionList, ArrayList customFireConfigurationList) {
    ArrayList defMaterials = new ArrayList();
    ArrayList defPSections = new ArrayList();
    ArrayList defCSections = new ArrayList();
    ArrayList defVSections = new ArrayList();
    ArrayList propsMaterials = new ArrayList();
    ArrayList propsSections = new ArrayList();
    // The foreach casts each element to TMaterial, so any other type in materialList throws
    // InvalidCastException.
    foreach (TMaterial tm in materialList) {
      defMaterials.Add(tm.MaterialItem.Definition);
      propsMaterials.Add(tm.MaterialItem.Properties);
    }
    {
      int lastSection = sectionList.Count - 1;
      for (int i = 0; i <= lastSection; i++) {
        // Section entries of any other type are ignored.
        if (sectionList[i] is TParametricSection) {
          TParametricSection tps = ((TParametricSection)sectionList[i]);
          defPSections.Add(tps.Definition);
          // A section's Properties may be null; the writer leaves out null entries.
          propsSections.Add(tps.Properties);
        }
        else if (sectionList[i] is TCustomSection) {
          TCustomSection tcs = ((TCustomSection)sectionList[i]);
          defCSections.Add(tcs.Definition);
          propsSections.Add(tcs.Properties);
        }
        else if (sectionList[i] is TVariableSection) {
          TVariableSection tvs = ((TVariableSection)sectionList[i]);
          // Variable sections contribute only their definition data; no properties are written for
          // them.
          defVSections.Add(tvs.Definition.Data);
        }
      }
    }
    // Goes to the overload without section sets, so the saved file has no SectionGroups element.
    Write(defMaterials,defPSections,defCSections,defVSections,propsMaterials,propsSections,customFireConfigurationList);
  }
  public void Write(ArrayList defMaterials,
    ArrayList defPSections, 
    ArrayList defCSections, 
    ArrayList defVSections,
    ArrayList propsMaterials,
    ArrayList propsSections, 
    ArrayList customFireConfigurationList) 
  {
    // Element names are written exactly as the constants spell them; the flag is set back to true
    // in the outer finally block.
    GeneralTools.ConvertNamesToUpper = false;
    try {
      IXMLNode nodes;
      TXMLDocument doc;
      // The current separators are saved and restored in the inner finally block, so the
      // process-wide settings change only while this write runs.
      String isep = SysUtils.DecimalSeparator;
      String itsep = SysUtils.ThousandSeparator;
      try {
        // Numbers are written with a point as decimal separator and no grouping, for example
        // 1234.5 rather than 1.234,5, whatever the locale.
        SysUtils.DecimalSeparator = ".";
        SysUtils.ThousandSeparator = "";
        // Builds the document in memory with no owning component; nothing touches the disk until
        // SaveToFile.
        doc = new TXMLDocument((System.ComponentModel.Component)null);
        doc.Active = true;
        doc.Version = NativeXml.cDefaultVersionString;
        doc.Encoding = NativeXml.cDefaultEncodingString;
        // Layout written: Project/Model, holding PhysicalModel with the definitions, and
        // AnalysisModels/AnalysisModel with properties and fire settings.
        var node = doc.AddChild(PROJECT, "");
        IXMLNode nodeModel = GeneralTools.SetXMLChildObject(node, MODEL, -1);
        IXMLNode nodePhysModel = GeneralTools.SetXMLChildObject(nodeModel, PHYSICALMODEL, -1);
        int i;
        // Each group's counter starts at 0 and gives each entry its position. Container calls pass
        // -1 instead.
        i = 0;
        IXMLNode nodes_met_mat = GeneralTools.SetXMLChildObject(nodePhysModel, MATERIALS, -1);
        foreach (Material def in defMaterials) {   // Materials
          IXMLNode nm = GeneralTools.SetXMLChildObject(nodes_met_mat, MATERIAL, i);
          TUBSMXMLGenerator.WriteMaterialInXMLFile(TUBSMXMLGenerator.ha.tk, def, nm);
          i++;
        }
        i = 0;
        IXMLNode nodes_met_param_sect = GeneralTools.SetXMLChildObject(nodePhysModel, PARAMETRICSECTIONS, -1);
        foreach (ParametricSection def in defPSections) { // Parametric sections
          IXMLNode nm = GeneralTools.SetXMLChildObject(nodes_met_param_sect, PARAMETRIC_SECTION, i);
          TUBSMXMLGenerator.WriteParametricSectionInXMLFile(TUBSMXMLGenerator.ha.tk, def, nm);
          i++;
        }
        i = 0;
        IXMLNode nodes_met_cust_sect = GeneralTools.SetXMLChildObject(nodePhysModel, CUSTOMSECTIONS, -1);
        foreach (CustomSection def in defCSections) {     // Custom sections
          IXMLNode nm = GeneralTools.SetXMLChildObject(nodes_met_cust_sect, CUSTOM_SECTION, i);
          TUBSMXMLGenerator.WriteCustomSectionInXMLFile(TUBSMXMLGenerator.ha.tk, def, nm);
          i++;
        }
        i = 0;
        // The custom-sections container variable is reused for the VariableSections container.
        nodes_met_cust_sect = GeneralTools.SetXMLChildObject(nodePhysModel, VARIABLESECTIONS, -1);
        foreach (VariableSection def in defVSections) {     // Variable sections
          IXMLNode nm = GeneralTools.SetXMLChildObject(nodes_met_cust_sect, VARIABLE_SECTION, i);
          TUBSMXMLGenerator.WriteVariableSectionInXMLFile(TUBSMXMLGenerator.ha.tk, def, nm);
          i++;
        }
        IXMLNode nodeAnalysis = GeneralTools.SetXMLChildObject(nodeModel, ANALYSISMODELS, -1);
        // Only one AnalysisModel is written, although the readers collect from every AnalysisModel
        // present.
        IXMLNode nodeAnalysisModel1 = GeneralTools.SetXMLChildObject(nodeAnalysis, ANALYSISMODEL, -1);
        i = 0;
        node = GeneralTools.SetXMLChildObject(nodeAnalysisModel1, MATERIALPROPERTIES, -1);
        foreach (MaterialProperties def in propsMaterials) {   // Materials
          // Entries carry the same element name as their MaterialProperties container.
          IXMLNode nm = GeneralTools.SetXMLChildObject(node, MATERIALPROPERTIES, i);
          TUBSMXMLGenerator.WriteMaterialPropertiesInXMLFile(TUBSMXMLGenerator.ha.tk, def, nm);
          i++;
        }
        i = 0;
        nodes = GeneralTools.SetXMLChildObject(nodeAnalysisModel1, SECTIONPROPERTIES, -1);
        foreach (SectionProperties def in propsSections) {    // Sectionproperties
          // Null properties are skipped and i grows only for written entries, so positions stay
          // consecutive: [p1, null, p2] is written at positions 0 and 1.
          if (def != null) {
            IXMLNode nm = GeneralTools.SetXMLChildObject(nodes, SECTIONPROPERTIES, i);
            TUBSMXMLGenerator.WriteSectionPropertiesInXMLFile(TUBSMXMLGenerator.ha.tk, def, nm);
            i++;
          }
        }
        // Fire configs
        nodes = GeneralTools.SetXMLChildObject(nodeAnalysisModel1, FIRESETTINGS, -1);
        // The FireSettings/CustomFireConfigurations elements are always written, empty when the
        // list is null or has no entries.
        IXMLNode nodes2 = GeneralTools.SetXMLChildObject(nodes, CUSTOMFIRECONFIGS, -1);
        if (customFireConfigurationList != null) {
          {
            int lastConfig = customFireConfigurationList.Count - 1;
            for (i = 0; i <= lastConfig; i++) {
              IXMLNode nm = GeneralTools.SetXMLChildObject(nodes2, CUSTOMFIRECONFIG, i);
              // Every element must be a CustomFireConfiguration, or the cast throws.
              TUBSMXMLGenerator.WriteCustomFireConfigurationInXMLFile(TUBSMXMLGenerator.ha.tk, (CustomFireConfiguration)(customFireConfigurationList[i]), nm);
            }
          }
        }
        // Any exception here still passes through both finally blocks, which restore the
        // separators and the naming flag.
        doc.SaveToFile(path);
      }
      finally {
        SysUtils.DecimalSeparator = isep;
        SysUtils.ThousandSeparator = itsep;
      }
    }
    finally {
      GeneralTools.ConvertNamesToUpper = true;
    }
  }
  /// <summary>
  /// Same as the seven-list overload, plus the section groups written under
  /// PhysicalModel/SectionGroups.
  /// </summary>
  public void Write(ArrayList defMaterials,
                    ArrayList defPSections,
                    ArrayList defCSections,
                    ArrayList defVSections,
                    ArrayList propsMaterials,
                    ArrayList propsSections,
                    ArrayList customFireConfigurationList,
                    ArrayList sectSets) {
    // Cleared for the duration of the write and set back to true in the outer finally block.
    GeneralTools.ConvertNamesToUpper = false;
    try {
      IXMLNode node;
      TXMLDocument doc;
      String isep = SysUtils.DecimalSeparator;
      String itsep = SysUtils.ThousandSeparator;
      try {
        // Point as decimal separator and no grouping while writing; the originals are restored in
        // the inner finally block.
        SysUtils.DecimalSeparator = ".";
        SysUtils.ThousandSeparator = "";
        doc = new TXMLDocument((System.ComponentModel.Component)null);
        doc.Active = true;
        doc.Version = NativeXml.cDefaultVersionString;
        doc.Encoding = NativeXml.cDefaultEncodingString;
        // Same Project/Model layout as the other overload.
        var nodex = doc.AddChild(PROJECT, "");
        IXMLNode nodeModel = GeneralTools.SetXMLChildObject(nodex, MODEL, -1);
        IXMLNode nodePhysModel = GeneralTools.SetXMLChildObject(nodeModel, PHYSICALMODEL, -1);
        int i;
        i = 0;
        IXMLNode nodes_met_mat = GeneralTools.SetXMLChildObject(nodePhysModel, MATERIALS, -1);
        foreach (Material def in defMaterials) {   // Materials
          node = GeneralTools.SetXMLChildObject(nodes_met_mat, MATERIAL, i);
          TUBSMXMLGenerator.WriteMaterialInXMLFile(TUBSMXMLGenerator.ha.tk, def, node);
          i++;
        }
        i = 0;
        IXMLNode nodes_met_param_sect = GeneralTools.SetXMLChildObject(nodePhysModel, PARAMETRICSECTIONS, -1);
        foreach (ParametricSection def in defPSections) { // Parametric sections
          node = GeneralTools.SetXMLChildObject(nodes_met_param_sect, PARAMETRIC_SECTION, i);
          TUBSMXMLGenerator.WriteParametricSectionInXMLFile(TUBSMXMLGenerator.ha.tk, def, node);
          i++;
        }
        i = 0;
        IXMLNode nodes_met_cust_sect = GeneralTools.SetXMLChildObject(nodePhysModel, CUSTOMSECTIONS, -1);
        foreach (CustomSection def in defCSections) {     // Custom sections
          node = GeneralTools.SetXMLChildObject(nodes_met_cust_sect, CUSTOM_SECTION, i);
          TUBSMXMLGenerator.WriteCustomSectionInXMLFile(TUBSMXMLGenerator.ha.tk, def, node);
          i++;
        }
        i = 0;
        nodes_met_cust_sect = GeneralTools.SetXMLChildObject(nodePhysModel, VARIABLESECTIONS, -1);
        foreach (VariableSection def in defVSections) {     // Variable sections
          node = GeneralTools.SetXMLChildObject(nodes_met_cust_sect, VARIABLE_SECTION, i);
          TUBSMXMLGenerator.WriteVariableSectionInXMLFile(TUBSMXMLGenerator.ha.tk, def, node);
          i++;
        }
        // Sectionsets
        i = 0;
        // Groups are written after the section definitions and before the analysis model;
        // ReadGroups reads them back.
        IXMLNode nodes_met_sect_sets = GeneralTools.SetXMLChildObject(nodePhysModel, SECTIONSETS, -1);
        // sectSets must not be null: foreach over a null list throws NullReferenceException.
        foreach (ItemSet def in sectSets) {     // Section sets
          node = GeneralTools.SetXMLChildObject(nodes_met_sect_sets, SECTION_SET, i);
          TUBSMXMLGenerator.WriteSectionSetInXMLFile(TUBSMXMLGenerator.ha.tk, def, node);
          i++;
        }
        // One AnalysisModel holding material properties, section properties and fire settings, as
        // in the other overload.
        IXMLNode nodeAnalysis = GeneralTools.SetXMLChildObject(nodeModel, ANALYSISMODELS, -1);
        IXMLNode nodeAnalysisModel1 = GeneralTools.SetXMLChildObject(nodeAnalysis, ANALYSISMODEL, -1);
        i = 0;
        node = GeneralTools.SetXMLChildObject(nodeAnalysisModel1, MATERIALPROPERTIES, -1);
        foreach (MaterialProperties def in propsMaterials) {   // Materials
          IXMLNode nm = GeneralTools.SetXMLChildObject(node, MATERIALPROPERTIES, i);
          TUBSMXMLGenerator.WriteMaterialPropertiesInXMLFile(TUBSMXMLGenerator.ha.tk, def, nm);
          i++;
        }
        i = 0;
        node = GeneralTools.SetXMLChildObject(nodeAnalysisModel1, SECTIONPROPERTIES, -1);
        // Null entries are skipped without using up a position, so the written positions stay
        // consecutive.
        foreach (SectionProperties def in propsSections) {    // Sectionproperties
          if (def != null) {
            IXMLNode nm = GeneralTools.SetXMLChildObject(node, SECTIONPROPERTIES, i);
            TUBSMXMLGenerator.WriteSectionPropertiesInXMLFile(TUBSMXMLGenerator.ha.tk, def, nm);
            i++;
          }
        }
        // Fire configs
        node = GeneralTools.SetXMLChildObject(nodeAnalysisModel1, FIRESETTINGS, -1);
        IXMLNode nodes2 = GeneralTools.SetXMLChildObject(node, CUSTOMFIRECONFIGS, -1);
        // A null list still leaves empty FireSettings and CustomFireConfigurations elements in the
        // file.
        if (customFireConfigurationList != null) {
          {
            int lastConfig = customFireConfigurationList.Count - 1;
            for (i = 0; i <= lastConfig; i++) {
              IXMLNode nm = GeneralTools.SetXMLChildObject(nodes2, CUSTOMFIRECONFIG, i);
              TUBSMXMLGenerator.WriteCustomFireConfigurationInXMLFile(TUBSMXMLGenerator.ha.tk, (CustomFireConfiguration)(customFireConfigurationList[i]), nm);
            }
          }
        }
        // The inner and outer finally blocks run after this whether the save succeeds or throws.
        doc.SaveToFile(path);
      }
      finally {
        SysUtils.DecimalSeparator = isep;
        SysUtils.ThousandSeparator = itsep;
      }
    }
    finally {
      GeneralTools.ConvertNamesToUpper = true;
    }
  }
  /// <summary>
  /// Builds a fresh instance for the given path and writes through it, so the caller needs no
  /// instance bound to that file.
  /// </summary>
  public static void Write(TUBSMIO Self, String path, ArrayList defMaterials, ArrayList defPSections, ArrayList defCSections, ArrayList defVSections, ArrayList propsMaterials, ArrayList propsSections, ArrayList customFireConfigurationList) {
    TUBSMIO us = new TUBSMIO(path);
    us.Write(defMaterials, defPSections, defCSections, defVSections, propsMaterials, propsSections, customFireConfigurationList);
  }
  /// <summary>
  /// Like the static overload above, but also passes sectSets so the file gets a SectionGroups
  /// element.
  /// </summary>
  public static void Write(TUBSMIO Self, String path, ArrayList defMaterials, ArrayList defPSections, ArrayList defCSections, ArrayList defVSections, ArrayList propsMaterials, ArrayList propsSections, ArrayList customFireConfigurationList, ArrayList sectSets) {
    TUBSMIO us = new TUBSMIO(path);
    us.Write(defMaterials, defPSections, defCSections, defVSections, propsMaterials, propsSections, customFireConfigurationList, sectSets);
  }
}
}
