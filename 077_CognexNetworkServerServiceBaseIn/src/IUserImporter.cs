/*
 * WCF REST contract for importing users. Each POST carries a UserImportConnectionConfig in its
 * body and returns all users, one page of them, or the page count.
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
  public interface IUserImporter
  {
    [OperationContract]
    [WebInvoke(Method = "POST", UriTemplate = "",
      ResponseFormat = WebMessageFormat.Json)]
    [FaultContract(typeof(WebFault))]
    List<User> GetUsers(UserImportConnectionConfig importConnectionConfig);

    /// <summary>
    /// The page number comes from the pagenum query key while the config stays the body, e.g. POST
    /// /paged?pagenum=2 binds page to 2.
    /// </summary>
    [OperationContract]
    [WebInvoke(
      Method = "POST",
      UriTemplate = "/paged?pagenum={page}",
      ResponseFormat = WebMessageFormat.Json)]
    [FaultContract(typeof(WebFault))]
    List<User> GetUsersPage(UserImportConnectionConfig importConnectionConfig, int page);

    [OperationContract]
    [WebInvoke(
      Method = "POST",
      UriTemplate = "/pagecount",
      ResponseFormat = WebMessageFormat.Json)]
    [FaultContract(typeof(WebFault))]
    int GetUsersPageCount(UserImportConnectionConfig importConnectionConfig);
  }
}
