/*
 * Declares the WCF REST contract for server configuration: reading and writing LDAP and service
 * settings, creating, listing, restoring and deleting backups, and reporting server information.
 * Every operation answers in JSON and may return a WebFault. GET operations take their inputs from
 * the URI, while POST operations read a single request body.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using Cognex.NetworkServer.ServiceBase.Internal.ExceptionHandling;

using Cognex.DirectoryServer.ServiceBase.Internal;

namespace Cognex.NetworkServer.ServiceBase.Internal
{
  [ServiceContract]
  public interface IServiceConfigurator
  {
    [OperationContract]
    [WebGet(UriTemplate = "/ldapconfig",
      ResponseFormat = WebMessageFormat.Json)]
    [FaultContract(typeof(WebFault))]
    LDAPConnectionConfig GetLDAPConfig();

    [OperationContract]
    [WebInvoke(Method = "POST", UriTemplate = "/ldapconfig",
      ResponseFormat = WebMessageFormat.Json)]
    [FaultContract(typeof(WebFault))]
    void SetLDAPConfig(LDAPConnectionConfig config);

    [OperationContract]
    [WebGet(UriTemplate = "/serviceconfig",
      ResponseFormat = WebMessageFormat.Json)]
    [FaultContract(typeof(WebFault))]
    ControlServiceConfig GetServiceConfig();

    [OperationContract]
    [WebInvoke(Method = "POST", UriTemplate = "/serviceconfig",
      ResponseFormat = WebMessageFormat.Json)]
    [FaultContract(typeof(WebFault))]
    void SetServiceConfig(ControlServiceConfig config);

    /// <summary>
    /// Backup runs on a plain GET with no input and no result.
    /// </summary>
    [OperationContract]
    [WebGet(UriTemplate = "/backup",
      ResponseFormat = WebMessageFormat.Json)]
    [FaultContract(typeof(WebFault))]
    void Backup();

    /// <summary>
    /// The {name} path segment is bound to the name parameter, so GET /restore/abc passes "abc".
    /// </summary>
    [OperationContract]
    [WebGet(UriTemplate = "/restore/{name}",
      ResponseFormat = WebMessageFormat.Json)]
    [FaultContract(typeof(WebFault))]
    void Restore(string name);

    [OperationContract]
    [WebGet(UriTemplate = "/getbackups",
      ResponseFormat = WebMessageFormat.Json)]
    [FaultContract(typeof(WebFault))]
    List<string> GetBackups();

    /// <summary>
    /// The list travels in the request body, which a WebGet operation cannot carry, so this one is
    /// a POST.
    /// </summary>
    [OperationContract]
    [WebInvoke(Method = "POST", UriTemplate = "/deletebackups",
      ResponseFormat = WebMessageFormat.Json)]
    [FaultContract(typeof(WebFault))]
    void DeleteBackups(List<string> names);

    /// <summary>
    /// The empty template binds this call to the service's base address itself.
    /// </summary>
    [OperationContract]
    [WebGet(UriTemplate = "",
      ResponseFormat = WebMessageFormat.Json)]
    [FaultContract(typeof(WebFault))]
    ServerInformation GetServerInfo();
  }
}
