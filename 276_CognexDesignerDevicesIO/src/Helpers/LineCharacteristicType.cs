namespace Cognex.Designer.Devices.IO.Helpers
{
    /// <summary>
    /// Descriptors for acceptable line modes.
    /// </summary>
    public enum LineCharacteristicType
    {
        /// <summary>
        /// Input
        /// </summary>
        Input,
        /// <summary>
        /// Output
        /// </summary>
        Output,
        /// <summary>
        /// Either
        /// </summary>
        InOut
    }
}
