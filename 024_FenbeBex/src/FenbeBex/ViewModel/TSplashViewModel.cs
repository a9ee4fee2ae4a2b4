/*
 * Holds the state of a splash screen for data binding: which panels are visible, whether a gateway
 * model is ready, a list of status strings, and the licence and close actions. Each panel has a
 * raw flag, but its getter hides the panel while one of higher precedence is shown, in the order
 * cultures, licence choice, message, gateway status, then strings, demo warning and about. Changes
 * go out through one PropertyChanged handler, which falls silent once Closed is set. Model changes
 * reach GatewayPropertyChanged through a message capture form that the constructor subscribes and
 * Dispose unsubscribes.
 */
namespace FenbeBex.ViewModel
{
    using FenbeBex.ViewModel.Units;
    using Galretia;
    using Borland.Delphi;
    using Borland.Vcl;
    using FenbeBex.ViewModel;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using GalreTia.Gateway.Client;
    using GalreTia.Gateway.Client.Delphi;
    using GalreTia.Gateway.Client.Services;
    using Model = GalreTia.Gateway.Client.Delphi.Model;

    [TUnitName("FenbeBex.ViewModel.Splash")]
    public partial class TSplashViewModel : TSplashViewModelBasic, IDisposable
    {
        /// <summary>
        /// Raw state set by the constructor and setters; the visibility getters below combine these
        /// flags, so a true flag does not by itself mean the panel is shown.
        /// </summary>
        internal string FCurrentCulture;
        internal bool FCulturesShowing;
        internal bool FMessageShowing;
        internal bool FStatusShowing;
        internal bool FStringsShowing;
        internal bool FLicenseChoiceShowing;
        internal bool FDemoWarningShowing;
        internal bool FIsAboutShowing;
        internal bool FIsBeta;
        internal bool FNoLicense;
        internal bool FIsDemo;
        internal bool FInitialLicense;
        internal bool FClosed;
        internal bool FTrialPossible;
        internal bool FLicenseSearchPossible;
        internal bool FAllowedToClose;
        internal string FGeneralMessage;
        internal TStringList FStrings;
        internal TStringList FCultures;
        /// <summary>
        /// Each event below keeps only one delegate: add overwrites any earlier handler, and remove
        /// clears it only when the same delegate is passed.
        /// </summary>
        internal PropertyChangedEventHandler FPropertyChanged;
        internal Model FModel;
        internal Borland.Vcl.TNotifyEvent FOnCheckLicense;
        internal Borland.Vcl.TNotifyEvent FOnActivateTrial;
        internal Borland.Vcl.TNotifyEvent FOnShowLicenseInfo;
        internal Borland.Vcl.TNotifyEvent FOnAbort;
        internal Borland.Vcl.TNotifyEvent FOnClose;
        internal Borland.Vcl.TNotifyEvent FOnPerformClose;
        internal Galretia.TErrorReceived FOnGatewayErrorReceived;
        /// <summary>
        /// Receives the model's PropertyChanged events and forwards them to GatewayPropertyChanged,
        /// as wired in the constructor.
        /// </summary>
        internal MessageCaptureForm.TMessageCaptureForm messageCapture;
        /// <summary>
        /// Names raised through PropertyChanged. The setters pass string literals with the same
        /// text, so a rename must change both. Some differ from the property names: IsAboutShowing
        /// raises "IsAbout", IsAllowedToClose raises "AllowedToClose" and NoLicense raises
        /// "License".
        /// </summary>
        public const string CULTURESHOWINGPROP = "CulturesShowing";
        public const string MESSAGEHOWINGPROP = "MessageShowing";
        public const string STATUSHOWINGPROP = "StatusShowing";
        public const string STRINGSSHOWINGPROP = "StringsShowing";
        public const string LICENSECHOICESHOWINGPROP = "LicenseChoiceShowing";
        public const string CONNECTIONPROP = "Connection";
        public const string ALLOWEDTOCLOSEPROP = "AllowedToClose";
        public const string STRINGSPROP = "Strings";
        public const string LICENSEPROP = "License";
        public const string ABOUTPROP = "IsAbout";
        public const string MESSAGEPROP = "Message";
        public const string ISDEMOPROP = "IsDemo";
        public const string CLOSEDPROP = "Closed";
        public const string CURRENTCULTUREPROP = "CurrentCulture";
        internal bool GetCulturesShowing() {
            return this.FCulturesShowing;
        }

