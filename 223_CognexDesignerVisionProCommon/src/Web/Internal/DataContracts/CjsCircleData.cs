using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts
{
    /// <summary>
    /// CIRCLE GRAPHIC FOR JSON SERIALIZATION
    /// </summary>
    [DataContract(Name = "Circle")]
    public class CjsCircleData : CjsShapeBase
    {
        /// <summary>
        /// Initializes a new circle graphic.
        /// </summary>
        public CjsCircleData(double x, double y, double radius, long color = -16711681, int lineThickness = 1, string source = "")
        {
            // Color, LineThickness and Source come from CjsShapeBase. DataContractSerializer runs
            // no constructor when deserializing, so these defaults apply only to circles built in
            // code.
            X = x;
            Y = y;
            Radius = radius;
            Color = color;
            LineThickness = lineThickness;
            Source = source;
        }

        /// <summary>
        /// The radius
        /// </summary>
        [DataMember(Name = "radius")]
        public double Radius { get; set; }

        /// <summary>
        /// Gets/Sets the x coordinate
        /// </summary>
        [DataMember(Name = "x")]
        public double X { get; set; }

        /// <summary>
        /// Gets/Sets the y coordinate
        /// </summary>
        [DataMember(Name = "y")]
        public double Y { get; set; }
    }
}
