using System.Runtime.InteropServices;

namespace Log4netWrapper
{
    // The only way COM clients reach Log, whose ClassInterfaceType.None hides its own members.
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
}