        /// <summary>
        /// The message panel is outranked only by the cultures and licence choice panels. For
        /// example, with FMessageShowing and FLicenseChoiceShowing both true, this returns false.
        /// </summary>
        internal bool GetMessageShowing() {
            int b;
            if ((this.FCulturesShowing || this.FLicenseChoiceShowing) || (!this.FMessageShowing)) b = 0 /*bool*/; else b = 1 /*bool*/;
            return b != 0;
        }

        /// <summary>
        /// Status is never shown without a model. Otherwise it gives way to cultures, licence
        /// choice and message.
        /// </summary>
        internal bool GetStatusShowing() {
            if (this.Model == null) {
                return false;
            }
            int b;
            if (((this.FCulturesShowing || this.FLicenseChoiceShowing) || this.FMessageShowing) || (!this.FStatusShowing)) b = 0 /*bool*/; else b = 1 /*bool*/;
            return b != 0;
        }

        /// <summary>
        /// Strings give way to every panel except the demo warning and about. They also stay hidden
        /// while the list is empty, even when FStringsShowing is true.
        /// </summary>
        internal bool GetStringsShowing() {
            int b;
            if ((((this.FCulturesShowing || this.FLicenseChoiceShowing) || this.FMessageShowing) || this.FStatusShowing) || (!this.FStringsShowing) || this.FStrings.Count <= 0) b = 0 /*bool*/; else b = 1 /*bool*/;
            return b != 0;
        }

        /// <summary>
        /// The licence choice is outranked only by the cultures panel.
        /// </summary>
        internal bool GetLicenseChoiceShowing() {
            int b;
            if ((this.FCulturesShowing) || (!this.FLicenseChoiceShowing)) b = 0 /*bool*/; else b = 1 /*bool*/;
            return b != 0;
        }

        internal bool GetDemoWarningShowing() {
            int b;
            if ((((this.FCulturesShowing || this.FLicenseChoiceShowing) || this.FMessageShowing) || this.FStatusShowing) || (!this.FDemoWarningShowing)) b = 0 /*bool*/; else b = 1 /*bool*/;
            return b != 0;
        }

        internal bool GetIsAboutShowing() {
            int b;
            if ((((this.FCulturesShowing || this.FLicenseChoiceShowing) || this.FMessageShowing) || this.FStatusShowing) || (!this.FIsAboutShowing)) b = 0 /*bool*/; else b = 1 /*bool*/;
            return b != 0;
        }

        internal bool GetIsAllowedToClose() {
            return this.FAllowedToClose;
        }

        /// <summary>
        /// Closing is possible only when no panel is visible by its derived getter and the close
        /// permission is set. Any visible panel blocks it.
        /// </summary>
        internal bool GetCanClose() {
            if ((((this.CulturesShowing) || (this.MessageShowing) || (this.StatusShowing) || this.StringsShowing) || (this.LicenseChoiceShowing) || (this.DemoWarningShowing)) || (this.IsAboutShowing)) return false;
            return this.IsAllowedToClose;
        }

        /// <summary>
        /// Appends a beta mark to the base revision text. For example, "3 r. 05" becomes "3 r. 05α"
        /// when FIsBeta is true and stays the same otherwise.
        /// </summary>
        internal override string GetRevision() {
            return string.Concat(this.FRevision, Borland.Vcl.Units.StrUtils.IfThen(this.FIsBeta, "α", ""));
        }

        internal void SetCulturesShowing(bool value) {
            this.FCulturesShowing = value;
            this.PropertyChanged(this, new PropertyChangedEventArgs("CulturesShowing"));
        }

        internal void SetMessageShowing(bool value) {
            this.FMessageShowing = value;
            this.PropertyChanged(this, new PropertyChangedEventArgs("MessageShowing"));
        }

        internal void SetStatusShowing(bool value) {
            this.FStatusShowing = value;
            this.PropertyChanged(this, new PropertyChangedEventArgs("StatusShowing"));
        }

        internal void SetStringsShowing(bool value) {
            this.FStringsShowing = value;
            this.PropertyChanged(this, new PropertyChangedEventArgs("StringsShowing"));
        }

