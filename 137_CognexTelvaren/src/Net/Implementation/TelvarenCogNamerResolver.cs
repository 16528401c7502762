using System;
using System.Net;
using Cognex.Telvaren.Diagnostics;

namespace Cognex.Telvaren.Net.Implementation
{
    /// <summary>
    /// A class which will resolve Cognex network device hostnames, ip addresses, and other attributes to a
    /// specific network device being browsed by the TelvarenCogNamerListener. For details on what types of queries
    /// can be used see <see cref="TelvarenCogNamerListener.Resolve"/>.
    /// </summary>
    [CLSCompliant(false)]
    public static class TelvarenCogNamerResolver
    {
        /// <summary>
        /// Resolve a device based on it's IP address. For details see <see cref="TelvarenCogNamerListener.Resolve"/>.
        /// </summary>
        /// <param name="dstIp"></param>
        /// <returns></returns>
        public static TelvarenCogNamerDevice Resolve( IPAddress dstIp )
        {
            // A thin static entry point. The lookup rules and the result for an unknown address
            // are defined in TelvarenCogNamerListener.ResolveDevice.
            return TelvarenCogNamerListener.ResolveDevice( dstIp );
        }

        /// <summary>
        /// Resolve a device based on it's hostname or MAC Address. For details see <see cref="TelvarenCogNamerListener.Resolve"/>.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static TelvarenCogNamerDevice Resolve( string name )
        {
            // The string may be a hostname or a MAC address. Interpreting it is left to
            // TelvarenCogNamerListener.ResolveDevice.
            return TelvarenCogNamerListener.ResolveDevice( name );
        }
    }
}
