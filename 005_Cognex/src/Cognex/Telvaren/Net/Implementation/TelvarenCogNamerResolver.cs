/*
 * Static entry point that resolves a device by IP address or by name, handing each lookup to
 * TelvarenCogNamerListener.ResolveDevice and returning its result.
 */
using System;
using System.Net;
using Cognex.Telvaren.Net.Implementation;

namespace Cognex.Telvaren.Net.Implementation
{
    [CLSCompliant(false)]
    public static class TelvarenCogNamerResolver
    {
        public static TelvarenCogNamerDevice Resolve(IPAddress dstIp)
        {
            return TelvarenCogNamerListener.ResolveDevice(dstIp);
        }

        public static TelvarenCogNamerDevice Resolve(string name)
        {
            return TelvarenCogNamerListener.ResolveDevice(name);
        }
    }
}
