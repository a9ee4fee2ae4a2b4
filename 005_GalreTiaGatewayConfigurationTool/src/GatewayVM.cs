using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;
using System.Threading.Tasks;
using GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Services;
using GalreTia.MVVM;

namespace GalreTia.Gateway.ConfigurationTool.ViewModel
{
    /// <summary>
    /// View model of the gateway screen: how the Gateway server is hosted, whether it runs, and
    /// starting and stopping it.
    /// </summary>
    public class GatewayVM : ViewModelBase
    {
        /// <summary>
        /// The server program in the gateway folder and the name of its Windows service.
        /// </summary>
        public const string ServerProgram = "GatewayServer.exe";
        public const string WindowsServiceName = "GalreTia Gateway";

        private static readonly TimeSpan Patience = TimeSpan.FromSeconds(20);

        private State _status = State.Ambiguous;
        private ServiceHost _host = ServiceHost.Console;
        private IAsyncCommand _startcmd;
        private IAsyncCommand _stopcmd;
        private IAsyncCommand _refreshcmd;

        public GatewayVM()
        {
            Model.Clients.PropertyChanged += Clients_PropertyChanged;
        }

        public ServiceHost[] Hosts => (ServiceHost[])Enum.GetValues(typeof(ServiceHost));

        public ServiceHost Host
        {
            get { return _host; }
            set { _host = value; OnPropertyChanged(nameof(Host)); }
        }

        public State Status
        {
            get { return _status; }
            private set { _status = value; OnPropertyChanged(nameof(Status)); }
        }

        /// <summary>
        /// Asks the server whether it runs; the state stays ambiguous until then.
        /// </summary>
        public IAsyncCommand RefreshCommand => _refreshcmd ?? (_refreshcmd = new AsyncRelayCommand<bool>(async (p, ct) =>
        {
            bool running = await Task.Run(() => Model.Clients.CheckRunning());
            Status = running ? State.Running : State.Stopped;
            return running;
        }));

        public IAsyncCommand StartCommand => _startcmd ?? (_startcmd = new AsyncRelayCommand<bool>(async (p, ct) =>
        {
            Status = State.StartPending;
            // The console server gets an input of its own that never gives a line: only Stop ends it.
            if (Host == ServiceHost.Console)
                Process.Start(new ProcessStartInfo(Path.Combine(GatewayPath, ServerProgram), ConfigurationManager.AppSettings["GatewayArguments"] ?? "") { WorkingDirectory = GatewayPath, UseShellExecute = false, RedirectStandardInput = true });
            else
                new ServiceController(WindowsServiceName).Start();
            return await WaitForAsync(true);
        }, p => Status != State.Running));

        public IAsyncCommand StopCommand => _stopcmd ?? (_stopcmd = new AsyncRelayCommand<bool>(async (p, ct) =>
        {
            Status = State.StopPending;
            if (Host == ServiceHost.Console)
                await Task.Run(() => Model.Clients.Gateway(c => { c.Shutdown(); return true; }));
            else
                new ServiceController(WindowsServiceName).Stop();
            return await WaitForAsync(false);
        }, p => Status != State.Stopped));

        /// <summary>
        /// Asks the server until it runs (or stops) as wanted, or the patience runs out.
        /// </summary>
        private async Task<bool> WaitForAsync(bool running)
        {
            var until = DateTime.UtcNow + Patience;
            while (await Task.Run(() => Model.Clients.CheckRunning()) != running && DateTime.UtcNow < until)
                await Task.Delay(250);
            Status = Model.Clients.IsRunning ? State.Running : State.Stopped;
            return Model.Clients.IsRunning == running;
        }

        private void Clients_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Model.Clients.IsRunning) && Status != State.StartPending && Status != State.StopPending)
                Status = Model.Clients.IsRunning ? State.Running : State.Stopped;
        }

        public string HostString => Services.Host;
        public string StartString => Services.Start;
        public string StopString => Services.Stop;
    }
}
