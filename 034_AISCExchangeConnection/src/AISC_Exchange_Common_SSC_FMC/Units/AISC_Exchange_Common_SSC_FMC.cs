/*
 * Declares a sealed class in this namespace whose static Initialization method has an empty body,
 * so calling it changes no state and returns at once.
 */
using Borland.Delphi.System;
using Borland.Delphi.Units;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using Borland.Vcl.Graphics;
using Borland.Vcl.Messages;
using Galretia.PowerConnect;
using Enumerators;
using Galretia.Units;
using AISC_SSC.Units;
using GalreTia.Units;
using AISC_CommonClasses.Units;

namespace AISC_Exchange_Common_SSC_FMC.Units
{
    public sealed class AISC_Exchange_Common_SSC_FMC
    {
        public static void Initialization()
        {
        }
    }
}
