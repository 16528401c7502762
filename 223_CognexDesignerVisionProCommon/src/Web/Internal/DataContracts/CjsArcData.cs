using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts
{
    /// <summary>
    /// ARC GRAPHIC FOR JSON SERIALIZATION
    /// </summary>
    [DataContract(Name = "Arc")]
    public class CjsArcData : CjsShapeBase
    {
        public CjsArcData() { }

        /// <summary>An arc about (x, y): start angle0 and span angle1 in degrees, radius, direction, colour, thickness and source.</summary>
        public CjsArcData(float x, float y, float angle0, float angle1, float radius, bool rotateClockwise, long color = DefaultColor, int lineThickness = 1, string source = "")
        {
            X = x; Y = y; Angle0 = angle0; Angle1 = angle1; Radius = radius; RotateClockwise = rotateClockwise;
            Color = color; LineThickness = lineThickness; Source = source;
        }

        /// <summary>
        /// Gets/Sets the x coordinate
        /// </summary>
        [DataMember(Name = "x")]
        public float X { get; set; }

        /// <summary>
        /// Gets/Sets the y coordinate
        /// </summary>
        [DataMember(Name = "y")]
        public float Y { get; set; }

        /// <summary>
        /// Gets/Sets the angle0
        /// </summary>
        [DataMember(Name = "angle0")]
        public float Angle0 { get; set; }

        /// <summary>
        /// Gets/Sets the angle1
        /// </summary>
        [DataMember(Name = "angle1")]
        public float Angle1 { get; set; }

        /// <summary>
        /// Gets/Sets whether to rotate clockwise or not
        /// </summary>
        [DataMember(Name = "rotateClockwise")]
        public bool RotateClockwise { get; set; }

        /// <summary>
        /// Gets/Sets the radius
        /// </summary>
        [DataMember(Name = "radius")]
        public float Radius { get; set; }

    }
}
