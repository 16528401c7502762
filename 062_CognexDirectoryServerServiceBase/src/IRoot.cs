/*
 * Plain interface, not a web contract, for pushing license state and primary and secondary server
 * addresses, and for reading or replacing the service configuration.
 */
using System.Collections.Generic;
using Cognex.DirectoryServer.ServiceBase.Internal;

namespace Cognex.DirectoryServer.ServiceBase.Internal;

public interface IRoot
{
    void SetLicense(bool isLicensed, List<string> installedLicenses);
    void SetPrimaryServerAddress(string address);
    void SetSecondaryServerAddress(string address);
    ControlServiceConfig GetServiceConfig();
    void SetServiceConfig(ControlServiceConfig serviceConfig);
}
