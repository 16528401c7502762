namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// The kind of device that communication is set up for.
    /// </summary>
    public enum EasyBuilderCommunicationDevice
    {
        None, PLC, Robot, Other,
    }
}
