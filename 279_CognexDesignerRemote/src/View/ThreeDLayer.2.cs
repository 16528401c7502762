/*
 * Describes a 3D layer that carries only its url, serialized under the ThreeDLayer contract name.
 */
namespace Cognex.Designer.Remote.View;

using System.Runtime.Serialization;

using Cognex.Designer.Core;

[TypeAlias("3dLayer")]
[DataContract(Name = "ThreeDLayer")]
public class ThreeDLayer : ILayer
{
    [DataMember(Name = "url")]
    public string Url { get; set; }
}
