namespace Cognex.Designer.Devices.IO
{
    /// <summary>
    /// A connected device whose prioritized IO events can be configured and scheduled.
    /// </summary>
    public interface IConfigurablePrecisionIODevice : IPrecisionIOEventProvider, ICommunicationDevice
    {
    }
}
