/*
 * Exposes the settings a sensor connection is built from; only Port and KeepAliveValues can also
 * be set, and everything else is read-only.
 */
using System.Net;

namespace Cognex.InSight.Opc.Server
{
    public interface IInSightConnectionConfig
    {
        string DnsName
        {
            get;
        }

        bool UseDNS
        {
            get;
        }

        string Username
        {
            get;
        }

        string Password
        {
            get;
        }

        int Port
        {
            get;
            set;
        }

        KeepAlive KeepAliveValues
        {
            get;
            set;
        }

        IPAddress IPAddress
        {
            get;
        }
    }
}
