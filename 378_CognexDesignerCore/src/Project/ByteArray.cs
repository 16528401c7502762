/*
 * Wraps a byte array so data contract serialization writes it as a Base64 string through the
 * base64 property, while code reads the raw bytes through Data, the implicit conversion or
 * ByteArrayConverter. The converter only converts to byte[] and passes any other target type to
 * the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;

namespace Cognex.Designer.Core.Project
{
    /// <summary>
    /// Base64 encoded array of bytes
    /// </summary>
    [DataContract]
    [TypeConverter(typeof(ByteArrayConverter))]
    public class ByteArray
    {
        private byte[] _data;

        /// <summary>
        /// Each read encodes Data anew and each write decodes and replaces it; a value that isn't
        /// valid Base64 throws FormatException, and reading while Data is null throws
        /// ArgumentNullException.
        /// </summary>
        [DataMember]
        public string base64
        {
            get
            {
                // Get accessor needed for DataMember
                return Convert.ToBase64String(Data);
            }
            set
            {
                // Set accesor needed for DataMember
                Data = Convert.FromBase64String(value);
            }
        }

        public byte[] Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
            }
        }

        /// <summary>
        /// Returns the same array instance, not a copy.
        /// </summary>
        public static implicit operator byte[](ByteArray array)
        {
            return array.Data;
        }
    }

    public class ByteArrayConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(byte[]))
            {
                return true;
            }
            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(byte[]))
            {
                // The cast requires value to be a ByteArray.
                return ((ByteArray)value).Data;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
