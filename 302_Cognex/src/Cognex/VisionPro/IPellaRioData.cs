namespace Cognex.VisionPro
{
    /// <summary>
    /// Vision data that acquisition and tools hand around: an image, a point cloud or a container
    /// of named vision data.
    /// </summary>
    public interface IPellaRioData
    {
    }
}
