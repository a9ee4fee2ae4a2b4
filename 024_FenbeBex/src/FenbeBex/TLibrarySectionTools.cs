/*
 * Gathers, checks and weighs library sections by walking their definitions and fetching referenced
 * sections and materials through TLib.Ops, so TLib.Start must have run first. AddSection and
 * WriteToFile collect a section with every section and material it reaches into duplicate-free
 * lists and hand them to TUBSMIO for writing. GetAllMaterialIDs, GetAllMaterials and
 * HasOneMaterial recurse through points, surfaces, lines, part overrides and sub-parts to find the
 * materials in use, and AddParts fills the part list that the ID walk reads. The weight overloads
 * choose between a stored weight, area times density, and a per-outline polygon sum.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Borland.Delphi;
using Borland.Vcl.Units;
using GalreTia;
using GalreTia.Math.Geometry;
using GalreTia.UBSM.Tools;
using Galretia;

namespace FenbeBex
{
	[TUnitName(@"FenbeBex.SectionTools")]
	public partial class TLibrarySectionTools: TSectionTools
	{
		/// <summary>
		/// Appends value to sections unless an item with the same GetID is already there, then
		/// pulls in every section it references and every material it uses. Material IDs are first
		/// gathered locally without Guid.Empty or repeats, then each is looked up and added unless
		/// materials already holds that ID. Example: surfaces using A and A and a line using B,
		/// with materials already holding A, add only B.
		/// </summary>
		[TMethod(4)]
		internal static void AddSection(TLibrarySectionTools.MetaTLibrarySectionTools Self, GalreTia.IDatabaseItem value, ref ArrayList materials, ref ArrayList sections)
		{
			int i;
			bool found;
			found = false;
			i = 0;
			// A section already in the list is neither added again nor walked again.
			while (i < sections.Count & !found) {
				found = (sections[i] as GalreTia.IDatabaseItem).GetID() == value.GetID();
				i++;
			}
			if (!found) {
				ArrayList allMaterials;
				allMaterials = new ArrayList();
				// Only a Galretia.TSection is appended to sections; its property-group material
				// overrides contribute their replacement material IDs.
				if (value is Galretia.TSection) {
					sections.Add(value);
					Galretia.TSection section = (Galretia.TSection)value;
					for (int group = 0; group < section.Properties.PropertyGroups.Count; group++) {
						for (int j = 0; j < section.Properties.PropertyGroups[group].MaterialOverrides.Count; j++) {
							Guid ID;
							ID = section.Properties.PropertyGroups[group].MaterialOverrides[j].ReplacedWith;
							if (ID != Guid.Empty & !allMaterials.Contains(ID)) allMaterials.Add(ID);
						}
					}
				}
				if (value is GalreTia.TParametricSection) {
					Guid ID;
					ID = (value as GalreTia.TParametricSection).Definition.MaterialID;
					if (ID != Guid.Empty & !allMaterials.Contains(ID)) allMaterials.Add(ID);
				} else if (value is GalreTia.TCustomSection) {
					GalreTia.TCustomSection section = (GalreTia.TCustomSection)value;
					for (int j = 0; j < section.Definition.Surfaces.Count; j++) {
						Guid ID;
						ID = section.Definition.Surfaces[j].MaterialID;
						if (ID != Guid.Empty & !allMaterials.Contains(ID)) allMaterials.Add(ID);
					}
					for (int j = 0; j < section.Definition.Points.Count; j++) {
						Guid ID;
						ID = section.Definition.Points[j].MaterialID;
						if (ID != Guid.Empty & !allMaterials.Contains(ID)) allMaterials.Add(ID);
					}
					for (int j = 0; j < section.Definition.Lines.Count; j++) {
						Guid ID;
						ID = section.Definition.Lines[j].MaterialID;
						if (ID != Guid.Empty & !allMaterials.Contains(ID)) allMaterials.Add(ID);
					}
					for (int j = 0; j < section.Definition.Sections.Count; j++) {
						for (int k = 0; k < section.Definition.Sections[j].MaterialOverrides.Count; k++) {
							Guid ID;
							ID = section.Definition.Sections[j].MaterialOverrides[k].ReplacedWith;
							if (ID != Guid.Empty & !allMaterials.Contains(ID)) allMaterials.Add(ID);
						}
						IDatabaseItem temp;
						// Sub-parts are fetched by ID and collected recursively into the same
						// lists; an ID the library does not resolve is skipped.
						temp = TLib.Ops.get_Section(section.Definition.Sections[j].SectionID);
						if (temp != null) AddSection(Self, temp, ref materials, ref sections);
					}
				} else if (value is GalreTia.TVariableSection) {
					GalreTia.TVariableSection section = (GalreTia.TVariableSection)value;
					IDatabaseItem temp;
					temp = TLib.Ops.get_Section(section.Definition.BeginSectionID);
					if (temp != null) AddSection(Self, temp, ref materials, ref sections);
					temp = TLib.Ops.get_Section(section.Definition.EndSectionID);
					if (temp != null) AddSection(Self, temp, ref materials, ref sections);
				}
				// Resolves the gathered IDs, comparing by TMaterial.ID so a material shared by
				// several sections is listed once; unresolved IDs are dropped.
				for (int j = 0; j < allMaterials.Count; j++) {
					i = 0;
					found = false;
					while (i < materials.Count & !found) {
						found = (materials[i] as Galretia.TMaterial).ID == (Guid)allMaterials[j];
						i = i + 1;
					}
					if (!found) {
						Galretia.TMaterial mat;
						mat = TLib.Ops[(Guid)allMaterials[j]];
						if (mat != null) materials.Add(mat);
					}
				}
			}
		}
		/// <summary>
		/// Unresolved IDs are dropped, so the result can be shorter than the ID list but holds no
		/// nulls.
		/// </summary>
		[TMethod(4)]
		internal static ArrayList GetAllMaterials(TLibrarySectionTools.MetaTLibrarySectionTools Self, GalreTia.IDatabaseItem section)
		{
			Galretia.TMaterial mat;
			ArrayList materials;
			materials = new ArrayList();
			ArrayList allMatIDs;
			allMatIDs = GetAllMaterialIDs(Self, section);
			foreach (Guid materialID in allMatIDs) {
				mat = TLib.Ops[materialID];
				if (mat != null) materials.Add(mat);
			}
			return materials;
		}
		/// <summary>
		/// Weighs a section made of several materials. Its geometry is reduced to outlines at its
		/// centre of gravity, each keyed by a material ID, and the weight is the sum of outline
		/// area times that material's density for the standard. Example: area 2 at density 10 plus
		/// area 3 at density 20 gives 2*10 + 3*20 = 80.
		/// </summary>
		[TMethod(4)]
		internal static double GetWeight(TLibrarySectionTools.MetaTLibrarySectionTools Self, GalreTia.TCustomSection c, GalreTia.UBSM.General.Standards standard)
		{
			int i;
			Galretia.TMaterial mat;
			ArrayList allMaterials;
			List<GalreTia.UBSM.Physical.Material> materialDefinitions;
			double result;
			result = 0;
			List<GalreTia.UBSM.Physical.ParametricSection> parametricSections;
			parametricSections = new List<GalreTia.UBSM.Physical.ParametricSection>();
			List<GalreTia.UBSM.Physical.CustomSection> customSections;
			customSections = new List<GalreTia.UBSM.Physical.CustomSection>();
			TSectionTools.GetInnerSections(TSectionTools.MetaTSectionTools.Instance, c, ref parametricSections, ref customSections);
			allMaterials = GetAllMaterials(Self, c);
			materialDefinitions = new List<GalreTia.UBSM.Physical.Material>();
			List<GalreTia.UBSM.Analysis.MaterialProperties> materialProperties;
			materialProperties = new List<GalreTia.UBSM.Analysis.MaterialProperties>();
			// No entry is null because GetAllMaterials skips unresolved IDs; definitions and
			// properties are added pairwise in the same order.
			foreach (object item in allMaterials) {
				mat = item as Galretia.TMaterial;
				materialDefinitions.Add(mat.MaterialItem.Definition);
				materialProperties.Add(mat.MaterialItem.Properties);
			}
			ModelMaterialsInfo materialInfo;
			materialInfo = new ModelMaterialsInfo(materialDefinitions, materialProperties);
			Sections.Result pResult;
			List<KeyValuePair<Guid, Polygon2D>> pOutlines;
			List<Polygon2D> pOpenings;
			Sections.TryGetOutlinesAndOpeningsAtGravityCenter(c.Definition, parametricSections, customSections, materialInfo, null, out pResult, out pOutlines, out pOpenings, Sections.SectionQuality.Corners);
			if (pResult == Sections.Result.SUCCESS & pOutlines != null) {
				foreach (KeyValuePair<Guid, Polygon2D> outline in pOutlines) {
					mat = null;
					i = 0;
					// Finds the material keying this outline; an outline with no matching material
					// makes the whole calculation throw.
					while (i < allMaterials.Count & mat == null) {
						if ((allMaterials[i] as Galretia.TMaterial).ID == outline.Key) {
							mat = (Galretia.TMaterial)allMaterials[i];
						}
						i = i + 1;
					}
					if (mat == null) {
						throw new Exception(SysUtils.Format("Failed to calculate weight of section %s: %s", new object[] { c.DefaultName, Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.MetaTBDTaalBox.Instance, 129) + outline.Key.ToString() + Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.MetaTBDTaalBox.Instance, 126) }));
					}
					Debug.WriteLine("Weight of " + SysUtils.FloatToStr(outline.Value.Area) + " x " + SysUtils.FloatToStr(mat.get_Density(standard)) + " added to " + c.DefaultName);
					result = result + outline.Value.Area * mat.get_Density(standard);
					// A NaN or infinite running total is reported as OverflowException rather than
					// returned.
					if (double.IsNaN(result) || double.IsInfinity(result)) throw new OverflowException();
				}
			} else {
				// Reached when the outline calculation does not report SUCCESS or returns no
				// outlines.
				throw new Exception(SysUtils.Format("Failed to calculate weight of section %s: %s", new object[] { c.DefaultName, Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.MetaTBDTaalBox.Instance, 130) }));
			}
			return result;
		}
		/// <summary>
		/// Returns the distinct non-empty material IDs a section uses, in first-seen order. A
		/// parametric section gives at most one; a custom section gives those of its points,
		/// surfaces, lines and part overrides, then those of each stored part recursively; any
		/// other item gives an empty list.
		/// </summary>
		[TMethod(4)]
		public static ArrayList GetAllMaterialIDs(TLibrarySectionTools.MetaTLibrarySectionTools Self, GalreTia.IDatabaseItem section)
		{
			ArrayList allMaterials;
			allMaterials = new ArrayList();
			if (section is GalreTia.TParametricSection) {
				Guid ID;
				ID = (section as GalreTia.TParametricSection).Definition.MaterialID;
				if (ID != Guid.Empty & !allMaterials.Contains(ID)) allMaterials.Add(ID);
			} else if (section is GalreTia.TCustomSection) {
				GalreTia.TCustomSection customsection;
				customsection = (GalreTia.TCustomSection)section;
				// The part list is filled here because the final loop reads it; AddParts appends
				// on every call, so it runs only while the list is empty.
				if (customsection.Count == 0) AddParts(Self, customsection);
				for (int j = 0; j < customsection.Definition.Points.Count; j++) {
					Guid ID;
					ID = customsection.Definition.Points[j].MaterialID;
					if (ID != Guid.Empty & !allMaterials.Contains(ID)) allMaterials.Add(ID);
				}
				for (int j = 0; j < customsection.Definition.Surfaces.Count; j++) {
					Guid ID;
					ID = customsection.Definition.Surfaces[j].MaterialID;
					if (ID != Guid.Empty & !allMaterials.Contains(ID)) allMaterials.Add(ID);
				}
				for (int j = 0; j < customsection.Definition.Lines.Count; j++) {
					Guid ID;
					ID = customsection.Definition.Lines[j].MaterialID;
					if (ID != Guid.Empty & !allMaterials.Contains(ID)) allMaterials.Add(ID);
				}
				for (int j = 0; j < customsection.Definition.Sections.Count; j++) {
					for (int k = 0; k < customsection.Definition.Sections[j].MaterialOverrides.Count; k++) {
						Guid ID;
						ID = customsection.Definition.Sections[j].MaterialOverrides[k].ReplacedWith;
						if (ID != Guid.Empty & !allMaterials.Contains(ID)) allMaterials.Add(ID);
					}
				}
				for (int j = 0; j < customsection.Count; j++) {
					ArrayList allPartMaterials;
					allPartMaterials = GetAllMaterialIDs(Self, customsection[j]);
					for (int k = 0; k < allPartMaterials.Count; k++) {
						if (!allMaterials.Contains(allPartMaterials[k])) allMaterials.Add(allPartMaterials[k]);
					}
				}
			}
			return allMaterials;
		}
		/// <summary>
		/// Tells whether everything inside item uses one material, with materialID as both seed and
		/// result. While materialID is Guid.Empty it takes the next element's ID; after that, a
		/// different non-empty ID makes the result false and stops every remaining loop, and empty
		/// IDs are ignored. Example: surfaces A, empty, A give true with A; surfaces A then B give
		/// false. Items that are neither custom nor parametric give false.
		/// </summary>
		[TMethod(4)]
		public static bool HasOneMaterial(TLibrarySectionTools.MetaTLibrarySectionTools Self, GalreTia.IDatabaseItem item, ref Guid materialID)
		{
			int i;
			bool result;
			result = true;
			if (item is GalreTia.TCustomSection) {
				GalreTia.TCustomSection customSection;
				customSection = (GalreTia.TCustomSection)item;
				i = 0;
				while (i < customSection.Definition.Surfaces.Count & result) {
					if (materialID == Guid.Empty) materialID = customSection.Definition.Surfaces[i].MaterialID; else if (customSection.Definition.Surfaces[i].MaterialID != Guid.Empty) result = materialID == customSection.Definition.Surfaces[i].MaterialID;
					i = i + 1;
				}
				i = 0;
				while (i < customSection.Definition.Points.Count & result) {
					if (materialID == Guid.Empty) materialID = customSection.Definition.Points[i].MaterialID; else if (customSection.Definition.Points[i].MaterialID != Guid.Empty) result = materialID == customSection.Definition.Points[i].MaterialID;
					i = i + 1;
				}
				i = 0;
				while (i < customSection.Definition.Lines.Count & result) {
					if (materialID == Guid.Empty) materialID = customSection.Definition.Lines[i].MaterialID; else if (customSection.Definition.Lines[i].MaterialID != Guid.Empty) result = materialID == customSection.Definition.Lines[i].MaterialID;
					i = i + 1;
				}
				i = 0;
				while (i < customSection.Definition.Sections.Count & result) {
					IDatabaseItem temp;
					temp = TLib.Ops.get_Section(customSection.Definition.Sections[i].SectionID);
					if (temp != null) result = HasOneMaterial(Self, temp, ref materialID);
					i = i + 1;
				}
				i = 0;
				while (i < customSection.Count & result) {
					IDatabaseItem temp;
					temp = customSection[i];
					if (temp != null) result = HasOneMaterial(Self, temp, ref materialID);
					i = i + 1;
				}
			} else if (item is GalreTia.TParametricSection) {
				GalreTia.TParametricSection parametricSection;
				parametricSection = (GalreTia.TParametricSection)item;
				if (materialID == Guid.Empty) materialID = parametricSection.DefaultMaterial; else if (parametricSection.DefaultMaterial != Guid.Empty) result = materialID == parametricSection.DefaultMaterial;
			} else result = false;
			return result;
		}
		/// <summary>
		/// Appends to c's parts, by writing at index c.Count, each referenced section the library
		/// resolves, filling a custom part's own parts before adding it. Parts that resolve to
		/// nothing or another kind are left out, and repeated calls append the same parts again.
		/// </summary>
		[TMethod(4)]
		public static void AddParts(TLibrarySectionTools.MetaTLibrarySectionTools Self, GalreTia.TCustomSection c)
		{
			for (int j = 0; j < c.Definition.Sections.Count; j++) {
				GalreTia.UBSM.Physical.CustomSectionPart item;
				item = c.Definition.Sections[j];
				{
					IDatabaseItem part = TLib.Ops.get_Section(item.SectionID);
					if (part is GalreTia.TCustomSection) {
						GalreTia.TCustomSection cs;
						cs = (GalreTia.TCustomSection)part;
						AddParts(Self, cs);
						c[c.Count] = cs;
					} else if (part is Galretia.TSection) c[c.Count] = (Galretia.TSection)part;
				}
			}
		}
		/// <summary>
		/// The looked-up material may be null; the next overload reports that only when it needs a
		/// density.
		/// </summary>
		[TMethod(4)]
		public static double GetWeight(TLibrarySectionTools.MetaTLibrarySectionTools Self, Guid ID, GalreTia.UBSM.General.Standards standard, Guid materialID)
		{
			Galretia.TMaterial mat;
			IDatabaseItem section;
			section = TLib.Ops.get_Section(ID);
			mat = TLib.Ops[materialID];
			return GetWeight(Self, section, mat, standard);
		}
		/// <summary>
		/// Tries in order: a weight stored on a custom section for this standard and material, then
		/// area times density when the section has a single material, then the per-outline sum.
		/// Parametric sections always take the area route, and any other item throws. Example: area
		/// 5000 with density 7850 gives 5000 / 1E6 * 7850 = 39.25.
		/// </summary>
		[TMethod(4)]
		public static double GetWeight(TLibrarySectionTools.MetaTLibrarySectionTools Self, GalreTia.IDatabaseItem section, Galretia.TMaterial material, GalreTia.UBSM.General.Standards standard)
		{
			bool calcAreaSize;
			double area;
			double result;
			Guid materialID;
			result = 0;
			calcAreaSize = false;
			area = 0;
			materialID = Guid.Empty;
			if (material != null) materialID = material.ID;
			if (section is GalreTia.TCustomSection) {
				GalreTia.TCustomSection c;
				c = (GalreTia.TCustomSection)section;
				// When no material was passed, HasOneMaterial may fill materialID from the
				// section, so GetSurface is asked for that material's area.
				if (c.Exists("weight", standard, materialID, true, true)) result = c.get_Weight(standard, materialID); else if (HasOneMaterial(Self, c, ref materialID)) {
					calcAreaSize = true;
					area = c.GetSurface(standard, materialID);
				} else result = GetWeight(Self, c, standard);
			} else if (section is GalreTia.TParametricSection) {
				calcAreaSize = true;
				area = (section as GalreTia.TParametricSection).GetSurface(standard, materialID);
			} else throw new Exception(Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.MetaTBDTaalBox.Instance, 128) + section.GetDefaultName());
			if (calcAreaSize) {
				if (material != null) {
					result = area / 1E6 * material.get_Density(standard);
					if (double.IsNaN(result) || double.IsInfinity(result)) throw new OverflowException();
				} else {
					// The area route needs a density, so a missing material throws here even
					// though an area was found.
					throw new Exception(SysUtils.Format("Unable to calculate weight for section %s: material %s not found", new object[] { section.GetDefaultName(), materialID.ToString() }));
				}
			}
			return result;
		}
		/// <summary>
		/// Listed materials come first, resolved by ID with unknown ones skipped. Each listed
		/// section then adds itself, its referenced sections and their materials without
		/// duplicates, and everything is written to path with an empty third list.
		/// </summary>
		[TMethod(4)]
		public static void WriteToFile(TLibrarySectionTools.MetaTLibrarySectionTools Self, string path, ArrayList materialIDs, ArrayList sectionIDs)
		{
			ArrayList materials;
			materials = new ArrayList();
			ArrayList sections;
			sections = new ArrayList();
			Galretia.TMaterial mat;
			foreach (Guid materialID in materialIDs) {
				mat = TLib.Ops[materialID];
				if (mat != null) materials.Add(mat);
			}
			IDatabaseItem section;
			foreach (Guid sectionID in sectionIDs) {
				section = TLib.Ops.get_Section(sectionID);
				if (section != null) AddSection(Self, section, ref materials, ref sections);
			}
			GalreTia.UBSM.TUBSMIO io;
			io = new GalreTia.UBSM.TUBSMIO(path);
			io.Write(materials, sections, new ArrayList());
		}
		static TLibrarySectionTools()
		{
			// Forces the SectionTools unit's static initialisation before any member of this class
			// is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::FenbeBex.Units.SectionTools).TypeHandle);
		}
	}
}
