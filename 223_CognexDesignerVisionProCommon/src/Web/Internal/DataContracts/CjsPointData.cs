/*
 * Data contract for a single point shape with x and y coordinates. Its colour, thickness and
 * source are held on the shape base class.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts
{
    [DataContract(Name = "Point")]
    public class CjsPointData : CjsShapeBase
    {
        /// <summary>
        /// No parameterless constructor is declared, so callers must always supply both
        /// coordinates.
        /// </summary>
        public CjsPointData(double x, double y, long color = -16711681, int lineThickness = 1, string source = "") {
            X = x;
            Y = y;
            Color = color;
            LineThickness = lineThickness;
            Source = source;
        }

        [DataMember(Name = "x")]
        public double X { get; set; }

        [DataMember(Name = "y")]
        public double Y { get; set; }
    }
}
