using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;

namespace Cognex.Designer.Sequences.Internal.Blocks.Helpers
{
    /// <summary>
    /// Stores protocol information for a <see cref="BufferMessage"/>.
    /// </summary>
    [DataContract(Name = "FormatBufferPlcFormatSettings")]
    public class PlcFormatSettings
    {
        /// <summary>
        /// Plc protocol type.
        /// </summary>
        [DataMember(Order = 1)]
        public ProtocolType Protocol { get; set; }

        /// <summary>
        /// Either if protocol specific values should be used or custom options.
        /// </summary>
        [DataMember(Order = 2)]
        public bool UsePlcProtocol { get; set; }

        /// <summary>
        /// Used endianness if custom protocol is enabled.
        /// </summary>
        [DataMember(Order = 3)]
        public Endianness CustomEndianness { get; set; }

        /// <summary>
        /// Either data ranges of the format buffer have byte swapping enabled or not when custom protocol mode is used.
        /// </summary>
        [DataMember(Order = 4)]
        public bool CustomByteSwapping { get; set; }

        /// <summary>
        /// Endianness of the buffer.
        /// </summary>
        public Endianness Endianness
        {
            get
            {
                // Custom takes the user-chosen endianness. Every other protocol asks
                // GetEndianness, which throws for any protocol it does not list.
                return Protocol == ProtocolType.Custom ? CustomEndianness : Protocol.GetEndianness();
            }
        }

        /// <summary>
        /// True if data ranges should be swapped.
        /// </summary>
        public bool ByteSwapping
        {
            // Same split as Endianness: Custom uses the user flag, and the listed protocols report
            // no swapping.
            get { return Protocol == ProtocolType.Custom ? CustomByteSwapping : Protocol.GetByteSwapping(); }
        }

        /// <summary>
        /// Modifies the given byte array depending on the given protocol type.
        /// </summary>
        /// <param name="binary">Binary to modify.</param>
        /// <param name="type">Data type of <paramref name="binary"/>.</param>
        internal void ApplyDataFormat(ref byte[] binary, DataType type)
        {
            #region Data format

            //  Endianness
            if (UsePlcProtocol)
            {
                // Reversal is needed only when the data endianness differs from this machine's
                // byte order, so the machine's byte order is checked first.
                if (System.BitConverter.IsLittleEndian)
                {
                    #region This system architecture is Little Endian

                    switch (Endianness)
                    {
                        //  Data is Little Endian.  So, if we're
                        //    on a Little Endian OS, no byte reversal is necessary.
                        case Endianness.Little:
                            break;

                        //  Data is Big Endian.  So, if we're
                        //    on a Little Endian OS, performs classic byte reversal.
                        case Endianness.Big:
                            // Only types that report AppliesEndianness are reversed; other types
                            // keep their byte order. For example, big-endian 0x12345678 arrives as
                            // 12 34 56 78 and becomes 78 56 34 12 for a little-endian machine.
                            if (type.AppliesEndianness())
                            {
                                // Reverse builds a new array and the ref parameter is pointed at
                                // it, so the caller's original array is left unchanged.
                                binary = Enumerable.Reverse(binary).ToArray();
                            }

                            break;
                    }

                    #endregion
                }
                else
                {

                    #region This system architecture is Big Endian

                    switch (Endianness)
                    {
                        //  Data is Little Endian.  So, since we're
                        //    on a Big Endian OS, performs classic byte reversal.
                        case Endianness.Little:
                            // This is the mirror of the little-endian branch: little-endian data
                            // is reversed only for types that apply endianness.
                            if (type.AppliesEndianness())
                            {
                                binary = Enumerable.Reverse(binary).ToArray();
                            }

                            break;

                        //  Data is Big Endian.  So, since we're
                        //    on a Big Endian OS, no byte reversal is necessary.
                        case Endianness.Big:
                            break;
                    }

                    #endregion
                }
            }

            //  Byte Swapping
            if (UsePlcProtocol && ByteSwapping && type.AppliesByteSwapping())
            {
                //  Make sure our temp array is large enough to hold "binary"
                var tempByte = new byte[binary.Length];

                // Neighbouring bytes are swapped in pairs, so 01 02 03 04 becomes 02 01 04 03. An
                // odd length leaves the last byte, which has no partner, in place.
                for (int i = 0; i < binary.Length; i++)
                {
                    //  Copy from our data to offset buffer
                    //  Odd - swap +1
                    //  Even - swap -1
                    if (i % 2 == 0)
                    {
                        //  Swap each element with +1 each element
                        tempByte[i] = i + 1 < binary.Length ? binary[i + 1] : binary[i];
                    }
                    else
                    {
                        //  Swap each element with -1 each element
                        tempByte[i] = binary[i - 1];
                    }
                }

                //  Copy back to "binary"
                binary = tempByte;
            }

            #endregion
        }
    }

    /// <summary>
    /// Compares a PropertyChanged event's name with a property picked by a lambda, such as () =&gt;
    /// Foo, instead of a string literal.
    /// </summary>
    public static class PropertyChangedEventArgsExtensions
    {
        /// <summary>
        /// Overloaded PropertyName comparison
        /// </summary>
        public static bool PropertyNameEquals(this PropertyChangedEventArgs changedEventArgs, System.Linq.Expressions.Expression<Func<object>> exp)
        {
            System.Linq.Expressions.MemberExpression body = exp.Body as System.Linq.Expressions.MemberExpression;
            if (body == null)
            {
                // A value-type property in a Func<object> lambda is boxed into a Convert node, so
                // the member is found under the unary operand. Any body that is neither form
                // throws InvalidCastException here.
                System.Linq.Expressions.UnaryExpression ubody = (System.Linq.Expressions.UnaryExpression)exp.Body;
                body = ubody.Operand as System.Linq.Expressions.MemberExpression;
            }
            // A null PropertyName is treated as empty, so it never matches a real member name.
            return Equals(body.Member.Name, changedEventArgs.PropertyName ?? String.Empty);
        }           
    }

    public static class ProtocolTypeExtensions
    {
        #region Protocol extension methods

        /// <summary>
        /// Gets the endianness of the given <see cref="ProtocolType"/>.
        /// </summary>
        /// <param name="protocol">Protocol type.</param>
        /// <returns>
        /// <see cref="Endianness"/> of <see cref="ProtocolType"/>.
        /// </returns>
        public static Endianness GetEndianness(this ProtocolType protocol)
        {
            // EthernetIP and Slmp are little-endian and Profinet is big-endian. Every other value,
            // Custom included, falls through to the exception.
            switch (protocol)
            {
                case ProtocolType.EthernetIP:
                case ProtocolType.Slmp:
                    return Endianness.Little;

                case ProtocolType.Profinet:
                    return Endianness.Big;

                default:
                    throw new ArgumentNullException("Protocol");
            }
        }

        /// <summary>
        /// Gets the byte swapping of the given <see cref="ProtocolType"/>.
        /// </summary>
        /// <param name="protocol">Protocol type.</param>
        /// <returns>
        /// True if <see cref="ProtocolType"/> applies byte swapping.
        /// </returns>
        public static bool GetByteSwapping(this ProtocolType protocol)
        {
            if (protocol == ProtocolType.Custom)
            {
                // Custom has no fixed swapping rule; PlcFormatSettings reads CustomByteSwapping
                // for it and never reaches this point.
                throw new ArgumentNullException("Protocol");
            }

            // No listed protocol swaps byte pairs, so swapping only takes effect through Custom.
            return false;
        }

        #endregion
    }
}
