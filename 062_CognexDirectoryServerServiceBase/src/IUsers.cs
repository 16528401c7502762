/*
 * Declares a WCF REST contract for user records that mirrors IUserLevels, adding login lookup,
 * paging and password operations. Replies are JSON, and every operation declares WebFault as its
 * fault. A paging client calls GetUsersPageCount first and then GetUsersPage for each page number.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using Cognex.DirectoryServer.ServiceBase.Internal.ExceptionHandling;

namespace Cognex.DirectoryServer.ServiceBase.Internal
{
    [ServiceContract]
    public interface IUsers
    {
        [OperationContract]
        [WebGet(UriTemplate = "/lastchange", ResponseFormat = WebMessageFormat.Json)]
        [FaultContract(typeof(WebFault))]
        long GetLastChange();

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "", ResponseFormat = WebMessageFormat.Json)]
        [FaultContract(typeof(WebFault))]
        void AddUpdateUsers(List<User> users);

        [OperationContract]
        [WebInvoke(Method = "DELETE", UriTemplate = "{id}", ResponseFormat = WebMessageFormat.Json)]
        [FaultContract(typeof(WebFault))]
        void DeleteUser(string id);

        /// <summary>
        /// Deletes by the same id as DeleteUser, but is reached by POST to /delete/{id} instead of
        /// by an HTTP DELETE.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/delete/{id}", ResponseFormat = WebMessageFormat.Json)]
        [FaultContract(typeof(WebFault))]
        void DeleteUserSL(string id);

        [OperationContract]
        [WebGet(UriTemplate = "{id}", ResponseFormat = WebMessageFormat.Json)]
        [FaultContract(typeof(WebFault))]
        User GetUserByID(string id);

        [OperationContract]
        [WebGet(UriTemplate = "?login={login}", ResponseFormat = WebMessageFormat.Json)]
        [FaultContract(typeof(WebFault))]
        User GetUserByLogin(string login);

        [OperationContract]
        [WebGet(UriTemplate = "", ResponseFormat = WebMessageFormat.Json)]
        [FaultContract(typeof(WebFault))]
        List<User> GetUsers();

        /// <summary>
        /// Unlike the importer's paged POST, this takes no request body; the page number comes only
        /// from the pagenum query string.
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
        /// Here the body is a bare UserCredentials object, so no separate new-password value is
        /// sent.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/setpassword", ResponseFormat = WebMessageFormat.Json)]
        [FaultContract(typeof(WebFault))]
        void SetPassword(UserCredentials userCredentials);

        /// <summary>
        /// Because the request is wrapped, the JSON body must be an object with members named
        /// userCredentials and newPassword. A bare UserCredentials body as sent to setpassword
        /// would not bind both parameters.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/setuserpassword", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        [FaultContract(typeof(WebFault))]
        void SetUserPassword(UserCredentials userCredentials, string newPassword);

        /// <summary>
        /// Uses a login query string instead of an id path segment, matching GetUserByLogin.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "/passwordstate?login={login}", ResponseFormat = WebMessageFormat.Json)]
        [FaultContract(typeof(WebFault))]
        UserPasswordState GetPasswordState(string login);
    }
}
