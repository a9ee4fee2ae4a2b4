using System;
using System.Collections;
using GalreTia;

namespace Galretia
{
    /// <summary>An import into the library database was given up (the library could not be loaded).</summary>
    public class DatabaseImportException : Exception
    {
        public DatabaseImportException(string message) : base(message) { }
    }

    /// <summary>
    /// Orders composite sections so that a section comes before every composite section it is a part
    /// of: by nesting depth (a composite of plain parts is depth 0, one holding a depth-0 composite is 1, ...).
    /// </summary>
    public class CCustomSectionComparer : IComparer
    {
        static int Depth(TCustomSection section)
        {
            int depth = 0;
            for (int i = 0; i < section.Count; i++)
                if (section[i] is TCustomSection part)
                    depth = System.Math.Max(depth, Depth(part) + 1);
            return depth;
        }

        public int Compare(object x, object y) => Depth((TCustomSection)x).CompareTo(Depth((TCustomSection)y));
    }
}
