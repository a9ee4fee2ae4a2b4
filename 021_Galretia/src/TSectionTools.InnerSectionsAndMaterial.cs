using System;
using System.Collections;

namespace Galretia
{
    public partial class TSectionTools
    {
        /// <summary>The section (when withSelf is set) and, for a custom section, all its parts, nested parts included.</summary>
        public static ArrayList GetInnerSections(GalreTia.IDatabaseItem section, bool withSelf)
        {
            var result = new ArrayList();
            if (withSelf) result.Add(section);
            if (section is GalreTia.TCustomSection c)
                for (int i = 0; i < c.Count; i++) result.AddRange(GetInnerSections(c[i], true));
            return result;
        }

        /// <summary>Whether the section uses the material as its default material (the material ChangeMaterial replaces).</summary>
        public static bool ContainsMaterial(object section, Guid materialID) => section is TSection s && s.DefaultMaterial == materialID;
    }
}
