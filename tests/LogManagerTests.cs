/*
 * Exercises the wrapper through its COM interfaces against log4net's process-wide repository,
 * using small XML configs that send events to one MemoryAppender. The static constructor writes
 * the shared configs first. Each test then configures through Configure, logs, and checks the
 * captured events, the IsXEnabled flags or a thread's name. Tests must run one at a time, because
 * each configuration replaces the one before it.
 */
using System;
using System.IO;
using System.Threading;
using log4net.Appender;
using Xunit;

// log4net's configuration is process-wide, so tests that configure it must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Log4netWrapper.Tests
{
    public class LogManagerTests
    {
        // Written before they are watched, lest log4net reload one during another test.
        static LogManagerTests()
        {
            WriteConfig("warn.xml", "WARN");
            WriteConfig("log4net.config.xml", "ERROR");
        }

        // Beside the test executable, where ConfigureAndWatch looks.
        private static void WriteConfig(string name, string level)
        {
            // Only the root level differs between files, and the MemoryAppender keeps events in
            // memory so a test can read them back.
            File.WriteAllText(Path.Combine(AppContext.BaseDirectory, name), "<log4net><appender name=\"m\" type=\"log4net.Appender.MemoryAppender\" /><root><level value=\"" + level + "\" /><appender-ref ref=\"m\" /></root></log4net>");
        }

        /// <summary>
        /// Each call uses a fresh manager, and the logger is named Test, which the event assertions
        /// expect as the prefix.
        /// </summary>
        private static ILog Configure(string xmlConfigFile)
        {
            ILogManager manager = new LogManager();
            manager.ConfigureAndWatch(xmlConfigFile);
            return manager.GetLogger("Test");
        }

        [Fact]
        public void WarnLevelWritesWarnErrorAndFatalOnly()
        {
            // So that only the executable's folder can supply the file.
            Directory.SetCurrentDirectory(Path.GetTempPath());
            ILog log = Configure("warn.xml");
            log.Fatal("f");
            log.Error("e");
            log.Warn("w");
            log.Info("i");
            log.Debug("d");
            // The config defines a single appender, so index 0 is the MemoryAppender.
            var events = ((MemoryAppender)log4net.LogManager.GetRepository().GetAppenders()[0]).GetEvents();
            Assert.Equal(new[] { "Test f", "Test e", "Test w" }, Array.ConvertAll(events, e => e.LoggerName + " " + e.RenderedMessage));
            Assert.Equal(new[] { true, true, true, false, false }, new[] { log.IsFatalEnabled, log.IsErrorEnabled, log.IsWarnEnabled, log.IsInfoEnabled, log.IsDebugEnabled });
        }

        [Fact]
        public void NoNameReadsTheDefaultFileAndAMissingFileThrows()
        {
            foreach (string name in new[] { null, "" })
            {
                // Configuring at WARN first shows that the null or empty name then really loads
                // the ERROR level from log4net.config.xml.
                Assert.True(Configure("warn.xml").IsWarnEnabled);
                ILog log = Configure(name);
                Assert.True(log.IsErrorEnabled && !log.IsWarnEnabled);
            }
            Assert.Throws<FileNotFoundException>(() => Configure("missing.xml"));
        }

        [Fact]
        public void EditedFileIsReadAgain()
        {
            WriteConfig("watched.xml", "WARN");
            ILog log = Configure("watched.xml");
            WriteConfig("watched.xml", "INFO");
            // log4net reads the file again a moment after the last change.
            for (int i = 0; i < 100 && !log.IsInfoEnabled; i++)
            {
                Thread.Sleep(100);
            }
            Assert.True(log.IsInfoEnabled);
        }

        [Fact]
        public void OnlyAnEnabledLevelNamesAnUnnamedThread()
        {
            ILog log = Configure("warn.xml");
            Thread thread = RunOnNewThread(null, () => log.Warn("w"));
            // An enabled Warn names the thread as the process id, a number and the managed thread
            // id, joined by hyphens.
            Assert.Matches("^" + Environment.ProcessId + "-[0-9]+-" + thread.ManagedThreadId + "$", thread.Name);
            // Debug is below WARN, so the name stays null.
            Assert.Null(RunOnNewThread(null, () => log.Debug("d")).Name);
            // An existing name is kept.
            Assert.Equal("mine", RunOnNewThread("mine", () => log.Warn("w")).Name);
        }

        private static Thread RunOnNewThread(string name, ThreadStart start)
        {
            var thread = new Thread(start) { Name = name };
            thread.Start();
            // Join ensures the name is read only after the logging call has finished.
            thread.Join();
            return thread;
        }
    }
}
