/*
 * Wraps binary data as a Base64 string so it can travel in JSON under the "base64" key. The byte
 * constructor encodes the data and ToBytes decodes it, and ToBytes throws if Base64 is null or is
 * not valid Base64.
 */
using System;
using System.Runtime.InteropServices;

using Newtonsoft.Json;

namespace Cognex.InSight.Internal
{
    [ComVisible(false)]
    [System.ComponentModel.Browsable(false)]
    [Guid("B1730746-A456-47D1-95B1-2F8B89BAC7CA")]
    public class SolmetorByteArray
    {
        public SolmetorByteArray()
        {
        }

        public SolmetorByteArray(byte[] data)
        {
            Base64 = Convert.ToBase64String(data);
        }

        [JsonProperty(PropertyName = "base64")]
        public string Base64
        {
            get;
            set;
        }

        public byte[] ToBytes()
        {
            return Convert.FromBase64String(Base64);
        }
    }
}
