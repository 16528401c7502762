using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts
{
    /// <summary>
    /// No constructor, so the coordinates and both adornments start at 0 until set.
    /// </summary>
    [DataContract(Name = "Line")]
    public class CjsLineData : CjsShapeBase
    {
        [DataMember(Name = "adornment0")]
        public int Adornment0 { get; set; }

        [DataMember(Name = "adornment1")]
        public int Adornment1 { get; set; }

        /// <summary>
        /// The endpoints are (X0, Y0) and (X1, Y1), sent under lowercase keys.
        /// </summary>
        [DataMember(Name = "x0")]
        public double X0 { get; set; }

        [DataMember(Name = "x1")]
        public double X1 { get; set; }

        [DataMember(Name = "y0")]
        public double Y0 { get; set; }

        [DataMember(Name = "y1")]
        public double Y1 { get; set; }
    }
}
