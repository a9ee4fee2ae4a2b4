using System;

namespace QuanoNia
{
    /// <summary>
    /// Plugin model events
    /// </summary>
    /// <param name="info"></param>
    public delegate void UpdateProgressEvent(ProgressInfo info);

    /// <summary>
    /// Plugin model events
    /// </summary>
    /// <param name="msg"></param>
    public delegate void ErrorGeneratedEvent(string msg, string trace);

    /// <summary>
    /// Plugin model events
    /// </summary>
    /// <param name="msg"></param>
    public delegate void WarningGeneratedEvent(string msg);

    /// <summary>
    /// Class thats responsible for proxy calls of the Plugin models
    /// </summary>
    public class GalreTiaModelEventProxy : MarshalByRefObject
    {
        /// <summary>
        /// Kept private behind explicit accessors so only this proxy can raise them through the On
        /// methods.
        /// </summary>
        private event UpdateProgressEvent updateProgress;
        
        private event ErrorGeneratedEvent errorGenerated;
        
        private event WarningGeneratedEvent warningGenerated;

        /// <summary>
        /// Raised when the progress of the method is updated
        /// </summary>
        public event UpdateProgressEvent UpdateProgress
        {
            add
            {
                updateProgress += value;
            }
            remove
            {
                updateProgress -= value;
            }
        }

        /// <summary>
        /// Raised when an error is generated
        /// </summary>
        public event ErrorGeneratedEvent ErrorGenerated
        {
            add
            {
                errorGenerated += value;
            }
            remove
            {
                errorGenerated -= value;
            }
        }

        /// <summary>
        /// Raised when a warning is generated (execution is not aborted)
        /// </summary>
        public event WarningGeneratedEvent WarningGenerated
        {
            add
            {
                warningGenerated += value;
            }
            remove
            {
                warningGenerated -= value;
            }
        }

        /// <summary>
        /// Returns null, so the proxy lifetime never expires
        /// </summary>
        /// <returns></returns>
        public override object InitializeLifetimeService()
        {
            // A null lease keeps the remoted proxy alive for as long as the app domain is, so
            // subscribers in another domain are not disconnected after idle time.
            return null;
        }

        /// <summary>
        /// Called to invoke proper events
        /// </summary>
        /// <param name="info"></param>
        public void OnUpdateProgress(ProgressInfo info)
        {
            // Null check avoids invoking an event with no subscribers; the field is read twice, so
            // a handler removed on another thread in between can leave a null delegate being
            // invoked.
            if (updateProgress != null)
            {
                // Handlers run synchronously on the caller's thread; an exception from a
                // subscriber propagates back to the publisher.
                updateProgress(info);
            }
        }

        /// <summary>
        /// Called to invoke proper events
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="trace"></param>
        public void OnErrorGenerated(string msg, string trace)
        {
            if (errorGenerated != null)
            {
                // Trace is passed through unchanged and may be null or empty.
                errorGenerated(msg, trace);
            }
        }

        /// <summary>
        /// Called to invoke proper events
        /// </summary>
        /// <param name="msg"></param>
        public void OnWarningGenerated(string msg)
        {
            if (warningGenerated != null)
            {
                warningGenerated(msg);
            }
        }

    }
}
