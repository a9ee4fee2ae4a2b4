/*
 * Provides a modal error dialog and a set of material-data types. TErrorbox shows either one
 * exception or a list of errors, with a details memo. FormShow collapses the memo,
 * ButtonDetailsClick toggles it, and both go through UpdateSize. The dialog is reached by the
 * instance Show overloads, by the static ShowForm and ShowNewErrorForm helpers, or by a window
 * message whose WParam carries the parameters. The material types are a legacy buckling item, a
 * strength value struct, and an abstract strength item with two subclasses that keep two strength
 * values plus limits and can copy, clone, compare and load themselves from XML. Each type's static
 * constructor runs the class constructor of its unit type.
 */
using Borland.Delphi;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Vcl.Units;
using Galretia;
using Galretia.Units;
using static System.Runtime.CompilerServices.RuntimeHelpers;

namespace GalreTia
{
    [TUnitNameAttribute("GalreTia.Dlg_ErrorBox")]
    public partial class TErrorbox : TForm
    {

        /// <summary>
        /// Holds the detail text: either the exception message and stack trace, or the subheader
        /// followed by the joined error list. It is visible only while FDetailed is true.
        /// </summary>
        public TMemo Memo1;

        public TButton ButtonOK;

        public TButton ButtonDetails;

        public TLabel lblGeneral;

        public TLabel Label1;

        public TImage Image1;

        public TButton ButtonCancel;

        /// <summary>
        /// Expanded or collapsed state. UpdateSize reads it to pick the height and the memo
        /// visibility, so a change to it needs a following UpdateSize call to take effect on
        /// screen.
        /// </summary>
        internal bool FDetailed;
        /// <summary>
        /// Every showing starts collapsed, so the details caption gets the "&gt;&gt;" suffix that
        /// matches the collapsed state.
        /// </summary>
        public void FormShow(object Sender)
        {
            FDetailed = false;
            UpdateSize();
            ButtonDetails.Caption = TBDTaalBox.GetString(TBDTaalBox.eq.ra, 79) + ">>";
        }

        /// <summary>
        /// Flips the state, then rebuilds the caption around localized string 79: a "&lt;&lt;"
        /// prefix when expanded, a "&gt;&gt;" suffix when collapsed. The resize comes last so the
        /// height follows the new state.
        /// </summary>
        public void ButtonDetailsClick(object Sender)
        {
            FDetailed = !FDetailed;
            if (FDetailed)
            {
                ButtonDetails.Caption = "<<" + TBDTaalBox.GetString(TBDTaalBox.eq.ra, 79);
            }
            else
            {
                ButtonDetails.Caption = TBDTaalBox.GetString(TBDTaalBox.eq.ra, 79) + ">>";
            }
            UpdateSize();
        }

        /// <summary>
        /// Heights are fixed: 276 when expanded, to leave room for the memo, and 159 when
        /// collapsed. The memo is hidden in the collapsed layout so it does not draw past the
        /// shortened form.
        /// </summary>
        internal void UpdateSize()
        {
            if (FDetailed)
            {
                Height = 276;
            }
            else
            {
                Height = 159;
            }
            Memo1.Visible = FDetailed;
        }

        /// <summary>
        /// Handles window message 1037. TMessageWrapper.GetData unwraps the parameter object from
        /// WParam, and a null result means nothing is shown. A fresh dialog is created for each
        /// message and freed in the finally block, even if showing it throws.
        /// </summary>
        [MessageMethodAttribute(1037)]
        public virtual void OnError(ref TMessage Msg)
        {
            object data;
            data = TMessageWrapper.GetData(TMessageWrapper.gc.sl, ref Msg.WParam);
            if (data != null)
            {
                var errorBox = new TErrorbox((Component)null);
                try
                {
                    // Dispatches on the payload type. TErrorBoxParameters goes to the
                    // single-exception DoShow and TExtendedErrorBoxParameters to the error-list
                    // DoShow. Any other type creates and frees the box without showing it.
                    if (data is TErrorBoxParameters)
                    {
                        {
                            var parameters = (TErrorBoxParameters)data;
                            errorBox.DoShow(parameters.E, parameters.customMsg);
                        }
                    }
                    else
                    {
                        if (data is TExtendedErrorBoxParameters)
                        {
                            {
                                var extendedParameters = (TExtendedErrorBoxParameters)data;
                                errorBox.DoShow(extendedParameters.EL, extendedParameters.GeneralMsg, extendedParameters.SubHeader, extendedParameters.SpacingChar, extendedParameters.Msg, extendedParameters.btns);
                            }
                        }
                    }
                }
                finally
                {
                    errorBox.Free();
                }
            }
        }

