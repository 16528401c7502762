using System.Collections.Concurrent;
using Cognex.Designer.ProjectConverter;
using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.Core.Services;
using Cognex.Designer.ProjectConverter.DataContracts.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.Devices.Internal
{
    /// <summary>
    /// Defines a device configuration.
    /// </summary>
    [DataContract]
    public class DeviceConfiguration : ICustomSerializable
    {
        /// <summary>
        /// Gets or sets the device category.
        /// </summary>
        [DataMember(Order = 1)]
        public string DeviceCategory { get; set; }

        /// <summary>
        /// Gets or sets the device driver name.
        /// </summary>
        [DataMember(Order = 2)]
        public string DriverName { get; set; }

        /// <summary>
        /// Gets or sets the device name.
        /// </summary>
        [DataMember(Order = 3)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the device configuration settings.
        /// </summary>
        /// <remarks>
        /// The content of this dictionary is specific to the device itself.
        /// </remarks>
        [Content]
        [DataMember(Order = 4)]
        public DataStateDictionary ConfigurationSettings { get; set; }

        /// <summary>
        /// Gets or sets a unique id.
        /// </summary>
        [DataMember(Order = 5)]
        public string UID { get; set; }

        /// <summary>
        /// Gets the object to serialize.
        /// </summary>
        /// <returns>Returns the object to serialize.</returns>
        public object ToSerializableObject()
        {
            // The type id is resolved from category and driver together, so changing either
            // changes the id written out.
            var deviceTypeId = DeviceService.GetTypeId(this.DeviceCategory, this.DriverName);
            // The whole configuration is passed along as the content, with Name as the item name.
            return new ProjectContent(this.Name, deviceTypeId, this);
        }
    }
}
