/*
 * Describes one named field of a PLC data buffer: its type key, offset, length, bit address,
 * current value and whether it is shown as a pin. DataFormat turns the Type string into a format
 * object through the service locator.
 */
using Cognex.Designer.Communications.DataFormatProviders;
using Cognex.ServiceLocator;
using System.Runtime.Serialization;

namespace Cognex.Designer.Communications.Internal.Blocks.Helpers
{
    [DataContract(Name = "FormatBufferDataDescription")]
	public class FormatBufferDataDescription
	{
		[DataMember(Order = 1)]
		public string Name { get; set; }

		[DataMember(Order = 2)]
		public string Type { get; set; }

		[DataMember(Order = 3)]
		public int Offset { get; set; }

		[DataMember(Order = 4)]
		public int Length { get; set; }

		[DataMember(Order = 5)]
		public int BitAddress { get; set; }

		/// <summary>
		/// Value reads and writes this same storage.
		/// </summary>
		[DataMember(Order = 6)]
		public object ValueState { get; set; }

		[DataMember(Order = 7)]
		public bool ShowAsPin { get; set; }

		public object Value
		{
			get => ValueState;
			set => ValueState = value;
		}

        /// <summary>
        /// The provider is resolved and queried again on every read, so the result follows any
        /// change to Type.
        /// </summary>
        public IPlcDataFormat DataFormat => Locator.Current.GetInstance<IDataFormatProvider>().GetFormat(Type);
    }
}