        /// <summary>
        /// Returns the ShowModal result. An EIniFileException is never displayed: that branch calls
        /// RaiseLastOSError, which throws instead of showing the box.
        /// </summary>
        internal int DoShow(Exception E, [DefaultParameterValue("")]string customMsg)
        {
            int result = 0;
            var tmp = E as EIniFileException;
            if ((tmp != null))
            {
                SysUtils.RaiseLastOSError();
            }
            else
            {
                // A null or empty customMsg falls back to the exception message for the headline.
                // The memo always gets the message, a blank line, then the stack trace, whichever
                // headline was chosen.
                if (((customMsg ?? "").Length) > 0)
                {
                    Label1.Caption = customMsg;
                }
                else
                {
                    Label1.Caption = E.Message;
                }
                lblGeneral.Caption = TBDTaalBox.GetString(TBDTaalBox.eq.ra, 80);
                Memo1.Text = E.Message + "\r\n" + "\r\n" + E.StackTrace;
                result = ShowModal();
            }
            return result;
        }

        /// <summary>
        /// Fills the dialog from an error list and returns the ShowModal result, so callers can
        /// tell which button closed it. The Cancel button is shown only when the mbCancel bit is
        /// set in btns, so the default btns, which holds only mbOK, hides it. The window caption
        /// always comes from localized string 0.
        /// </summary>
        internal int DoShow(TErrorList EL, [DefaultParameterValue("")]string GeneralMsg, [DefaultParameterValue("")]string SubHeader, [DefaultParameterValue("\r\n")]string SpacingChar, [DefaultParameterValue("")]string Msg, [DefaultParameterValue((TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK))]TMsgDlgButtons btns)
        {
            ButtonCancel.Visible = ((int)btns & (1 << (int)TMsgDlgBtn.mbCancel)) != 0;
            Caption = TBDTaalBox.GetString(TBDTaalBox.eq.ra, 0);
            Memo1.Text = SubHeader + "\r\n";
            Label1.Caption = Msg;
            lblGeneral.Caption = GeneralMsg;
            int result;
            int count = EL.Count();
            // EL is read 1-based, from 1 to Count. Each entry except the last is followed by
            // SpacingChar, and the last one gets a period. For example, errors "a", "b", "c" with
            // the default "\r\n" give SubHeader, then "a", "b" and "c." on separate lines. An
            // empty list leaves only SubHeader and one line break.
            for (int ii = 1; ii <= count; ii++)
            {
                if (ii == EL.Count())
                {
                    Memo1.Text = Memo1.Text + SysUtils.Format("%s.", new object[]{EL.GetError(ii)});
                }
                else
                {
                    Memo1.Text = Memo1.Text + SysUtils.Format("%s", new object[]{EL.GetError(ii)}) + SpacingChar;
                }
            }
            result = ShowModal();
            return result;
        }

        /// <summary>
        /// Reuses this form unless it is already visible. In that case a second, unowned box is
        /// created, so an error raised while the box is up can still be shown modally.
        /// </summary>
        public void Show(Exception E, [DefaultParameterValue("")]string customMsg)
        {
            TErrorbox tmp = null;
            if (Visible)
            {
                tmp = new TErrorbox((Component)null);
            }
            else
            {
                tmp = this;
            }
            tmp.DoShow(E, customMsg);
        }

