namespace Cognex.InSight.Remoting.Serialization
{
    /// <summary>
    /// The format in which an image is asked for over the sensor's web socket.
    /// </summary>
    public enum CogSocketImageFormat
    {
    }
}
