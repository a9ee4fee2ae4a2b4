/*
 * Declares a disposable type whose constructor takes a parent control, a parameter set and a
 * language number.
 */
using Borland.Delphi.System;
using Borland.Vcl;
using Galretia;
using DialogBoxExtension;
using System;

namespace AdvancedParameters
{
    public class TAdvancedParametersCommon :
        IDisposable
    {
        public TAdvancedParametersCommon(TWinControl parent, TGalretiaParameters unitParameters, int language)
        {
        }
    }
}
