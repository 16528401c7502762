/*
 * Declares the web-exposed contract for devices: lookup by id or name, full listing, batch
 * add-or-update from a posted list, deletion by id and a change marker. Only response formats are
 * fixed to JSON, so request bodies use the WCF default.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using Cognex.DirectoryServer.ServiceBase.Internal.ExceptionHandling;

namespace Cognex.DirectoryServer.ServiceBase.Internal;

[ServiceContract]
public interface IDevices
{
    /// <summary>
    /// The literal /lastchange path takes precedence over the {id} template on GET.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebGet(UriTemplate = "/lastchange", ResponseFormat = WebMessageFormat.Json)]
    long GetLastChange();

    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebInvoke(Method = "POST", UriTemplate = "", ResponseFormat = WebMessageFormat.Json)]
    void AddUpdateDevices(List<CognexDevice> devices);

    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebInvoke(Method = "DELETE", UriTemplate = "{id}", ResponseFormat = WebMessageFormat.Json)]
    void DeleteDevice(string id);

    /// <summary>
    /// POST alternative to the DELETE route, with the id taken from /delete/{id}.
    /// </summary>
    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebInvoke(Method = "POST", UriTemplate = "/delete/{id}", ResponseFormat = WebMessageFormat.Json)]
    void DeleteDeviceSL(string id);
    
    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebGet(UriTemplate = "{id}", ResponseFormat = WebMessageFormat.Json)]
    CognexDevice GetDeviceByID(string id);

    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebGet(UriTemplate = "?name={name}", ResponseFormat = WebMessageFormat.Json)]
    CognexDevice GetDeviceByName(string name);

    [OperationContract]
    [FaultContract(typeof(WebFault))]
    [WebGet(UriTemplate = "", ResponseFormat = WebMessageFormat.Json)]
    List<CognexDevice> GetDevices();
}
