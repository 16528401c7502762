namespace Cognex.Designer.Sequences.Resources
{
    /// <summary>
    /// Messages of the PLC buffer blocks when a value does not fit its field.
    /// </summary>
    internal static class PlcIOBlockStringMessages
    {
        internal const string ByteArrayOffsetExceed = "The value of {0} is longer than its field in the buffer.";
        internal const string ValueOutOfRange = "The value of {0} is out of the range of its data type.";
        internal const string BufferTypeNotSupported = "The data type {0} is not supported in a buffer.";
    }
}
