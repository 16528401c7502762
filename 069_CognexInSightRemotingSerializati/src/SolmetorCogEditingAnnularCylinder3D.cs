/*
 * Wraps an editing 3D shape, serialized as "EditingAnnularCylinder3D", and exposes its shape as an
 * annular cylinder.
 */
using System.Diagnostics.CodeAnalysis;
using Cognex.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace Cognex.InSight.Remoting.Serialization;
[SolmetorSerializable(JsonName = "EditingAnnularCylinder3D")]
public class SolmetorCogEditingAnnularCylinder3D : SolmetorCogEditingShape3D
{
	/// <summary>
	/// Uses "as", so this is null when the base shape is not an annular cylinder.
	/// </summary>
	public SolmetorCogAnnularCylinder3D AnnularCylinder3D => base.Shape as SolmetorCogAnnularCylinder3D;
}