        internal void SetLicenseChoiceShowing(bool value) {
            this.FLicenseChoiceShowing = value;
            this.PropertyChanged(this, new PropertyChangedEventArgs("LicenseChoiceShowing"));
        }

        /// <summary>
        /// This setter raises no notification, unlike the other setters.
        /// </summary>
        internal void SetDemoWarningShowing(bool value) {
            this.FDemoWarningShowing = value;
        }

        internal void SetIsAllowedToClose(bool value) {
            this.FAllowedToClose = value;
            this.PropertyChanged(this, new PropertyChangedEventArgs("AllowedToClose"));
        }

        internal void SetIsDemo(bool value) {
            this.FIsDemo = value;
            this.PropertyChanged(this, new PropertyChangedEventArgs("IsDemo"));
        }

        internal void SetNoLicense(bool value) {
            this.FNoLicense = value;
            this.PropertyChanged(this, new PropertyChangedEventArgs("License"));
        }

        internal void SetGeneralMessage([In] string Value) {
            this.FGeneralMessage = Value;
            this.PropertyChanged(this, new PropertyChangedEventArgs("Message"));
        }

        internal void SetIsAboutShowing([In] bool Value) {
            this.FIsAboutShowing = Value;
            this.PropertyChanged(this, new PropertyChangedEventArgs("IsAbout"));
        }

        /// <summary>
        /// The "Closed" notification still gets through PropertyChanged after FClosed is set,
        /// because that method exempts it. The OnClose handler then runs after listeners have seen
        /// the change.
        /// </summary>
        internal void SetClosed([In] bool Value) {
            this.FClosed = Value;
            this.PropertyChanged(this, new PropertyChangedEventArgs("Closed"));
            if (this.FOnClose != null)
                this.FOnClose(this);
        }

        internal void SetCurrentCulture([In] string Value) {
            this.FCurrentCulture = Value;
            this.PropertyChanged(this, new PropertyChangedEventArgs("CurrentCulture"));
        }

        /// <summary>
        /// Decides whether the gateway is ready, and so whether the status panel should be hidden.
        /// While about is showing this returns true, so no status panel is shown. If the model is
        /// online, it must be authenticated and have its database loaded. If it is offline, it must
        /// be running and its SQL server must be running. With no model it returns false.
        /// </summary>
        internal bool IsGatewayStatusOK() 
        {
            if (this.FIsAboutShowing)
                return true;

            if (this.Model != null) {
                if (this.Model.IsOnline) {
                    int b;
                    if ((!this.Model.IsAuthenticated) || (!this.Model.IsDatabaseLoaded)) b = 0 /*bool*/; else b = 1 /*bool*/;
                    return b != 0;
                }
                else {
                    int c;
                    if ((!this.Model.IsRunning) || (!this.Model.SQLServerRunning)) c = 0 /*bool*/; else c = 1 /*bool*/;
                    return c != 0;
                }
            } else return false;
        }

        /// <summary>
        /// Forwards every notification to the single handler. Once Closed is true, only the
        /// "Closed" notification is still sent, so no updates reach a closing view.
        /// </summary>
        internal void PropertyChanged(object Sender, PropertyChangedEventArgs e) {
            if (!this.FClosed || string.CompareOrdinal(e.PropertyName, "Closed") == 0) {

                if (this.FPropertyChanged != null) {
                    this.FPropertyChanged(Sender, e);
                }
            }
        }

