// Bridge until issue10c's files (cslibrary.cs, TGridComboBox.cs, DatabaseConnection.cs) are in the build: delete this file on that merge.
using Borland.Vcl;

namespace GalreTia
{
    [Borland.Delphi.TUnitName("GalreTia.ParametricSection")]
    public struct RMeasurement
    {
        public string name;
        public Galretia.EUnitType unitType;
        public string alias;
    }
}

namespace Galretia
{
    public class TGridComboBox : TComboBox
    {
        public TGridComboBox(System.ComponentModel.Component AOwner) : base(AOwner) { }
    }
}

namespace Galretia
{
    // The Access reader and the DB stand-in (issue10c) replace these.
    public class TDataBaseConnection
    {
        public Borland.Vcl.TDataSet RunSearchQuery(string Command) => throw new System.NotSupportedException("Access reader: issue10c");
    }

}

namespace GalreTia
{
    public partial class TErrorbox
    {
        public void Show(System.Exception e, string message) { }
    }
}
