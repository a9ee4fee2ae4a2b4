/*
 * Declares a drag object subclass with no members of its own.
 */
using System.Windows.Forms;

using Borland.Vcl;
using Galretia;
using Borland.Delphi.System;
using GalreTia.UBSM.General;

namespace FenbeBex.View
{
    public class TIntegerDragObject : TDragObject
    {
    }
}
