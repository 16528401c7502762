using System;
using System.Threading;
using Cognex.Remoting.Broadcasting.Messages;

namespace Cognex.Remoting.Broadcasting
{
    /// <summary>
    /// An identity beacon useful to the client, in order to associate identified incoming messages with its context.
    /// </summary>
    public class ConnectionIdentity
    {
        /// <summary>
        /// Written and read only while holding the monitor on this instance, so a reader sees
        /// either null or a whole assigned reference from the latest SetRecordedConnection call.
        /// </summary>
        private RecordedConnectionInfo info;
        private readonly string id;

        /// <summary>
        /// Construct a <see cref="ConnectionIdentity"/> object.
        /// </summary>
        public ConnectionIdentity()
        {
            // The default Guid format gives 36 characters, lowercase hex in five hyphen-separated
            // groups; it is fixed for the object's lifetime.
            id = Guid.NewGuid().ToString();
        }

        internal string ReadConnectionId()
        {
            return id;
        }

        internal void SetRecordedConnection(RecordedConnectionInfo recordedInfo)
        {
            var lockObject = this;
            var lockTaken = false;
            try
            {
                // The ref overload sets lockTaken only once the lock is held, so the finally block
                // never exits a monitor that was not entered.
                Monitor.Enter(lockObject, ref lockTaken);
                this.info = recordedInfo;
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(lockObject);
            }
        }

        internal RecordedConnectionInfo GetBroadcastedInfo()
        {
            var lockObject = this;
            var lockTaken = false;
            try
            {
                Monitor.Enter(lockObject, ref lockTaken);
                // Returns null until a recorded connection has been set.
                return this.info;
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(lockObject);
            }
        }

        /// <summary>
        /// Obtain a string representation  for the <see cref="ConnectionIdentity"/>
        /// </summary>
        /// <returns> An hexadecimal string representation of the underlying <see cref="Guid"/> object.</returns>
        public override string ToString()
        {
            return ReadConnectionId();
        }
    }
}
