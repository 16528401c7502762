/*
 * Declares a WCF REST contract for importing users, where every operation is a POST whose body
 * carries a UserImportConnectionConfig. Replies are JSON, and failures are declared as WebFault. A
 * caller can fetch all users in one call, or ask for the page count first and then request pages
 * one at a time.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using Cognex.DirectoryServer.ServiceBase.Internal.ExceptionHandling;

namespace Cognex.DirectoryServer.ServiceBase.Internal
{
    [ServiceContract]
    public interface IUserImporter
    {
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "", ResponseFormat = WebMessageFormat.Json)]
        [FaultContract(typeof(WebFault))]
        List<User> GetUsers(UserImportConnectionConfig importConnectionConfig);

        /// <summary>
        /// The page number is bound from the pagenum query string, while the connection config
        /// still travels in the request body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/paged?pagenum={page}", ResponseFormat = WebMessageFormat.Json)]
        [FaultContract(typeof(WebFault))]
        List<User> GetUsersPage(UserImportConnectionConfig importConnectionConfig, int page);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/pagecount", ResponseFormat = WebMessageFormat.Json)]
        [FaultContract(typeof (WebFault))]
        int GetUsersPageCount(UserImportConnectionConfig importConnectionConfig);
    }
}
