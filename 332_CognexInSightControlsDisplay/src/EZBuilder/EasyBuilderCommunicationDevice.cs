namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// The kind of device that communication is set up for.
    /// </summary>
    public enum EasyBuilderCommunicationDevice
    {
        None, PLC, Robot, Other,
        // Named by 140's device set-up (an Ethernet device takes the robot format tab); its value is not in the sources: the next free one.
        Ethernet,
    }
}
