using System;
using Cognex.Telvaren.Net.Implementation.Attributes;

namespace Cognex.Telvaren.Net.Implementation
{
    /// <summary>
    /// Arguments for the PacketReceived event, which is raised when this
    /// listener receives a packet.
    /// </summary>
    [CLSCompliant(false)]
    public class TelvarenCogNamerPacketEventArgs : EventArgs
    {
        /// <summary>
        /// Both fields are set once in the constructor and exposed read-only.
        /// </summary>
        private readonly TelvarenCogNamerCommand _cmd;
        private readonly TelvarenCogNamerDevice _device;

        /// <summary>
        /// No argument checks are made. A null device is stored and returned by Device unchanged.
        /// </summary>
        public TelvarenCogNamerPacketEventArgs(TelvarenCogNamerCommand cmd, TelvarenCogNamerDevice device)
        {
            _cmd = cmd;
            _device = device;
        }

        /// <summary>
        /// The command contained within the received packet
        /// </summary>
        public TelvarenCogNamerCommand Command
        {
            get { return _cmd; }
        }

        /// <summary>
        /// The device which sent the received response to a client command, or null.
        /// </summary>
        public TelvarenCogNamerDevice Device
        {
            get { return _device; }
        }
    }
}
