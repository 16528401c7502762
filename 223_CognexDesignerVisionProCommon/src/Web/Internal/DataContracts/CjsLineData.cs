/*
 * Data contract for a line segment between two end points, with an integer adornment for each end.
 * It is serialized under the names x0, y0, x1, y1, adornment0 and adornment1.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts
{
    [DataContract(Name = "Line")]
    public class CjsLineData : CjsShapeBase
    {
        /// <summary>
        /// Leaves both ends at (0, 0) and both adornments at 0, and does not touch the base-class
        /// styling.
        /// </summary>
        public CjsLineData() { }

        /// <summary>A line from (x0, y0) to (x1, y1) with its adornments, colour, thickness and source.</summary>
        public CjsLineData(double x0, double y0, double x1, double y1, int adornment0 = 0, int adornment1 = 0, long color = DefaultColor, int lineThickness = 1, string source = "")
        {
            // Arguments come point by point here, unlike the parallelogram constructor, which
            // takes every x value before any y value.
            X0 = x0; Y0 = y0; X1 = x1; Y1 = y1; Adornment0 = adornment0; Adornment1 = adornment1;
            Color = color; LineThickness = lineThickness; Source = source;
        }

        [DataMember(Name = "adornment0")]
        public int Adornment0 { get; set; }

        [DataMember(Name = "adornment1")]
        public int Adornment1 { get; set; }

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
