/*
 * Data contract for a rectangle given by x, y, width and height, serialized under the short names
 * x, y, w and h.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts
{
    [DataContract(Name = "Rectangle")]
    public class CjsRectangleData : CjsShapeBase
    {
        public CjsRectangleData() {
        }

        /// <summary>
        /// Sets only the geometry, so colour, thickness and source keep whatever values the shape
        /// base class gives them.
        /// </summary>
        public CjsRectangleData(double x, double y, double w, double h) {
            X = x;
            Y = y;
            Width = w;
            Height = h;
        }

        [DataMember(Name = "h")]
        public double Height { get; set; }

        [DataMember(Name = "w")]
        public double Width { get; set; }

        [DataMember(Name = "x")]
        public double X { get; set; }

        [DataMember(Name = "y")]
        public double Y { get; set; }
    }
}
