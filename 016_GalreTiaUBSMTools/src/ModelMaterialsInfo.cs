using System;
using System.Collections.Generic;
using GalreTia.UBSM.Analysis;
using GalreTia.UBSM.Math;
using GalreTia.UBSM.Physical;
using GalreTia.UBSM.Analysis.Geometry;
using GalreTia.Math;
using GalreTia.UBSM.General;
using Model = GalreTia.UBSM.Analysis.Model;

namespace GalreTia.UBSM.Tools
{
    using Material = GalreTia.UBSM.Physical.Material;
    /// <summary>
    /// Contains all materials defined in a structure
    /// </summary>
    [System.Serializable]
    public class ModelMaterialsInfo
    {
        private List<Material> _materials;

        private List<MaterialProperties> _materialProperties;

        /// <summary>
        /// Preferred standards
        /// Advised to use uniform naming Structure.PreferredStandards.CopyWithNames(structure.PhysicalModel);
        /// </summary>
        private Dictionary<Guid, Standards> _preferredMaterialStandardsDict;

        /// <summary>
        /// Common method to initialize class variables
        /// </summary>
        /// <param name="preferredMaterialStandardsDict"></param>
        private void Init(Dictionary<Guid, Standards> preferredMaterialStandardsDict = null)
        {
            _materials = new List<Material>();
            _materialProperties = new List<MaterialProperties>();
            _preferredMaterialStandardsDict = preferredMaterialStandardsDict;
        }

        /// <summary>
        /// Constructor. Requires list of all stock materials and list of material properties in Structure.
        /// </summary>
        /// <param name="materials"></param>
        /// <param name="materialProperties"></param>
        public ModelMaterialsInfo(List<Material> materials, List<MaterialProperties> materialProperties)
        {
            Init();
            // The lists are copied, so later changes to the caller's lists do not affect this
            // instance.
            if (materials != null) _materials.AddRange(materials);
            if (materialProperties != null) _materialProperties.AddRange(materialProperties);
        }

        /// <summary>
        /// Constructor. Requires list of all stock materials and list of material properties in Structure.
        /// </summary>
        /// <param name="materials"></param>
        /// <param name="materialProperties"></param>
        /// <param name="preferredMaterialStandardsDict"></param>
        public ModelMaterialsInfo(List<Material> materials, List<MaterialProperties> materialProperties, Dictionary<Guid, Standards> preferredMaterialStandardsDict)
        {
            Init(preferredMaterialStandardsDict);
            if (materials != null) _materials.AddRange(materials);
            if (materialProperties != null) _materialProperties.AddRange(materialProperties);
        }

        /// <summary>
        /// Populates lists of materials with materials defined in the model
        /// </summary>
        /// <param name="structure"></param>
        private void PopulateMaterials(Structure structure)
        {
            // structure not defined
            if (structure == null)
            {
                return;
            }

            // add physical model materials if physical
            // model is defined and materials are not null
            if (structure.PhysicalModel != null)
            {
                if (structure.PhysicalModel.Materials != null)
                {
                    _materials.AddRange(structure.PhysicalModel.Materials);
                }
            }

            // now go through all analysis models and
            // get material properties
            if (structure.AnalysisModels != null)
            {
                structure.AnalysisModels.ForEach(delegate(Model model)
                {
                    if (model != null && model.MaterialProperties != null)
                    {
                        _materialProperties.AddRange(model.MaterialProperties);
                    }
                });
            }
        }

        /// <summary>
        /// Constructor. Requires Structure (any defined information will be used)
        /// </summary>
        /// <param name="structure"></param>
        public ModelMaterialsInfo(Structure structure)
        {
            Init();
            PopulateMaterials(structure);
        }

        /// <summary>
        /// Constructor. Requires Structure (any defined information will be used)
        /// </summary>
        /// <param name="structure"></param>
        /// <param name="preferredMaterialStandardsDict"></param>
        public ModelMaterialsInfo(Structure structure, Dictionary<Guid, Standards> preferredMaterialStandardsDict)
        {
            Init(preferredMaterialStandardsDict);
            PopulateMaterials(structure);
        }

        #region Standard implementations

        public double GetYoungModulus(Guid materialID, AnalysisStandards standards = null)
        {
            return GetMaterialPropertyValue(materialID, "Young Modulus", standards);
        }

        public double GetTransversalYoungModulus(Guid materialId, AnalysisStandards standards = null)
        {
            return GetMaterialPropertyValue(materialId, "Transversal Young Modulus", standards);
        }

        public double GetDensity(Guid materialID, AnalysisStandards standards = null)
        {
            return GetMaterialPropertyValue(materialID, "Density", standards);
        }

        public double GetPoissonRatio(Guid materialID, AnalysisStandards standards = null)
        {
            return GetMaterialPropertyValue(materialID, "Poisson Ratio", standards);
        }

        public double GetThermalDilatationCoefficient(Guid materialId, AnalysisStandards standards = null)
        {
            return GetMaterialPropertyValue(materialId, "Thermal Dilatation Coefficient", standards);
        }

