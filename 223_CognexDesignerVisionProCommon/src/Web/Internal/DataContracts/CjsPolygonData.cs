/*
 * Data contract for a polygon whose vertices travel as one flat array of doubles. It also carries
 * a fill flag and a separately serialized length field.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts
{
    [DataContract(Name = "Polygon")]
    public class CjsPolygonData : CjsShapeBase
    {
        public CjsPolygonData() {
            Points = new double[0];
        }

        public CjsPolygonData(IEnumerable<double> points, long color = -16711681, int lineThickness = 1, bool showFill = false, string source = "") {
            // Copies the points into a new array. Neither constructor sets Length, so it stays 0
            // unless a caller assigns it.
            Points = new List<double>(points).ToArray();
            Color = color;
            LineThickness = lineThickness;
            ShowFill = showFill;
            Source = source;
        }

        [DataMember(Name = "length")]
        public int Length { get; set; }

        [DataMember(Name = "points")]
        public double[] Points { get; set; }

        [DataMember(Name = "showFill")]
        public bool ShowFill { get; set; }
    }
}
