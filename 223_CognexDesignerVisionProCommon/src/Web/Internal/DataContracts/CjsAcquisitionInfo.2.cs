using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts
{
    /// <summary>
    /// Represents acquisition timing measures as double precision values along with time stamps accompanying
    /// a web image stream reply.
    /// </summary>
    [DataContract(Name = "AcquisitionInfo")]
    public class CjsAcquisitionInfo
    {
        /// <summary>
        /// Backing field for AcquisitionTimestamp. Only DataMember members are serialized, and the
        /// JSON keys come from Name, so renaming a property leaves the wire format unchanged.
        /// </summary>
        private double _timestamp;

        /// <summary>
        /// Represents the duration timing measure in milliseconds
        /// </summary>
        [DataMember(Name = "acquisitionDuration")]
        public double AcquisitionDuration { get; set; }

        /// <summary>
        /// Represents the timestamp timing measure in milliseconds
        /// </summary>
        [DataMember(Name = "acquisitionTimestamp")]
        public double AcquisitionTimestamp
        {
            get
            {
                return _timestamp;
            }
            set
            {
                _timestamp = value;
            }
        }
    }
}
