/*
 * Converts single-precision floats to and from PLC bytes, reading them back as double and
 * converting written values with the invariant culture.
 */
using System;
using System.Globalization;

namespace Cognex.Designer.Communications.DataFormatProviders
{
    public partial class SingleDataFromat : PlcDataFormat<double, float>
    {
        public override byte[] ConvertToByteArray(object value)
        {
            return BitConverter.GetBytes(Convert.ToSingle(value, CultureInfo.InvariantCulture));
        }

        public override object ReadFromByteArray(byte[] value)
        {
            // Reads four bytes from offset zero in the machine's byte order, then widens to
            // double.
            return (double)BitConverter.ToSingle(value, 0);
        }

        public override string TypeEditorId { get { return "SingleTypeEditorTemplate"; } }
    }
}
