/*
 * Declares the web-exposed contract for device groups: reads by id, by name, for the root or as a
 * full list, batch add-or-update, deletion by id, and a change marker. Each operation returns JSON
 * and may report failure as a WebFault.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using Cognex.DirectoryServer.ServiceBase.Internal.ExceptionHandling;

namespace Cognex.DirectoryServer.ServiceBase.Internal;

[ServiceContract]
public interface IDeviceGroups
{
    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebGet(UriTemplate = "/lastchange", ResponseFormat = WebMessageFormat.Json)]
    long GetLastChange();

    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebInvoke(Method = "POST", UriTemplate = "", ResponseFormat = WebMessageFormat.Json)]
    void AddUpdateDeviceGroups(List<CognexDeviceGroup> deviceGroups);

    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebInvoke(Method = "DELETE", UriTemplate = "{id}", ResponseFormat = WebMessageFormat.Json)]
    void DeleteDeviceGroup(string id);

    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebInvoke(Method = "POST", UriTemplate = "/delete/{id}", ResponseFormat = WebMessageFormat.Json)]
    void DeleteDeviceGroupSL(string id);

    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebGet(UriTemplate = "/root", ResponseFormat = WebMessageFormat.Json)]
    CognexDeviceGroup GetRootDeviceGroup();

    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebGet(UriTemplate = "{id}", ResponseFormat = WebMessageFormat.Json)]
    CognexDeviceGroup GetDeviceGroupByID(string id);

    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebGet(UriTemplate = "?name={name}", ResponseFormat = WebMessageFormat.Json)]
    CognexDeviceGroup GetDeviceGroupByName(string name);

    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebGet(UriTemplate = "", ResponseFormat = WebMessageFormat.Json)]
    List<CognexDeviceGroup> GetDeviceGroups();
}
