/*
 * Maps string values to and from PLC bytes as ASCII text, with an editable length, null allowed
 * and no byte-order swapping.
 */
using System.Text;

namespace Cognex.Designer.Communications.DataFormatProviders
{
    public class StringDataFormat : SimplePlcDataFormat<string>
    {
        public override string TypeEditorId
        {
            get { return "StringTypeEditorTemplate"; }
        }
        public override int DefaultByteLengthInPlc
        {
            // Zero gives no fixed default size, so the length is set by editing instead.
            get { return 0; }
        }
        public override bool LengthEditable
        {
            get { return true; }
        }
        public override bool IsNullAccepted
        {
            get { return true; }
        }

        public override bool EndiannessApplied
        {
            get { return false; }
        }
        
        public override byte[] ConvertToByteArray(object value)
        {
            // Characters outside ASCII become question marks, and any non-string value makes the
            // cast throw.
            return Encoding.ASCII.GetBytes((string)value);
        }

        public override object ReadFromByteArray(byte[] value)
        {
            // Decodes every byte passed in, so padding or terminator bytes stay in the result.
            return Encoding.ASCII.GetString(value);
        }
    }
}
