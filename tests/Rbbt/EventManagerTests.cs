using System;
using Cognex.Rbbt.Interop;
using Xunit;

namespace Tests.Rbbt
{
    // Part 118: EventManager keeps one proxy per native source and event id, which it connects natively for the
    // first handler; the proxy below records the native subscriptions instead of calling the native library.
    public class EventManagerTests
    {
        private sealed class Source : IInteropHandle
        {
            public IntPtr SharedPtr => new IntPtr(0x1180);
            public IntPtr Address => new IntPtr(0x1180);
        }

        public sealed class Proxy : InteropEventHandler<EventArgs>
        {
            public static int Subscriptions;
            public static Proxy Connected;

            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGcHandleFp)
            {
                Subscriptions++;
                Connected = this;
            }

            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
            {
            }

            public void Fire() => Raise(this, EventArgs.Empty);
        }

        private int received;

        private void OnEvent(object sender, EventArgs e) => received++;

        /// <summary>
        /// A handler that subscribes again after the last one left, before native code has released the old
        /// proxy, gets a proxy connected anew and receives the events raised through it.
        /// </summary>
        [Fact]
        public void HandlerSubscribingAfterTheLastLeftIsConnectedAgain()
        {
            var source = new Source();
            EventManager.Subscribe<EventArgs, Proxy>(source, 1, OnEvent);
            EventManager.Unsubscribe<EventArgs>(source, 1, OnEvent);
            EventManager.Subscribe<EventArgs, Proxy>(source, 1, OnEvent);

            Assert.Equal(2, Proxy.Subscriptions);
            Proxy.Connected.Fire();
            Assert.Equal(1, received);

            EventManager.Unsubscribe<EventArgs>(source, 1, OnEvent);
        }
    }
}
