using System.IO;
using FenbeBex;
using Frm_LoginStatus;
using GalreTia.Gateway.Client;
using Tests.DlgFireCurve;
using Tests.Gateway;
using Tests.GatewayDelphi;
using Xunit;
using DelphiModel = GalreTia.Gateway.Client.Delphi.Model;

namespace Tests.FenbeBex
{
    [Collection("Gateway")]
    public class LoginTests
    {
        readonly GatewayServerFixture _server;
        public LoginTests(GatewayServerFixture server) { _server = server; }

        /// <summary>
        /// A click on the signed-out login strip opens the login dialog; the user it sends is signed in
        /// to the Gateway, which closes the dialog with OK and shows the user on the strip. Signed in,
        /// a click opens the connection status, whose sign-out signs the user out.
        /// </summary>
        [Fact]
        public void TheLoginStripSignsTheUserInAndTheConnectionStatusOut()
        {
            Tests.Galretia.TranslationFile.Ensure();
            var model = new DelphiModel(new Host(), HostType.TypeDll, "login");
            TLib.Start(TLib.MetaTLib.Instance, model, new TLibOpSettings { libSettings = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid() + ".xml"), defaultLibSettings = "" });
            try
            {
                var strip = new TLoginStatusFrame(null);
                strip.SetGatewayModel(model);
                Assert.False(strip.Label2.Visible);
                using (var user = new User<Dlg_Login.TLoginForm>(f =>
                {
                    f.ComboBox1.Text = "alice";
                    f.Button4Click(f.Button4);
                    Assert.True(GatewayServerFixture.Wait(() => model.IsAuthenticated));
                    strip.UpdateGUI();
                }))
                {
                    strip.FrameClick(strip);
                    Assert.Equal(1, user.Seen.ModalResult);
                }
                Assert.True(strip.Label2.Visible);
                Assert.Equal(model.CurrentUser.DisplayName, strip.lblName.Caption);

                strip.FrameClick(strip);
                var status = (Dlg_ConnectionStatus.TConnectionStatusForm)Borland.Vcl.Units.Forms.Screen.ActiveForm;
                Assert.Equal(model.CurrentUser.DisplayName, status.lblDisplayName.Caption);
                status.pnlSignOutClick(status.pnlSignOut);
                Assert.True(GatewayServerFixture.Wait(() => !model.IsAuthenticated));
            }
            finally { TLib.Stop(TLib.MetaTLib.Instance); }
        }
    }
}
