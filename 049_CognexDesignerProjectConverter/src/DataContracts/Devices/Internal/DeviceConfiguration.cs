/*
 * Holds one device's category, driver, name, unique id and free-form settings, and turns itself
 * into a ProjectContent. The node path is the device Name, and its type id comes from
 * DeviceService using category and driver, so both must be set before conversion. The whole object
 * is passed as the node's payload.
 */
using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.Core.Services;
using Cognex.Designer.ProjectConverter.DataContracts.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;

namespace Cognex.Designer.ProjectConverter.DataContracts.Devices.Internal
{
    [DataContract]
    public class DeviceConfiguration : ICustomSerializable
    {
        private string _deviceCategory;
        private string _driverName;
        private string _name;
        private DataStateDictionary _configurationSettings;
        private string _uid;

        [DataMember(Order = 1)]
        public string DeviceCategory
        {
            get { return _deviceCategory; }
            set { _deviceCategory = value; }
        }

        [DataMember(Order = 2)]
        public string DriverName
        {
            get { return _driverName; }
            set { _driverName = value; }
        }

        [DataMember(Order = 3)]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// A dictionary of settings, marked Content with no name, unlike the fixed members above
        /// it.
        /// </summary>
        [DataMember(Order = 4)]
        [Content]
        public DataStateDictionary ConfigurationSettings
        {
            get { return _configurationSettings; }
            set { _configurationSettings = value; }
        }

        [DataMember(Order = 5)]
        public string UID
        {
            get { return _uid; }
            set { _uid = value; }
        }

        public object ToSerializableObject()
        {
            // The type id is derived from the DeviceCategory and DriverName pair, so two devices
            // with the same pair get the same content type and are told apart only by Name.
            return new ProjectContent(Name, DeviceService.GetTypeId(DeviceCategory, DriverName), this);
        }
    }
}
