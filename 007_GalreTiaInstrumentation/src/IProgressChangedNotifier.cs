/*
 * Contract for raising an event that carries the new progress state.
 */
using System;

namespace GalreTia.Instrumentation
{
    public interface IProgressChangedNotifier
    {
        event EventHandler<ProgressState> ProgressChanged;
    }
}
