/*
 * Stores login settings for a network server and maps them to and from XML through XmlSerializer
 * attributes. The plain Password is never written; it passes through Telephone only on its way
 * into and out of the XML.
 */
using System.Xml.Serialization;

using Cognex.Telvaren.Net;
using Telephone = Cognex.InSight.FirmwareUpdate.Internal.Telephone;
using Cognex.Explorer;

namespace Cognex.Explorer
{
    public class CognexNetworkServerLogin : Options, ICognexNetworkServerLogin
    {
        [XmlAttribute("HostAddress")]
        public string HostAddress { get; set; }

        [XmlElement("UserName")]
        public string UserName { get; set; }

        [XmlElement("SavePassword")]
        public bool SavePassword { get; set; }

        [XmlIgnore]
        public string Password { get; set; }

        /// <summary>
        /// Serialized under the element name "Password". Getting it runs Telephone.Call on
        /// Password, and setting it during deserialization stores Telephone.Pickup of the XML text
        /// back into Password.
        /// </summary>
        [XmlElement("Password")]
        public string EncryptedPassword
        {
            get
            {
                return Telephone.Call(Password);
            }
            set
            {
                Password = Telephone.Pickup(value);
            }
        }
    }
}
