/*
 * Looks up points by ID inside a chosen analysis model of the wrapped structure, and finds whether
 * an equal material or parametric section already exists there. Each query first resolves the
 * analysis model by its ID and returns false if no model has that ID. Equality is decided by
 * critical-content hash codes in two steps. First the analysis model's property lists are
 * searched, and a match gives an ID. Then the physical-model object with that ID is hashed and
 * compared. A section matches only if its material also matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalreTia.UBSM.Analysis;
using GalreTia.UBSM.Analysis.Geometry;
using GalreTia.UBSM.Math;
using GalreTia.UBSM.Physical;
using GalreTia.Math;
using Model = GalreTia.UBSM.Analysis.Model;

namespace GalreTia.UBSM.Tools
{
    using Material = GalreTia.UBSM.Physical.Material;
    /// <summary>
    /// Provides an interface with a UBSM structure.
    /// In addition to retrieving information about the structure,
    /// this class also implements methods to Pick specific elements (Points, Bars)
    /// from a Structure, which can be useful when developing visualization software.
    /// </summary>
    public class StructureInfo
    {
        /// <summary>
        /// A reference to the input structure
        /// </summary>
        private Structure _structure;

        /// <summary>
        /// Later calls read AnalysisModels and PhysicalModel from this structure each time they
        /// run, so it must be set before any query.
        /// </summary>
        public StructureInfo(Structure structure)
        {
            _structure = structure;
        }


        /// <summary>
        /// Returns the point with PointID and analysisModelID in analysis.
        /// This method is useful to retrieve information about points.
        /// </summary>
        /// <param name="pointID">ID of the point</param>
        /// <param name="analysisModelID">The analysis model in which the point should be looked for</param>
        /// <param name="point"></param>
        /// <returns></returns>
        public bool TryGetPoint(int pointID, Guid analysisModelID, out Point point)
        {
            // Assigned first because an out parameter must be set before the early return. If the
            // model exists but the point does not, Find leaves it null.
            point = new Point();

            Model model;
            if (!TryGetAnalysisModel(analysisModelID, out model))
            {
                return false;
            }

            // Takes the first point with a matching ID, or null when none has it.
            point = model.Points.Find(delegate(Point x)
                                                 {
                                                     return x.ID == pointID;
                                                 });
            return (point != null);
        }

        /// <summary>
        /// Returns the point location.
        /// </summary>
        /// <param name="pointID"></param>
        /// <param name="analysisModelID"></param>
        /// <param name="location"></param>
        /// <returns></returns>
        public bool TryGetPointLocation(int pointID, Guid analysisModelID, out Vector3 location)
        {
            // Default value so the out parameter is set on the failure path. It is replaced only
            // when the point is found.
            location = new Vector3();

            Point point;
            if (!TryGetPoint(pointID, analysisModelID, out point))
            {
                return false;
            }

            location = point.Location;
            return true;
        }


        /// <summary>
        /// Returns true when the model holds material properties with the same critical-content
        /// hash as properties, and the physical material with that MaterialID hashes the same as
        /// material. The id is set whenever the properties match, even if the material comparison
        /// then fails.
        /// </summary>
        public bool HasEqualMaterial(Material material, MaterialProperties properties, Guid analysisModelID, out Guid id)
        {
            bool result = false;

            id = new Guid();
            Model model;
            if (!TryGetAnalysisModel(analysisModelID, out model))
            {
                return false;
            }

            // A null properties argument skips the search, so the result is false and id stays an
            // empty Guid.
            if (properties != null && HasEqualMaterialProperties(properties, model, out id))
            {
                Guid matID = id;
                Material existentMat = _structure.PhysicalModel.Materials.Find(
                    delegate(Material x)
                    {
                        return x.ID == matID;
                    }
                );

                // Objects count as equal only by their hash codes, not by comparing fields.
                result = (material.GetCriticalContentHashCode() == existentMat.GetCriticalContentHashCode());
            }

            return result;
        }

        /// <summary>
        /// Same two-step pattern as HasEqualMaterial, but id receives the SectionID. The result is
        /// true only if the section properties, the parametric section and the material all match.
        /// </summary>
        public bool HasEqualParametricSection(ParametricSection section, SectionProperties properties, Material material, MaterialProperties materialProperties, Guid analysisModelID, out Guid id)
        {
            bool result = false;

            id = new Guid();
            Model model;
            if (!TryGetAnalysisModel(analysisModelID, out model))
            {
                return false;
            }

            if (properties != null && HasEqualSectionProperties(properties, model, out id))
            {
                Guid sectID = id;
                ParametricSection existentSection = _structure.PhysicalModel.ParametricSections.Find(
                    delegate(ParametricSection x)
                    {
                        return x.ID == sectID;
                    }
                );

                if (section.GetCriticalContentHashCode() == existentSection.GetCriticalContentHashCode())
                {
                    Guid materialID;
                    // The material ID found here is discarded, so id still holds the matched
                    // section ID.
                    result = HasEqualMaterial(material, materialProperties, analysisModelID, out materialID);
                }
            }

            return result;
        }


        private bool TryGetAnalysisModel(Guid modelID, out Model model)
        {
            // The first model whose ID matches wins.
            model = _structure.AnalysisModels.Find(
                delegate(Model x)
                {
                    return x.ID == modelID;
                }
            );

            return (model != null);
        }

        /// <summary>
        /// Finds the first entry whose critical-content hash equals that of properties and returns
        /// its MaterialID. For example, if no entry has the same hash, the result is false and id
        /// is an empty Guid.
        /// </summary>
        private bool HasEqualMaterialProperties(MaterialProperties properties, Model analysisModel, out Guid id)
        {
            bool result = false;
            id = new Guid();

            List<MaterialProperties> allMatCriticalEqualProperties = analysisModel.MaterialProperties;
            int hashcode = properties.GetCriticalContentHashCode();

            MaterialProperties foundMat = allMatCriticalEqualProperties.Find(
                delegate(MaterialProperties x)
                {
                    return x.GetCriticalContentHashCode().Equals(hashcode);
                }
            );

            if (foundMat != null)
            {
                result = true;
                id = foundMat.MaterialID;
            }

            return result;
        }

        /// <summary>
        /// Mirrors HasEqualMaterialProperties for section properties and returns the matched
        /// SectionID.
        /// </summary>
        private bool HasEqualSectionProperties(SectionProperties properties, Model analysisModel, out Guid id)
        {
            bool result = false;
            id = new Guid();

            List<SectionProperties> allSectionCriticalEqualProperties = analysisModel.SectionProperties;
            int hashcode = properties.GetCriticalContentHashCode();

            SectionProperties foundSection = allSectionCriticalEqualProperties.Find(
                delegate(SectionProperties x)
                {
                    return x.GetCriticalContentHashCode().Equals(hashcode);
                }
            );

            if (foundSection != null)
            {
                result = true;
                id = foundSection.SectionID;
            }

            return result;
        }
    }
}
