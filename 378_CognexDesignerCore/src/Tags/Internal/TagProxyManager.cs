using System.Collections.Generic;

namespace Cognex.Designer.Core.Tags.Internal
{
    /// <summary>
    /// A TagProxyManager tracks a set of TagProxies so that they can be connected to
    /// or disconnected from a source together.
    /// </summary>
    public class TagProxyManager
    {
        /// <summary>
        /// The list accepts duplicates and nulls, and proxies are never removed. A proxy added
        /// twice receives each Connect and Disconnect twice.
        /// </summary>
        public TagProxyManager()
        {
            _proxies = new List<ITagProxy>();
        }

        /// <summary>
        /// Adds a TagProxy to the Proxy objects that the Manager tracks.
        /// </summary>
        public void AddProxy(ITagProxy proxy)
        {
            _proxies.Add(proxy);
        }

        /// <summary>
        /// Connects to the source of each proxy in list of proxy managed objects.
        /// </summary>
        /// <param name="source">The source from which to connect proxies.</param>
        public void Connect(ITag source)
        {
            // Connect all of the proxies to the source.
            foreach (ITagProxy iTag in _proxies)
            {
                // Each assignment raises Connected on the proxy, even when it already holds this
                // source. Passing null has the same effect as Disconnect.
                iTag.Source = source;
            }
        }

        /// <summary>
        /// Disconnects all of the proxies currently managed by this object.
        /// </summary>
        public void Disconnect()
        {
            foreach (ITagProxy iTag in _proxies)
            {
                // Every proxy raises Disconnected, including ones that were never connected.
                iTag.Source = null;
            }
        }
        private readonly List<ITagProxy> _proxies;
    }
}
