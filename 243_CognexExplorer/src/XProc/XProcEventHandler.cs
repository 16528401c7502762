using System;
using System.Runtime.Remoting;

namespace Cognex.Explorer.XProc
{
    /// <summary>
    /// A sink for an event of an object in a worker process: the worker calls Callback across the IPC channel, and
    /// the sink passes the call to the handler given here. Dispose disconnects the sink from remoting.
    /// </summary>
    public class XProcEventHandler : MarshalByRefObject, IDisposable
    {
        private readonly Action handler;

        public XProcEventHandler(Action handler)
        {
            this.handler = handler ?? throw new ArgumentNullException(nameof(handler));
        }

        public void Callback()
        {
            handler();
        }

        /// <summary>No lease: the sink lives as long as the subscription.</summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public void Dispose()
        {
            RemotingServices.Disconnect(this);
        }
    }

    /// <summary>A sink for an event with one argument; see XProcEventHandler.</summary>
    public class XProcEventHandler<T> : MarshalByRefObject, IDisposable
    {
        private readonly Action<T> handler;

        public XProcEventHandler(Action<T> handler)
        {
            this.handler = handler ?? throw new ArgumentNullException(nameof(handler));
        }

        public void Callback(T arg)
        {
            handler(arg);
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public void Dispose()
        {
            RemotingServices.Disconnect(this);
        }
    }

    /// <summary>A sink for an event with two arguments; see XProcEventHandler.</summary>
    public class XProcEventHandler<T1, T2> : MarshalByRefObject, IDisposable
    {
        private readonly Action<T1, T2> handler;

        public XProcEventHandler(Action<T1, T2> handler)
        {
            this.handler = handler ?? throw new ArgumentNullException(nameof(handler));
        }

        public void Callback(T1 arg1, T2 arg2)
        {
            handler(arg1, arg2);
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public void Dispose()
        {
            RemotingServices.Disconnect(this);
        }
    }
}
