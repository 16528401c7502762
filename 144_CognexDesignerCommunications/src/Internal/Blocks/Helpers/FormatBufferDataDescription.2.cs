using Cognex.Designer.Communications.DataFormatProviders;
using Cognex.ServiceLocator;
using System.Runtime.Serialization;

namespace Cognex.Designer.Communications.Internal.Blocks.Helpers
{
    /// <summary>
    /// Class used for describing a single array element (variable).
    /// </summary>
    [DataContract(Name = "FormatBufferDataDescription")]
    public class FormatBufferDataDescription
    {
        /// <summary>
        /// The name.
        /// </summary>
        [DataMember(Order = 1)]
        public string Name { get; set; }

        /// <summary>
        /// The type.
        /// </summary>
        [DataMember(Order = 2)]
        public string Type { get; set; }

        /// <summary>
        /// The offset.
        /// </summary>
        [DataMember(Order = 3)]
        public int Offset { get; set; }

        /// <summary>
        /// The length.
        /// </summary>
        [DataMember(Order = 4)]
        public int Length { get; set; }

        /// <summary>
        /// Gets or sets the bit address.
        /// </summary>
        /// <value>The bit address.</value>
        [DataMember(Order = 5)]
        public int BitAddress { get; set; }

        /// <summary>
        ///     Returns / sets the variable value.
        /// </summary>
        public object Value
        {
            // Value is only a non-serialized alias for ValueState, which is the member the data
            // contract stores as Order 6.
            get { return ValueState; }
            // No type check is made against Type, so any object can be stored regardless of the
            // declared format.
            set { ValueState = value; }
        }

        /// <summary>
        /// State of the value.
        /// </summary>
        [DataMember(Order = 6)]
        public object ValueState { get; set; }

        /// <summary>
        ///     (Optional) Identifies if this value should be exposed as block pin. 
        /// </summary>
        [DataMember(Order = 7)]
        public bool ShowAsPin { get; set; }

        /// <summary>
        /// Gets the data format.
        /// </summary>
        /// <value>
        /// The data format.
        /// </value>
        public IPlcDataFormat DataFormat => Locator.Current.GetInstance<IDataFormatProvider>((string)null).GetFormat(Type);
    }
}
