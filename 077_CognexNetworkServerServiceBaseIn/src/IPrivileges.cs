using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using Cognex.NetworkServer.ServiceBase.Internal.ExceptionHandling;

namespace Cognex.NetworkServer.ServiceBase.Internal
{
    /// <summary>
    /// Privileges form a tree rooted at Everyone. Unlike the other collections, they can also be
    /// fetched a page at a time.
    /// </summary>
    [ServiceContract]
    public interface IPrivileges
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
        /// Add or Update privilege
        /// </summary>
        /// <param name="privileges">The privileges to add or update</param>
        /// <remarks>
        /// If the closure has a Guid as a CognexUID then it will be updated, otherwise inserted
        /// </remarks>
        [WebInvoke(Method = "POST", UriTemplate = "", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [FaultContract(typeof(WebFault))]
        void AddUpdatePrivileges(List<CognexPrivilege> privileges);

        /// <summary>
        /// Delete a Privilege
        /// </summary>
        /// <param name="id">Id of the privilege to delete</param>
        [WebInvoke(Method = "DELETE", UriTemplate = "{id}", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [FaultContract(typeof(WebFault))]
        void DeletePrivilege(string id);

        /// <summary>
        /// Delete a Privilege (for SilverLight clients)
        /// </summary>
        /// <param name="id">Id of the privilege to delete</param>
        [WebInvoke(Method = "POST", UriTemplate = "/delete/{id}", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [FaultContract(typeof(WebFault))]
        void DeletePrivilegeSL(string id);

        /// <summary>
        /// Get the root privilege. The root group is Everyone.
        /// </summary>
        /// <returns>The root privilege</returns>
        [WebGet(UriTemplate = "/root", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [FaultContract(typeof(WebFault))]
        CognexPrivilege GetRootPrivilege();

        /// <summary>
        /// Get privilege by id
        /// </summary>
        /// <param name="id">Id of the privilege to get</param>
        /// <returns>The privilege as a CognexPrivilege</returns>
        [WebGet(UriTemplate = "{id}", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [FaultContract(typeof(WebFault))]
        CognexPrivilege GetPrivilegeByID(string id);

        /// <summary>
        /// Get privilege by name. If more than one privilege is found then an exception is thrown
        /// </summary>
        /// <param name="name">Name of the privilege</param>
        /// <returns>The privilege as a CognexPrivilege</returns>
        [WebGet(UriTemplate = "?name={name}", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [FaultContract(typeof(WebFault))]
        CognexPrivilege GetPrivilegeByName(string name);

        /// <summary>
        /// Get all privileges
        /// </summary>
        /// <returns>List of privileges</returns>
        [WebGet(UriTemplate = "", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [FaultContract(typeof(WebFault))]
        List<CognexPrivilege> GetPrivileges();

        /// <summary>
        /// Get privilege by page number. 
        /// </summary>
        /// <returns>List of privileges</returns>
        [WebGet(UriTemplate = "/paged?pagenum={page}", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [FaultContract(typeof(WebFault))]
        List<CognexPrivilege> GetPrivilegesPage(int page);

        /// <summary>
        /// Get total page count
        /// </summary>
        /// <returns>int</returns>
        [WebGet(UriTemplate = "/pagecount", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [FaultContract(typeof(WebFault))]
        int GetPrivilegesPageCount();
    }
}
