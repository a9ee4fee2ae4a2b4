/*
 * Declares a panel type built on TGalreTiaScrollBox, passing its owner through.
 */
using Borland.Vcl;

namespace FenbeBex.GUI
{
    public class TItemPanel : TGalreTiaScrollBox
    {
        public TItemPanel(System.ComponentModel.Component AOwner) : base(AOwner) { }
    }
}
