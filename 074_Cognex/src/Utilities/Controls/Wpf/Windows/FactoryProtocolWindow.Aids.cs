namespace Cognex.Utilities.Controls.Wpf.Windows
{
    /// <summary>
    /// The automation ids of the factory protocol window, set by its static constructor.
    /// </summary>
    public partial class FactoryProtocolWindow
    {
        internal static string MainWindowAid;
        internal static string DescriptionTextAid;
        internal static string ProtocolSelectAid;
        internal static string RestartWarningAid;
        internal static string RestartDeviceAid;
        internal static string ModbusIdleTimeoutAid;
        internal static string ModbusMaxConnectionAid;
    }
}
