/*
 * WCF REST contract that looks up an AuthorizedUser by a username taken as the relative path,
 * answering in JSON or with a WebFault.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using Cognex.NetworkServer.ServiceBase.Internal.ExceptionHandling;

using Cognex.DirectoryServer.ServiceBase.Internal;

namespace Cognex.NetworkServer.ServiceBase.Internal
{
  [ServiceContract]
  public interface ISession
  {
    [OperationContract]
    [WebGet(UriTemplate = "{username}", ResponseFormat = WebMessageFormat.Json)]
    [FaultContract(typeof(WebFault))]
    AuthorizedUser GetSession(string username);
  }
}
