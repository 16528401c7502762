namespace Cognex.Telvaren.Net.Implementation.Attributes
{
    /// <summary>
    /// The product line that a CogNamer device record carries as its type id. The display stations
    /// are of the vision line: the PC platform announces the same line with the literal 3.
    /// </summary>
    public enum TelvarenNetworkProductLine
    {
        Vision = 3,
    }

    /// <summary>
    /// The product family that a CogNamer device record carries as its subtype id: the high byte of
    /// the family's TelvarenNetworkDeviceType (VisionViewAny is 0x300).
    /// </summary>
    public enum TelvarenNetworkProductFamily
    {
        VisionView = (int)TelvarenNetworkDeviceType.VisionViewAny >> 8,
    }
}
