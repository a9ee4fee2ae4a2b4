/*
 * Connection-status popup that shows the signed-in user's name, department and colour, plus an
 * online indicator taken from GatewayModel, and offers sign-out. It closes itself when it loses
 * activation, when sign-out is clicked, or when UpdateGUI finds the user no longer authenticated.
 */
namespace Dlg_ConnectionStatus {
    using Borland.Delphi;
    using Borland.Vcl;
    using System.ComponentModel;
    
    
    [TUnitNameAttribute("Dlg_ConnectionStatus")]
    public partial class TConnectionStatusForm : TForm {
        
        public TPanel Panel1;
        
        public TPanel pnlOnline;
        
        public TBevel Bevel1;
        
        public TBevel Bevel2;
        
        public TPanel Panel2;
        
        public TImage Image1;
        
        public TLabel lblDisplayName;
        
        public TLabel lblDepartment;
        
        public TLabel lblEmail;
        
        public TPanel pnlSignOut;
        
        public Language.TTaalbox Taalbox1;
        
        public GalreTia.Gateway.Client.Delphi.Model GatewayModel;
        
        public void pnlSignOutMouseEnter(object Sender) {
            // TFontStyles is a bit set, so shifting 1 by the ordinal of fsUnderline gives a set
            // holding only underline; MouseLeave sets it back to the empty set.
            this.pnlSignOut.Font.Style = ((TFontStyles)(1 << ((int)(TFontStyle.fsUnderline))));
        }
        
        public void pnlSignOutMouseLeave(object Sender) {
            this.pnlSignOut.Font.Style = default(TFontStyles);
        }
        
        public void pnlSignOutClick(object Sender) {
            // Asks the model to log out and closes without waiting for any result.
            this.GatewayModel.RequestLogout();
            this.Close();
        }
        
        public void FormDeactivate(object Sender) {
            // Closing on deactivate makes the popup act like a drop-down that any click elsewhere
            // dismisses.
            this.Close();
        }
        
        public void FormActivate(object Sender) {
            this.Taalbox1.Execute(((byte)(GalreTia.TGlobalVariables.Language(GalreTia.TGlobalVariables.__n0d16f51c9d2b1a43e8c9a9bb.__nb235c1e93c71e7796b98d39c))), false, Borland.Vcl.Units.SysUtils.ExtractFilePath(Borland.Vcl.Units.Forms.Application.ExeName));
        }
        
        /// <summary>
        /// Requires GatewayModel to be set. When the user is not authenticated the form closes.
        /// Otherwise the online panel gets one of two colours and the user panel takes the user's
        /// colour, with the offline colour reused when there is no current user. The email label is
        /// always cleared.
        /// </summary>
        public void UpdateGUI() {
            if (!this.GatewayModel.IsAuthenticated) {
                this.Close();
            }
            else {
                if (this.GatewayModel.IsOnline) {
                    this.pnlOnline.Color = ((TColor)(48253));
                }
                else {
                    this.pnlOnline.Color = ((TColor)(1378027));
                }
                GalreTia.Gateway.Client.User user = this.GatewayModel.CurrentUser;
                if ((null != user)) {
                    this.lblDisplayName.Caption = user.DisplayName;
                    this.lblEmail.Caption = "";
                    this.lblDepartment.Caption = user.Department;
                    // Packs the colour with red in the low byte: R 10, G 20, B 30 gives 10 + 5120
                    // + 1966080 = 1971210.
                    this.Panel2.Color = ((TColor)(((user.Color.R 
                                    + (256 * user.Color.G)) 
                                    + (65536 * user.Color.B))));
                }
                else {
                    this.lblDisplayName.Caption = "Error";
                    this.lblEmail.Caption = "";
                    this.lblDepartment.Caption = "";
                    this.Panel2.Color = ((TColor)(1378027));
                }
            }
        }
        
        static TConnectionStatusForm() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Dlg_ConnectionStatus.Units.Dlg_ConnectionStatus).TypeHandle);
        }
        
        public TConnectionStatusForm(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
        }
        
        [TIdentifierAttribute("CreateNew")]
        public TConnectionStatusForm(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValueAttribute(0)] int Dummy, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(((Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310)(0)))] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 b) : 
                base(AOwner, Dummy, b) {
        }
    }
}
