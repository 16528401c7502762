/*
 * Declares a WCF REST contract whose single GET operation takes the username from the URL path and
 * returns that user's AuthorizedUser as JSON.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using Cognex.DirectoryServer.ServiceBase.Internal.ExceptionHandling;

namespace Cognex.DirectoryServer.ServiceBase.Internal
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
