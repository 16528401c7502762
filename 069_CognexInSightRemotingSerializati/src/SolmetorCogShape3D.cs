namespace Cognex.InSight.Remoting.Serialization
{
    /// <summary>
    /// A 3D shape as the sensor's web socket carries it (the base of the 3D shapes such as the
    /// annular cylinder).
    /// </summary>
    public abstract class SolmetorCogShape3D : SolmetorCogShape
    {
    }

    /// <summary>An edit session of a 3D shape, with the shape as it stands (in Shape).</summary>
    [SolmetorSerializable(JsonName = "EditingShape3D")]
    public class SolmetorCogEditingShape3D : SolmetorCogEditingShape
    {
    }
}
