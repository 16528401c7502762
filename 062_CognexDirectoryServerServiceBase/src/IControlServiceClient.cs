/*
 * Gathers one accessor per service contract, so a caller holding this client reaches sessions,
 * users, privileges, devices, security and licensing through one object.
 */
namespace Cognex.DirectoryServer.ServiceBase.Internal;

public interface IControlServiceClient
{
    ISession Session { get; }
    IServiceConfigurator ServiceConfigurator { get; }
    IUsers Users { get; }
    ILocalUsers LocalUsers { get; }
    IPrivileges Privileges { get; }
    IUserLevels UserLevels { get; }
    IProducts Products { get; }
    IDeviceGroups DeviceGroups { get; }
    IDevices Devices { get; }
    IUserImporter UserImporter { get; }
    ISecurity Security { get; }
    ILicensed Licensed { get;  }
}
