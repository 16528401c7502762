using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.HMI.Controls
{
    /// <summary>
    /// Part 350's named loggers (no part held them; written from their caller, ListBox): a logger by name.
    /// </summary>
    internal static class LoggerProxy
    {
        public static ILogger CreateLogger(string name)
        {
            return LogManager.GetLogger(name);
        }
    }

    /// <summary>
    /// The logger names of the HMI controls; each is the control's saved type name.
    /// </summary>
    internal static class LoggerNames
    {
        public const string WPFListBox = "WPFListBox";
    }
}
