/*
 * Large object that carries its converted bytes inline.
 */
using System;
using System.Runtime.Serialization;

namespace Cognex.Designer.Core.Project.Internal
{
    [DataContract(Name = "LargeObjectValue")]
    public class LargeObjectValue : LargeObject
    {
        /// <summary>
        /// The data is Base64 encoded.
        /// </summary>
        [DataMember]
        public string Data64
        {
            get
            {
                return Convert.ToBase64String(Data);
            }
            set
            {
                Data = Convert.FromBase64String(value);
            }
        }

        /// <summary>
        /// This is not a data member; it is written and read only through Data64, so setting Data64
        /// during deserialization fills it.
        /// </summary>
        public byte[] Data { get; set; }
    }
}
