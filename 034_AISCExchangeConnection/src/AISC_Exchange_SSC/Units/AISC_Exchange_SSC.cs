/*
 * Holds a sealed class with a static Initialization method whose body is empty. A call performs no
 * work, and the using directives only import namespaces.
 */
using Borland.Delphi.Units;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using Borland.Vcl.Graphics;
using Borland.Vcl.Messages;
using Galretia.PowerConnect;
using Enumerators;
using Galretia.Units;
using AISC_SSC.Units;
using GalreTia.Units;
using AISC_Exchange_Common_SSC_FMC.Units;
using AISC_CommonClasses.Units;

namespace AISC_Exchange_SSC.Units
{
    public sealed class AISC_Exchange_SSC
    {
        public static void Initialization()
        {
        }
    }
}
