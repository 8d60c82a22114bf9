using System.Runtime.InteropServices;

namespace Log4netWrapper
{
    // The only way COM clients reach LogManager, whose ClassInterfaceType.None hides its own members.
    [GuidAttribute("55d5ae11-456a-4aa7-8ffd-505c7f926218")]
    [ComVisible(true)]
    public interface ILogManager
    {
        void ConfigureAndWatch(string xmlConfigFile);

        ILog GetLogger(string name);
    }
}
