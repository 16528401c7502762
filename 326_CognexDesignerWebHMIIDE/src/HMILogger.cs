using System.Linq;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.WebHMI.IDE
{
using Diagnostics.Logging;

/// <summary>
/// The static logger for HMI Designer development.
/// </summary>
public static class HMILogger
{
    /// <summary>
    /// One shared logger for every console message coming from the panel's script.
    /// </summary>
    private static readonly ILogger _logger = LogManager.GetLogger(typeof(HMILogger));

    /// <summary>
    /// Maps the console levels 0 to 3 to Debug, Info, Warn and Error in that order.
    /// </summary>
    public static void ConsoleMessage(string message, int logLevel)
    {
        // These log levels are from Toolkit.js
        switch (logLevel)
        {
            // console.log
            case 0:
                _logger.Debug( message );
                break;
            // console.info
            case 1:
                _logger.Info( message );
                break;
            // console.warn
            case 2:
                _logger.Warn( message );
                break;
            // console.error
            case 3:
                _logger.Error( message );
                break;
            // Unknown log level
            default:
                // An unrecognised level writes an empty warning line and then logs the message at
                // Info, so it still appears.
                _logger.Warn( "" );
                _logger.Info( message );
                break;
        }
    }
}
}
