/*
 * Exposes log4net to COM callers: LogManager loads an XML config from beside the running
 * executable and keeps watching it, then hands out Log objects that wrap named log4net loggers.
 * Each Log passes level checks and messages straight to its logger. Before writing at an enabled
 * level, it names the calling thread if it has no name yet, so log output can identify it.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace Log4netWrapper
{
    [GuidAttribute("13cd3861-f97c-4c5a-91d2-b6f0f4935854")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class Log : ILog
    {

        /// <summary>
        /// Never null; the constructor rejects null.
        /// </summary>
        private log4net.ILog _log;

        /// <summary>
        /// Native ids, used only to build the thread name.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern uint GetCurrentProcessId();

        [DllImport("kernel32.dll")]
        private static extern uint GetCurrentThreadId();

        internal Log(log4net.ILog log)
        {
            if (log == null)
            {
                throw new System.ArgumentNullException();
            }
            _log = log;
        }

        public bool IsFatalEnabled { get { return _log.IsFatalEnabled; } }

        public bool IsErrorEnabled { get { return _log.IsErrorEnabled; } }

        public bool IsWarnEnabled { get { return _log.IsWarnEnabled; } }

        public bool IsInfoEnabled { get { return _log.IsInfoEnabled; } }

        public bool IsDebugEnabled { get { return _log.IsDebugEnabled; } }

        public void Fatal(string message)
        {
            SetCurrentThreadName(_log.IsFatalEnabled);
            _log.Fatal(message);
        }

        public void Error(string message)
        {
            SetCurrentThreadName(_log.IsErrorEnabled);
            _log.Error(message);
        }

        public void Warn(string message)
        {
            SetCurrentThreadName(_log.IsWarnEnabled);
            _log.Warn(message);
        }

        public void Info(string message)
        {
            SetCurrentThreadName(_log.IsInfoEnabled);
            _log.Info(message);
        }

        public void Debug(string message)
        {
            SetCurrentThreadName(_log.IsDebugEnabled);
            _log.Debug(message);
        }

        /// <summary>
        /// Runs only for enabled levels, so disabled calls do no work. Any failure is swallowed so
        /// the message is still logged.
        /// </summary>
        private void SetCurrentThreadName(bool isEnabled)
        {
            if (isEnabled)
            {
                try
                {
                    Thread thread = Thread.CurrentThread;

                    // Exceptions will be thrown if the thread name is already set
                    if (thread.Name == null)
                    {
                        // For example, process 1200, native thread 5400 and managed id 7 give
                        // "1200-5400-7".
                        thread.Name = String.Format("{0}-{1}-{2}", GetCurrentProcessId(), GetCurrentThreadId(), thread.ManagedThreadId);
                    }
                }
                catch { }
            }
        }

    }


    [GuidAttribute("207176e2-2a8c-49fc-b745-2c8c1d152880")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public sealed class LogManager : ILogManager
    {

        /// <summary>
        /// A null or empty name falls back to the default file. A relative name is resolved against
        /// the executable's folder, not the current directory. A missing file throws before log4net
        /// is configured.
        /// </summary>
        public void ConfigureAndWatch(string xmlConfigFile)
        {
            if (xmlConfigFile == null || xmlConfigFile == String.Empty)
            {
                xmlConfigFile = "log4net.config.xml";
            }
            System.IO.FileInfo exeFi = new System.IO.FileInfo(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
            System.IO.FileInfo fi = new System.IO.FileInfo(System.IO.Path.Combine(exeFi.DirectoryName, xmlConfigFile));
            if (!System.IO.File.Exists(fi.FullName))
            {
                throw new System.IO.FileNotFoundException();
            }
            log4net.Config.XmlConfigurator.ConfigureAndWatch(fi);
        }

        /// <summary>
        /// Each call returns a new wrapper.
        /// </summary>
        public ILog GetLogger(string name)
        {
            return new Log(log4net.LogManager.GetLogger(name));
        }

    }

}
