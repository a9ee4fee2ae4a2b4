/*
 * Creates log4net repositories from XML configuration files and rewrites the output path of file
 * appenders within a repository. CreateFromXml returns a provider tied to the new repository by
 * its name, while the fixed-name and directory-only updates both delegate to the Func overload of
 * UpdateFileName.
 */
using System;

namespace GalreTia.Instrumentation.Log4Net
{
    public partial class ConfigurationService
    {
        public ILoggerProvider CreateFromXml(string repositoryName, string path)
        {
            var repo = log4net.LogManager.CreateRepository(repositoryName);
            var configFile = new System.IO.FileInfo(path);
            log4net.Config.XmlConfigurator.Configure(repo, configFile);

            return new LoggerProvider(repositoryName);
        }

        public void UpdateFileName(string repositoryName, string appenderName, Func<string, string> fileNameModifier)
        {
            UpdateAppender<log4net.Appender.FileAppender>(repositoryName, appenderName, appender =>
            {
                var origName = appender.File;
                var newName = fileNameModifier(origName);
                appender.File = newName;
            });
        }

        public void UpdateFileName(string repositoryName, string appenderName, string newFileName) => UpdateFileName(repositoryName, appenderName, _ => newFileName);

        /// <summary>
        /// Keeps the original file name and replaces only its directory, e.g. logs/app.log with
        /// newDirectory "out" becomes app.log joined under out by Path.Combine.
        /// </summary>
        public void UpdateFileDirectory(string repositoryName, string appenderName, string newDirectory) => UpdateFileName(repositoryName, appenderName, originalPath =>
        {
            var origFileName = new System.IO.FileInfo(originalPath).Name;
            return System.IO.Path.Combine(newDirectory, origFileName);
        });
    }
}
