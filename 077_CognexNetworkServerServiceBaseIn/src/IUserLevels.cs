/*
 * WCF REST contract for user levels. It offers JSON reads by id, by name or of all levels, plus a
 * long from /lastchange. Writes add or update a list of levels, or delete one level by id. Errors
 * come back as WebFault.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using Cognex.NetworkServer.ServiceBase.Internal.ExceptionHandling;

namespace Cognex.NetworkServer.ServiceBase.Internal
{
  [ServiceContract]
  public interface IUserLevels
  {
    [OperationContract]
    [WebGet(UriTemplate = "/lastchange",
      ResponseFormat = WebMessageFormat.Json)]
    [FaultContract(typeof(WebFault))]
    long GetLastChange();

    [OperationContract]
    [WebInvoke(Method = "POST", UriTemplate = "",
      ResponseFormat = WebMessageFormat.Json)]
    [FaultContract(typeof(WebFault))]
    void AddUpdateUserLevels(List<UserLevel> userLevels);

    [OperationContract]
    [WebInvoke(Method = "DELETE", UriTemplate = "{id}",
      ResponseFormat = WebMessageFormat.Json)]
    [FaultContract(typeof(WebFault))]
    void DeleteUserLevel(string id);

    /// <summary>
    /// Deletes by the {id} path segment like DeleteUserLevel but through POST, which lets clients
    /// that send only GET and POST remove a level.
    /// </summary>
    [OperationContract]
    [WebInvoke(Method = "POST", UriTemplate = "/delete/{id}",
      ResponseFormat = WebMessageFormat.Json)]
    [FaultContract(typeof(WebFault))]
    void DeleteUserLevelSL(string id);

    [OperationContract]
    [WebGet(UriTemplate = "{id}", ResponseFormat = WebMessageFormat.Json)]
    [FaultContract(typeof(WebFault))]
    UserLevel GetUserLevelByID(string id);

    /// <summary>
    /// The name arrives as a query value, e.g. GET ?name=Admin binds name to "Admin".
    /// </summary>
    [OperationContract]
    [WebGet(UriTemplate = "?name={name}",
      ResponseFormat = WebMessageFormat.Json)]
    [FaultContract(typeof(WebFault))]
    UserLevel GetUserLevelByName(string name);

    [OperationContract]
    [WebGet(UriTemplate = "", ResponseFormat = WebMessageFormat.Json)]
    [FaultContract(typeof(WebFault))]
    List<UserLevel> GetUserLevels();
  }
}
