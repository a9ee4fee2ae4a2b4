/*
 * Lists the states a service can be in: running, paused, stopped and their pending transitions,
 * plus Ambiguous. Each member carries a LocalizedDescription whose key matches its name, paired
 * with the Services type.
 */
using GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Services;
using GalreTia.MVVM;

namespace GalreTia.Gateway.ConfigurationTool.ViewModel
{
    /// <summary>
    /// Values run 0 to 7 with no gaps, so each member's number is its position in the list.
    /// </summary>
    public enum State
    {
        [LocalizedDescription(
            "Running",
            typeof(Services)
        )]
        Running = 0,
        [LocalizedDescription(
            "ContinuePending",
            typeof(Services)
        )]
        ContinuePending = 1,
        [LocalizedDescription(
            "PausePending",
            typeof(Services)
        )]
        PausePending = 2,
        [LocalizedDescription(
            "Paused",
            typeof(Services)
        )]
        Paused = 3,
        [LocalizedDescription(
            "StartPending",
            typeof(Services)
        )]
        StartPending = 4,
        [LocalizedDescription(
            "StopPending",
            typeof(Services)
        )]
        StopPending = 5,
        [LocalizedDescription(
            "Stopped",
            typeof(Services)
        )]
        Stopped = 6,
        /// <summary>
        /// Ambiguous is the one member outside the seven running, paused, stopped and pending
        /// states.
        /// </summary>
        [LocalizedDescription(
            "Ambiguous",
            typeof(Services)
        )]
        Ambiguous = 7
    }
}
