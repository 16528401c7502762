/*
 * Event data for an Ethernet port interface coming up, which turns the native network
 * configuration into a CogEthernetPortSettings once, at construction. One constructor takes the
 * older configuration plus a separate default gateway; the other takes the V1 configuration.
 */
using System;
using Cognex.VisionPro.Comm;
using Cognex.VisionPro.Comm.Implementation.Resources;
using System.Runtime;
namespace Cognex.VisionPro.Comm
{
    public class CogEthernetPortInterfaceUpEventArgs : EventArgs
    {
        CogEthernetPortSettings _settings = null;
        unsafe internal CogEthernetPortInterfaceUpEventArgs(csNetConfigInfo_* pConfigV0, csNetConfigInetAddr_* pDfltGateway)
        {
            _settings = new CogEthernetPortSettings(pConfigV0, pDfltGateway);
        }

        unsafe internal CogEthernetPortInterfaceUpEventArgs(csNetConfigInfoV1_* pConfigV1)
        {
            _settings = new CogEthernetPortSettings(pConfigV1);
        }

        public CogEthernetPortSettings Settings
        {
            get
            {
                return _settings;
            }
        }
    }
}
