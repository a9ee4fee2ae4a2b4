// Bridge until issue10c's files (cslibrary.cs, TGridComboBox.cs) are in the build: delete this file on that merge.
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
        public TDataSet RunSearchQuery(string Command) => throw new System.NotSupportedException("Access reader: issue10c");
    }

    public class TDataSet
    {
        public void First() { }
        public TField FindField(string name) => null;
        public TField FieldByName(string name) => null;
    }

    public class TField
    {
        public int AsInteger => 0;
        public string AsString => "";
    }

    public class TBlobField : TField { }
}

namespace GalreTia.Units
{
    public sealed class Dlg_ErrorBox
    {
        public static ErrorBoxBridge ErrorBox = new ErrorBoxBridge();
        public class ErrorBoxBridge { public void Show(System.Exception e, string message) { } }
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class Db { }
}
