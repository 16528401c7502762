namespace Cognex.Designer.Devices
{
    /// <summary>
    /// Opens the editor of a connected acquisition device without a modal dialog
    /// (DialogForDevice exports it).
    /// </summary>
    public interface IDeviceModelessDialog
    {
        /// <summary>False when no connected acquisition device is there to open.</summary>
        bool OpenDeviceModeless();
    }
}
