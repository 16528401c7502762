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
}