        /// <summary>
        /// Same visibility rule as the exception overload, for an error list. The modal result from
        /// DoShow is dropped here.
        /// </summary>
        public void Show(TErrorList EL, [DefaultParameterValue("")]string GeneralMsg, [DefaultParameterValue("")]string SubHeader, [DefaultParameterValue("\r\n")]string SpacingChar, [DefaultParameterValue("")]string Msg, [DefaultParameterValue((TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK))]TMsgDlgButtons btns)
        {
            TErrorbox tmp = null;
            if (Visible)
            {
                tmp = new TErrorbox((Component)null);
            }
            else
            {
                tmp = this;
            }
            tmp.DoShow(EL, GeneralMsg, SubHeader, SpacingChar, Msg, btns);
        }

        /// <summary>
        /// Static entry point that routes to the shared ErrorBox instance of the Dlg_ErrorBox unit,
        /// so it follows that instance's reuse-or-create rule.
        /// </summary>
        [TMethodAttribute(4)]
        public static void ShowForm(TErrorbox.gf Self, Exception E, [DefaultParameterValue("")]string customMsg)
        {
            GalreTia.Units.Dlg_ErrorBox.ErrorBox.Show(E, customMsg);
        }

        /// <summary>
        /// Always builds a fresh, unowned dialog, returns its modal result and frees it in finally,
        /// whether or not showing it throws. Unlike Show, it never reuses a form.
        /// </summary>
        [TMethodAttribute(4)]
        public static int ShowNewErrorForm(TErrorbox.gf Self, TErrorList EL, [DefaultParameterValue("")]string GeneralMsg, [DefaultParameterValue("")]string SubHeader, [DefaultParameterValue("\r\n")]string SpacingChar, [DefaultParameterValue("")]string Msg, [DefaultParameterValue((TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK))]TMsgDlgButtons btns)
        {
            var errorBox = new TErrorbox((Component)null);
            try
            {
                return errorBox.DoShow(EL, GeneralMsg, SubHeader, SpacingChar, Msg, btns);
            }
            finally
            {
                errorBox.Free();
            }
        }

        /// <summary>
        /// Runs the class constructor of the Dlg_ErrorBox unit type before this class is first
        /// used, so that unit's static state is set up first.
        /// </summary>
        static TErrorbox()
        {
            RunClassConstructor(typeof(GalreTia.Units.Dlg_ErrorBox).TypeHandle);
        }

        public TErrorbox(Component AOwner)
            : base(AOwner)
        {
        }

        /// <summary>
        /// Constructor exposed under the CreateNew identifier. It passes Dummy and flags to the
        /// base unchanged.
        /// </summary>
        [TIdentifierAttribute("CreateNew")]
        public TErrorbox(Component AOwner, [DefaultParameterValue(0)]int Dummy, [In][DefaultParameterValue(default(TCustomForm.__n0be0df517a220723ab663310))]TCustomForm.__n0be0df517a220723ab663310 flags)
            : base(AOwner, Dummy, flags)
        {
        }
    }
    /// <summary>
    /// One measurement entry: a name, its unit type and an alias. Its static constructor first runs
    /// the ParametricSection unit's class constructor.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    [TUnitNameAttribute("GalreTia.ParametricSection")]
    public struct RMeasurement
    {

        public string name;

        public EUnitType unitType;

        public string alias;

        static RMeasurement()
        {
            RunClassConstructor(typeof(GalreTia.Units.ParametricSection).TypeHandle);
        }
    }
    [TUnitNameAttribute("GalreTia.MaterialIO")]
    public partial class EMaterialLegacyItems : object
    {

        /// <summary>
        /// Same text as the fixed name that TVerifBucklingForAddEcc passes to its base constructor.
        /// </summary>
        public const string VERIFBUCKLINGFORADDITIONALECC = "VerificationOfBucklingForAdditionalExcentricity";

