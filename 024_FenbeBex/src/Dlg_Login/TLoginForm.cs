/*
 * Login dialog with a user-name combo box filled from the gateway and a password edit that shows
 * the word Password as a placeholder while empty. The enter, exit and change handlers swap that
 * placeholder in and out and recolour the text, and the made flag keeps the handlers' own Text
 * changes from re-entering them. Button4Click sends the credentials to the gateway model, and
 * success comes back through NotifyLoginSuccess.
 */
namespace Dlg_Login {
    using Borland.Vcl;
    using Borland.Delphi;
    using System.ComponentModel;
    
    
    [TUnitNameAttribute("Dlg_Login")]
    public partial class TLoginForm : TForm {
        
        internal const string PASSWORD = "Password";
        
        public TEdit edPw;
        
        public TButton Button4;
        
        public TLabel lblErrorMessage;
        
        public TStaticText StaticText1;
        
        public TPanel Panel1;
        
        public TComboBox ComboBox1;
        
        internal bool FCancelEnabled;
        
        private bool FLoginSucceeded;
        
        /// <summary>
        /// Guard for the edit handlers, false while code is changing a control's text so that the
        /// events this triggers are ignored.
        /// </summary>
        internal bool made;
        
        public Language.TTaalbox Taalbox1;
        
        public void FormActivate(object Sender) {
            // Runs on every activation, so the success flag is reset and the user name is refilled
            // from the gateway's current user, if any.
            this.FLoginSucceeded = false;
            this.made = false;
            this.Taalbox1.Execute(((byte)(GalreTia.TGlobalVariables.Language(GalreTia.TGlobalVariables.__n0d16f51c9d2b1a43e8c9a9bb.__nb235c1e93c71e7796b98d39c))), false, Borland.Vcl.Units.SysUtils.ExtractFilePath(Borland.Vcl.Units.Forms.Application.ExeName));
            try {
                if ((null != FenbeBex.TLib.Ops.GatewayModel) 
                            && (null != FenbeBex.TLib.Ops.GatewayModel.CurrentUser)) {
                    this.ComboBox1.Text = FenbeBex.TLib.Ops.GatewayModel.CurrentUser.UserName;
                }
            }
            finally {
                // The finally block restores made even if reading the model throws.
                this.made = true;
            }
        }
        
        public void FormCreate(object Sender) {
            this.made = false;
            this.ComboBox1.Enabled = true;
            // An empty list leaves the combo with no selected item.
            Borland.Vcl.TStringList users = this.GetUsers();
            int t = users.Count;
            int i = 0;
            for (
            ; (i < t); 
            i = (i + 1)) {
                this.ComboBox1.Items.Add(users.get_Strings(i));
            }
            this.ComboBox1.Font.Color = ((TColor)(0));
            if ((this.ComboBox1.Items.Count > 0)) {
                this.ComboBox1.ItemIndex = 0;
            }
            // Colours edPw according to whether it holds its placeholder.
            this.UpdateEdit(ref this.edPw);
            this.made = true;
        }
        
        public void edUserChange(object Sender) {
            if (this.made) {
                this.made = false;
                // The cast means this handler may only be attached to edit controls; a non-edit
                // Sender throws here.
                Borland.Vcl.TEdit edit = ((Borland.Vcl.TEdit)(Sender));
                this.UpdateEdit(ref edit);
                this.made = true;
            }
        }
        
        public void edUserEnter(object Sender) {
            if (this.made) {
                this.made = false;
                Borland.Vcl.TEdit edit = ((Borland.Vcl.TEdit)(Sender));
                // A result of 0 is taken as a match. Entering an edit that shows its placeholder
                // empties it, and for edPw turns on masking so that typed characters are hidden.
                if ((0 == Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(edit.Text, this.DefaultText(edit)))) {
                    edit.Text = "";
                    if (object.Equals(Sender, this.edPw)) {
                        edit.PasswordChar = '●';
                    }
                }
                this.made = true;
            }
        }
        
