/*
 * WCF REST contract for users, laid out like the user-level one. It has a /lastchange long, list
 * add or update, and delete by id through DELETE or POST. Lookups go by id, by login, for all
 * users or by page. Password operations follow. Responses are JSON, and failures come back as
 * WebFault.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using Cognex.NetworkServer.ServiceBase.Internal.ExceptionHandling;

namespace Cognex.NetworkServer.ServiceBase.Internal
{
  [ServiceContract]
  public interface IUsers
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
    void AddUpdateUsers(List<User> users);

    [OperationContract]
    [WebInvoke(Method = "DELETE", UriTemplate = "{id}",
      ResponseFormat = WebMessageFormat.Json)]
    [FaultContract(typeof(WebFault))]
    void DeleteUser(string id);

    [OperationContract]
    [WebInvoke(Method = "POST", UriTemplate = "/delete/{id}",
      ResponseFormat = WebMessageFormat.Json)]
    [FaultContract(typeof(WebFault))]
    void DeleteUserSL(string id);

    [OperationContract]
    [WebGet(UriTemplate = "{id}", ResponseFormat = WebMessageFormat.Json)]
    [FaultContract(typeof(WebFault))]
    User GetUserByID(string id);

    /// <summary>
    /// GET ?login=admin binds login to "admin"; lookup by id uses the path segment instead.
    /// </summary>
    [OperationContract]
    [WebGet(UriTemplate = "?login={login}",
      ResponseFormat = WebMessageFormat.Json)]
    [FaultContract(typeof(WebFault))]
    User GetUserByLogin(string login);

    [OperationContract]
    [WebGet(UriTemplate = "", ResponseFormat = WebMessageFormat.Json)]
    [FaultContract(typeof(WebFault))]
    List<User> GetUsers();

    /// <summary>
    /// The page is read from the pagenum query key; GetUsersPageCount gives the number of pages a
    /// client can walk.
    /// </summary>
    [OperationContract]
    [WebGet(UriTemplate = "/paged?pagenum={page}", ResponseFormat = WebMessageFormat.Json)]
    [FaultContract(typeof(WebFault))]
    List<User> GetUsersPage(int page);

    [OperationContract]
    [WebGet(UriTemplate = "/pagecount", ResponseFormat = WebMessageFormat.Json)]
    [FaultContract(typeof(WebFault))]
    int GetUsersPageCount();

    /// <summary>
    /// One UserCredentials object forms the whole unwrapped request body.
    /// </summary>
    [OperationContract]
    [WebInvoke(Method = "POST", UriTemplate = "/setpassword",
      ResponseFormat = WebMessageFormat.Json)]
    [FaultContract(typeof(WebFault))]
    void SetPassword(UserCredentials userCredentials);

    /// <summary>
    /// Two body parameters require WrappedRequest: the JSON body must be an object with members
    /// userCredentials and newPassword, each bound to the parameter of that name.
    /// </summary>
    [OperationContract]
    [WebInvoke(Method = "POST",
      UriTemplate = "/setuserpassword",
      ResponseFormat = WebMessageFormat.Json,
      BodyStyle = WebMessageBodyStyle.WrappedRequest)]
    [FaultContract(typeof(WebFault))]
    void SetUserPassword(UserCredentials userCredentials, string newPassword);

    /// <summary>
    /// The login comes from the query string, e.g. /passwordstate?login=admin.
    /// </summary>
    [OperationContract]
    [WebGet(UriTemplate = "/passwordstate?login={login}",
      ResponseFormat = WebMessageFormat.Json)]
    [FaultContract(typeof(WebFault))]
    UserPasswordState GetPasswordState(string login);
  }
}
