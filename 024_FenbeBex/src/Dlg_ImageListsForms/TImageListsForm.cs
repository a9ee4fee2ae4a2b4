/*
 * Declares a form type whose constructor only passes its owner to the base form.
 */
using Borland.Vcl;
using Borland.Delphi.System;
using Galretia;

namespace Dlg_ImageListsForms
{
    public class TImageListsForm : TForm
    {
        public TImageListsForm(System.ComponentModel.Component AOwner) : base(AOwner) { }
    }
}
