using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using Cognex.NetworkServer.ServiceBase.Internal.ExceptionHandling;

using Cognex.DirectoryServer.ServiceBase.Internal;

namespace Cognex.NetworkServer.ServiceBase.Internal
{
    /// <summary>
    /// This interface handle device group releated updates to device groups
    /// </summary>
    [ServiceContract]
    public interface IDeviceGroups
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
        /// Add or Update device groups
        /// </summary>
        /// <param name="deviceGroups">List of device groups to add or update</param>
        [WebInvoke(Method = "POST", UriTemplate = "", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [FaultContract(typeof(WebFault))]
        void AddUpdateDeviceGroups(List<CognexDeviceGroup> deviceGroups);

        /// <summary>
        /// Delete a device group
        /// </summary>
        /// <param name="id">Id of the device group to delete</param>
        [WebInvoke(Method = "DELETE", UriTemplate = "{id}", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [FaultContract(typeof(WebFault))]
        void DeleteDeviceGroup(string id);

        /// <summary>
        /// Delete a device group (for SilverLight clients)
        /// </summary>
        /// <param name="id">Id of the device group to delete</param>
        [WebInvoke(Method = "POST", UriTemplate = "/delete/{id}", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [FaultContract(typeof(WebFault))]
        void DeleteDeviceGroupSL(string id);

        /// <summary>
        /// Get the root device group. The root group is the "Network" top group
        /// </summary>
        /// <returns>The root device group</returns>
        [WebGet(UriTemplate = "/root", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [FaultContract(typeof(WebFault))]
        CognexDeviceGroup GetRootDeviceGroup();

        /// <summary>
        /// Get device groups by id
        /// </summary>
        /// <param name="id">Id of the device group to find</param>
        /// <returns>The device group as a CognexDeviceGroup</returns>
        [WebGet(UriTemplate = "{id}", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [FaultContract(typeof(WebFault))]
        CognexDeviceGroup GetDeviceGroupByID(string id);

        /// <summary>
        /// Get device groups by name. If more than one group is found then an exception is thrown
        /// </summary>
        /// <param name="name">Name of the device group</param>
        /// <returns>The device group as a CognexDeviceGroup</returns>
        [WebGet(UriTemplate = "?name={name}", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [FaultContract(typeof(WebFault))]
        CognexDeviceGroup GetDeviceGroupByName(string name);

        /// <summary>
        /// Get all device groups
        /// </summary>
        /// <returns>List of device groups</returns>
        [WebGet(UriTemplate = "", ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [FaultContract(typeof(WebFault))]
        List<CognexDeviceGroup> GetDeviceGroups();
    }
}
