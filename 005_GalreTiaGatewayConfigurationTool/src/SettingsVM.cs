using System;
using System.Threading.Tasks;
using GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Services;
using GalreTia.MVVM;

namespace GalreTia.Gateway.ConfigurationTool.ViewModel
{
    /// <summary>
    /// View model of the database settings screen: the language of the tool and the server's
    /// database instance, with the start and stop of the server.
    /// </summary>
    public class SettingsVM : GatewayVM
    {
        private string _instance = "";
        private IAsyncCommand _instancecmd;

        public GalreTia.MVVM.Language[] Languages => (GalreTia.MVVM.Language[])Enum.GetValues(typeof(GalreTia.MVVM.Language));

        public GalreTia.MVVM.Language CurrentLanguage
        {
            get { return Model.CurrentLanguage; }
            set { Model.CurrentLanguage = value; }
        }

        public string SqlInstance
        {
            get { return _instance; }
            private set { _instance = value; OnPropertyChanged(nameof(SqlInstance)); }
        }

        public IAsyncCommand RefreshInstanceCommand => _instancecmd ?? (_instancecmd = new AsyncRelayCommand<bool>(async (p, ct) =>
        {
            SqlInstance = await Task.Run(() => Model.Clients.Gateway(c => c.GetSqlInstanceName()));
            return true;
        }));

        public string LanguageString => Services.Language;
        public string InstanceString => Services.Instance;
    }
}
