/*
 * Declares the web-exposed contract for local users: listing, lookup by id or login, batch
 * add-or-update, deletion by id, password setting and a change marker. Every operation returns
 * JSON and may fail with a WebFault.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using Cognex.DirectoryServer.ServiceBase.Internal.ExceptionHandling;
using Cognex.DirectoryServer.ServiceBase.Internal.Models;

namespace Cognex.DirectoryServer.ServiceBase.Internal;

[ServiceContract]
public interface ILocalUsers
{
    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebGet(UriTemplate = "/lastchange", ResponseFormat = WebMessageFormat.Json)]
    long GetLastChange();

    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebInvoke(Method = "POST", UriTemplate = "", ResponseFormat = WebMessageFormat.Json)]
    void AddUpdateLocalUsers(List<LocalUser> localUsers);

    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebInvoke(Method = "DELETE", UriTemplate = "{id}", ResponseFormat = WebMessageFormat.Json)]
    void DeleteLocalUser(string id);

    /// <summary>
    /// POST route under /delete/{id} beside the DELETE route above, both taking the id from the
    /// path.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebInvoke(Method = "POST", UriTemplate = "/delete/{id}", ResponseFormat = WebMessageFormat.Json)]
    void DeleteLocalUserSL(string id);

    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebGet(UriTemplate = "{id}", ResponseFormat = WebMessageFormat.Json)]
    LocalUser GetLocalUserByID(string id);

    /// <summary>
    /// The login is read from the login query parameter on the base address.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebGet(UriTemplate = "?login={login}", ResponseFormat = WebMessageFormat.Json)]
    LocalUser GetLocalUserByLogin(string login);

    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebGet(UriTemplate = "", ResponseFormat = WebMessageFormat.Json)]
    List<LocalUser> GetLocalUsers();

    /// <summary>
    /// Takes a posted UserCredentials body carrying both a login and a password; no path id is
    /// used, so the user can only be identified through the body.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebInvoke(Method = "POST", UriTemplate = "/setpassword", ResponseFormat = WebMessageFormat.Json)]
    void SetPassword(UserCredentials userCredentials);
}
