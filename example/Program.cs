using System;
using Log4netWrapper;

// A COM client's part: it reaches the library through the interfaces only.
ILogManager manager = new LogManager();
manager.ConfigureAndWatch(args.Length > 0 ? args[0] : null);
ILog log = manager.GetLogger("Example");
Console.WriteLine("Fatal {0}, Error {1}, Warn {2}, Info {3}, Debug {4}", log.IsFatalEnabled, log.IsErrorEnabled, log.IsWarnEnabled, log.IsInfoEnabled, log.IsDebugEnabled);
for (int i = 1; i < args.Length; i++)
{
    log.Fatal(args[i]);
    log.Error(args[i]);
    log.Warn(args[i]);
    log.Info(args[i]);
    log.Debug(args[i]);
}
