using System.Runtime.InteropServices;

namespace Log4netWrapper
{
    // Log and LogManager hide their own members from COM (ClassInterfaceType.None), so these
    // interfaces are all that COM clients reach.
    [GuidAttribute("083e7169-8216-4fc1-b809-e2bdcbff564f")]
    [ComVisible(true)]
    public interface ILog
    {
        bool IsFatalEnabled { get; }

        bool IsErrorEnabled { get; }

        bool IsWarnEnabled { get; }

        bool IsInfoEnabled { get; }

        bool IsDebugEnabled { get; }

        void Fatal(string message);

        void Error(string message);

        void Warn(string message);

        void Info(string message);

        void Debug(string message);
    }

    [GuidAttribute("55d5ae11-456a-4aa7-8ffd-505c7f926218")]
    [ComVisible(true)]
    public interface ILogManager
    {
        void ConfigureAndWatch(string xmlConfigFile);

        ILog GetLogger(string name);
    }
}
