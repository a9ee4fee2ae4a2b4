/*----------------------------------------------------------------------------------------

--GENERALITIES----------------------------------------------------------------------------
Name:           ConnectionResults.cs
Description:    Define the normal forces on the connection with the hollow sections
----------------------------------------------------------------------------------------*/

using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Galretia.PowerConnect
{
    /// <summary>
    /// Auto layout lets the runtime reorder the fields, so this struct cannot be marshalled to
    /// native code as is.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    [TUnitName("Galretia.PowerConnect.ConnectionResults")]
    public struct NormalForcesOnConnectionWithHollowSections
    {

        public int LoadConfiguration;
        /// <summary>
        /// A reference type, so copying the struct shares the array and does not duplicate it. A
        /// default value holds null here.
        /// </summary>
        public double[] NormalForceOnEachDiagonal;
    }
}
