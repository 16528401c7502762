using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using Cognex.NetworkServer.ServiceBase.Internal.ExceptionHandling;
using Cognex.NetworkServer.ServiceBase.Internal.Models;

namespace Cognex.NetworkServer.ServiceBase.Internal
{
    [ServiceContract]
    public interface ILocalUsers
    {
        /// <summary>
        /// Get the last change time
        /// </summary>
        /// <returns>The time of the last change in UTC</returns>
        [WebGet(UriTemplate = "/lastchange", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [FaultContract(typeof(WebFault))]
        long GetLastChange();

        /// <summary>
        /// Add or Update local users
        /// </summary>
        /// <param name="localUsers">List of local users to add or update</param>
        /// <exception cref="FENVAVELException"></exception>
        [WebInvoke(Method = "POST", UriTemplate = "", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [FaultContract(typeof(WebFault))]
        void AddUpdateLocalUsers(List<LocalUser> localUsers);

        /// <summary>
        /// Delete a local user
        /// </summary>
        /// <param name="id">Id of the local user to delete</param>
        [WebInvoke(Method = "DELETE", UriTemplate = "{id}", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [FaultContract(typeof(WebFault))]
        void DeleteLocalUser(string id);

        /// <summary>
        /// Delete a local user (for SilverLight clients)
        /// </summary>
        /// <param name="id">Id of the local user to delete</param>
        [WebInvoke(Method = "POST", UriTemplate = "/delete/{id}", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [FaultContract(typeof(WebFault))]
        void DeleteLocalUserSL(string id);

        /// <summary>
        /// Get a local user by id
        /// </summary>
        /// <param name="id">Global Id of the local user to get of format 'machinename\localuser</param>
        /// <returns>A local user as a LocalUser</returns>
        /// <remarks>
        /// There is no explicit find by system name, only by machine name and Id.
        /// Therefore, finding a local user by name would be problemtic since user names are not unique across network machines as is the case with id
        /// </remarks>
        [WebGet(UriTemplate = "{id}", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [FaultContract(typeof(WebFault))]
        LocalUser GetLocalUserByID(string id);

        /// <summary>
        /// Get local user by login name. If more than one user is found then an exception is thrown
        /// </summary>
        /// <param name="login">Login of the local user of format 'machinename\localuser</param>
        /// <returns>The local user as a LocalUser</returns>
        /// <remarks>
        /// Only one local user can have that login name
        /// </remarks>
        [WebGet(UriTemplate = "?login={login}", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [FaultContract(typeof(WebFault))]
        LocalUser GetLocalUserByLogin(string login);

        /// <summary>
        /// Get all local users
        /// </summary>
        /// <returns>List of local users</returns>
        [WebGet(UriTemplate = "", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [FaultContract(typeof(WebFault))]
        List<LocalUser> GetLocalUsers();

        /// <summary>
        /// Sets the password of a local user. Exceptions thrown if the user does not exist or the password does not fulfill password polcicies.
        /// </summary>
        /// <param name="userCredentials">User name and password</param>
        [WebInvoke(Method = "POST", UriTemplate = "/setpassword", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [FaultContract(typeof(WebFault))]
        void SetPassword(UserCredentials userCredentials);
    }
}
