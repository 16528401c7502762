using System;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Core.Internal
{
    /// <summary>
    /// A message of the application's log as the IDE's console and splash screen show it.
    /// </summary>
    public interface IConsoleMessage
    {
        string Message { get; }

        LogLevel Level { get; }

        Exception Exception { get; }
    }
}
