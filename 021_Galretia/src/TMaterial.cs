using System;
using GalreTia;

namespace Galretia
{
    /// <summary>A material of the database: the UBSM material with its properties per standard.</summary>
    [Borland.Delphi.TUnitName("Galretia.Material")]
    public partial class TMaterial : TDatabaseItem
    {
    }
}
