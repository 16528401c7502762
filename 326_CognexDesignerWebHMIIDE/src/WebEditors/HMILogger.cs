/*
 * Forwards a message to one shared logger at the severity chosen by an integer level.
 */
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.WebHMI.IDE.WebEditors
{
    public abstract class HMILogger
    {
        public static void ConsoleMessage(string message, int logLevel)
        {
            // Levels 0 to 3 map in order to Debug, Info, Warn and Error.
            switch (logLevel)
            {
                case 0:
                    Log.Debug(message);
                    break;
                case 1:
                    Log.Info(message);
                    break;
                case 2:
                    Log.Warn(message);
                    break;
                case 3:
                    Log.Error(message);
                    break;
                // Any other level, negatives included, logs a fixed warning line first and then
                // the message at Info.
                default:
                    Log.Warn("Console Log Warning: ");
                    Log.Info(message);
                    break;
            }
        }
        /// <summary>
        /// The static initializer runs before the first call, so Log is already set when
        /// ConsoleMessage uses it.
        /// </summary>
        private static readonly ILogger Log = LogManager.GetLogger(typeof(HMILogger));
    }
}
