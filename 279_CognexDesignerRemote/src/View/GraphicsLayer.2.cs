/*
 * Holds one graphics layer as a data contract whose graphics, transform and url serialize under
 * lowercase member names.
 */
namespace Cognex.Designer.Remote.View;

using System.Runtime.Serialization;

[DataContract(Name = "GraphicsLayer")]
public class GraphicsLayer : ILayer
{
    [DataMember(Name = "graphics")]
    public object[] Graphics { get; set; }

    [DataMember(Name = "transform")]
    public object Transform { get; set; }

    [DataMember(Name = "url")]
    public string Url { get; set; }
}
