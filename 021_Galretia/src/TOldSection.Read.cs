using System;
using Borland.Vcl;
using Galretia;
using Galretia.Units;

namespace GalreTia
{
    public partial class TOldSection
    {
        /// <summary>
        /// Reads an old library section node: its name, group, old type number, flags, covers,
        /// steel grade and the measurements (1-based, in the order of GetOldMeasurements).
        /// </summary>
        public void Read(IXMLNode Objet)
        {
            bool found = false;
            FSectionName = GeneralTools.ReadStringInXMLFile(Objet, "Name");
            FGroupName = GeneralTools.ReadStringInXMLFile(Objet, "Group");
            FSectionType = GeneralTools.ReadIntegerInXMLFile(Objet, "SectionType");
            FReadOnly = GeneralTools.ReadBooleanInXMLFile(Objet, "ReadOnly");
            FDefined = GeneralTools.ReadBooleanInXMLFile(Objet, "Defined", true);
            FRolled = GeneralTools.ReadBooleanInXMLFile(Objet, "Rolled");
            FCool = GeneralTools.ReadBooleanInXMLFile(Objet, "Cool");
            FHotFinished = GeneralTools.ReadBooleanInXMLFile(Objet, "HotFinished");
            FSteelGradeName = GeneralTools.ReadStringInXMLFile(Objet, "SteelGrade");
            FUpperCover = GeneralTools.ReadDoubleInXMLFile(Objet, "UpperCover");
            FLowerCover = GeneralTools.ReadDoubleInXMLFile(Objet, "LowerCover");
            FLeftCover = GeneralTools.ReadDoubleInXMLFile(Objet, "LeftCover");
            FRightCover = GeneralTools.ReadDoubleInXMLFile(Objet, "RightCover");
            var list = GeneralTools.GetXMLChildObject(Objet, "Measurements", ref found);
            int count = found ? list.GetChildNodes().GetCount() : 0;
            afm = new double[count + 1];
            for (int i = 0; i < count; i++)
                afm[i + 1] = GeneralTools.StringToFloat(GeneralTools.GetXMLChildObjectWithIndex(list, i, ref found).GetText());
        }

        /// <summary>Reads the section of the old Access library: its row in Sections and the measurements M1, M2, ... of that row.</summary>
        public void Read(ROldSectionName o, TDataBaseConnection db)
        {
            FSectionName = o.sectionName;
            FGroupName = o.groupName;
            // The Id is a parameter of the connection's query (the one RunSearchQuery runs).
            Borland.TADOQuery row = db.ADOQuery;
            row.ParamCheck = true;
            row.SQL.Clear();
            row.SQL.Add("SELECT * FROM Sections WHERE Id = :Id");
            row.Parameters.ParamByName("Id").Value = o.index;
            row.Open();
            row.First();
            FSectionType = row.FieldByName("SectionType").AsInteger;
            var values = new System.Collections.Generic.List<double> { 0 };
            for (var f = row.FindField("M1"); f != null; f = row.FindField("M" + values.Count))
                values.Add(GeneralTools.StringToFloat(f.AsString));
            afm = values.ToArray();
            FDefined = true;
        }
    }
}
