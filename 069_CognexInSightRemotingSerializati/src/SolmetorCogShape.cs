using Newtonsoft.Json;

namespace Cognex.InSight.Remoting.Serialization
{
    /// <summary>
    /// A 2D shape in image coordinates as the sensor's web socket carries it (cell values, editing
    /// objects).
    /// </summary>
    public abstract class SolmetorCogShape
    {
    }

    [SolmetorSerializable(JsonName = "Point")]
    public class SolmetorCogPoint : SolmetorCogShape
    {
        [JsonProperty("x")] public double X { get; set; }
        [JsonProperty("y")] public double Y { get; set; }
    }

    [SolmetorSerializable(JsonName = "Line")]
    public class SolmetorCogLine : SolmetorCogShape
    {
        [JsonProperty("startX")] public double StartX { get; set; }
        [JsonProperty("startY")] public double StartY { get; set; }
        [JsonProperty("endX")] public double EndX { get; set; }
        [JsonProperty("endY")] public double EndY { get; set; }
    }

    [SolmetorSerializable(JsonName = "Circle")]
    public class SolmetorCogCircle : SolmetorCogShape
    {
        [JsonProperty("x")] public double X { get; set; }
        [JsonProperty("y")] public double Y { get; set; }
        [JsonProperty("radius")] public double Radius { get; set; }
    }

    /// <summary>A rotated rectangle: its origin corner, size and rotation (degrees).</summary>
    [SolmetorSerializable(JsonName = "Region")]
    public class SolmetorCogRegion : SolmetorCogShape
    {
        [JsonProperty("x")] public double X { get; set; }
        [JsonProperty("y")] public double Y { get; set; }
        [JsonProperty("width")] public double Width { get; set; }
        [JsonProperty("height")] public double Height { get; set; }
        [JsonProperty("rotation", DefaultValueHandling = DefaultValueHandling.Ignore)] public double Rotation { get; set; }
    }

    // The shapes below are told apart by their type only (a cell's tag base name follows its
    // value's shape); the sensor's fields for them are not read by any caller.

    /// <summary>A ring between two circles about one center.</summary>
    [SolmetorSerializable(JsonName = "Annulus")]
    public class SolmetorCogAnnulus : SolmetorCogShape
    {
    }

    /// <summary>A closed polygon.</summary>
    [SolmetorSerializable(JsonName = "Polygon")]
    public class SolmetorCogPolygon : SolmetorCogShape
    {
    }

    /// <summary>An open chain of line segments.</summary>
    [SolmetorSerializable(JsonName = "Polyline")]
    public class SolmetorCogPolyline : SolmetorCogShape
    {
    }

    /// <summary>A region made of several shapes.</summary>
    [SolmetorSerializable(JsonName = "CompositeRegion")]
    public class SolmetorCogCompositeRegion : SolmetorCogShape
    {
    }
}
