using System.Windows.Controls;

namespace GalreTia.Gateway.ConfigurationTool.Usercontrols.Database
{
    /// <summary>
    /// Interaction logic for UsersControl.xaml
    /// </summary>
    public partial class UsersControl : UserControl
    {
        public UsersControl()
        {
            InitializeComponent();
        }
    }
}