        private double GetMaterialPropertyValue(Guid materialID, string key, AnalysisStandards standards = null)
        {
            double? value = TryGetMaterialPropertyValue(materialID, key, standards);
            // A missing value is reported as 0.0, so a caller cannot tell an absent property from
            // one stored as zero; use TryGetMaterialPropertyValue to see the difference.
            return (value != null && value.HasValue) ? value.Value : 0.0;
        }

        public PropertyFunction TryGetPropertyFunctionOrNull(Guid materialId, string functionKey, AnalysisStandards standards = null, bool allowNotSpecifiedStandard = true)
        {
            PropertyFunction function = null;

            // get standard and check that it is found
            bool found;
            Standards standard = GetStandard(materialId, out found, standards);
            // Without a resolved standard and with the fallback off, the neutral standard returned
            // by GetStandard is not tried at all.
            if (!found && !allowNotSpecifiedStandard)
            {
                return function;
            }

            // find material properties
            MaterialProperties properties = _materialProperties.Find(
                delegate(MaterialProperties x){
                    return x.MaterialID == materialId;
                }
                );
            if (properties == null)
            {
                return function;
            }

            // find materialpropertygroup
            List<MaterialPropertyGroup> groups = properties.PropertyGroups;
            function = GetPropertyFunctionOrNull(functionKey, standard, groups);
            if (function != null)
            {
                return function;
            }

            // no value with (possibly null) standard found 

            // if neutral (null)standard type set, fall back do value for no standard
            //could not find value, and no fallback allowed
            if (!allowNotSpecifiedStandard || standard == Standards.NeutralGeneral)
            {
                return function;
            }

            return GetPropertyFunctionOrNull(functionKey, Standards.NeutralGeneral, groups);
        }

        private static PropertyFunction GetPropertyFunctionOrNull(string functionKey, Standards standard, List<MaterialPropertyGroup> materialPropertyGroups)
        {
            MaterialPropertyGroup materialPropertyGroup = materialPropertyGroups.Find(
                delegate(MaterialPropertyGroup x)
                {
                    return x.Standard == standard;
                }
                );

            return GetPropertyFunctionOrNull(functionKey, materialPropertyGroup);
        }

        private static PropertyFunction GetPropertyFunctionOrNull(string functionKey, MaterialPropertyGroup materialPropertyGroup)
        {
            if (materialPropertyGroup == null || materialPropertyGroup.Functions == null || string.IsNullOrEmpty(functionKey))
            {
                return null;
            }

            return materialPropertyGroup.Functions.Find(
                delegate(PropertyFunction x)
                {
                    return x != null && x.Key == functionKey;
                }
                );

        }

        /// <summary>
        /// Tries to retrieve specified material property value by key. 
        /// First tries to get the value for specified standard.
        /// If no such standard or value exists for that standard, fall back to value for null standard type.
        /// Returns null if not found.
        /// </summary>
        /// <param name="materialID"></param>
        /// <param name="propertyKey"></param>
        /// <param name="standards"></param>
        /// <returns></returns>
        public double? TryGetMaterialPropertyValue(Guid materialID, string propertyKey, AnalysisStandards standards = null)
        {
            //get standard type
            bool needsStandard;
            // The out flag is not used here; the neutral group is searched as a fallback whether
            // or not a standard was resolved.
            Standards standard = GetStandard(materialID, out needsStandard, standards);

            //get material properties
            MaterialProperties materialProperties = _materialProperties.Find(
                delegate(MaterialProperties item)
                {
                    return item.MaterialID == materialID;
                }
                );

            if (materialProperties != null)
            {
                //get material property group
                MaterialPropertyGroup materialPropertyGroup = materialProperties.PropertyGroups.Find(
                    delegate(MaterialPropertyGroup x)
                    {
                        return x.Standard == standard;
                    }
                    );

                //if no material property found with that standard
                MaterialPropertyGroup materialPropertyGroupNullStandard = materialProperties.PropertyGroups.Find(
                    delegate(MaterialPropertyGroup x)
                    {
                        return x.Standard == Standards.NeutralGeneral;
                    }
                    );

                //fall back to material property for null standard
                if (materialPropertyGroup == null)
                {
                    materialPropertyGroup = materialPropertyGroupNullStandard;
                }

                //search for material property value
                PropertyValue value = materialPropertyGroup == null ? null : materialPropertyGroup.Values.Find(
                    delegate(PropertyValue x)
                    {
                        return x.Key == propertyKey;
                    }
                    );

                //if not found, search for property value for null standard
                if (value == null && materialPropertyGroupNullStandard != null)
                {
                    value = materialPropertyGroupNullStandard.Values.Find(
                        delegate(PropertyValue x)
                        {
                            return x.Key == propertyKey;
                        }
                        );
                }

                if (value != null)
                {
                    return value.Value;
                }
            }

            // no value found 
            return null;
        }
        #endregion

