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
    }
}
