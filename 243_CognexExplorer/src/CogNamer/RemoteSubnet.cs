/*
 * Describes a remote subnet by address, mask, name and active flag. It is serialized with
 * Newtonsoft.Json through string shadow properties, since the IPAddress values themselves are
 * excluded from JSON.
 */
using Cognex.CogNamer.Client;
using Newtonsoft.Json;
using System.Net;



namespace Cognex.Explorer.CogNamer
{
    public class RemoteSubnet : ICogNamerRemoteSubnet
    {
        [JsonIgnore]
        public IPAddress IPAddress
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "IPAddress")]
        public string IPAddressJsonProperty
        {
            get
            {
                return IPAddress?.ToString();
            }
            set
            {
                // A null or empty string clears the address; any other text goes through
                // IPAddress.Parse, which throws FormatException on malformed input such as
                // "10.0.0".
                IPAddress = string.IsNullOrEmpty(value) ? null : IPAddress.Parse(value);
            }
        }

        public bool IsActive
        {
            get;
            set;
        }

        [JsonIgnore]
        public IPAddress Mask
        {
            get;
            set;
        }

        [JsonProperty(PropertyName = "Mask")]
        public string MaskJsonProperty
        {
            get
            {
                return Mask?.ToString();
            }
            set
            {
                Mask = string.IsNullOrEmpty(value) ? null : IPAddress.Parse(value);
            }
        }

        public string Name
        {
            get;
            set;
        }

        public RemoteSubnet()
        {
            // Defaults to active, so JSON that has no IsActive entry yields an active subnet.
            IsActive = true;
        }
    }
}
