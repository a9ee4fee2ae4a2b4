/*
 * Code-behind for the splash window. If loading the XAML fails, the error is handed to the shared
 * Model instance's Logger.ErrorOrSkip instead of propagating out of the constructor.
 */
using GalreTia.Gateway.ConfigurationTool.Model;
using GalreTia.Instrumentation;
using System;
using System.Windows;
using System.Windows.Controls;

namespace GalreTia.Gateway.ConfigurationTool
{
    /// <summary>
    /// Interaction logic for SplashScreen.xaml
    /// </summary>
    public partial class SplashScreen : Window
    {
        public SplashScreen()
        {
            try
            {
                InitializeComponent();
            }
            catch(Exception ex)
            {
                Model.Model.Instance.Logger.ErrorOrSkip(ex);
            }
        }
    }
}
