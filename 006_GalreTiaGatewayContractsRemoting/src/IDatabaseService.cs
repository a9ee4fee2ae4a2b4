using System;
using System.Collections.Generic;
using GalreTia.UBSM.Analysis;
using GalreTia.UBSM.Analysis.Geometry;
using GalreTia.UBSM.General;
using GalreTia.UBSM.Physical;
using GalreTia.UBSM.Physical.Connections;

namespace GalreTia.Gateway.Contracts.Remoting
{
    using Material = GalreTia.UBSM.Physical.Material;
    /// <summary>
    /// Defines a service which interfaces the UBSM database present in the gateway database.
    /// </summary>
    public interface IDatabaseService
    {
        #region Databank related
        /// <summary>
        /// Indicates if the database is up to date and ready for use or not.
        /// </summary>
        /// <returns></returns>
        bool IsDatabaseComplete();
        /// <summary>
        /// Gets the amount of materials present in the materials table.
        /// </summary>
        /// <returns>The amount of materials</returns>
        int GetNumberOfMaterials();

        /// <summary>
        /// Gets the UBSM materials.
        /// </summary>
        /// <returns></returns>
        List<Material> GetMaterials();
        /// <summary>
        /// Gets a database item history for a material.
        /// </summary>
        DatabaseItemHistory GetMaterialHistory(Guid id);
        /// <summary>
        /// Gets a material in the database for it's GUID.
        /// Note that materials may be returned only if they have non-internal, valid
        /// ID's.
        /// </summary>
        /// <param name="id">The ID.</param>
        /// <returns></returns>
        Material GetMaterial(Guid id);

        /// <summary>
        /// Gets an old material in the database for it's GUID.
        /// Note that materials may be returned only if they have non-internal, valid
        /// ID's.
        /// </summary>
        /// <param name="id">The ID.</param>
        /// <param name="version">The version number</param>
        /// <returns></returns>
        Material GetOldMaterial(Guid id, int version);

        /// <summary>
        /// Gets a material item in the database for it's GUID and version.
        /// Note that materials may be returned only if they have non-internal, valid
        /// ID's.
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="id"></param>
        /// <param name="props"></param>
        /// <returns></returns>
        Material GetMaterialItem(Guid id, int version, out MaterialProperties props);

        /// <summary>
        /// Gets material properties for a certain material.
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        MaterialProperties GetMaterialProperties(Guid id);
        /// <summary>
        /// Gets an old version of material properties for a certain material.
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        MaterialProperties GetOldMaterialProperties(Guid id, int version);
        /// <summary>
        /// Gets all section sets created able to be seen by a certain user..
        /// </summary>
        /// <returns></returns>
        List<ItemSet> GetSectionSets();
        /// <summary>
        /// Gets the amount of parametric sections.
        /// </summary>
        /// <param name="clientId"></param>
        /// <returns></returns>
        int GetNumberOfParametricSections();

        /// <summary>
        /// Gets all non build in parametric sections.
        /// </summary>
        /// <param name="clientId"></param>
        /// <returns></returns>
        List<ParametricSection> GetParametricSections();
        /// <summary>
        /// Gets a database item history for a parametric section.
        /// </summary>
        DatabaseItemHistory GetParametricSectionHistory(Guid id);

        /// <summary>
        /// Gets a parametric section for its GUID.
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        ParametricSection GetParametricSection(Guid id);

        /// <summary>
        /// Gets an old parametric section for its GUID.
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="id"></param>
        /// <param name="version"></param>
        /// <returns></returns>
        ParametricSection GetOldParametricSection(Guid id, int version);

        /// <summary>
        /// Gets a parametric section and its analysis properties from the database.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="props"></param>
        /// <returns></returns>
        ParametricSection GetParametricSectionItem(Guid id, int version, out SectionProperties props);

        /// <summary>
        /// Gets the amount of custom sections.
        /// </summary>
        /// <param name="clientId"></param>
        /// <returns></returns>
        int GetNumberOfCustomSections();

        /// <summary>
        /// Gets all non build in custom sections.
        /// </summary>
        /// <param name="clientId"></param>
        /// <returns></returns>
        List<CustomSection> GetCustomSections();
        /// <summary>
        /// Gets a database item history for a custom section.
        /// </summary>
        DatabaseItemHistory GetCustomSectionHistory(Guid id);

        /// <summary>
        /// Gets a custom section for its GUID.
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        CustomSection GetCustomSection(Guid id);

        /// <summary>
        /// Gets an old custom section for its GUID.
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        CustomSection GetOldCustomSection(Guid id, int version);

        /// <summary>
        /// Gets a custom section and its analysis properties from the database.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="props"></param>
        /// <returns></returns>
        CustomSection GetCustomSectionItem(Guid id, int version, out SectionProperties props);

