/*
 * Hands out loggers from one named log4net repository, wrapping each log4net logger fetched by
 * name in the Logger adapter.
 */
namespace GalreTia.Instrumentation.Log4Net
{
    public class LoggerProvider : ILoggerProvider
    {
        private readonly string _repositoryName;

        public LoggerProvider(string repositoryName)
        {
            _repositoryName = repositoryName;
        }

        public ILogger Get(string name)
        {
            var log4NetLogger = log4net.LogManager.GetLogger(_repositoryName, name);
            var logger = new Logger(log4NetLogger.Logger);
            return logger;
        }
    }
}
