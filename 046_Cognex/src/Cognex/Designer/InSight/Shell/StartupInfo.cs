/*
 * Keeps string key-value startup settings in one shared instance that both exports resolve to, so
 * all consumers see the same dictionary.
 */
using System.Collections.Generic;
using System.Composition;
using Cognex.Designer.Core;

namespace Cognex.Designer.InSight.Shell
{
    [Export(typeof(IStartupInfo))]
    [Export(typeof(StartupInfo))]
    [Shared]
    class StartupInfo : IStartupInfo
    {
        private Dictionary<string, string> _startupInfo;

        public StartupInfo()
        {
            _startupInfo = new Dictionary<string, string>();
        }

        /// <inherit-doc/>
        public bool Exists(string key)
        {
            return _startupInfo.ContainsKey(key);
        }

        /// <inherit-doc/>
        public string Get(string key)
        {
            // An absent key throws KeyNotFoundException, so call Exists first.
            return _startupInfo[key];
        }

        /// <inherit-doc/>
        public void Add(string key, string value)
        {
            // A duplicate key throws ArgumentException, so values are never replaced, and a null
            // key throws.
            _startupInfo.Add(key, value);
        }
    }
}
