/*
 * Declares the web-exposed configuration contract: LDAP and service settings read and write,
 * backup creation, listing, restore and deletion, and server information at the base address.
 * Getter and setter pairs share a path and differ only by HTTP method.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using Cognex.DirectoryServer.ServiceBase.Internal.ExceptionHandling;
using Cognex.DirectoryServer.ServiceBase.Internal.Models;

namespace Cognex.DirectoryServer.ServiceBase.Internal;

[ServiceContract]
public interface IServiceConfigurator
{
    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebGet(UriTemplate = "/ldapconfig", ResponseFormat = WebMessageFormat.Json)]
    LDAPConnectionConfig GetLDAPConfig();

    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebInvoke(Method = "POST", UriTemplate = "/ldapconfig", ResponseFormat = WebMessageFormat.Json)]
    void SetLDAPConfig(LDAPConnectionConfig config);

    [OperationContract]
    [WebGet(UriTemplate = "/serviceconfig", ResponseFormat = WebMessageFormat.Json)]
    [FaultContract(typeof(WebFault))]
    ControlServiceConfig GetServiceConfig();

    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebInvoke(Method = "POST", UriTemplate = "/serviceconfig", ResponseFormat = WebMessageFormat.Json)]
    void SetServiceConfig(ControlServiceConfig config);

    /// <summary>
    /// Backup runs on a plain GET request and returns nothing.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebGet(UriTemplate = "/backup", ResponseFormat = WebMessageFormat.Json)]
    void Backup();

    /// <summary>
    /// The backup name is taken from the last path segment, also over GET.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebGet(UriTemplate = "/restore/{name}", ResponseFormat = WebMessageFormat.Json)]
    void Restore(string name);

    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebGet(UriTemplate = "/getbackups", ResponseFormat = WebMessageFormat.Json)]
    List<string> GetBackups();

    /// <summary>
    /// Takes several backup names in one posted list.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebInvoke(Method = "POST", UriTemplate = "/deletebackups", ResponseFormat = WebMessageFormat.Json)]
    void DeleteBackups(List<string> names);

    /// <summary>
    /// The empty template binds this operation to GET on the service base address itself.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebGet(UriTemplate = "", ResponseFormat = WebMessageFormat.Json)]
    ServerInformation GetServerInfo();
}