        /// <summary>
        /// Gets the amount of variable sections.
        /// </summary>
        /// <param name="clientId"></param>
        /// <returns></returns>
        int GetNumberOfVariableSections();

        /// <summary>
        /// Gets all variable sections.
        /// </summary>
        /// <param name="clientId"></param>
        /// <returns></returns>
        List<VariableSection> GetVariableSections();
        /// <summary>
        /// Gets a database item history for a variable section.
        /// </summary>
        DatabaseItemHistory GetVariableSectionHistory(Guid id);
        /// <summary>
        /// Gets a variable section for its GUID.
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        VariableSection GetVariableSection(Guid id);

        /// <summary>
        /// Gets an old variable section for its GUID.
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        VariableSection GetOldVariableSection(Guid id, int version);

        /// <summary>
        /// Gets the amount of plate sections.
        /// </summary>
        /// <param name="clientId"></param>
        /// <returns></returns>
        int GetNumberOfPlateSections();

        /// <summary>
        /// Gets all plate sections.
        /// </summary>
        /// <param name="clientId"></param>
        /// <returns></returns>
        List<PlateSection> GetPlateSections();
        /// <summary>
        /// Gets a database item history for a plate section.
        /// </summary>
        DatabaseItemHistory GetPlateSectionHistory(Guid id);

        /// <summary>
        /// Gets a plate section for its GUID.
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        PlateSection GetPlateSection(Guid id);

        /// <summary>
        /// Gets an old plate section for its GUID.
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        PlateSection GetOldPlateSection(Guid id, int version);

        /// <summary>
        /// Gets sectionproperties for a certain section.
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        SectionProperties GetSectionProperties(Guid id);

        /// <summary>
        /// Gets an old version of sectionproperties for a certain section.
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        SectionProperties GetOldSectionProperties(Guid id, int version);

        /// <summary>
        /// Gets the amount of anchor bolts in the database.
        /// </summary>
        /// <param name="clientId"></param>
        /// <returns></returns>
        int GetNumberOfAnchorBolts();

        /// <summary>
        /// Gets all anchor bolts in the database.
        /// </summary>
        /// <param name="clientId"></param>
        /// <returns></returns>
        List<AnchorBolt> GetAnchorBolts();
        /// <summary>
        /// Gets a database item history for an anchor bolt.
        /// </summary>
        DatabaseItemHistory GetAnchorBoltHistory(Guid id);

        /// <summary>
        /// Gets an anchor bolt with a certain GUID.
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        AnchorBolt GetAnchorBolt(Guid id);

        /// <summary>
        /// Gets an anchor bolt with a certain GUID and version.
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        AnchorBolt GetOldAnchorBolt(Guid id, int version);

        /// <summary>
        /// Gets the amount of bolts in the database.
        /// </summary>
        /// <param name="clientId"></param>
        /// <returns></returns>
        int GetNumberOfBolts();

        /// <summary>
        /// Gets all bolts in the database.
        /// </summary>
        /// <returns></returns>
        List<Bolt> GetBolts();

        /// <summary>
        /// Gets a database item history for a bolt.
        /// </summary>
        DatabaseItemHistory GetBoltHistory(Guid id);
        /// <summary>
        /// Gets a bolt with a certain GUID.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Bolt GetBolt(Guid id);

        /// <summary>
        /// Gets a bolt with a certain GUID and version.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="version"></param>
        /// <returns></returns>
        Bolt GetOldBolt(Guid id, int version);

        /// <summary>
        /// Gets the amount of nuts in the database.
        /// </summary>
        /// <param name="clientId"></param>
        /// <returns></returns>
        int GetNumberOfNuts();
        /// <summary>
        /// Gets a database item history for a nut.
        /// </summary>
        DatabaseItemHistory GetNutHistory(Guid id);
        /// <summary>
        /// Gets all nuts in the database.
        /// </summary>
        /// <param name="clientid"></param>
        /// <returns></returns>
        List<Nut> GetNuts();

        /// <summary>
        /// Gets a nut with a certain GUID.
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        Nut GetNut(Guid id);

        /// <summary>
        /// Gets a nut with a certain GUID and version.
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        Nut GetOldNut(Guid id, int version);

        /// <summary>
        /// Gets the amount of washers in the database.
        /// </summary>
        /// <param name="clientId"></param>
        /// <returns></returns>
        int GetNumberOfWashers();

        /// <summary>
        /// Gets all washers in the database.
        /// </summary>
        /// <param name="clientid"></param>
        /// <returns></returns>
        List<Washer> GetWashers();
        /// <summary>
        /// Gets a database item history for a washer.
        /// </summary>
        DatabaseItemHistory GetWasherHistory(Guid id);
        /// <summary>
        /// Gets a washer with a certain GUID.
        /// </summary>
        /// <param name="clientid"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        Washer GetWasher(Guid id);

