namespace Cognex.Designer.InSight.Multicam.Device.Interfaces
{
    /// <summary>
    /// A camera device of the multi-camera project, as the IDE waits for it to connect.
    /// </summary>
    public interface IInSightDevice
    {
        bool IsConnected { get; }
    }
}
