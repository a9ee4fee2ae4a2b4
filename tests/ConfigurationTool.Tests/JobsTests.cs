/*
 * Drives the configuration tool's view models and shared model against the server that
 * GatewayFixture hosts. The tests cover signing in and its failures, password reset by mail,
 * starting and stopping the server, editing users and teams with undo and redo, and backups. Every
 * test reads and changes the same Model.Instance and the fixture's store, so results depend on
 * what earlier tests left behind. Each test that moves Clients.Address to another server puts the
 * old address back in a finally block. Every sign-in goes through SignInAsync, which puts the
 * password on the shared credentials before it runs the login command.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security;
using System.Threading.Tasks;
using GalreTia.Gateway.ConfigurationTool.Converters;
using GalreTia.Gateway.ConfigurationTool.Model;
using GalreTia.Gateway.ConfigurationTool.Model.AdminRef;
using GalreTia.Gateway.ConfigurationTool.ViewModel;
using GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Admin;
using GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Login;
using GatewayServer;
using Xunit;
using Lib = GalreTia.Gateway.ConfigurationTool.Model.Library;

namespace Tests.ConfigurationTool
{
    [Collection("Gateway")]
    public class JobsTests
    {
        private readonly GatewayFixture _gw;
        /// <summary>
        /// Shorthand for the one model instance that every test shares.
        /// </summary>
        private static Model M => Model.Instance;

        /// <summary>
        /// xUnit passes in the collection's single fixture, which gives access to the store and the
        /// data folder.
        /// </summary>
        public JobsTests(GatewayFixture gw)
        {
            _gw = gw;
        }

        private static SecureString Secure(string s)
        {
            var ss = new SecureString();
            foreach (char c in s) ss.AppendChar(c);
            return ss;
        }

        /// <summary>
        /// The password is put on the shared client credentials rather than on the view model. The
        /// empty default serves users who have no password, such as the factory administrator.
        /// </summary>
        private static async Task<SignInVM> SignInAsync(string user, string password = "")
        {
            var vm = new SignInVM { UserName = user };
            M.Clients.Credentials.SecurePassword = Secure(password);
            await vm.LoginCommand.ExecuteAsync(null);
            return vm;
        }

        /// <summary>
        /// A null LoginException gives "", so a successful sign-in shows no error text.
        /// </summary>
        private static string ErrorText(SignInVM vm) => (string)new ExceptionConverter().Convert(vm.LoginException, typeof(string), null, null);

        [Fact]
        public async Task SignInLoadsUsersTeamsAndRestorePoints()
        {
            var vm = await SignInAsync("Chief", "secret");

            Assert.True(vm.IsSignedIn);
            Assert.Null(vm.LoginException);
            Assert.Contains(M.UsersAndTeams.Users, u => u.UserName == "Reader");
            // The assertions below show that signing in also loads teams, whose first entry is
            // "Users", and restore points that include a Factory backup.
            Assert.Equal("Users", M.UsersAndTeams.Teams.First().Name);
            Assert.Contains(M.RestorePoints.Backups, b => b.BackupType == DatabaseBackupType.Factory);
            // Chief has a stored password, while the factory administrator needs none.
            Assert.True(M.PasswordNeeded("Chief"));
            Assert.False(M.PasswordNeeded(AdminStore.FactoryAdministrator));
        }

        [Fact]
        public async Task FailedSignInsGiveTheirTexts()
        {
            // An unknown user, a wrong password and a banned user all get the same
            // invalid-credentials text.
            Assert.Equal(Login.InvalidCredentialsException, ErrorText(await SignInAsync("Nobody")));
            Assert.Equal(Login.InvalidCredentialsException, ErrorText(await SignInAsync("Chief", "wrong")));
            Assert.Equal(Login.InvalidCredentialsException, ErrorText(await SignInAsync("Outcast")));
            var reader = await SignInAsync("Reader", "read");
            // Reader's credentials are valid, but the Subscriber role is refused with the
            // restricted-access text and the sign-in does not happen.
            Assert.Equal(Login.RestrictedAccessException, ErrorText(reader));
            Assert.False(reader.IsSignedIn);

            // No stored user has this address, because Reader was added without one.
            reader.Email = "nobody@example.org";
            await reader.ResetPasswordCommand.ExecuteAsync(null);
            Assert.Equal(Login.InvalidMailAddressException, ErrorText(reader));

            string address = Clients.Address;
            // Nothing listens on a newly freed port, so the sign-in fails with the endpoint text
            // and the clients are not marked as running.
            Clients.Address = GatewayFixture.FreeAddress();
            try
            {
                Assert.Equal(Login.EndpointException, ErrorText(await SignInAsync("Chief", "secret")));
                Assert.False(M.Clients.IsRunning);
            }
            finally
            {
                Clients.Address = address;
            }
        }

        [Fact]
        public async Task ResetPasswordMailsANewOneThatSignsIn()
        {
            // The user is added straight to the store. The reset is then requested with the
            // address in different case, and the mail file is expected under that typed spelling.
            _gw.Host.Store.AddUser("Mailer", "old", UserRole.Administrator, "mailer@example.org");
            var vm = new SignInVM { Email = "MAILER@example.org" };
            await vm.ResetPasswordCommand.ExecuteAsync(null);
            string mail = File.ReadAllText(Path.Combine(_gw.Folder, "mail", "MAILER@example.org.txt"));
            // The new password is taken as the last word of the mail, so text ending in "is abc\n"
            // gives "abc".
            string password = mail.Substring(mail.LastIndexOf(' ') + 1).Trim();

            Assert.True((await SignInAsync("Mailer", password)).IsSignedIn);
            // Once the reset is done, the old password no longer signs in.
            Assert.False((await SignInAsync("Mailer", "old")).IsSignedIn);
        }

        [Fact]
        public async Task StopCommandStopsAConsoleServer()
        {
            string address = Clients.Address;
            // A second host on its own subfolder and port keeps the fixture's host running while
            // this one is stopped.
            string folder = Path.Combine(_gw.Folder, "second");
            Clients.Address = GatewayFixture.FreeAddress();
            var host = new WcfHost(new GatewayService(folder), Clients.Address);
            bool stopped = false;
            host.Stopped += (s, e) => stopped = true;
            host.Open();
            try
            {
                var vm = new GatewayVM();
                await vm.RefreshCommand.ExecuteAsync(null);
                Assert.Equal(State.Running, vm.Status);
                // Start stays disabled while the status is Running.
                Assert.False(vm.StartCommand.CanExecute(null));

                await vm.StopCommand.ExecuteAsync(null);
                Assert.Equal(State.Stopped, vm.Status);
                // SpinUntil returns false after 10 seconds, so a stop that never reaches the host
                // fails the test.
                Assert.True(System.Threading.SpinWait.SpinUntil(() => stopped, 10000));
                Assert.False(M.Clients.IsRunning);
            }
            finally
            {
                Clients.Address = address;
                host.Close();
            }
        }

        [Fact]
        public async Task StartCommandStartsTheServerProgramOfTheGatewayFolder()
        {
            string address = Clients.Address;
            // Nothing listens at the default address at first, so Refresh reports Stopped. Start
            // then launches the server program from the folder that the fixture wrote to the
            // registry.
            Clients.Address = WcfHost.DefaultAddress;
            var vm = new GatewayVM();
            try
            {
                await vm.RefreshCommand.ExecuteAsync(null);
                Assert.Equal(State.Stopped, vm.Status);
                await vm.StartCommand.ExecuteAsync(null);
                Assert.Equal(State.Running, vm.Status);
                Assert.True(M.Clients.IsRunning);
                Assert.False(vm.StartCommand.CanExecute(null));
                // The started program creates its Data folder under ServerFolder.
                Assert.True(Directory.Exists(Path.Combine(GatewayFixture.ServerFolder, "Data")));
            }
            finally
            {
                // Stopping in finally keeps the program from running on into later tests.
                await vm.StopCommand.ExecuteAsync(null);
                Clients.Address = address;
            }
        }

        [Fact]
        public async Task AddedUserIsNumberedJoinsTheFirstTeamAndUndoes()
        {
            // The factory administrator signs in with the empty default password.
            await SignInAsync(AdminStore.FactoryAdministrator);
            var vm = new UsersVM();
            int users = M.UsersAndTeams.Users.Count;

            // Each added user gets the next number, so two adds give "New user 1" and "New user
            // 2".
            vm.AddUserCommand.Execute(null);
            vm.AddUserCommand.Execute(null);
            var first = M.UsersAndTeams.Users.Single(u => u.UserName == "New user 1");
            var second = M.UsersAndTeams.Users.Single(u => u.UserName == "New user 2");
            // Every new user gets its own 16-byte salt.
            Assert.Equal(16, second.Salt.Length);
            Assert.NotEqual(first.Salt, second.Salt);
            // The new user joins the first team and is also added to the underlying Data user
            // list.
            Assert.Contains(M.UsersAndTeams.Teams.First().Members, m => m.UserID == second.ID);
            Assert.Contains(M.UsersAndTeams.Data.Users, u => u.ID == second.ID);
            Assert.True(M.IsNewUser(second));
            // Convert returns object, so the pattern both checks the type and tests for true.
            Assert.True(new HasChangedConverter().Convert(new object[] { second, M }, typeof(bool), null, null) is true);
            Assert.Contains(vm.Search.Results, u => u.ID == second.ID);

            // One undo removes only the second add, leaving one more user than before and clearing
            // the user from search results too.
            M.UndoRedoUsersAndTeams.ExecuteUndo();
            Assert.Equal(users + 1, M.UsersAndTeams.Users.Count);
            Assert.DoesNotContain(M.UsersAndTeams.Users, u => u.UserName == "New user 2");
            Assert.DoesNotContain(vm.Search.Results, u => u.UserName == "New user 2");
        }

        [Fact]
        public async Task TeamMembersAreAddedAndRemoved()
        {
            await SignInAsync(AdminStore.FactoryAdministrator);
            var vm = new TeamsVM();
            // A newly added team is appended, so Last finds it.
            vm.AddTeamCommand.Execute(null);
            var team = M.UsersAndTeams.Teams.Last();
            vm.SelectedTeam = team;

            // Banned users are never offered as potential members.
            Assert.DoesNotContain(vm.PotentialMembers, p => p.UserName == "Outcast");
            var reader = vm.PotentialMembers.Single(p => p.UserName == "Reader");
            var chief = vm.PotentialMembers.Single(p => p.UserName == "Chief");
            vm.AddMemberCommand.Execute(reader);
            vm.AddMemberCommand.Execute(chief);
            // An argument that is not a potential member is ignored.
            vm.AddMemberCommand.Execute("not a member");
            // Members appear in the Data list in the order they were added.
            Assert.Equal(new[] { reader.UserID, chief.UserID }, team.Data.Members.Select(m => m.UserID));

            // Removing a member updates both the view list and the Data list, and offers the user
            // as a potential member again.
            vm.RemoveMemberCommand.Execute(reader);
            Assert.Equal(new[] { chief.UserID }, team.Members.Select(m => m.UserID));
            Assert.Equal(new[] { chief.UserID }, team.Data.Members.Select(m => m.UserID));
            Assert.Contains(reader, vm.PotentialMembers);
            Assert.True(vm.CanAddMember);
        }

        [Fact]
        public async Task BackupsAreCreatedRestoredDeletedAndTheFactoryDatabaseReset()
        {
            await SignInAsync(AdminStore.FactoryAdministrator);
            var vm = new BackupVM();
            // Create stays disabled until the new backup has a name.
            Assert.False(vm.CreateCommand.CanExecute(null));
            vm.New.Name.Default = "Before Later";
            await vm.CreateCommand.ExecuteAsync(null);
            var backup = M.RestorePoints.Backups.Single(b => b.Name.Default == "Before Later");
            Assert.Equal(DatabaseBackupType.Manual, backup.BackupType);
            // After a backup is created, the name field is cleared for the next one.
            Assert.Equal("", vm.New.Name.Default);

            // A user added after the backup must disappear once that backup is restored.
            _gw.Host.Store.AddUser("Later", null, UserRole.Contributor);
            await vm.RestoreCommand.ExecuteAsync(backup);
            // The command is cast so that its Execution can be checked for completion without an
            // exception.
            Assert.True(((GalreTia.MVVM.AsyncRelayCommand<bool>)vm.RestoreCommand).Execution.IsSuccessfullyCompleted);
            Assert.False(M.ResettingDatabases);
            Assert.DoesNotContain(M.UsersAndTeams.Users, u => u.UserName == "Later");

            vm.Selected = M.RestorePoints.Backups.Single(b => b.Name.Default == "Before Later");
            Assert.True(vm.CanDeleteSelected);
            await vm.DeleteBackupCommand.ExecuteAsync(vm.Selected);
            Assert.DoesNotContain(M.RestorePoints.Backups, b => b.Name.Default == "Before Later");

            var factory = M.RestorePoints.Backups.Single(b => b.BackupType == DatabaseBackupType.Factory);
            vm.Selected = factory;
            // The factory backup cannot be deleted, and running the delete command on it anyway
            // leaves it in place.
            Assert.False(vm.CanDeleteSelected);
            await vm.DeleteBackupCommand.ExecuteAsync(factory);
            Assert.Contains(M.RestorePoints.Backups, b => b.BackupType == DatabaseBackupType.Factory);

            // A reset leaves only the factory administrator, and the clients keep a non-empty
            // token.
            await vm.ResetDbCommand.ExecuteAsync(null);
            Assert.Equal(new[] { AdminStore.FactoryAdministrator }, M.UsersAndTeams.Users.Select(u => u.UserName));
            Assert.NotEqual(Guid.Empty, M.Clients.Token);
            // The fixture's three users are added again so that later tests can still sign in as
            // them.
            _gw.Host.Store.AddUser("Chief", "secret", UserRole.Administrator, "chief@example.org");
            _gw.Host.Store.AddUser("Reader", "read", UserRole.Subscriber);
            _gw.Host.Store.AddUser("Outcast", null, UserRole.Banned);
        }

        /// <summary>
        /// The server program over a fresh folder, so that the Gateway clients reach the same data
        /// over IPC; its WCF services are at the default address.
        /// </summary>
        private static Process StartServerProgram(string folder)
        {
            string exe = Path.Combine(GatewayFixture.ServerFolder, "GatewayServer.exe");
            // Under Mono the program runs through the mono host with the exe path as first
            // argument, so Arguments becomes "\"…GatewayServer.exe\" \"folder\"". Otherwise the
            // exe is started directly and gets only the quoted folder.
            bool mono = Type.GetType("Mono.Runtime") != null;
            var server = Process.Start(new ProcessStartInfo
            {
                FileName = mono ? "mono" : exe,
                Arguments = (mono ? "\"" + exe + "\" " : "") + "\"" + folder + "\"",
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            });
            // This blocks until the server writes its first line, and only then do the clients
            // connect.
            server.StandardOutput.ReadLine();
            return server;
        }

        [Fact]
        public async Task SavedUserAndTeamComeBackAndTheUserLogsInToTheGateway()
        {
            string address = Clients.Address;
            Clients.Address = WcfHost.DefaultAddress;
            // The server program runs over a fresh "saved" folder at the default address, which
            // the clients now use.
            var server = StartServerProgram(Path.Combine(_gw.Folder, "saved"));
            try
            {
                await SignInAsync(AdminStore.FactoryAdministrator);
                var users = new UsersVM();
                users.AddUserCommand.Execute(null);
                var user = M.UsersAndTeams.Users.Single(u => u.UserName == "New user 1");
                users.SelectedUser = user;
                user.Role = UserRole.Administrator;
                user.NewPassword = user.ConfirmedPassword = "pass1";
                var teams = new TeamsVM();
                teams.AddTeamCommand.Execute(null);
                teams.SelectedTeam = M.UsersAndTeams.Teams.Last();
                // The user is added to the new team so that the membership is saved as well.
                teams.AddMemberCommand.Execute(teams.PotentialMembers.Single(p => p.UserID == user.ID));

                // A successful save leaves the user unchanged, and the refresh below shows the
                // role, the password and the membership read back from the server.
                Assert.True(await M.SaveUsersAndTeams());
                Assert.False(M.HasChanged(M.UsersAndTeams.Users.Single(u => u.ID == user.ID)));
                await M.RefreshUsersAndTeams();
                Assert.Equal(UserRole.Administrator, M.UsersAndTeams.Users.Single(u => u.UserName == "New user 1").Role);
                Assert.True(M.PasswordNeeded("New user 1"));
                Assert.Equal(new[] { user.ID }, M.UsersAndTeams.Teams.Single(t => t.Name == Admin.NewTeam).Members.Select(m => m.UserID));

                // A Gateway client signs in as the saved user, so the saved password is expected
                // to work outside the tool too.
                var client = new GalreTia.Gateway.Client.Model(GalreTia.Gateway.Client.HostType.Diamonds, "new user");
                client.Start();
                try
                {
                    client.LoginService.UserName = "New user 1";
                    client.LoginService.SecurePassword = Secure("pass1");
                    client.LoginService.RequestLogin();
                    Assert.True(System.Threading.SpinWait.SpinUntil(() => client.IsAuthenticated, 10000));
                }
                finally
                {
                    client.Stop();
                }
                Assert.True((await SignInAsync("New user 1", "pass1")).IsSignedIn);
            }
            finally
            {
                Clients.Address = address;
                // An empty line on standard input asks the server to exit, and the process is
                // killed if it is still running after 10 seconds.
                server.StandardInput.WriteLine();
                if (!server.WaitForExit(10000))
                    server.Kill();
            }
        }

        [Fact]
        public async Task UndoRestoresAnEditAndDifferingPasswordsBlockTheSave()
        {
            await SignInAsync("Chief", "secret");
            var vm = new UsersVM { SelectedUser = M.UsersAndTeams.Users.Single(u => u.UserName == "Reader") };
            // Changing the role marks the user as changed.
            vm.SelectedUser.Role = UserRole.Contributor;
            Assert.True(M.HasChanged(vm.SelectedUser));

            // Undo restores the Subscriber role and leaves no change to undo. Redo then applies
            // the edit again.
            M.UndoRedoUsersAndTeams.ExecuteUndo();
            Assert.Equal(UserRole.Subscriber, M.UsersAndTeams.Users.Single(u => u.UserName == "Reader").Role);
            Assert.DoesNotContain(M.UsersAndTeams.Users, u => M.HasChanged(u));
            Assert.False(M.UndoRedoUsersAndTeams.CanUndo);
            M.UndoRedoUsersAndTeams.ExecuteRedo();
            var reader = M.UsersAndTeams.Users.Single(u => u.UserName == "Reader");
            Assert.Equal(UserRole.Contributor, reader.Role);

            reader.NewPassword = "read";
            reader.ConfirmedPassword = "raed";
            // Passwords that do not match make the save fail, and the store still holds the old
            // role, so nothing was written.
            Assert.False(await M.SaveUsersAndTeams());
            Assert.Equal(UserRole.Subscriber, _gw.Host.Store.FindUser(u => u.UserName == "Reader").Role);

            // Once the passwords match, both the role and the new password are stored and no user
            // is left marked as changed.
            reader.ConfirmedPassword = "read";
            Assert.True(await M.SaveUsersAndTeams());
            var stored = _gw.Host.Store.FindUser(u => u.UserName == "Reader");
            Assert.Equal(UserRole.Contributor, stored.Role);
            Assert.True(_gw.Host.Store.CheckPassword(stored, "read"));
            Assert.DoesNotContain(M.UsersAndTeams.Users, u => M.HasChanged(u));
        }
    }
}
