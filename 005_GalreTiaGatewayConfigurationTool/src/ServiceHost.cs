/*
 * Names the two hosting modes, console and Windows service, and tags each with a
 * LocalizedDescription holding its own name as key, paired with the Services type.
 */
using GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Services;
using GalreTia.MVVM;
using System;
using System.Runtime.ConstrainedExecution;

namespace GalreTia.Gateway.ConfigurationTool.ViewModel
{
    /// <summary>
    /// The fixed values 0 and 1 set each member's numeric form.
    /// </summary>
    public enum ServiceHost
    {
        [LocalizedDescription(
            "Console",
            typeof(Services)
        )]
        Console = 0,
        [LocalizedDescription(
            "WindowsService",
            typeof(Services)
        )]
        WindowsService = 1
    }
}
