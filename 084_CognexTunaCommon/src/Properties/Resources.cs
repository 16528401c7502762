namespace Cognex.Tuna.Common.Properties
{
    /// <summary>
    /// The common sensor code's strings (texts read from their names).
    /// </summary>
    internal static class Resources
    {
        internal static string InvalidDeviceCoordinatesDefinition => "The device coordinates must be defined by exactly four corner points.";
    }
}
