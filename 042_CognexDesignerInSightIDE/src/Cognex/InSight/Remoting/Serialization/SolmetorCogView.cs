namespace Cognex.InSight.Remoting.Serialization
{
    /// <summary>A view (an image with its graphics) of a sheet's results, as the sensor sends it.</summary>
    public class SolmetorCogView
    {
    }
}
