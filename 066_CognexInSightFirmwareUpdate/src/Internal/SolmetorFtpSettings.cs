using System;
using System.ComponentModel;
using System.IO;

namespace Cognex.InSight.FirmwareUpdate.Internal
{
    /// <summary>
    /// Object for storing and reading FTP settings.
    /// </summary>
    [Serializable]
    internal sealed class SolmetorFtpSettings : ICloneable
    {
        /// <summary> Minimum FTP connection idle timeout time in number of seconds. </summary>
        public const int MinFtpIdleTimeoutInSeconds = 0;

        /// <summary> Maximum FTP connection idle timeout time in number of seconds. </summary>
        public const int MaxFtpIdleTimeoutInSeconds = 10000;

        /// <summary> Minimum FTP read timeout. </summary>
        public const int MinFtpReadTimeoutInSeconds = 0;

        /// <summary> Maximum FTP read timeout. </summary>
        public const int MaxFtpReadTimeoutInSeconds = 10000;

        /// <summary> Minimum FTP connection retries. </summary>
        public const int MinFtpConnectionRetries = 1;

        /// <summary> Maximum FTP connection retries. </summary>
        public const int MaxFtpConnectionRetries = 10;

        /// <summary> Minimum FTP port number. </summary>
        public const int MinFtpPortNumber = 1;

        /// <summary> Maximum FTP port number. </summary>
        public const int MaxFtpPortNumber = 65535;

        /// <summary> Connection idle timeout in seconds. </summary>
        private int mIdleTimeout;

        /// <summary> Read timeout in seconds. </summary>
        private int mReadTimeout;

        /// <summary> Number of retries to connect appropriate </summary>
        private int mConnectionRetries;

        /// <summary> Remote port. </summary>
        private int mRemotePort;

        /// <summary> Local port. </summary>
        private int mLocalPort;

        /// <summary> True for Passive. </summary>
        private bool mPassiveTransfersEnabled;

        /// <summary>
        /// Do not instantiate directly.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal SolmetorFtpSettings()
        {
        }

        /// <summary> Create a duplicate. </summary>
        private SolmetorFtpSettings(SolmetorFtpSettings original)
        {
            // Every field is copied here. A new field must also be added here and in IsEqual, or
            // clones and comparisons will miss it.
            mPassiveTransfersEnabled = original.mPassiveTransfersEnabled;
            mIdleTimeout = original.mIdleTimeout;
            mReadTimeout = original.mReadTimeout;
            mConnectionRetries = original.mConnectionRetries;
            mRemotePort = original.mRemotePort;
            mLocalPort = original.mLocalPort;
        }

        /// <summary> True for Passive. </summary>
        public bool PassiveTransfersEnabled
        {
            get
            { return mPassiveTransfersEnabled; }
        }

        /// <summary> Connection idle timeout in seconds. </summary>
        public int IdleTimeout
        {
            get { return mIdleTimeout; }
        }

        /// <summary> Read timeout in seconds. </summary>
        public int ReadTimeout
        {
            get { return mReadTimeout; }
        }

        /// <summary> Number of retries to connect appropriate </summary>
        public int ConnectionRetries
        {
            get { return mConnectionRetries; }
        }

        /// <summary> Remote port. </summary>
        public int RemotePort
        {
            get { return mRemotePort; }
        }

        /// <summary> Local port. </summary>
        public int LocalPort
        {
            get { return mLocalPort; }
        }

        /// <summary> Create from binary reader. </summary>
        internal void ReadBinary(BinaryReader br, bool passive)
        {
            // The passive flag is not part of the binary data, so it comes from the caller.
            mPassiveTransfersEnabled = passive;
            // Five Int32 values are read in this fixed order: idle timeout, read timeout, retries,
            // remote port, local port. That is 20 bytes, little-endian. They are stored as read,
            // without applying the Min/Max constants. A short stream throws EndOfStreamException
            // and leaves the fields partly updated.
            mIdleTimeout = br.ReadInt32();
            mReadTimeout = br.ReadInt32();
            mConnectionRetries = br.ReadInt32();
            mRemotePort = br.ReadInt32();
            mLocalPort = br.ReadInt32();
        }

        /// <summary> Replicate for speed. </summary>
        public object Clone()
        {
            // All fields are value types, so the copy shares no state with the original.
            return new SolmetorFtpSettings(this);
        }

        /// <summary> True if this FTP settings is equal to the one passed. </summary>
        internal bool IsEqual(SolmetorFtpSettings ftpSettings)
        {
            // All six fields must match. A null ftpSettings throws NullReferenceException.
            return ((mPassiveTransfersEnabled == ftpSettings.mPassiveTransfersEnabled) &&
                    (mIdleTimeout == ftpSettings.mIdleTimeout) && (mReadTimeout == ftpSettings.mReadTimeout) &&
                    (mConnectionRetries == ftpSettings.mConnectionRetries) && (mRemotePort == ftpSettings.mRemotePort) &&
                    (mLocalPort == ftpSettings.mLocalPort));
        }
    } // end sealed class SolmetorFtpSettings
}
