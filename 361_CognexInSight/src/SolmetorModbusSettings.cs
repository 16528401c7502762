using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight
{
    /// <summary>
    /// Class that contains the SOLMETOR Modbus configuration settings.
    /// </summary>

    [Serializable]
    [Guid("93452607-1CDA-469a-89AC-3687603D3500")]
    public class SolmetorModbusSettings
    {
        private int mIdleTimeout;
        private int mIdleTimeoutMin;
        private int mIdleTimeoutMax;

        private int mMaxConnections;
        private int mMaxConnectionsMin;
        private int mMaxConnectionsMax;

        #region Constructors

        /// <summary>
        /// Default Constructor.
        /// </summary>

        internal SolmetorModbusSettings()
        {
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="original">The original</param>

        internal SolmetorModbusSettings(SolmetorModbusSettings original)
        {
            if (original == null)
            {
                throw new ArgumentNullException(nameof(original));
            }

            // Reads the private fields directly, so the copy goes through the same range checks as
            // any other Initialize call.
            Initialize(original.mIdleTimeout, original.mIdleTimeoutMin, original.mIdleTimeoutMax, original.mMaxConnections,
                        original.mMaxConnectionsMin, original.mMaxConnectionsMax);
        }

        #endregion Constructors

        #region Functions
        /// <summary>
        /// Stores the values first and checks them afterwards, so a throw leaves the object partly
        /// overwritten with the rejected values.
        /// </summary>
        internal void Initialize(int idleTimeout, int idleTimeoutMin, int idleTimeoutMax, int maxConnections,
                                        int maxConnectionsMin, int maxConnectionsMax)
        {
            mIdleTimeout = idleTimeout;
            mIdleTimeoutMin = idleTimeoutMin;
            mIdleTimeoutMax = idleTimeoutMax;
            // The range is inclusive: with min 10 and max 3600, both 10 and 3600 pass, while 9 and
            // 3601 throw. A min above max is rejected even if the value lies between them.
            if ((mIdleTimeout < mIdleTimeoutMin) || (mIdleTimeout > mIdleTimeoutMax) || (mIdleTimeoutMin > mIdleTimeoutMax) )
            {
                throw new ArgumentOutOfRangeException();
            }
            // The connection limits are set only after the timeout check passes, so a bad timeout
            // leaves the connection fields unchanged.
            mMaxConnections = maxConnections;
            mMaxConnectionsMin = maxConnectionsMin;
            mMaxConnectionsMax = maxConnectionsMax;
            if ((mMaxConnections < mMaxConnectionsMin) || (mMaxConnections > mMaxConnectionsMax) || (mMaxConnectionsMin > mMaxConnectionsMax))
            {
                throw new ArgumentOutOfRangeException();
            }
        }
        /// <summary>
        /// The argument must not be null or this throws NullReferenceException; the limits count as
        /// well as the current values.
        /// </summary>
        internal bool IsEqual(SolmetorModbusSettings modbusSettings)
        {
            return ((mIdleTimeout == modbusSettings.mIdleTimeout) &&
                (mIdleTimeoutMin == modbusSettings.mIdleTimeoutMin) &&
                (mIdleTimeoutMax == modbusSettings.mIdleTimeoutMax) &&
                (mMaxConnections == modbusSettings.mMaxConnections) &&
                (mMaxConnectionsMin == modbusSettings.mMaxConnectionsMin) &&
                (mMaxConnectionsMax == modbusSettings.mMaxConnectionsMax));
        }
        /// <summary>
        /// Clone these settings.
        /// </summary>
        /// <returns>A clone of these settings.</returns>

        public object Clone()
        {
            return new SolmetorModbusSettings(this);
        }

        #endregion Functions

        #region Public Properties
        /// <summary>
        /// The amount of time (in seconds) Modbus connections can be idle before being closed.
        /// </summary>

        public int IdleTimeout
        {
            get { return mIdleTimeout; }
            set
            {
                // The bounds are fixed by Initialize and have private setters, so this is the only
                // way to change the value afterwards, and it must stay within them.
                if (value < mIdleTimeoutMin || value > mIdleTimeoutMax)
                {
                    throw new ArgumentOutOfRangeException();
                }
                mIdleTimeout = value;
            }
        }

        /// <summary>
        /// The minimum valid idle timeout value (in seconds).
        /// </summary>

        public int IdleTimeoutMin
        {
            get { return mIdleTimeoutMin; }
            private set { mIdleTimeoutMin = value; }
        }

        /// <summary>
        /// The maximum valid idle timeout value (in seconds).
        /// </summary>

        public int IdleTimeoutMax
        {
            get { return mIdleTimeoutMax; }
            private set { mIdleTimeoutMax = value; }
        }


        /// <summary>
        /// The maximum number of concurrent Modbus connections allowed.
        /// </summary>
        public int MaxConnections
        {
            get { return mMaxConnections; }
            set 
            { 
                // Same inclusive check as IdleTimeout; with min 1 and max 5, the value 0 throws.
                if(value < mMaxConnectionsMin || value > mMaxConnectionsMax)
                {
                    throw new ArgumentOutOfRangeException();
                }
                mMaxConnections = value;
            }
        }

        /// <summary>
        /// The minimum valid value for maximum number of Modbus connections.
        /// </summary>
        public int MaxConnectionsMin
        {
            get { return mMaxConnectionsMin; }
            private set { mMaxConnectionsMin = value; }
        }

        /// <summary>
        /// The maximum valid value for the maximum number of Modbus connections.
        /// </summary>
        public int MaxConnectionsMax
        {
            get { return mMaxConnectionsMax; }
            private set { mMaxConnectionsMax = value; }
        }
        #endregion
    }
}
