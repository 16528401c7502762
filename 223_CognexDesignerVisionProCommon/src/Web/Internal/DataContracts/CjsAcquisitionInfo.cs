/*
 * A serializable data contract, named "AcquisitionInfo" on the wire, that carries two doubles:
 * acquisitionDuration and acquisitionTimestamp. Each is a plain property over a private field,
 * with no validation or unit conversion.
 */
using System.Runtime.Serialization;
namespace Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts
{
    [DataContract(Name = "AcquisitionInfo")]
    public class CjsAcquisitionInfo
    {
        /// <summary>
        /// The acquisition duration.
        /// </summary>
        [DataMember(Name = "acquisitionDuration")]
        public double AcquisitionDuration
        {
            get { return m_acquisitionDuration; }
            set { m_acquisitionDuration = value; }
        }

        /// <summary>
        /// Stays 0 unless a caller or the serializer sets it.
        /// </summary>
        private double m_acquisitionDuration;

        /// <summary>
        /// The acquisition timestamp
        /// </summary>
        [DataMember(Name = "acquisitionTimestamp")]
        public double AcquisitionTimestamp
        {
            get { return m_acquisitionTimestamp; }
            set { m_acquisitionTimestamp = value; }
        }

        private double m_acquisitionTimestamp;
    }
}
