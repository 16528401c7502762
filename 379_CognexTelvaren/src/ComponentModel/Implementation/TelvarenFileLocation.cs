using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    /// <summary>
    /// Class for holding file location data. This will create a mechanism to switch between reading and writing on
    /// the sensor and on a network drive. With slight modification this class could also support loading and saving
    /// to USB.
    /// 
    /// This class was created to support unit tests that override the values of these elements. If in the future you need to set these values through the UI, set the values as ReadOnly(false) or make a new class that inherits this class and change the Read / Write attributes with AttributeHelper.AppendPropertyDescriptorAttribute()
    /// 
    /// this class used to be in the telvaren.ui namespace.
    /// </summary>
    public class TelvarenFileLocation : ICloneable
    {
        private string _password;

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenFileLocation"/> class.
        /// default Values
        /// Location Type:      Sensor
        /// </summary>
        public TelvarenFileLocation()
        {
            _password = "";
        }

        private TelvarenFileLocation(TelvarenFileLocation original)
        {
            Domain = original.Domain;
            Location = original.Location;
            NetworkPath = original.NetworkPath;
            Password = original.Password;
            UsbPath = original.UsbPath;
            UserName = original.UserName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenFileLocation"/> class.
        /// </summary>
        public TelvarenFileLocation(LocationType defaultlocation)
        {
            _password = "";
            Location = defaultlocation;
        }

        /// <summary>
        /// Gets the location of which directory to store the places to open and save files
        /// </summary>
        public LocationType Location
        {
            get;
            set;
        }

        /// <summary>
        /// Gets user name of the Network Drive
        /// </summary>
        public string UserName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the path of the USB location
        /// </summary>
        public string UsbPath
        {
            get;
            set;
        }

        /// <summary>
        /// network path to share
        /// </summary>
        public string NetworkPath
        {
            get;
            set;
        }

        /// <summary>
        /// Gets password for Network Drive
        /// </summary>
        /// <value>
        /// Default: ""
        /// </value>
        [XmlIgnore]
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        /// <summary>
        /// Gets domain of Network Drive
        /// </summary>
        public string Domain
        {
            get;
            set;
        }

        /// <summary>
        /// Because _password is not serialized, use this for serialization purposes.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement(ElementName = "JobNetworkUserPassword", DataType = "hexBinary")]
        public byte[] EncryptedPassword
        {
            get
            {
                var binaryPassword = System.Text.Encoding.UTF8.GetBytes(_password);

                Encrypt(binaryPassword);

                return binaryPassword;
            }
            set
            {
                var binLength = value.Length;

                var tempBinaryPassword = new byte[binLength];

                Array.Copy(value, tempBinaryPassword, binLength);

                Encrypt(tempBinaryPassword);

                _password = System.Text.Encoding.UTF8.GetString(tempBinaryPassword, 0, tempBinaryPassword.Length);
            }
        }

        /// <summary>
        /// Encrypts the specified bytes.
        /// </summary>
        /// <param name="bytes">The bytes.</param>
        protected static void Encrypt(byte[] bytes)
        {
            Random random = new Random(77); // The a number!

            for (int i = 0; i < bytes.Length; i++)
                bytes[i] ^= (byte)random.Next();
        }

        /// <summary>
        /// Creates the specified class.
        /// </summary>
        public object Clone()
        {
            return new TelvarenFileLocation(this);
        }

        /// <summary>
        /// Method used to decide server side realized script type for loading and saving job files.
        /// </summary>
        public enum LocationType
        {
            /// <summary>
            /// Sensor Loading and Saving Location: Jobs
            /// </summary>
            Sensor = 0,

            /// <summary>
            /// USB Loading and Saving Location: Flash
            /// </summary>
            USB = 1,

            /// <summary>
            /// Network Loading and Saving Location: User Specified
            /// </summary>
            Network = 2,
        }
    }
}
