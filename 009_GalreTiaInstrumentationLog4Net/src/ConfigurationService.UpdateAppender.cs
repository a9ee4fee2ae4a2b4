using System;
using System.Linq;

namespace GalreTia.Instrumentation.Log4Net
{
    public partial class ConfigurationService
    {
        /// <summary>
        /// Finds the appender of the given name and type in the repository, applies the change and
        /// activates the appender again so that the change takes effect.
        /// </summary>
        public void UpdateAppender<T>(string repositoryName, string appenderName, Action<T> update)
            where T : log4net.Core.IOptionHandler
        {
            var repository = log4net.LogManager.GetRepository(repositoryName);
            var appender = repository.GetAppenders().OfType<T>()
                .FirstOrDefault(a => ((log4net.Appender.IAppender)a).Name == appenderName);
            if (appender == null)
            {
                throw new ArgumentException($"No appender '{appenderName}' of type {typeof(T).Name} in repository '{repositoryName}'", nameof(appenderName));
            }
            update(appender);
            appender.ActivateOptions();
        }
    }
}
