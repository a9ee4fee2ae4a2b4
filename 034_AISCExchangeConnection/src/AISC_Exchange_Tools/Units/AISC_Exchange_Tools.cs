/*
 * Declares a sealed class with an empty static Initialization method, so calling it does nothing
 * and returns at once.
 */
using Borland.Delphi.System;
using Borland.Delphi.Units;
using Borland.Vcl.Classes;
using Borland.Vcl.Controls;
using Borland.Vcl.Forms;
using Borland.Vcl.Graphics;
using Borland.Vcl.Messages;
using ToolboxInterface;
using Galretia.Units;
using Borland.Vcl.Units;
using Galretia.PowerConnect.Units;

namespace AISC_Exchange_Tools.Units
{
    public sealed class AISC_Exchange_Tools
    {
        public static void Initialization()
        {
        }
    }
}
