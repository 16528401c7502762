/*
 * Carries a client's new OpcClientState to StateChanged handlers, and gives public callers a
 * factory that builds the internal OpcChannelClient and returns it only through the
 * IOpcChannelClient interface.
 */
using System;

using SDK = Cognex.InSight;
using Cognex.InSight.Opc.Server;
using Cognex.Telvaren.Diagnostics;


namespace Cognex.InSight.Opc.Server
{
    public class ClientStateChangedEventArgs : EventArgs
    {
        private readonly OpcClientState _State;

        public ClientStateChangedEventArgs(OpcClientState state)
        {
            _State = state;
        }

        public OpcClientState State { get { return _State; } }
    }

    public sealed class OpcClient
    {
        public static IOpcChannelClient OpcChannelClient(string name, IInSightConnection connection, IOpcItemSet items, IOpcParser parser)
        {
            return new OpcChannelClient(name, connection, items, parser);
        }
    }
}
