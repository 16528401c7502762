/*
 * Holds the available PLC data formats and protocol types in two dictionaries keyed by each
 * entry's Id, and records one default of each kind. The constructor registers six formats with
 * Integer as the default, plus the custom protocol as the default protocol. Subclasses can
 * register more entries through the protected Add overloads.
 */
namespace Cognex.Designer.Communications.DataFormatProviders
{
	public class DataFormatProvider : IDataFormatProvider
	{
		private IPlcDataFormat defaultDataFormat;

		private IPlcProtocolType defaultProtocolType;

		private readonly System.Collections.Concurrent.ConcurrentDictionary<string, IPlcDataFormat> dataFormats;

		private readonly System.Collections.Concurrent.ConcurrentDictionary<string, IPlcProtocolType> protocolTypes;

		public DataFormatProvider()
		{
			this.dataFormats = new global::System.Collections.Concurrent.ConcurrentDictionary<string, IPlcDataFormat>();
			this.protocolTypes = new global::System.Collections.Concurrent.ConcurrentDictionary<string, IPlcProtocolType>();
			this.Add(new BitDataFromat(), false);
			this.Add(new IntegerDataFormat(), true);
			this.Add(new SingleDataFromat(), false);
			this.Add(new DoubleDataFromat(), false);
			this.Add(new ByteArrayDataFormat(), false);
			this.Add(new StringDataFormat(), false);
			this.Add(new CustomPlcProtocol(), true);
		}

		/// <summary>
		/// This stays null until an Add call passes setAsDefault as true; the constructor does that
		/// for IntegerDataFormat.
		/// </summary>
		public IPlcDataFormat DefaultDataFormat
		{
			get
			{
				return this.defaultDataFormat;
			}
		}

		public global::System.Collections.Generic.IEnumerable<IPlcDataFormat> SupportedDataFormats
		{
			get
			{
				// ConcurrentDictionary.Values returns a snapshot, and its order is not tied to
				// registration order.
				return this.dataFormats.Values;
			}
		}

		public IPlcProtocolType DefaultProtocolType
		{
			get
			{
				return this.defaultProtocolType;
			}
		}

		public global::System.Collections.Generic.IEnumerable<IPlcProtocolType> SupportedPlcProtocoltTypes
		{
			get
			{
				return this.protocolTypes.Values;
			}
		}

		public IPlcDataFormat GetFormat(string id)
		{
			// The indexer throws KeyNotFoundException for an unknown id. Ids are the strings the
			// formats pass to their base constructors, for example "Integer".
			return this.dataFormats[id];
		}

		public IPlcProtocolType GerProtocol(string id)
		{
			return this.protocolTypes[id];
		}

		protected void Add(IPlcProtocolType protocolType, bool setAsDefault = false)
		{
			// On a duplicate id, TryAdd keeps the entry already present and drops this one, but
			// setAsDefault still makes this instance the default.
			this.protocolTypes.TryAdd(protocolType.Id, protocolType);
			if (setAsDefault)
			{
				this.defaultProtocolType = protocolType;
			}
		}

		protected void Add(IPlcDataFormat dataFormat, bool setAsDefault = false)
		{
			this.dataFormats.TryAdd(dataFormat.Id, dataFormat);
			if (setAsDefault)
			{
				this.defaultDataFormat = dataFormat;
			}
		}
	}
}
