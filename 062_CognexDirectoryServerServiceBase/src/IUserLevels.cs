/*
 * Declares a WCF REST contract for reading and maintaining user levels, with JSON replies and
 * WebFault as the declared fault. Reads use GET on the root, on an id segment or with a name
 * query. Writes send a list in a POST body, and deletes are keyed by id.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using Cognex.DirectoryServer.ServiceBase.Internal.ExceptionHandling;

namespace Cognex.DirectoryServer.ServiceBase.Internal
{
    [ServiceContract]
    public interface IUserLevels
    {
        /// <summary>
        /// The literal lastchange segment is matched here instead of being taken as an id by the
        /// {id} template.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "/lastchange", ResponseFormat = WebMessageFormat.Json)]
        [FaultContract(typeof(WebFault))]
        long GetLastChange();

        /// <summary>
        /// One POST carries a whole list, so many levels can be added or updated in a single
        /// request with no reply body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "", ResponseFormat = WebMessageFormat.Json)]
        [FaultContract(typeof(WebFault))]
        void AddUpdateUserLevels(List<UserLevel> userLevels);

        [OperationContract]
        [WebInvoke(Method = "DELETE", UriTemplate = "{id}", ResponseFormat = WebMessageFormat.Json)]
        [FaultContract(typeof(WebFault))]
        void DeleteUserLevel(string id);

        /// <summary>
        /// Takes the same id as DeleteUserLevel, but is reached by POST to /delete/{id} instead of
        /// by an HTTP DELETE.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/delete/{id}", ResponseFormat = WebMessageFormat.Json)]
        [FaultContract(typeof(WebFault))]
        void DeleteUserLevelSL(string id);
        
        [OperationContract]
        [WebGet(UriTemplate = "{id}", ResponseFormat = WebMessageFormat.Json)]
        [FaultContract(typeof(WebFault))]
        UserLevel GetUserLevelByID(string id);

        /// <summary>
        /// Shares the root path with GetUserLevels and is told apart only by the name query string.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "?name={name}", ResponseFormat = WebMessageFormat.Json)]
        [FaultContract(typeof(WebFault))]
        UserLevel GetUserLevelByName(string name);

        [OperationContract]
        [WebGet(UriTemplate = "", ResponseFormat = WebMessageFormat.Json)]
        [FaultContract(typeof(WebFault))]
        List<UserLevel> GetUserLevels();
    }
}
