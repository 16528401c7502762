/*
 * Exposes application settings as a sequence of string key-value pairs.
 */
using System.Collections.Generic;

namespace Cognex.Explorer.XProcess
{
    interface IApplicationConfiguration
    {
        IEnumerable<KeyValuePair<string, string>> Settings { get; }
    }
}
