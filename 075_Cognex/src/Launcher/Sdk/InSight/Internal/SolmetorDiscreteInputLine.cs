using System;

namespace Cognex.Launcher.Sdk.InSight.Internal
{
    /// <summary>
    /// One discrete input line as the settings record reads it.
    /// </summary>
    [Serializable]
    internal sealed class SolmetorDiscreteInputLine
    {
        private readonly int mLine;
        private string mName = string.Empty;
        private SolmetorInputType mType;
        private SolmetorInputSignal mSignal;

        internal SolmetorDiscreteInputLine(int line)
        {
            mLine = line;
        }

        internal SolmetorDiscreteInputLine(SolmetorDiscreteInputLine original)
        {
            mLine = original.mLine;
            mName = original.mName;
            mType = original.mType;
            mSignal = original.mSignal;
        }

        public int Line
        {
            get { return mLine; }
        }

        public SolmetorInputType Type
        {
            get { return mType; }
        }

        /// <summary>
        /// Stores the values as the device sent them.
        /// </summary>
        internal void SetAll(string name, SolmetorInputType type, SolmetorInputSignal signal)
        {
            mName = name;
            mType = type;
            mSignal = signal;
        }
    }
}
