using System;
using Opc.Ua;

namespace Caching
{
    /// <summary>
    /// Base class for node bindings.
    /// </summary>
    abstract class NodeBinding<T, S> : IDisposable
        where S : BaseInstanceState
    {
        public void Dispose()
        {
            // Unbind first so source events and node callbacks are detached before the node is
            // released.
            Unbind();

            var nodeState = (NodeState)State;
            // Null-conditional, so disposing with no node state does nothing.
            nodeState?.Dispose();
        }

        protected NodeBinding(T source, S node)
        {
            Source = source;
            State = node;
        }

        internal abstract void Unbind();

        /// <summary>
        /// Implement this method to hook up the node to whatever the source object is.
        /// </summary>
        internal abstract void Bind();

        #region properties

        public S State { get; }

        public T Source { get; }
        #endregion
    }
}
