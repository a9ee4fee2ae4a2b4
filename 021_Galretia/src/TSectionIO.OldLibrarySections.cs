using System.Collections;
using System.Collections.Generic;

namespace GalreTia
{
    public partial class TSectionIO
    {
        /// <summary>
        /// Reads the sections of the old-format library at path named in oldNames (ROldSectionName): each
        /// section with its materials, and its group as a pair of section ID and group name; names that
        /// cannot be read go to failed.
        /// </summary>
        public static ArrayList GetFromLibrary(string path, ArrayList oldNames, ref ArrayList materials, ref ArrayList groups, ref ArrayList failed)
        {
            var result = new ArrayList();
            materials = materials ?? new ArrayList();
            groups = groups ?? new ArrayList();
            failed = failed ?? new ArrayList();
            using (var db = new TDataBaseConnection(path))
                foreach (ROldSectionName name in oldNames)
                {
                    string sut = TOldSUSection.ReadSUTFile(TOldSUSection.hv.Instance, name, db);
                    IDatabaseItem section = null;
                    ArrayList sectionMaterials = null;
                    if (sut != "") TOldSUSection.SUTStringtoUBSM(TOldSUSection.hv.Instance, sut, ref section, ref sectionMaterials);
                    if (section == null) { failed.Add(name); continue; }
                    result.Add(section);
                    materials.AddRange(sectionMaterials ?? new ArrayList());
                    groups.Add(new KeyValuePair<System.Guid, string>(section.ID, name.groupName));
                }
            return result;
        }
    }
}
