/*
 * Declares the web-exposed contract for privileges: root, id, name and full-list reads, paged
 * reads with a page count, batch add-or-update, deletion by id and a change marker. Each operation
 * answers in JSON and may fail with a WebFault.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using Cognex.DirectoryServer.ServiceBase.Internal.ExceptionHandling;

namespace Cognex.DirectoryServer.ServiceBase.Internal;

[ServiceContract]
public interface IPrivileges
{
    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebGet(UriTemplate = "/lastchange", ResponseFormat = WebMessageFormat.Json)]
    long GetLastChange();

    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebInvoke(Method = "POST", UriTemplate= "", ResponseFormat = WebMessageFormat.Json)]
    void AddUpdatePrivileges(List<CognexPrivilege> privileges);

    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebInvoke(Method = "DELETE", UriTemplate = "{id}", ResponseFormat = WebMessageFormat.Json)]
    void DeletePrivilege(string id);

    /// <summary>
    /// POST variant of deletion, with the id from /delete/{id}.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebInvoke(Method = "POST", UriTemplate = "/delete/{id}", ResponseFormat = WebMessageFormat.Json)]
    void DeletePrivilegeSL(string id);

    /// <summary>
    /// Literal /root outranks the {id} template, so GET /root never reaches GetPrivilegeByID.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebGet(UriTemplate = "/root", ResponseFormat=WebMessageFormat.Json)]
    CognexPrivilege GetRootPrivilege();

    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebGet(UriTemplate = "{id}", ResponseFormat = WebMessageFormat.Json)]
    CognexPrivilege GetPrivilegeByID(string id);

    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebGet(UriTemplate = "?name={name}", ResponseFormat = WebMessageFormat.Json)]
    CognexPrivilege GetPrivilegeByName(string name);

    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebGet(UriTemplate = "", ResponseFormat = WebMessageFormat.Json)]
    List<CognexPrivilege> GetPrivileges();

    /// <summary>
    /// The pagenum query value is converted to the int page parameter; a non-numeric value fails
    /// that conversion before the method runs.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebGet(UriTemplate = "/paged?pagenum={page}", ResponseFormat = WebMessageFormat.Json)]
    List<CognexPrivilege> GetPrivilegesPage(int page);

    /// <summary>
    /// Reports how many pages GetPrivilegesPage can serve; both use literal paths that outrank
    /// {id}.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebGet(UriTemplate = "/pagecount", ResponseFormat = WebMessageFormat.Json)]
    int GetPrivilegesPageCount();
}
