/*
 * Appends lines to files in one directory, keeping a single open writer that is reused while
 * successive lines target the same file. A call for a different file name flushes and closes the
 * current writer before opening the new one, so alternating between files reopens a file on each
 * switch. Appends and flushes are serialized by one lock, and the directory is created on demand
 * before each write.
 */
using System;
using System.IO;
using System.Threading;

namespace GalreTia.Instrumentation
{
    public class FileHelper : IFileHelper, IDisposable
    {
        readonly string _directory;

        string _currentPath;
        readonly Func<string, StreamWriter> _streamWriterFactory;
        StreamWriter _streamWriter;

        readonly object _lock = new object();

        public FileHelper(string directory, Func<string, StreamWriter> streamWriterFactory = null)
        {
            _directory = directory;

            // The default writer opens the file in append mode, so existing content is kept.
            streamWriterFactory = streamWriterFactory ?? (s => new StreamWriter(s, true));
            _streamWriterFactory = streamWriterFactory;
        }

        public void AppendLine(string fileName, string message)
        {
            bool set = false;
            try
            {
                // The flag records whether the lock was actually taken, so the finally block
                // releases it only then.
                Monitor.Enter(_lock, ref set);

                string path = GetPathInExistingDirectory(_directory, fileName);

                UpdateStreamWriter(path);

                _streamWriter.WriteLine(message);
            }
            finally
            {
                if (set)
                {
                    Monitor.Exit(_lock);
                }
            }
        }

        public void Flush()
        {
            // This runs under the lock and does nothing when nothing has been written yet, because the
            // writer is still null.
            lock (_lock)
            {
                _streamWriter?.Flush();
            }
        }

        private void UpdateStreamWriter(string path)
        {
            if (_streamWriter == null)
            {
                CreateStreamWriter(path);
            }
            else if (_currentPath != path)
            {
                // Flushing before closing writes out the buffered lines of the previous file
                // before the writer is replaced.
                _streamWriter.Flush();
                _streamWriter.Close();
                _streamWriter.Dispose();

                CreateStreamWriter(path);
            }
        }

        private void CreateStreamWriter(string path)
        {
            _currentPath = path;
            _streamWriter = _streamWriterFactory(path);
        }

        private string GetPathInExistingDirectory(string directory, string fileName)
        {
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            return Path.Combine(directory, fileName);
        }

        #region IDisposable Pattern

        public void Dispose()
        {
            _streamWriter?.Flush();
            _streamWriter?.Close();
            _streamWriter?.Dispose();
        }

        #endregion
    }
}
