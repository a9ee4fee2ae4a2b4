/*
 * Declares a tree view subclass and one class-reference object that stands for its type.
 */
using Galretia;
using Borland.Delphi.System;
using Borland.Vcl;
using System.Windows.Forms;

namespace FenbeBex.GUI
{
    public class TCheckTreeView : TTreeView
    {
        public TCheckTreeView(System.ComponentModel.Component AOwner) : base(AOwner) { }

        /// <summary>The class reference the unit registers.</summary>
        public sealed class MetaClass : Borland.Delphi.TClass
        {
            /// <summary>
            /// The private constructor makes this field the only instance, built once from
            /// typeof(TCheckTreeView).
            /// </summary>
            public static readonly MetaClass Instance = new MetaClass();
            MetaClass() : base(typeof(TCheckTreeView)) { }
        }
    }
}
