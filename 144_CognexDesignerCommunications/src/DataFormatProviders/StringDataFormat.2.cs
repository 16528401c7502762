namespace Cognex.Designer.Communications.DataFormatProviders
{
    /// <summary>
    /// Provides ASCII string formatter in PLC bits. The length is editable.
    /// </summary>
    public class StringDataFormat : SimplePlcDataFormat<string>
    {
        // The format's id (the key DataFormatProvider registers it under) and the IEC 61131-3 name of its PLC type.
        public StringDataFormat() : base("String", "STRING")
        {
        }

        /// <inheritDoc/>
        public override string TypeEditorId => "StringTypeEditorTemplate"; // as its other copy (StringDataFormat.cs) names it

        /// <inheritDoc/>
        public override int DefaultByteLengthInPlc => 0;

        /// <inheritDoc/>
        public override bool LengthEditable => true;

        /// <inheritDoc/>
        public override bool IsNullAccepted => true;

        /// <inheritDoc/>
        public override bool EndiannessApplied => false;

        /// <inheritDoc/>
        public override byte[] ConvertToByteArray(object value)
        {
            // Encoding.ASCII turns every character above 0x7F into '?', so each char yields
            // exactly one byte. A null value throws ArgumentNullException here even though
            // IsNullAccepted is true.
            return System.Text.Encoding.ASCII.GetBytes((string)value);
        }

        /// <inheritDoc/>
        public override object ReadFromByteArray(byte[] value)
        {
            // Every byte is read back as a char, so trailing zero padding stays in the string;
            // bytes above 0x7F come back as '?'.
            return System.Text.Encoding.ASCII.GetString(value);
        }
    }
}
