/*
 * Data contract for a parallelogram described by the three vertices (x0, y0), (x1, y1) and (x2,
 * y2). No fourth vertex is stored.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts
{
    [DataContract(Name = "Parallelogram")]
    public class CjsParallelogramData : CjsShapeBase
    {
        public CjsParallelogramData() { }

        /// <summary>Three vertices, all x values first and then all y values, with colour, thickness and source.</summary>
        public CjsParallelogramData(double x0, double x1, double x2, double y0, double y1, double y2, long color = DefaultColor, int lineThickness = 1, string source = "")
        {
            // Arguments are grouped by axis, so passing point pairs in order would scramble the
            // vertices. For example, (1, 2, 3, 4, 5, 6) yields vertices (1, 4), (2, 5) and (3, 6),
            // not (1, 2), (3, 4) and (5, 6).
            X0 = x0; X1 = x1; X2 = x2; Y0 = y0; Y1 = y1; Y2 = y2;
            Color = color; LineThickness = lineThickness; Source = source;
        }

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
