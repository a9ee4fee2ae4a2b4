/*
 * Abstract base for advanced-parameter frames: subclasses must supply UpdateGUI and may override
 * SetEditable, whose base version does nothing. Because the Editable setter only forwards to
 * SetEditable, FEditable changes only if an override stores it.
 */
using AdvancedParameters;
using Borland.Delphi;
using Borland.Vcl;
using System.ComponentModel;
using Galretia;

namespace Frm_AdvancedParameters
{
    [TUnitNameAttribute("Frm_AdvancedParameters")]
    public abstract partial class TFrameAdvancedParameters : TFrame
    {
        internal protected abstract void UpdateGUI();

        internal protected bool made;
        internal protected bool FEditable;

        [BrowsableAttribute(false)]
        public bool Editable
        {
            get
            {
                return FEditable;
            }
            set
            {
                SetEditable(value);
            }
        }

        internal protected virtual void SetEditable(bool value)
        {
        }

        internal protected static readonly string EMPTY;

        /// <summary>
        /// Only this constructor sets made to true; the one without a language leaves it false.
        /// </summary>
        public TFrameAdvancedParameters(System.ComponentModel.Component AOwner, int language)
            : base(AOwner)
        {
            made = true;
        }

        public TFrameAdvancedParameters(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
        }

        static TFrameAdvancedParameters()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Frm_AdvancedParameters.Units.Frm_AdvancedParameters).TypeHandle);
            // A different placeholder from TAdvancedParametersCommon.EMPTY, which is --.
            EMPTY = "[-]";
        }
    }
}
