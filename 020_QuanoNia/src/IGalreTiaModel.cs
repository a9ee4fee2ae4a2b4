using ObvaNia;

namespace QuanoNia
{
    /// <summary>
    /// Base plugin model interface
    /// </summary>
    public interface IGalreTiaModel
    {
        /// <summary>
        /// Event raised when the method is updated
        /// </summary>
        event UpdateProgressEvent UpdateProgress;
        /// <summary>
        /// Raised when an error is generated
        /// </summary>
        event ErrorGeneratedEvent ErrorGenerated;
        /// <summary>
        /// Raised when a warning is generated (execution is not aborted)
        /// </summary>
        event WarningGeneratedEvent WarningGenerated;

        /// <summary>
        /// Identification property
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// True if the methods need to be canceled
        /// </summary>
        bool Cancelled { get; set; }

        /// <summary>
        /// Publishes the current progress to clients, make sure to set 2 percent-as-value progresses (as detailing), use major detail for the first and minor detail for the second
        /// </summary>
        /// <param name="info">Info made up of a detail and average percentage bar</param>
        /// <param name="timelimit">Minimum time in msec between publishing progress, higher/lower values (or equal) may cause acceleration/deceleration or no influence at all</param>
        void PublishProgress(ProgressInfo info, int timelimit = 200);
        /// <summary>
        /// Communicates the error (reason + stacktrace) to clients
        /// </summary>
        /// <param name="msg"></param>
        void PublishError(string msg, string trace);
        /// <summary>
        /// Communicates the warning to clients
        /// </summary>
        /// <param name="msg"></param>
        void PublishWarning(string msg);
    }
}
