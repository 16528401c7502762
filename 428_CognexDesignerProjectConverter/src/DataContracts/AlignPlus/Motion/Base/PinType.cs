namespace Cognex.Designer.ProjectConverter.DataContracts.AlignPlus.Motion.Base
{
    /// <summary>
    /// Indicates whether a pin is an input or an output.
    /// </summary>
    public enum PinType
    {
        /// <summary>
        /// eInputs is 0, so an unset pin counts as an input.
        /// </summary>
        eInputs,
        eOutputs
    };
}