        /// <summary>
        /// This member and those below forward to TObjectHelper. The static ones first cast their
        /// Self argument to the alias type.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
        public __na21253d601aa31a4612b438b ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        [TMethodAttribute(4)]
        public static string ClassName(EMaterialLegacyItems.gg Self)
        {
            return TObjectHelper.ClassName((__na21253d601aa31a4612b438b)Self);
        }

        [TMethodAttribute(4)]
        public static bool ClassNameIs(EMaterialLegacyItems.gg Self, string Name)
        {
            return TObjectHelper.ClassNameIs((__na21253d601aa31a4612b438b)Self, Name);
        }

        [TMethodAttribute(4)]
        [return: TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
        public static __na21253d601aa31a4612b438b ClassParent(EMaterialLegacyItems.gg Self)
        {
            return TObjectHelper.ClassParent((__na21253d601aa31a4612b438b)Self);
        }

        [TMethodAttribute(4)]
        public static Type ClassInfo(EMaterialLegacyItems.gg Self)
        {
            return TObjectHelper.ClassInfo((__na21253d601aa31a4612b438b)Self);
        }

        [TMethodAttribute(4)]
        public static bool InheritsFrom(EMaterialLegacyItems.gg Self, __na21253d601aa31a4612b438b AClass)
        {
            return TObjectHelper.InheritsFrom((__na21253d601aa31a4612b438b)Self, AClass);
        }

        [TMethodAttribute(4)]
        public static MemberInfo MethodAddress(EMaterialLegacyItems.gg Self, string AName)
        {
            return TObjectHelper.MethodAddress((__na21253d601aa31a4612b438b)Self, AName);
        }

        [TMethodAttribute(4)]
        public static string MethodName(EMaterialLegacyItems.gg Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName((__na21253d601aa31a4612b438b)Self, ACode);
        }

        public object FieldAddress(string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static EMaterialLegacyItems()
        {
            RunClassConstructor(typeof(GalreTia.Units.MaterialIO).TypeHandle);
        }

        public EMaterialLegacyItems()
        {
        }
    }
    /// <summary>
    /// Legacy item holding the buckling-check flag, the additional eccentricity value and the
    /// standard they apply to.
    /// </summary>
    [TUnitNameAttribute("GalreTia.MaterialIO")]
    public class TVerifBucklingForAddEcc : TLegacyItem
    {

        public bool Concrete_WithVerificationOfBucklingForAdditionalExcentricity;
        public double Concrete_AdditionalExcentricityForBucklingVerification;

        public GalreTia.UBSM.General.Standards standard;

        /// <summary>
        /// The base receives the given ID and a fixed name string identical to
        /// VERIFBUCKLINGFORADDITIONALECC. The three arguments are then stored unchanged.
        /// </summary>
        public TVerifBucklingForAddEcc(Guid ID, bool check, double value, GalreTia.UBSM.General.Standards standard)
            : base(ID, "VerificationOfBucklingForAdditionalExcentricity")
        {

            Concrete_WithVerificationOfBucklingForAdditionalExcentricity = check;

            Concrete_AdditionalExcentricityForBucklingVerification = value;

            this.standard = standard;

        }

        /// <summary>
        /// Equal only when Value is a TVerifBucklingForAddEcc with the same flag, the same
        /// eccentricity and the same standard. The eccentricity is compared as an exact double,
        /// with no tolerance. Any other object, including null, gives false, and the ID is not part
        /// of the comparison.
        /// </summary>
        public override bool Equals([In]object Value)
        {
            bool result = false;
            if (Value is TVerifBucklingForAddEcc)
            {
                if ((Concrete_WithVerificationOfBucklingForAdditionalExcentricity != (Value as TVerifBucklingForAddEcc).Concrete_WithVerificationOfBucklingForAdditionalExcentricity) || (Concrete_AdditionalExcentricityForBucklingVerification != (Value as TVerifBucklingForAddEcc).Concrete_AdditionalExcentricityForBucklingVerification) || (standard != (Value as TVerifBucklingForAddEcc).standard))
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            return result;
        }
        static TVerifBucklingForAddEcc()
        {
            RunClassConstructor(typeof(GalreTia.Units.MaterialIO).TypeHandle);
        }
    }
    /// <summary>
    /// A strength value tagged with the steel parameter type it belongs to.
    /// </summary>
    [Serializable()]
    [StructLayout(LayoutKind.Auto)]
    [TUnitNameAttribute("GalreTia.MaterialIO")]
    public struct TStrengthValue
    {

        public double value;

        public TSteelParameterType spt;

        public void Assign(TStrengthValue item)
        {
            value = item.value;
            spt = item.spt;
        }

        /// <summary>
        /// The parameter types must match exactly. The values then count as equal when
        /// GeneralTools.CompareReal accepts them with the tolerance 0.000001, so a type mismatch is
        /// false whatever the values are.
        /// </summary>
        public bool Equals(TStrengthValue item)
        {
            bool result;
            result = spt == item.spt;
            if (result && !GeneralTools.CompareReal(value, item.value, 0.000001))
            {
                result = false;
            }
            return result;
        }

        static TStrengthValue()
        {
            RunClassConstructor(typeof(GalreTia.Units.MaterialIO).TypeHandle);
        }
    }
    [Serializable()]
    [TUnitNameAttribute("GalreTia.MaterialIO")]
    public abstract partial class TStrengthItem : object
    {

        /// <summary>
        /// Contract for the subclasses: copy from another item, make an independent clone, compare,
        /// and load from XML.
        /// </summary>
        public abstract void Assign(TStrengthItem item);

        public abstract TStrengthItem Clone();

        public abstract bool Equals(TStrengthItem item);

        public abstract void ReadFromXMLFile(IXMLNode ParentObject);

        /// <summary>
        /// Forwards to TObjectHelper like the other helper members of this class.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
        public __na21253d601aa31a4612b438b ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        [TMethodAttribute(4)]
        public static string ClassName(TStrengthItem.gi Self)
        {
            return TObjectHelper.ClassName((__na21253d601aa31a4612b438b)Self);
        }

        [TMethodAttribute(4)]
        public static bool ClassNameIs(TStrengthItem.gi Self, string Name)
        {
            return TObjectHelper.ClassNameIs((__na21253d601aa31a4612b438b)Self, Name);
        }

        [TMethodAttribute(4)]
        [return: TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
        public static __na21253d601aa31a4612b438b ClassParent(TStrengthItem.gi Self)
        {
            return TObjectHelper.ClassParent((__na21253d601aa31a4612b438b)Self);
        }

        [TMethodAttribute(4)]
        public static Type ClassInfo(TStrengthItem.gi Self)
        {
            return TObjectHelper.ClassInfo((__na21253d601aa31a4612b438b)Self);
        }

        [TMethodAttribute(4)]
        public static bool InheritsFrom(TStrengthItem.gi Self, __na21253d601aa31a4612b438b AClass)
        {
            return TObjectHelper.InheritsFrom((__na21253d601aa31a4612b438b)Self, AClass);
        }

        [TMethodAttribute(4)]
        public static MemberInfo MethodAddress(TStrengthItem.gi Self, string AName)
        {
            return TObjectHelper.MethodAddress((__na21253d601aa31a4612b438b)Self, AName);
        }

        [TMethodAttribute(4)]
        public static string MethodName(TStrengthItem.gi Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName((__na21253d601aa31a4612b438b)Self, ACode);
        }

        public object FieldAddress(string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static TStrengthItem()
        {
            RunClassConstructor(typeof(GalreTia.Units.MaterialIO).TypeHandle);
        }

        public TStrengthItem()
        {
        }
    }
    /// <summary>
    /// Strength item with one upper limit and two values. Index 0 holds fy and index 1 holds fu,
    /// and the XML readers map each index to the matching TSteelParameterType ordinal.
    /// </summary>
    [Serializable()]
    [TUnitNameAttribute("GalreTia.MaterialIO")]
    public class TNormItem : TStrengthItem
    {

        public double upperLimit;

        /// <summary>
        /// Stores the limit and the two values. Any exception raised while doing so is replaced by
        /// a plain Exception whose message lists fy, fu and the limit, each formatted with
        /// FloatToStr.
        /// </summary>
        public TNormItem(double fy, double fu, double upperLimit)
        {
            values = new double[2];
            try
            {
                this.upperLimit = upperLimit;
                values[0] = fy;
                values[1] = fu;
            }
            catch (Exception)
            {
                throw new Exception("failed to create new norm item with fy = " + SysUtils.FloatToStr(fy) + " ; fu = " + SysUtils.FloatToStr(fu) + " ; upper limit = " + SysUtils.FloatToStr(upperLimit));
            }
        }

        /// <summary>
        /// The field initializer sizes the array at two, so items built with the parameterless
        /// constructor also have storage for Assign and ReadFromXMLFile to write into.
        /// </summary>
        public double[] values = new double[2];

        public TNormItem()
        {
        }

        /// <summary>
        /// The item is cast with "as" and read at once, so the argument is expected to be a
        /// TNormItem. The values are copied element by element into this item's own array, so the
        /// two items share no storage afterwards.
        /// </summary>
        public override void Assign(TStrengthItem item)
        {
            int ii;
            var source = item as TNormItem;
            upperLimit = source.upperLimit;
            {
                for (ii = 0; ii <= 1; ii++)
                {
                    values[ii] = source.values[ii];
                }
            }
        }

        /// <summary>
        /// Builds an empty TNormItem and lets Assign copy the limit and both values, so the clone
        /// gets its own array.
        /// </summary>
        public override TStrengthItem Clone()
        {
            TStrengthItem result;
            TStrengthItem temp = new TNormItem();
            temp.Assign(this);
            result = temp;
            return result;
        }

        /// <summary>
        /// Exact equality: the upper limit is compared first, then values 0 and 1 with ==, stopping
        /// at the first mismatch. There is no tolerance here, unlike TStrengthValue.Equals.
        /// </summary>
        public override bool Equals(TStrengthItem item)
        {
            bool result;
            int ii;
            var other = item as TNormItem;
            result = upperLimit == other.upperLimit;
            if (result)
            {
                {
                    ii = 0;
                    while (result && ii < 2)
                    {
                        if (result && values[ii] == other.values[ii])
                        {
                            result = true;
                        }
                        else
                        {
                            result = false;
                        }
                        ii += 1;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Reads UpperLimit, then one element per strength type. Each element name is the symbol
        /// that Material.GetStrengthTypeSymbol returns for ordinal 0 or 1. The trailing 0 and -1
        /// are passed to the reader unchanged.
        /// </summary>
        public override void ReadFromXMLFile(IXMLNode ParentObject)
        {
            int ii;
            upperLimit = GeneralTools.ReadDoubleInXMLFile(ParentObject, "UpperLimit", 0, -1);
            {
                for (ii = 0; ii <= 1; ii++)
                {
                    values[ii] = GeneralTools.ReadDoubleInXMLFile(ParentObject, Galretia.Units.Material.GetStrengthTypeSymbol((TSteelParameterType)ii), 0, -1);
                }
            }
        }

        /// <summary>
        /// Same element layout as the IXMLNode overload, read through ReadDoubleInXML for a
        /// TXmlNode.
        /// </summary>
        public override void ReadFromXMLFile(TXmlNode ParentObject)
        {
            int ii;
            upperLimit = GeneralTools.ReadDoubleInXML(ParentObject, "UpperLimit", 0, -1);
            {
                for (ii = 0; ii <= 1; ii++)
                {
                    values[ii] = GeneralTools.ReadDoubleInXML(ParentObject, Galretia.Units.Material.GetStrengthTypeSymbol((TSteelParameterType)ii), 0, -1);
                }
            }
        }

        static TNormItem()
        {
            RunClassConstructor(typeof(GalreTia.Units.MaterialIO).TypeHandle);
        }
    }
    /// <summary>
    /// Like TNormItem, but bounded by both a lower and an upper limit.
    /// </summary>
    [Serializable()]
    [TUnitNameAttribute("GalreTia.MaterialIO")]
    public class TNADItem : TStrengthItem
    {

        public double lowerLimit;
        public double upperLimit;

        /// <summary>
        /// Leaves this item unchanged when item is not a TNADItem. Otherwise it copies both limits
        /// and both values element by element.
        /// </summary>
        public override void Assign(TStrengthItem item)
        {
            if (item is TNADItem)
            {
                int ii;
                var source = item as TNADItem;
                lowerLimit = source.lowerLimit;
                upperLimit = source.upperLimit;
                {
                    for (ii = 0; ii <= 1; ii++)
                    {
                        values[ii] = source.values[ii];
                    }
                }
            }
        }

        /// <summary>
        /// Fills a new empty TNADItem through Assign, which gives it its own values array.
        /// </summary>
        public override TStrengthItem Clone()
        {
            TStrengthItem result;
            TStrengthItem temp = new TNADItem();
            temp.Assign(this);
            result = temp;
            return result;
        }

        /// <summary>
        /// Both limits must match with == before any value is checked. The values are then compared
        /// with double.Equals. That method treats two NaN entries as equal, while == on the limits
        /// treats NaN as unequal.
        /// </summary>
        public override bool Equals(TStrengthItem item)
        {
            bool result;
            int ii;
            var other = item as TNADItem;
            result = lowerLimit == other.lowerLimit;
            if (!result || upperLimit != other.upperLimit)
            {
                result = false;
            }
            else
            {
                result = true;
            }
            if (result)
            {
                {
                    ii = 0;
                    while (result && ii < 2)
                    {
                        if (!result || !values[ii].Equals(other.values[ii]))
                        {
                            result = false;
                        }
                        else
                        {
                            result = true;
                        }
                        ii += 1;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Reads the upper limit before the lower limit. The value element names follow the same
        /// ordinal-to-symbol mapping as TNormItem.
        /// </summary>
        public override void ReadFromXMLFile(IXMLNode ParentObject)
        {
            int ii;
            upperLimit = GeneralTools.ReadDoubleInXMLFile(ParentObject, "UpperLimit", 0, -1);
            lowerLimit = GeneralTools.ReadDoubleInXMLFile(ParentObject, "LowerLimit", 0, -1);
            {
                for (ii = 0; ii <= 1; ii++)
                {
                    values[ii] = GeneralTools.ReadDoubleInXMLFile(ParentObject, Galretia.Units.Material.GetStrengthTypeSymbol((TSteelParameterType)ii), 0, -1);
                }
            }
        }

        /// <summary>
        /// Same element layout as the IXMLNode overload, read through ReadDoubleInXML.
        /// </summary>
        public override void ReadFromXMLFile(TXmlNode ParentObject)
        {
            int ii;
            upperLimit = GeneralTools.ReadDoubleInXML(ParentObject, "UpperLimit", 0, -1);
            lowerLimit = GeneralTools.ReadDoubleInXML(ParentObject, "LowerLimit", 0, -1);
            {
                for (ii = 0; ii <= 1; ii++)
                {
                    values[ii] = GeneralTools.ReadDoubleInXML(ParentObject, Galretia.Units.Material.GetStrengthTypeSymbol((TSteelParameterType)ii), 0, -1);
                }
            }
        }

        static TNADItem()
        {
            RunClassConstructor(typeof(GalreTia.Units.MaterialIO).TypeHandle);
        }

        /// <summary>
        /// Sized at two by the initializer, so Assign, Clone and both readers can index 0 and 1 on
        /// any instance.
        /// </summary>
        public double[] values = new double[2];

        public TNADItem()
        {
        }
    }
}
