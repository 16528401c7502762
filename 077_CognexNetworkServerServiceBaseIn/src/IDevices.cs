using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using Cognex.NetworkServer.ServiceBase.Internal.ExceptionHandling;

using Cognex.DirectoryServer.ServiceBase.Internal;

namespace Cognex.NetworkServer.ServiceBase.Internal
{
    /// <summary>
    /// This service is inherited by IDevicesSecure
    /// </summary>
    [ServiceContract]
    public interface IDevices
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
        /// Update device
        /// </summary>
        /// <param name="device">The Device to update</param>
        [WebInvoke(Method = "POST", UriTemplate = "/device/", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [FaultContract(typeof(WebFault))]
        void UpdateDevice(CognexDevice device);

        /// <summary>
        /// Find Device by id
        /// </summary>
        /// <param name="id">Id of the device to find</param>
        /// <returns>The device with the Id, NULL if not found</returns>
        [WebGet(UriTemplate = "{id}", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [FaultContract(typeof(WebFault))]
        CognexDevice GetDeviceByID(string id);

        /// <summary>
        /// Find device by name
        /// </summary>
        /// <param name="name">Name of the device</param>
        /// <returns>Return the first device with the name, null otherwise</returns>
        [WebGet(UriTemplate = "?name={name}", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [FaultContract(typeof(WebFault))]
        CognexDevice GetDeviceByName(string name);

        /// <summary>
        /// Get all devices
        /// </summary>
        /// <returns>List of devices</returns>
        [WebGet(UriTemplate = "", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [FaultContract(typeof(WebFault))]
        List<CognexDevice> GetDevices();
    }
}
