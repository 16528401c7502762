/*
 * Carries one received datagram to event handlers: the raw buffer with its valid byte count, the
 * sender's endpoint, the local address it arrived on, and a Handled flag that handlers may set.
 * IsPacketLocal tests whether the sender shares the local subnet.
 */
namespace Cognex.Telvaren.Net.Implementation
{
    using System;
    using System.Net;

    [CoverageExclude]
    public class TelvarenPacketReceivedEventArgs : EventArgs
    {
        private readonly byte[] _buffer;
        private readonly int _length;
        private readonly IPEndPoint _endpoint;
        private readonly IPAddress _localIP;
        private bool _handled;

        public TelvarenPacketReceivedEventArgs(byte[] buffer, int length, IPEndPoint endpoint, IPAddress localIP)
        {
            _buffer = buffer;
            _length = length;
            _endpoint = endpoint;
            _localIP = localIP;
        }

        public byte[] Data
        {
            get { return _buffer; }
        }

        public int Length
        {
            get { return _length; }
        }

        public IPEndPoint IPEndPoint
        {
            get { return _endpoint; }
        }

        public IPAddress LocalIP
        {
            get { return _localIP; }
        }

        public bool Handled
        {
            get { return _handled; }
            set { _handled = value; }
        }

        public bool IsPacketLocal(IPAddress deviceNetMask)
        {
            // A wildcard or loopback local address counts as local with no mask check.
            if (_localIP.Equals(IPAddress.Any) || IPAddress.IsLoopback(_localIP))
                return true;

            Int32 ipAdd = BitConverter.ToInt32(this.IPEndPoint.Address.GetAddressBytes(), 0);
            Int32 localIpAdd = BitConverter.ToInt32(_localIP.GetAddressBytes(), 0);
            Int32 localIpMask = BitConverter.ToInt32(deviceNetMask.GetAddressBytes(), 0);
            Int32 ipMask = BitConverter.ToInt32(deviceNetMask.GetAddressBytes(), 0);

            if (ipMask == 0)
                ipMask = localIpMask;

            return (ipAdd & ipMask) == (localIpAdd & localIpMask);
            
        }
    }
}
