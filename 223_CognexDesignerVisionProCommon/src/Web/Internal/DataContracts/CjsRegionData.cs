using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts
{
    /// <summary>
    /// A rectangular region sent to the web display: position, size, rotation and skew, and the four handle flags
    /// (taken to be the region's bend, move, resize and rotate handles, as CjsEditingRegion names them). The wire
    /// names are chosen here in the style of the other shapes (no source gives them).
    /// </summary>
    [DataContract(Name = "Region")]
    public class CjsRegionData : CjsShapeBase
    {
        public CjsRegionData(double x, double y, double width, double height, double rotation, double skew,
            bool bend, bool move, bool resize, bool rotate, long color, int lineThickness, string source = "")
        {
            X = x; Y = y; Width = width; Height = height; Rotation = rotation; Skew = skew;
            Bend = bend; Move = move; Resize = resize; Rotate = rotate;
            Color = color; LineThickness = lineThickness; Source = source;
        }

        [DataMember(Name = "x")]
        public double X { get; set; }

        [DataMember(Name = "y")]
        public double Y { get; set; }

        [DataMember(Name = "w")]
        public double Width { get; set; }

        [DataMember(Name = "h")]
        public double Height { get; set; }

        [DataMember(Name = "rotation")]
        public double Rotation { get; set; }

        [DataMember(Name = "skew")]
        public double Skew { get; set; }

        [DataMember(Name = "bend")]
        public bool Bend { get; set; }

        [DataMember(Name = "move")]
        public bool Move { get; set; }

        [DataMember(Name = "resize")]
        public bool Resize { get; set; }

        [DataMember(Name = "rotate")]
        public bool Rotate { get; set; }
    }
}
