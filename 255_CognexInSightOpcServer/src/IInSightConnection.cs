/*
 * Defines a sensor connection on top of its configuration: open and close, name-to-IP resolution,
 * sending string messages, reading each incoming packet as an XmlTextReader, and a settable owning
 * IOpcClient.
 */
using System.Xml;

namespace Cognex.InSight.Opc.Server
{
    public interface IInSightConnection : IInSightConnectionConfig
    {
        bool Closed
        {
            get;
        }

        /// <summary>
        /// Write-only, so callers can set it but never read it back.
        /// </summary>
        int InitialReceiveTimeout
        {
            set;
        }

        XmlTextReader GetNextPacket();

        void Send(string message);

        bool ResolveNameToIP();

        void Close();

        void Open();

        bool Connected
        {
            get;
        }

        IOpcClient Owner
        {
            get;
            set;
        }
    }
}
