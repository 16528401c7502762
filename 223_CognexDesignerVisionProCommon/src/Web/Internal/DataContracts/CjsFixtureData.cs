/*
 * Data contract for a fixture shape made of an origin point, an angle and an axis-label flag. Its
 * colour, thickness and source live on the shape base class.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts
{
    [DataContract(Name = "Fixture")]
    public class CjsFixtureData : CjsShapeBase
    {
        /// <summary>
        /// No parameterless constructor is declared, so callers must give x, y and angle. Axis
        /// labels default to shown, thickness to 1 and source to an empty string.
        /// </summary>
        public CjsFixtureData(double x, double y, double angle, bool showAxisLabels = true, long color = -16711681, int lineThickness = 1, string source = "") {
            X = x;
            Y = y;
            Angle = angle;
            ShowAxisLabels = showAxisLabels;
            Color = color;
            LineThickness = lineThickness;
            Source = source;
        }

        [DataMember(Name = "angle")]
        public double Angle { get; set; }

        [DataMember(Name = "x")]
        public double X { get; set; }

        [DataMember(Name = "y")]
        public double Y { get; set; }

        [DataMember(Name = "showAxisLabels")]
        public bool ShowAxisLabels { get; set; }
    }
}
