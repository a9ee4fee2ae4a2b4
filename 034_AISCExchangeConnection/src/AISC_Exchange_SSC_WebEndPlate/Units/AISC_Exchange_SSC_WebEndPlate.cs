/*
 * Contains a sealed class exposing a static Initialization method that has no statements, so
 * invoking it has no effect on the program.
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
using AISC_SSC_WebEndPlate.Units;
using GalreTia.Units;
using AISC_CommonClasses.Units;

namespace AISC_Exchange_SSC_WebEndPlate.Units
{
    public sealed class AISC_Exchange_SSC_WebEndPlate
    {
        public static void Initialization()
        {
        }
    }
}