        public void Button4Click(object Sender) {
            try {
                // When the password edit still shows its placeholder, an empty password is sent
                // instead of the word Password.
                FenbeBex.TLib.Ops.GatewayModel.RequestLogin(this.ComboBox1.Text, Borland.Vcl.Units.StrUtils.IfThen((0 == Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(this.edPw.Text, TLoginForm.PASSWORD)), "", this.edPw.Text));
            }
            catch (System.Exception error) {
                // When online, the exception's own message is shown; when offline, a translated
                // text is shown instead.
                if (FenbeBex.TLib.Ops.GatewayModel.IsOnline) {
                    this.UpdateErrorLabel(error.Message);
                }
                else {
                    this.UpdateErrorLabel(Galretia.TBDTaalBox.GetString(Galretia.TBDTaalBox.__n0c47e70943cae8c38a1ed862.__nb235c1e93c71e7796b98d39c, 83));
                }
            }
        }
        
        public void edUserExit(object Sender) {
            if (this.made) {
                this.made = false;
                Borland.Vcl.TEdit edit = ((Borland.Vcl.TEdit)(Sender));
                // Leaving an empty edit puts the placeholder back, after removing edPw's mask so
                // the placeholder is readable.
                if ((0 == Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(edit.Text, ""))) {
                    if (object.Equals(Sender, this.edPw)) {
                        edit.PasswordChar = '\0';
                    }
                    edit.Text = this.DefaultText(edit);
                }
                this.UpdateEdit(ref edit);
                this.made = true;
            }
        }
        
        public void FormCloseQuery(object Sender, ref bool CanClose) {
            // Closing is allowed only when cancel is enabled. Otherwise the dialog can only leave
            // through NotifyLoginSuccess, which marks the login as succeeded.
            CanClose = (this.FCancelEnabled || this.FLoginSucceeded);
        }
        
        internal void SetCancelEnabled([System.Runtime.InteropServices.In()] bool Value) {
            this.FCancelEnabled = Value;
        }
        
        /// <summary>
        /// Placeholder text gets its own colour and anything else gets colour 0; for edits other
        /// than edPw, empty text counts as the placeholder.
        /// </summary>
        internal void UpdateEdit(ref Borland.Vcl.TEdit edit) {
            string text = this.DefaultText(edit);
            if ((0 == Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(edit.Text, text))) {
                edit.Font.Color = ((TColor)(8421504));
            }
            else {
                edit.Font.Color = ((TColor)(0));
            }
        }
        
        /// <summary>
        /// Any exception while fetching names yields an empty list, so the dialog still opens with
        /// nothing to pick; each call returns a new list.
        /// </summary>
        internal Borland.Vcl.TStringList GetUsers() {
            Borland.Vcl.TStringList users;
            try {
                System.Collections.Generic.List<string> names = FenbeBex.TLib.Ops.GatewayModel.GetAllUserNames();
                users = new Borland.Vcl.TStringList();
                for (int i = 0; (i < names.Count); i = (i + 1)) {
                    users.Add(names[i]);
                }
            }
            catch (System.Exception) {
                users = new Borland.Vcl.TStringList();
            }
            return users;
        }
        
        internal string DefaultText(Borland.Vcl.TEdit edit) {
            if (object.Equals(edit, this.edPw)) {
                return TLoginForm.PASSWORD;
            }
            else {
                return "";
            }
        }
        
        public void UpdateErrorLabel(string msg) {
            this.lblErrorMessage.Caption = msg;
        }
        
        public void NotifyLoginSuccess() {
            // The flag is set before Close so that FormCloseQuery lets the dialog close even when
            // cancel is disabled; ModalResult 1 is what ShowModal then returns.
            this.FLoginSucceeded = true;
            this.ModalResult = ((TModalResult)(1));
            this.Close();
        }
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool CancelEnabled {
            get {
                return this.FCancelEnabled;
            }
            set {
                this.SetCancelEnabled(value);
            }
        }
        
        static TLoginForm() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Dlg_Login.Units.Dlg_Login).TypeHandle);
        }
        
        public TLoginForm(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
        }
        
        [TIdentifierAttribute("CreateNew")]
        public TLoginForm(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValueAttribute(0)] int Dummy, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(((Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310)(0)))] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 b) : 
                base(AOwner, Dummy, b) {
        }
    }
}
