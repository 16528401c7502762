using System;
using System.Xml.Serialization;
using System.Text;
using System.ComponentModel;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    /// <remarks>
    /// Since most of our components need a location 
    /// this is the composite needed on them
    /// </remarks> 
    public class TelvarenFileLocation : ICloneable
    {
        // Don't call this ctor; it's only for XmlSerializer.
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

        public TelvarenFileLocation(LocationType defaultlocation)
        {
            _password = "";
            Location = defaultlocation;
        }

        public LocationType Location { get; set; }

        public string UserName { get; set; }

        public string UsbPath { get; set; }

        public string NetworkPath { get; set; }

        [XmlIgnore]
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        private string _password;

        public string Domain { get; set; }

        // Need this in the transition period, while still requiring the XML file to be humanly readable
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlElement(ElementName = "JobNetworkUserPassword", DataType = "hexBinary")]
        public byte[] EncryptedPassword
        {
            get
            {
                byte[] bytes = Encoding.UTF8.GetBytes(_password);
                Encrypt(bytes);
                return bytes;
            }
            set
            {
                byte[] bytes = new byte[value.Length];
                Array.Copy(value, bytes, value.Length);
                Encrypt(bytes);

                _password = Encoding.UTF8.GetString(bytes, 0, bytes.Length);
            }
        }

        // Very simple encrypt/decrypt, but good enough for now
        protected static void Encrypt(byte[] bytes)
        {
            Random random = new Random(77);         // Simplest password

            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = (byte)(bytes[i] ^ (byte)random.Next());
            }
        }

        #region Implementation of ICloneable

        public object Clone()
        {
            return new TelvarenFileLocation(this);
        }
        #endregion

        public enum LocationType
        {
            Sensor,
            USB,
            Network,
            // A place that saved images go to, beside the three load and save locations.
            Filmstrip,
            // The names the screens and systems use for the same locations: the device's own
            // memory, the USB drive (the local drive of the folder browser), the network share.
            LocalMachine = Sensor,
            Device = Sensor,
            InSightMemory = Sensor,
            Usb = USB,
            UsbDrive = USB,
            Local = USB,
            LocalFile = USB,
            Net = Network,
            StorageLocation = Network
        }
    }
}
