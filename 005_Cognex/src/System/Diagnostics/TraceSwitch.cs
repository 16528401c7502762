/*
 * Reports which trace categories are on by comparing Level with TraceLevel values. The constructor
 * ignores its name and key and starts at Off, so every category stays disabled until Level is set.
 */
using System.Diagnostics;

namespace System.Diagnostics
{
    public class TraceSwitch
    {
        public TraceSwitch(string name, string key)
        {
            _level = TraceLevel.Off;
        }

        private TraceLevel _level;
        public TraceLevel Level
        {
            get
            {
                return _level;
            }

            set
            {
                _level = value;
            }
        }

        public bool TraceError
        {
            get
            {
                return Level >= TraceLevel.Error;
            }
        }

        public bool TraceInfo
        {
            get
            {
                return Level >= TraceLevel.Info;
            }
        }

        public bool TraceVerbose
        {
            get
            {
                // Uses equality rather than >=, so this is true only when Level is exactly
                // Verbose.
                return Level == TraceLevel.Verbose;
            }
        }

        public bool TraceWarning
        {
            get
            {
                return Level >= TraceLevel.Warning;
            }
        }
    }
}
