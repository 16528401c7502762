/*
 * Declares setters for licence state, the primary and secondary server addresses and the service
 * configuration, and a getter for that configuration, without the WCF attributes the other
 * contracts carry.
 */
using System.Collections.Generic;

using Cognex.DirectoryServer.ServiceBase.Internal;

namespace Cognex.NetworkServer.ServiceBase.Internal
{
    public interface IRoot
    {
        void SetLicense(bool isLicensed, List<string> installedLicenses);
        void SetPrimaryServerAddress(string address);
        void SetSecondaryServerAddress(string address);
        ControlServiceConfig GetServiceConfig();
        void SetServiceConfig(ControlServiceConfig serviceConfig);
    }
}