        /// <summary>
        /// Provides an standard to be used for a material type
        /// </summary>
        /// <param name="materialID"></param>
        /// <param name="found"></param>
        /// <param name="standards"></param>
        /// <returns></returns>
        private Standards GetStandard(Guid materialID, out bool found, AnalysisStandards standards = null)
        {
            Standards ret;

            // first trying with material-specific global _preferredMaterialStandardsDict:
            if (_preferredMaterialStandardsDict != null && _preferredMaterialStandardsDict.TryGetValue(materialID, out ret))
            {
                found = true;
                return ret;
            }

            // Neutral standard is the default for a null standards argument, an unknown material
            // ID, and Generic or NotDefined materials; found stays false for each.
            ret = Standards.NeutralGeneral;
            found = false;

            if (standards != null)
            {
                Material mat = _materials.Find(delegate(Material item)
                {
                    return item.ID == materialID;
                });

                if (mat != null)
                {
                    switch (mat.MaterialType)
                    {
                        case MaterialType.NotDefined:
                        case MaterialType.Generic:
                            break;
                        case MaterialType.Concrete:
                            ret = standards.ConcreteStandard;
                            found = true;
                            break;
                        case MaterialType.Steel:
                            ret = standards.SteelStandard;
                            found = true;
                            break;
                        case MaterialType.Timber:
                            ret = standards.TimberStandard;
                            found = true;
                            break;
                        case MaterialType.StainlessSteel:
                            ret = standards.StainlessSteelStandard;
                            found = true;
                            break;
                        default:
                            break;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// General method to check if a given material has a given characteristic
        /// </summary>
        /// <param name="materialID"></param>
        /// <param name="match"></param>
        /// <returns></returns>
        private bool MatPropMatchesPredicate(Guid materialID, Predicate<MaterialProperties> match)
        {
            // True when any properties entry with this ID matches, so one structural entry among
            // duplicates is enough.
            return _materialProperties.Exists(
                delegate(MaterialProperties item)
                {
                    return (item.MaterialID == materialID &&
                        match(item));
                }
                );        
        }

        public bool IsStructural(Guid materialID)
        {
            return MatPropMatchesPredicate(materialID,
                delegate(MaterialProperties item)
                {
                    return item.IsStructural;
                }
                );
        }

        public bool IsFirecoating(Guid materialID)
        {
            return MatPropMatchesPredicate(materialID,
                delegate(MaterialProperties item)
                {
                    return item.IsFireCoating;
                }
                );
        }

        /// <summary>
        /// No fallback to the neutral standard: the group must exist for exactly the given
        /// standard.
        /// </summary>
        public void TryGetMaterialPropertyGroup(Guid materialID, Standards standard, out bool result, out MaterialPropertyGroup materialPropertyGroup)
        {
            materialPropertyGroup = null;

            MaterialProperties materialProperties = _materialProperties.Find(
                delegate(MaterialProperties item)
                {
                    return item.MaterialID == materialID;
                }
            );
            
            if (materialProperties != null)
            {
                materialPropertyGroup = materialProperties.PropertyGroups.Find(
                    delegate(MaterialPropertyGroup x)
                    {
                        return x.Standard == standard;
                    }
                );
            }

            result = (materialPropertyGroup != null);
        }

        public string TryGetMaterialPropertyValueOrNull(Guid materialId, string propertyKey, AnalysisStandards standards = null)
        {
            MaterialProperties materialProperties = _materialProperties.Find(
                delegate(MaterialProperties item)
                {
                    return item.MaterialID == materialId;
                }
            );


            // Returns before resolving the standard, so no fallback is tried when the material has
            // no properties entry at all.
            if (materialProperties == null || materialProperties.PropertyGroups == null)
            {
                return null;
            }

            //get standard type
        	bool needsStandard;
			Standards standard = GetStandard(materialId, out needsStandard, standards);

            string ret = TryGetMaterialPropertyValueOrNull(materialProperties, propertyKey, standard);

            // An empty string counts as not found, so an empty text under the chosen standard
            // gives way to the neutral standard's text.
            return (string.IsNullOrEmpty(ret) && standard != Standards.NeutralGeneral) ? TryGetMaterialPropertyValueOrNull(materialProperties, propertyKey, Standards.NeutralGeneral) : ret;
        }

		private static string TryGetMaterialPropertyValueOrNull(MaterialProperties materialProperties, string propertyKey, Standards standards)
        {
            MaterialPropertyGroup materialPropertyGroup = materialProperties.PropertyGroups.Find(
                delegate(MaterialPropertyGroup x)
                {
                    return x.Standard == standards;
                }
            );

            if (materialPropertyGroup == null || materialPropertyGroup.Texts == null)
            {
                return null;
            }

            PropertyText propertyText = materialPropertyGroup.Texts.Find(
                delegate(PropertyText x)
                {
                    return x.Key == propertyKey;
                }
            );

            return (propertyText == null) ? null : propertyText.Value;
        }
    }
}
