/*
 * Declares a partial scroll box subclass whose constructor passes its owner to the base.
 */
using Borland.Vcl;
using Message = System.Windows.Forms.Message;

namespace FenbeBex.GUI
{
    public partial class TGalreTiaScrollBox : TScrollBox
    {
        public TGalreTiaScrollBox(System.ComponentModel.Component AOwner) : base(AOwner) { }
    }
}
