using System;
using ObvaNia.Database;

namespace DiamondsLibrary.Results
{
    /// <summary>
    /// Counts of the result rows per element kind: two per line (its ends), one per triangle.
    /// </summary>
    [Serializable]
    public class ResultModel : ICloneable
    {
        public int LineResultCount;
        public int TriangleResultCount;

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>
    /// Where a result table is written: the group's folder under a category folder, one file per
    /// load case, combination or mode.
    /// </summary>
    [Serializable]
    public class ResultTableInfo : ITableInfo
    {
        public ResultGroup Group;
        public string Category;
        public string Name;

        public ResultTableInfo(ResultGroup group, string category, string name)
        {
            Group = group;
            Category = category;
            Name = name;
        }

        public string SubDirectory
        {
            get { return Category + @"\" + Group; }
        }

        public string FileName
        {
            get { return Name; }
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>
    /// The rows of one result table.
    /// </summary>
    [Serializable]
    public class ResultContainer : TableDataContainer
    {
        public override object Clone()
        {
            ResultContainer rc = new ResultContainer();
            foreach (TableDataObject tdo in this) rc.Add((TableDataObject)tdo.Clone());
            return rc;
        }
    }
}