        /// <summary>
        /// FStatusShowing is meant to be the opposite of the gateway status. When the two are equal
        /// the flag is stale, so it is flipped and "Connection" is raised. For example, if the
        /// gateway becomes ready while FStatusShowing is true, both are true, so StatusShowing is
        /// set to false. If they already differ, nothing is raised.
        /// </summary>
        internal void GatewayPropertyChanged(object Sender, PropertyChangedEventArgs e) {
            bool newStatus = this.IsGatewayStatusOK();
            if (newStatus == this.FStatusShowing) {
                this.StatusShowing = !newStatus;
                this.PropertyChanged(this, new PropertyChangedEventArgs("Connection"));
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public PropertyChangedEventHandler get_OnPropertyChanged() {
            return this.FPropertyChanged;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnPropertyChanged(PropertyChangedEventHandler Value) {
            this.FPropertyChanged = Value;
        }

        [BrowsableAttribute(false)]
        public event PropertyChangedEventHandler OnPropertyChanged {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.FPropertyChanged = value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (this.FPropertyChanged == value) this.FPropertyChanged = null; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnCheckLicense() {
            return this.FOnCheckLicense;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnCheckLicense(Borland.Vcl.TNotifyEvent Value) {
            this.FOnCheckLicense = Value;
        }

        [BrowsableAttribute(false)]
        public event Borland.Vcl.TNotifyEvent OnCheckLicense {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.FOnCheckLicense = value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (this.FOnCheckLicense == value) this.FOnCheckLicense = null; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnActivateTrial() {
            return this.FOnActivateTrial;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnActivateTrial(Borland.Vcl.TNotifyEvent Value) {
            this.FOnActivateTrial = Value;
        }

        [BrowsableAttribute(false)]
        public event Borland.Vcl.TNotifyEvent OnActivateTrial {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.FOnActivateTrial = value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (this.FOnActivateTrial == value) this.FOnActivateTrial = null; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnShowLicenseInfo() {
            return this.FOnShowLicenseInfo;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnShowLicenseInfo(Borland.Vcl.TNotifyEvent Value) {
            this.FOnShowLicenseInfo = Value;
        }

        [BrowsableAttribute(false)]
        public event Borland.Vcl.TNotifyEvent OnShowLicenseInfo {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.FOnShowLicenseInfo = value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (this.FOnShowLicenseInfo == value) this.FOnShowLicenseInfo = null; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnAbort() {
            return this.FOnAbort;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnAbort(Borland.Vcl.TNotifyEvent Value) {
            this.FOnAbort = Value;
        }

        [BrowsableAttribute(false)]
        public event Borland.Vcl.TNotifyEvent OnAbort {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.FOnAbort = value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (this.FOnAbort == value) this.FOnAbort = null; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnClose() {
            return this.FOnClose;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnClose(Borland.Vcl.TNotifyEvent Value) {
            this.FOnClose = Value;
        }

        [BrowsableAttribute(false)]
        public event Borland.Vcl.TNotifyEvent OnClose {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.FOnClose = value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (this.FOnClose == value) this.FOnClose = null; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TErrorReceived get_OnGatewayErrorReceived() {
            return this.FOnGatewayErrorReceived;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnGatewayErrorReceived(TErrorReceived Value) {
            this.FOnGatewayErrorReceived = Value;
        }

        [BrowsableAttribute(false)]
        public event TErrorReceived OnGatewayErrorReceived {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.FOnGatewayErrorReceived = value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (this.FOnGatewayErrorReceived == value) this.FOnGatewayErrorReceived = null; }
        }

        /// <summary>
        /// Fields are assigned directly, so no notifications are raised during construction. The
        /// base constructor has already filled in the revision and build text.
        /// </summary>
        public TSplashViewModel(GalreTia.Gateway.Client.Delphi.Model model, string currentCulture, string generalMessage, bool isBeta, bool validLicense, bool trialPossible, bool licenseSearchPossible, bool showCulture, bool showMessage, bool showStrings, bool showLicense, bool showIsAbout, TStringList cultures) {
            this.messageCapture = new MessageCaptureForm.TMessageCaptureForm(null);
            // The capture form passes model changes back to GatewayPropertyChanged. The model must
            // be non-null here, because the next lines subscribe to its event.
            this.messageCapture.set_PropertyChanged(new PropertyChangedEventHandler(this.GatewayPropertyChanged));
            this.Model = model;
            this.Model.PropertyChanged += new PropertyChangedEventHandler(this.messageCapture.PropertyChangedHandler);

            // This must be set before the status line below, because IsGatewayStatusOK returns
            // true while about is showing, and that keeps the status panel hidden.
            this.FIsAboutShowing = showIsAbout;
            this.FCurrentCulture = currentCulture;
            this.FGeneralMessage = generalMessage;
            this.FIsBeta = isBeta;
            this.FNoLicense = !validLicense;
            this.FTrialPossible = trialPossible;
            this.FLicenseSearchPossible = licenseSearchPossible;
            this.FCulturesShowing = showCulture;
            this.FMessageShowing = showMessage;
            // The status panel starts visible only when the gateway is not ready. This relies on
            // Model and FIsAboutShowing having been set above.
            this.FStatusShowing = !this.IsGatewayStatusOK();
            this.FStringsShowing = showStrings;
            this.FLicenseChoiceShowing = showLicense;
            this.FCultures = cultures;
            // The string list is created empty here, while the cultures list is the caller's own
            // instance.
            this.FStrings = new TStringList();
        }

        /// <summary>
        /// Each change to the list raises "Strings" so the view can redraw it.
        /// </summary>
        public void AddString(string value) {
            this.FStrings.Add(value);
            this.PropertyChanged(this, new PropertyChangedEventArgs("Strings"));
        }

        /// <summary>
        /// Only the first matching entry is removed. If there is no match, IndexOf returns -1 and
        /// nothing is raised.
        /// </summary>
        public void RemoveString(string value) {
            int i = this.FStrings.IndexOf(value);
            if (i != -1) {
                this.FStrings.Delete(i);
                this.PropertyChanged(this, new PropertyChangedEventArgs("Strings"));
            }
        }

        /// <summary>
        /// Only the first entry equal to current is replaced. Nothing happens when there is no
        /// match.
        /// </summary>
        public void ReplaceString(string current, string replace) {
            int i = this.FStrings.IndexOf(current);
            if (i != -1) {
                this.FStrings.set_Strings(i, replace);
                this.PropertyChanged(this, new PropertyChangedEventArgs("Strings"));
            }
        }

        /// <summary>
        /// Runs the owner's licence check, then reads IsDemo and NoLicense, so any change the
        /// handler made is used. A demo shows the about panel. The licence choice shows only when
        /// it is not a demo and there is no licence: for example, IsDemo false and NoLicense true
        /// give LicenseChoiceShowing true. With no handler set, a NotImplementedException with
        /// localised text is thrown.
        /// </summary>
        public void CheckLicense() {
            if (this.FOnCheckLicense != null) {
                this.FOnCheckLicense(this);
                this.IsAboutShowing = this.IsDemo;
                int b;
                if ((this.IsDemo) || (!this.NoLicense)) b = 0 /*bool*/; else b = 1 /*bool*/;
                this.LicenseChoiceShowing = b != 0;
            }
            else {
                throw new NotImplementedException(Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.TTaalGroep.tgSplash, 91));
            }
        }

        /// <summary>
        /// Same flow as CheckLicense, but it runs the trial handler and uses a different localised
        /// message when no handler is set.
        /// </summary>
        public void ActivateTrial() {
            if (this.FOnActivateTrial != null) {
                this.FOnActivateTrial(this);
                this.IsAboutShowing = this.IsDemo;
                int b;
                if ((this.IsDemo) || (!this.NoLicense)) b = 0 /*bool*/; else b = 1 /*bool*/;
                this.LicenseChoiceShowing = b != 0;
            }
            else {
                throw new NotImplementedException(Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.TTaalGroep.tgSplash, 90));
            }
        }

        /// <summary>
        /// In demo mode this does nothing, even when no handler is set.
        /// </summary>
        public void ShowLicenseInfo() {
            if (!this.IsDemo) {
                if (this.FOnShowLicenseInfo != null) {
                    this.FOnShowLicenseInfo(this);
                }
                else {
                    throw new NotImplementedException(Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.TTaalGroep.tgSplash, 92));
                }
            }
        }

        /// <summary>
        /// Recomputes the status panel from the gateway state and always raises "StatusShowing",
        /// whether or not the value changed.
        /// </summary>
        public void RefreshGatewayStatus() {
            this.StatusShowing = !this.IsGatewayStatusOK();
        }

        public void Abort() {
            if (this.FOnAbort != null) {
                this.FOnAbort(this);
            }
        }

        /// <summary>
        /// When a panel is still visible or closing is not allowed, the call does nothing and
        /// reports nothing.
        /// </summary>
        public void TryClose() {
            if (this.CanClose) {
                this.Closed = true;
            }
        }

        /// <summary>
        /// The capture form's handling is switched off before the unsubscribe, so no late model
        /// event is forwarded. The new delegate removes the earlier subscription, because delegates
        /// with the same target and method compare equal.
        /// </summary>
        public void Dispose() {
            this.messageCapture.HandlePropertyChanged = false;
            this.Model.PropertyChanged -= new PropertyChangedEventHandler(this.messageCapture.PropertyChangedHandler);
            this.messageCapture.Free();
        }

        /// <summary>
        /// The error is passed on only when a handler is set; otherwise it is dropped.
        /// </summary>
        public void GatewayErrorReceived(ErrorType t, string msg) {
            if (this.FOnGatewayErrorReceived != null) {
                this.FOnGatewayErrorReceived(t, msg);
            }
        }

        [BrowsableAttribute(false)]
        public string CurrentCulture {
            get { return this.FCurrentCulture;  }
            [param: In]
            set { this.SetCurrentCulture(value); }
        }
        [BrowsableAttribute(false)]
        public string GeneralMessage {
            get { return this.FGeneralMessage; }
            [param: In]
            set { this.SetGeneralMessage(value); }
        }
        [BrowsableAttribute(false)]
        public bool IsDemo {
            get { return this.FIsDemo;  }
            set { this.SetIsDemo(value); }
        }
        [BrowsableAttribute(false)]
        public bool IsBeta {
            get {return this.FIsBeta;  }
        }
        [BrowsableAttribute(false)]
        public bool NoLicense {
            get { return this.FNoLicense;  }
            set { this.SetNoLicense(value); }
        }
        /// <summary>
        /// For each panel below, the getter returns derived visibility that respects precedence,
        /// while the setter writes the raw flag. Clearing a higher panel can therefore make lower
        /// ones appear without their own notification.
        /// </summary>
        [BrowsableAttribute(false)]
        public bool CulturesShowing {
            get { return this.GetCulturesShowing(); }
            set { this.SetCulturesShowing(value); }
        }
        [BrowsableAttribute(false)]
        public bool MessageShowing {
            get { return this.GetMessageShowing(); }
            set { this.SetMessageShowing(value); }
        }
        [BrowsableAttribute(false)]
        public bool StatusShowing {
            get { return this.GetStatusShowing(); }
            set { this.SetStatusShowing(value); }
        }
        [BrowsableAttribute(false)]
        public bool StringsShowing {
            get { return this.GetStringsShowing(); }
            set { this.SetStringsShowing(value); }
        }
        [BrowsableAttribute(false)]
        public bool LicenseChoiceShowing {
            get { return this.GetLicenseChoiceShowing(); }
            set { this.SetLicenseChoiceShowing(value); }
        }
        [BrowsableAttribute(false)]
        public bool DemoWarningShowing {
            get { return this.GetDemoWarningShowing(); }
            set { this.SetDemoWarningShowing(value); }
        }
        [BrowsableAttribute(false)]
        public bool IsAboutShowing {
            get { return this.GetIsAboutShowing(); }
            [param: In]
            set { this.SetIsAboutShowing(value);  }
        }
        [BrowsableAttribute(false)]
        public Model Model {
            get {return this.FModel; }
            set { this.FModel = value; }
        }
        [BrowsableAttribute(false)]
        public bool IsAllowedToClose {
            get { return this.GetIsAllowedToClose();  }
            set { this.SetIsAllowedToClose(value); }
        }
        [BrowsableAttribute(false)]
        public bool CanClose {
            get { return this.GetCanClose();  }
        }
        [BrowsableAttribute(false)]
        public TStringList Strings {
            get { return this.FStrings;  }
        }
        [BrowsableAttribute(false)]
        public TStringList Cultures {
            get { return this.FCultures;  }
        }
        [BrowsableAttribute(false)]
        public bool Closed
        {
            get { return this.FClosed;  }
            [param: In]
            set { this.SetClosed(value); }
        }
        [BrowsableAttribute(false)]
        public bool TrialPossible {
            get { return this.FTrialPossible;  }
            set { this.FTrialPossible = value;  }
        }
        [BrowsableAttribute(false)]
        public bool LicenseSearchPossible {
            get { return this.FLicenseSearchPossible;  }
            set { this.FLicenseSearchPossible = value;  }
        }

        /// <summary>
        /// Runs the class constructor of the Splash unit before this type is first used.
        /// </summary>
        static TSplashViewModel()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FenbeBex.ViewModel.Units.Splash).TypeHandle);
        }
    }
}
