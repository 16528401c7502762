/*
 * Represents a 3D annular cylinder, serialized as JSON "AnnularCylinder3D", by adding radii and a
 * height to the shared 3D shape base.
 */
using Cognex.Common;
using Newtonsoft.Json;
namespace Cognex.InSight.Remoting.Serialization;
[System.Serializable]
[SolmetorSerializable(JsonName = "AnnularCylinder3D")]
public class SolmetorCogAnnularCylinder3D : SolmetorCogShape3D
{
	[JsonProperty(PropertyName = "radii", DefaultValueHandling = DefaultValueHandling.Ignore)]
	public double[] Radii { get; set; }

	/// <summary>
	/// Because defaults are ignored, a height of 0 is left out of the JSON.
	/// </summary>
	[JsonProperty(PropertyName = "height", DefaultValueHandling = DefaultValueHandling.Ignore)]
	public double Height { get; set; }
}
