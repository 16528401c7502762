using System;

namespace Cognex.Launcher.Sdk.InSight.Internal
{
    /// <summary>
    /// One discrete output line as the settings record reads it, with the I/O module it sits on
    /// and the capability flags the device reports for it.
    /// </summary>
    [Serializable]
    internal sealed class SolmetorDiscreteOutputLine : ICloneable
    {
        private readonly int mLine;
        private SolmetorIOModule mModule;
        private SolmetorDioFlags mCapabilityFlags;
        private bool mHardwareStrobeSupported;
        private string mName = string.Empty;
        private SolmetorOutputType mType;
        private uint mDelayNumber;
        private bool mPulseEnabled;
        private int mPulseLength;

        internal SolmetorDiscreteOutputLine(int line, SolmetorIOModule module)
        {
            mLine = line;
            mModule = module;
        }

        public object Clone()
        {
            return MemberwiseClone();
        }

        public int Line
        {
            get { return mLine; }
        }

        public SolmetorOutputType Type
        {
            get { return mType; }
        }

        internal void Initialize(bool hardwareStrobeSupported)
        {
            mHardwareStrobeSupported = hardwareStrobeSupported;
        }

        internal void SetModule(SolmetorIOModule module, SolmetorSettings settings)
        {
            mModule = module;
        }

        /// <summary>
        /// Stores the values as the device sent them (the delay keeps its type bits).
        /// </summary>
        internal void SetAll(string name, SolmetorOutputType type, uint delayNumber, bool pulseEnabled, int pulseLength)
        {
            mName = name;
            mType = type;
            mDelayNumber = delayNumber;
            mPulseEnabled = pulseEnabled;
            mPulseLength = pulseLength;
        }

        /// <summary>
        /// Replaces the capability bits under the mask with the reported ones.
        /// </summary>
        internal void SetFlags(SolmetorDioFlags flags, SolmetorDioFlags mask, SolmetorSettings settings)
        {
            mCapabilityFlags = (mCapabilityFlags & ~mask) | (flags & mask);
        }
    }
}
