namespace Cognex.Designer.Communications.DataFormatProviders
{
	using System.Collections.Concurrent;
	using System.Collections.Generic;

	/// <summary>
	/// Data format provider.
	/// </summary>
	/// <seealso cref="Cognex.Designer.Communications.DataFormatProviders.IDataFormatProvider" />
	public class DataFormatProvider : IDataFormatProvider
	{
		/// <summary>
		/// Keyed by IPlcDataFormat.Id. GetFormat uses the indexer, so an unregistered id throws
		/// KeyNotFoundException instead of returning null.
		/// </summary>
		private readonly ConcurrentDictionary<string, IPlcDataFormat> _supportedDataTypes =
			new ConcurrentDictionary<string, IPlcDataFormat>();

		private readonly ConcurrentDictionary<string, IPlcProtocolType> _supportedProtocolTypes =
			new ConcurrentDictionary<string, IPlcProtocolType>();

		/// <summary>
		/// Both defaults stay null until an Add call passes setAsDefault as true. If several calls
		/// do, the last one wins.
		/// </summary>
		private IPlcDataFormat _defaultDataType;
		private IPlcProtocolType _defaultProtocolType;

		/// <summary>
		/// Gets the default data format.
		/// </summary>
		/// 
		/// <value> The default data format. </value>
		public IPlcDataFormat DefaultDataFormat => _defaultDataType;

		/// <summary>
		/// Gets the supported data formats.
		/// </summary>
		/// 
		/// <value> The supported data formats. </value>
		public IEnumerable<IPlcDataFormat> SupportedDataFormats => _supportedDataTypes.Values;

		/// <summary>
		/// Gets the default PLC protocol.
		/// </summary>
		/// 
		/// <value> The default PLC protocol. </value>
		public IPlcProtocolType DefaultProtocolType => _defaultProtocolType;

		/// <summary>
		/// Gets the supported PLC protocols.
		/// </summary>
		/// 
		/// <value> The supported PLC protocols. </value>
		public IEnumerable<IPlcProtocolType> SupportedPlcProtocoltTypes => _supportedProtocolTypes.Values;

		/// <summary>
		/// Gets format by the identifier.
		/// </summary>
		/// 
		/// <param name="id"> The identifier. </param>
		/// 
		/// <returns> . </returns>
		public IPlcDataFormat GetFormat(string id) => _supportedDataTypes[id];

		/// <summary>
		/// Gets PLC protocol by the identifier.
		/// </summary>
		/// 
		/// <param name="id"> The PLC protocol identifier. </param>
		/// 
		/// <returns> . </returns>
		public IPlcProtocolType GerProtocol(string id) => _supportedProtocolTypes[id];

		/// <summary>
		/// Adds the specified PLC protocol type.
		/// </summary>
		/// 
		/// <param name="protocolType"> Type of the protocol. </param>
		/// <param name="setAsDefault"> if set to <c>true</c> [set as default]. </param>
		protected void Add(IPlcProtocolType protocolType, bool setAsDefault = false)
		{
			// For a duplicate Id, TryAdd keeps the first entry and drops this one without an
			// error, but setAsDefault still makes this instance the default. A null Id throws
			// ArgumentNullException.
			_supportedProtocolTypes.TryAdd(protocolType.Id, protocolType);

			if (setAsDefault)
			{
				_defaultProtocolType = protocolType;
			}
		}

		/// <summary>
		/// Adds the specified data format.
		/// </summary>
		/// 
		/// <param name="dataFormat"> The data format. </param>
		/// <param name="setAsDefault"> if set to <c>true</c> [set as default]. </param>
		protected void Add(IPlcDataFormat dataFormat, bool setAsDefault = false)
		{
			// Same rules as the protocol overload: the first registration per Id is kept, and the
			// default follows the latest setAsDefault call.
			_supportedDataTypes.TryAdd(dataFormat.Id, dataFormat);

			if (setAsDefault)
			{
				_defaultDataType = dataFormat;
			}
		}
	}
}
