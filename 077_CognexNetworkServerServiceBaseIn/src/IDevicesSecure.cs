using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using Cognex.NetworkServer.ServiceBase.Internal.ExceptionHandling;

using Cognex.DirectoryServer.ServiceBase.Internal;

namespace Cognex.NetworkServer.ServiceBase.Internal
{
    /// <summary>
    /// This contract adds write operations to the read-only IDevices contract. It has no POST-based
    /// delete alternative like the other services.
    /// </summary>
    [ServiceContract]
    public interface IDevicesSecure : IDevices
    {
        /// <summary>
        /// Add or Update device
        /// </summary>
        /// <param name="devices">New list of devices that should replace current ones</param>
        [WebInvoke(Method = "POST", UriTemplate = "", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [FaultContract(typeof(WebFault))]
        void AddUpdateDevices(List<CognexDevice> devices);

        /// <summary>
        /// Delete a device
        /// </summary>
        /// <param name="id">ID of the device to delete</param>
        [WebInvoke(Method = "DELETE", UriTemplate = "{id}", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [FaultContract(typeof(WebFault))]
        void DeleteDevice(string id);
    }
}
