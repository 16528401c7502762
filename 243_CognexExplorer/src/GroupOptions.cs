using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Explorer
{
    /// <summary>
    /// Manages options related to a group of sensors.
    /// </summary>
    public class GroupOptions : Options
    {
        /// <summary>
        /// A group can hold both nested groups and sensors. FindSensor and Remove only search this
        /// group's own sensors and never the nested groups.
        /// </summary>
        private string mName;
        private bool mIsCustomGroup;
        private List<GroupOptions> mGroups = new List<GroupOptions>();
        private List<SensorOptions> mSensors = new List<SensorOptions>();

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupOptions"/> class.
        /// </summary>
        public GroupOptions()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupOptions"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        public GroupOptions(string name)
        {
            // Passing the name through the property turns a null name into an empty string.
            Name = name;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupOptions"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="sensors">The sensors.</param>
        public GroupOptions(string name, IEnumerable<SensorOptions> sensors)
        {
            Name = name;
            // This copies the sequence. A null sensors argument throws here.
            Sensors = sensors.ToList();
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [System.Xml.Serialization.XmlAttribute]
        public string Name
        {
            get
            {
                return mName;
            }

            set
            {
                // Name is never null. This keeps string comparisons on group names from having to
                // handle null.
                mName = value ?? string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the groups.
        /// </summary>
        /// <value>The groups.</value>
        [System.Xml.Serialization.XmlArrayItem("Group", typeof(GroupOptions))]
        public List<GroupOptions> Groups
        {
            get
            {
                return mGroups;
            }

            set
            {
                // The Groups and Sensors setters take the list as given and accept null. A null
                // list makes FindSensor and Remove throw.
                mGroups = value;
            }
        }

        /// <summary>
        /// Gets or sets the sensors.
        /// </summary>
        /// <value>The sensors.</value>
        [System.Xml.Serialization.XmlArrayItem("Sensor", typeof(SensorOptions))]
        public List<SensorOptions> Sensors
        {
            get
            {
                return mSensors;
            }

            set
            {
                mSensors = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is a custom group.
        /// </summary>
        /// <value><c>true</c> if this instance is a custom group; otherwise, <c>false</c>.</value>
        public bool IsCustomGroup
        {
            get
            {
                return mIsCustomGroup;
            }

            set
            {
                mIsCustomGroup = value;
            }
        }

        /// <summary>
        /// Finds the sensor.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>SensorOptions.</returns>
        public SensorOptions FindSensor(string name)
        {
            // The comparison is ordinal and case-sensitive. When several sensors share a name, the
            // first one is returned, and null is returned when none matches.
            return mSensors.FirstOrDefault(sensor => string.Equals(sensor.Name, name));
        }

        /// <summary>
        /// Removes the specified name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns><c>true</c> if successful, <c>false</c> otherwise.</returns>
        public bool Remove(string name)
        {
            // This removes every sensor with that name, not only the first, and returns false when
            // none matched.
            return mSensors.RemoveAll(sensor => string.Equals(sensor.Name, name)) > 0;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is default.
        /// </summary>
        /// <value><c>true</c> if this instance is default; otherwise, <c>false</c>.</value>
        public bool IsDefault
        {
            get
            {
                // This is always the inverse of IsCustomGroup. There is no separate stored state.
                return !IsCustomGroup;
            }
        }
    }
}
