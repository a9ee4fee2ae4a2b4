/*
 * Keeps the state behind an advanced-parameters panel (standard, material and the editable,
 * enabled and hidden flags) and pushes it to the frame plugged in through Load(TFrame). Load(data,
 * standard), the Standard setter and Show refresh that frame only while it is not hidden. They do
 * so by calling the frame's IAdvancedParamaterGUI.UpdateGUI and then SetEditable, with made held
 * false for the whole refresh. A new frame receives this object through Setup, so it can read the
 * shared state back.
 */
namespace AdvancedParameters
{
    using Borland.Delphi;
    using Borland.Vcl;
    using Galretia;
    using GalreTia.Gateway.Client;
    using GalreTia.UBSM.General;
    using System.ComponentModel;
    using Language;
    using Galretia.Units;
    using GalreTia.Units;

    [TUnitNameAttribute("AdvancedParameters")]
    public class TAdvancedParametersCommon : System.IDisposable
    {
        internal Borland.Vcl.TFrame frm;

        public TTaalbox taalBox1;
        public TGalretiaParameters unitParameters;
        /// <summary>
        /// False only while the frame is being refreshed after a state change, and true at all
        /// other times, including right after construction.
        /// </summary>
        public bool made;
        public Standards FStandard;
        public bool FEditable;
        public bool FEnabled;
        public TMaterial FMaterial;
        public MaterialItem FData;
        public bool FHide;
        /// <summary>
        /// Stores the standard; while showing, it redraws the frame and reapplies the editable
        /// state, leaving frames without IAdvancedParamaterGUI untouched.
        /// </summary>
        internal void SetStandard(Standards value)
        {
            FStandard = value;
            if (Showing())
            {
                made = false;
                if (frm is IAdvancedParamaterGUI)
                {
                    (frm as IAdvancedParamaterGUI).UpdateGUI();
                    SetEditable();
                }
                made = true;
            }
        }

        internal void SetEditable(bool value)
        {
            if (value != FEditable)
            {
                FEditable = value;
                SetEditable();
            }
        }

        /// <summary>
        /// Every control is enabled first, so the result is built from a known base. With Enabled
        /// true, controls are restored and then enabled or disabled to match Editable. With Enabled
        /// false, they are turned into text and the frame is told it is disabled; if Editable is
        /// also false, everything is disabled again.
        /// </summary>
        internal void SetEditable()
        {
            if (null != frm)
            {
                GeneralTools.EnableDisable(frm, true);
                if (Enabled)
                {
                    ScreenOp.RestoreControls(frm);
                    GeneralTools.EnableDisable(frm, Editable);
                }
                else
                {
                    ScreenOp.ConvertControlsToText(frm);
                    if (frm is IAdvancedParamaterGUI)
                        (frm as IAdvancedParamaterGUI).SetEnabled(Enabled);
                    if (!Editable)
                        GeneralTools.EnableDisable(frm, false);
                }
            }
        }

        internal void SetEnabled(bool value)
        {
            if (value != FEnabled)
            {
                FEnabled = value;
                SetEditable();
            }
        }

        public static readonly string EMPTY;

        /// <summary>
        /// Language is cast to byte, so only values 0 to 255 reach Execute unchanged, and the
        /// translation file is looked up in the executable's folder.
        /// </summary>
        public TAdvancedParametersCommon(TWinControl parent, TGalretiaParameters unitParameters, int language)
        {
            taalBox1 = new TTaalbox(parent);
            taalBox1.ContainStrings = true;
            taalBox1.TranslationFile = "TaalStrMaterialLibrary.txt";
            taalBox1.Execute((byte)language, false, Borland.Vcl.Units.SysUtils.ExtractFilePath(Borland.Vcl.Units.Forms.Application.ExeName));
            this.unitParameters = unitParameters;
            FHide = false;
            FEditable = true;
            FEnabled = true;
            made = true;
        }

        protected internal bool Disposed_;
        /// <summary>
        /// Disposed_ makes repeated calls harmless, because the frame is disposed on the first call
        /// only.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_) {
                if (null != frm)
                    frm.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Sets FStandard directly rather than through SetStandard, and wraps data.Data in a new
        /// TMaterial on every call, so data must not be null.
        /// </summary>
        public void Load(MaterialItem data, Standards standard)
        {
            FStandard = standard;
            FMaterial = new TMaterial();
            FMaterial.MaterialItem = data.Data;

            if (Showing())
            {
                made = false;
                if (frm is IAdvancedParamaterGUI)
                {
                    (frm as IAdvancedParamaterGUI).UpdateGUI();
                    SetEditable();
                }
                made = true;
            }
        }

        /// <summary>
        /// A different frame replaces the previous one, which is detached and disposed; the new
        /// frame fills the client area and gets Setup so it can bind to this object. Passing the
        /// same frame does nothing, and passing null only clears the reference.
        /// </summary>
        public void Load(TFrame frm)
        {
            if (!object.Equals(this.frm, frm))
                if (null == frm)
                    this.frm = null;
                else
                {
                    if (null != this.frm)
                    {
                        this.frm.Parent = null;
                        this.frm.Dispose();
                    }
                    this.frm = frm;
                    this.frm.Align = TAlign.alClient;
                    if (this.frm is IAdvancedParamaterGUI)
                        (this.frm as IAdvancedParamaterGUI).Setup(this);
                }
        }

        /// <summary>
        /// FHide is set even when no frame is loaded, so later Standard and Load calls skip their
        /// refresh until Show runs.
        /// </summary>
        public void Hide()
        {
            if (null != frm)
                frm.Hide();
            FHide = true;
        }

        /// <summary>
        /// FHide is cleared before the null check, so a frame loaded later is still refreshed by
        /// subsequent changes.
        /// </summary>
        public void Show()
        {
            FHide = false;
            if (null != frm)
            {
                made = false;
                frm.Show();
                if (frm is IAdvancedParamaterGUI)
                {
                    (frm as IAdvancedParamaterGUI).UpdateGUI();
                    SetEditable();
                }
                made = true;
            }
        }

        public bool Showing()
        {
            return !FHide;
        }

        public TFrame CurrentFrame()
        {
            if (null == frm)
                return null;
            else
                return frm;
        }

        [BrowsableAttribute(false)]
        public Standards Standard
        {
            get
            {
                return FStandard;
            }
            set
            {
                SetStandard(value);
            }
        }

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

        [BrowsableAttribute(false)]
        public bool Enabled
        {
            get
            {
                return FEnabled;
            }
            set
            {
                SetEnabled(value);
            }
        }

        /// <summary>
        /// The AdvancedParameters unit's type initializer runs first, before EMPTY gets its value.
        /// </summary>
        static TAdvancedParametersCommon()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AdvancedParameters.Units.AdvancedParameters).TypeHandle);
            EMPTY = "--";
        }
    }
}
