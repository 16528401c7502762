using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts
{
    /// <summary>
    /// Only three vertices are sent; the fourth corner is not stored. With no constructor, all six
    /// coordinates start at 0.
    /// </summary>
    [DataContract(Name = "Parallelogram")]
    public class CjsParallelogramData : CjsShapeBase
    {
        [DataMember(Name = "x0")]
        public double X0 { get; set; }

        [DataMember(Name = "x1")]
        public double X1 { get; set; }

        [DataMember(Name = "x2")]
        public double X2 { get; set; }

        [DataMember(Name = "y0")]
        public double Y0 { get; set; }

        [DataMember(Name = "y1")]
        public double Y1 { get; set; }

        [DataMember(Name = "y2")]
        public double Y2 { get; set; }
    }
}
