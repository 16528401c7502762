namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Values follow declaration order, so inserting a member renumbers every member after it.
    /// </summary>
    public enum ProtocolDataFormat
    {
        Bit,

        Word,

        Byte,
        // Names of the EZ-Builder view (140): Bytes the same as Byte; Text..Registers: values not in the sources: the next free ones
        Bytes = Byte, Text = 3, Ascii = 4, Binary = 5, Hex = 6, Cip = 7, ModbusTcp = 8, Registers = 9
    }
}