        /// <summary>
        /// Gets a washer with a certain GUID and version.
        /// </summary>
        /// <param name="clientId"></param>
        /// <returns></returns>
        Washer GetOldWasher(Guid id, int version);

        /// <summary>
        /// Gets the amount of soil profiles in the database.
        /// </summary>
        /// <param name="clientId"></param>
        /// <returns></returns>
        int GetNumberOfSoilProfiles();

        /// <summary>
        /// Gets all SoilProfiles in the database.
        /// </summary>
        /// <param name="clientId"></param>
        /// <returns></returns>
        List<SoilProfile> GetSoilProfiles();

        /// <summary>
        /// Gets a soilprofile with a certain GUID.
        /// </summary>
        /// <param name="clientid"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        SoilProfile GetSoilProfile(Guid id);

        /// <summary>
        /// Gets a soilprofile with a certain GUID and version.
        /// </summary>
        /// <param name="clientid"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        SoilProfile GetOldSoilProfile(Guid id, int version);


        /// <summary>
        /// Saves material to the database.
        /// </summary>
        /// <param name="mat"></param>
        /// <returns></returns>
        void SaveMaterial(Material mat, MaterialProperties props);

        /// <summary>
        /// Saves materials to the database.
        /// </summary>
        void SaveMaterials(List<Material> materials, List<MaterialProperties> props);

        /// <summary>
        /// Saves parametric section to the database.
        /// </summary>
        /// <param name="CLIENTID"></param>
        /// <param name="mat"></param>
        /// <returns></returns>
        void SaveParametricSection(ParametricSection sect, SectionProperties props);

        /// <summary>
        /// Saves parametric sections to the database.
        /// </summary>
        void SaveParametricSections(List<ParametricSection> sections, List<SectionProperties> props);

        /// <summary>
        /// Saves custom section to the database.
        /// </summary>
        /// <param name="CLIENTID"></param>
        /// <param name="mat"></param>
        /// <returns></returns>
        void SaveCustomSection(CustomSection sect, SectionProperties props);

        /// <summary>
        /// Saves custom sections to the database.
        /// </summary>
        void SaveCustomSections(List<CustomSection> sections, List<SectionProperties> props);

        /// <summary>
        /// Saves variablesection to the database.
        /// </summary>
        void SaveVariableSection(VariableSection sect);

        /// <summary>
        /// Saves variablesections to the database.
        /// </summary>
        void SaveVariableSections(List<VariableSection> sections);

        /// <summary>
        /// Saves platesection to the database.
        /// </summary>
        void SavePlateSection(PlateSection sect);

        /// <summary>
        /// Saves platesections to the database.
        /// </summary>
        void SavePlateSections(List<PlateSection> sections);

        /// <summary>
        /// Saves an anchor bolt to the database.
        /// </summary>
        /// <param name="bolt"></param>
        void SaveAnchorBolt(AnchorBolt bolt);

        /// <summary>
        /// Saves anchor bolts to the database.
        /// </summary>
        /// <param name="bolts"></param>
        void SaveAnchorBolts(List<AnchorBolt> bolts);

        /// <summary>
        /// Saves a bolt to the database.
        /// </summary>
        /// <param name="clientid"></param>
        /// <param name="bolt"></param>
        void SaveBolt(Bolt bolt);

        /// <summary>
        /// Saves bolts to the database.
        /// </summary>
        /// <param name="clientid"></param>
        /// <param name="bolts"></param>
        void SaveBolts(List<Bolt> bolts);

        /// <summary>
        /// Saves a nut to the database.
        /// </summary>
        /// <param name="clientid"></param>
        /// <param name="nut"></param>
        void SaveNut(Nut nut);

        /// <summary>
        /// Saves nuts to the database.
        /// </summary>
        void SaveNuts(List<Nut> nuts);

        /// <summary>
        /// Saves a washer to the database.
        /// </summary>
        void SaveWasher(Washer washer);

        /// <summary>
        /// Saves washers to the database.
        /// </summary>
        void SaveWashers(List<Washer> washers);

        /// <summary>
        /// Saves a section set to the database.
        /// </summary>
        void SaveSectionSet(ItemSet set);

        /// <summary>
        /// Deletes a section set from the database.
        /// </summary>
        void DeleteSectionSet(Guid id);

        /// <summary>
        /// Saves a soilprofile to the database.
        /// </summary>
        void SaveSoilProfile(SoilProfile profile);

        /// <summary>
        /// Saves soilprofiles to the database.
        /// </summary>
        void SaveSoilProfiles(List<SoilProfile> profiles);

        #endregion
    }
}
