using Cognex.InSight.Remoting.Serialization;

namespace Cognex.InSight.Remoting.Messages
{
    /// <summary>
    /// The error that the sensor's web socket sends as a cell's value when the cell's function
    /// failed (a string cell holding one shows no text to edit).
    /// </summary>
    [SolmetorSerializable(JsonName = "Error")]
    public class SolmetorCogError
    {
    }
}
