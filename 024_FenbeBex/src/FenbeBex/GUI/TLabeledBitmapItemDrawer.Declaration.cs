/*
 * Declares a speed-button subclass and aliases two types from AdvancedParameters.
 */
using Borland.Vcl;
using Galretia;

using Standards = AdvancedParameters.Standards;
using IStandard = AdvancedParameters.IStandard;

namespace FenbeBex.GUI
{
    public class TLabeledBitmapItemDrawer : TSpeedButton
    {
    }
}
