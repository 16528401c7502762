/*
 * Holds the connection settings for an SLMP link and checks each value as it is set. Every setter
 * ignores a value equal to the current one, throws CogFfpInvalidSlmpConfigException for one out of
 * range, and otherwise stores it and calls OnChanged with the property's own state flag from the
 * constants at the end. The default constructor supplies a full set of values and four signal
 * block mappings; the copy constructor copies the fields directly, without checks or change
 * notifications.
 */
using System;
using System.Threading;
using System.Runtime.ExceptionServices;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;//RegEx
using Cognex.VisionPro;
using Cognex.VisionPro.Comm.Implementation;
using Cognex.VisionPro.Comm.Implementation.Internal;
using Cognex.VisionPro.Comm;
using System.Net;// IPAddress(s)
namespace Cognex.VisionPro.Comm
{
	public class CogNdmSlmpConfig : Cognex.VisionPro.Implementation.CogSerializableChangedEventBase // from CogSerializableChangedEventBase
	{
		// Public constructors
		#region Public constructors
		#region Copy Constructor
		public CogNdmSlmpConfig (CogNdmSlmpConfig other)
		{
			// A copy needs a source, so null is rejected before any field is touched.
			if (other == null)
			{
				throw new ArgumentNullException("other");
			}
			_timeout = other._timeout;
			_pollRate = other._pollRate;
			_messageFormat = other._messageFormat;
			_targetAddress = other._targetAddress;
			_targetPort = other._targetPort;
			_remoteStationID = other._remoteStationID;
			_remoteStationNetworkID = other._remoteStationNetworkID;
			_remoteStationDestModule = other._remoteStationDestModule;
			_remoteStationDestStationID = other._remoteStationDestStationID;
			// A new collection built from the source's, so adding or removing mappings on one
			// config does not change the other's collection.
			_ndmSignalBlockMapping = new CogNdmSlmpBlockMappingCollection(other._ndmSignalBlockMapping);
		}
		#endregion
		#region Default Constructor
		public CogNdmSlmpConfig ()
		{
			// Both defaults sit at the top of the 5 to 1000 range the setters allow.
			_timeout = 1000d;
			_pollRate = 1000d;
			_messageFormat = CogSlmpMessageFormatConstants.QLSeries_3E;
			// No target until one is set; the TargetAddress setter accepts null.
			_targetAddress = null;
			_targetPort = 12288;
			_remoteStationID = 255;
			_remoteStationNetworkID = 0;
			_remoteStationDestModule = CogSlmpRemoteStationDestModuleConstants.LocalStation_0x3ff;
			_remoteStationDestStationID = 0;
			_ndmSignalBlockMapping = new CogNdmSlmpBlockMappingCollection();
			// Four default mappings, one per signal block: control and status bits in internal
			// relays, status and control words in data registers.
			_ndmSignalBlockMapping.Add(new CogNdmSlmpBlockMapping(CogNdmSlmpSignalBlockConstants.ControlBit, CogSlmpDeviceConstants.InternalRelay, 100, 80));
			_ndmSignalBlockMapping.Add(new CogNdmSlmpBlockMapping(CogNdmSlmpSignalBlockConstants.StatusBit, CogSlmpDeviceConstants.InternalRelay, 180, 112));
			_ndmSignalBlockMapping.Add(new CogNdmSlmpBlockMapping(CogNdmSlmpSignalBlockConstants.StatusWord, CogSlmpDeviceConstants.DataRegister, 100, 1600));
			_ndmSignalBlockMapping.Add(new CogNdmSlmpBlockMapping(CogNdmSlmpSignalBlockConstants.ControlWord, CogSlmpDeviceConstants.DataRegister, 200, 1600));
		}
		#endregion
		#endregion
		// Public methods
		#region Public methods
		#endregion
		// Public properties
		#region Public properties
		#region Timeout
		public double Timeout
		{
			get
			{
				return _timeout;
			}
			set
			{
				// An equal value returns early, so no change event is raised.
				if (value != _timeout)
				{
					// Accepts 5 through 1000 inclusive: 5 and 1000 are stored, while 4.9 and
					// 1000.1 throw.
					if (!(value < 5 || value > 1000))
					{
						_timeout = value;
						OnChanged(SfTimeout);
					}
					else
					{
						throw new Exceptions.CogFfpInvalidSlmpConfigException(String.Format("Invalid SLMP Timeout. Timeout must be greater than {0}, and less than {1}.", 5, 1000));
					}
				}
			}
		}

		#endregion
		#region PollRate
		public double PollRate
		{
			get
			{
				return _pollRate;
			}
			set
			{
				if (value != _pollRate)
				{
					// Same inclusive 5 to 1000 range as Timeout.
					if (!(value < 5 || value > 1000))
					{
						_pollRate = value;
						OnChanged(SfPollRate);
					}
					else
					{
						throw new Exceptions.CogFfpInvalidSlmpConfigException(String.Format("Invalid SLMP PollRate. PollRate must be greater than {0}, and less than {1}.", 5, 1000));
					}
				}
			}
		}

		#endregion
		#region MessageFormat
		public CogSlmpMessageFormatConstants MessageFormat
		{
			get
			{
				return _messageFormat;
			}
			set
			{
				if (value != _messageFormat)
				{
					// Only the two listed formats pass; any other value, including a cast number
					// naming no member, throws before the field changes.
					switch (value)
					{
						case CogSlmpMessageFormatConstants.QLSeries_3E:
						case CogSlmpMessageFormatConstants.FXSeries_1E:
							break;
						default:
							throw new Exceptions.CogFfpInvalidSlmpConfigException("Invalid SLMP MessageFormat. MessageFormat must be QLSeries_3E or FXSeries_1E.");
					}
					_messageFormat = value;
					OnChanged(SfMessageFormat);
				}
			}
		}

		#endregion
		#region TargetAddress
		public IPAddress TargetAddress
		{
			get
			{
				return _targetAddress;
			}
			set
			{
				if (value != _targetAddress)
				{
					if (value != null)
					{
						// The address bytes go into the low four bytes of an eight-byte buffer so
						// the address can be read as a non-negative Int64 and compared
						// numerically.
						byte[] targetAddressBytes = new byte[8] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
						// Only a four-byte address fits at offset 4; a longer one makes CopyTo
						// throw ArgumentException before the range check.
						value.GetAddressBytes().CopyTo(targetAddressBytes, 4);
						byte[] upperLimitBytes = new byte[8] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
						IPAddress.Parse("223.255.255.254").GetAddressBytes().CopyTo(upperLimitBytes, 4);

						// Reversing on little-endian hosts makes ToInt64 read the bytes most
						// significant first, in the order the address is written.
						if (BitConverter.IsLittleEndian)
						{
							Array.Reverse(targetAddressBytes);
							Array.Reverse(upperLimitBytes);
						}

						Int64 targetAddressValue = BitConverter.ToInt64(targetAddressBytes, 0);
						Int64 upperLimit = BitConverter.ToInt64(upperLimitBytes, 0);
						if (targetAddressValue < 1 || targetAddressValue > upperLimit)
						{
							throw new Exceptions.CogFfpInvalidSlmpConfigException(String.Format("Invalid SLMP TargetAddress. TargetAddress must be greater than {0}, and less than {1}.", "0.0.0.1", "223.255.255.255"));
						}
					}

					// Null skips the range check and clears the target.
					_targetAddress = value;
					OnChanged(SfTargetAddress);
				}
			}
		}

		#endregion
		#region TargetPort
		public int TargetPort
		{
			get
			{
				return _targetPort;
			}
			set
			{
				if (value != _targetPort)
				{
					// Ports 1 through 65535 are accepted; 0 and negatives throw.
					if (value > 0 && value <= 65535)
					{
						_targetPort = value;
						OnChanged(SfTargetPort);
					}
					else
					{
						throw new Exceptions.CogFfpInvalidSlmpConfigException(String.Format("Invalid SLMP TargetPort. TargetPort must be greater than {0}, and less than {1}.", 0, 65536));
					}
				}
			}
		}

		#endregion
		#region RemoteStationID
		public long RemoteStationID
		{
			get
			{
				return _remoteStationID;
			}
			set
			{
				if( value != _remoteStationID)
				{
					// Accepted values are 0 to 120 plus the single values 126 and 255; 121 or 200
					// throw.
					if( ((value >= 0) && (value <= 120)) || (value == 126) || (value == 255) )
					{
						_remoteStationID = value;
						OnChanged(SfRemoteStationID);
					}
					else
					{
						throw new Exceptions.CogFfpInvalidSlmpConfigException(String.Format("Invalid SLMP RemoteStationID. RemoteStationID must be in the range 0-120, 126, or 255."));
					}
				}
			}
		}

		#endregion
		#region RemoteStationNetworkID
		public long RemoteStationNetworkID
		{
			get
			{
				return _remoteStationNetworkID;
			}
			set
			{
				if( value != _remoteStationNetworkID)
				{
					// 0 through 239 inclusive are accepted.
					if( (value >= 0) && (value <= 239) )
					{
						_remoteStationNetworkID = value;
						OnChanged(SfRemoteStationNetworkID);
					}
					else
					{
						throw new Exceptions.CogFfpInvalidSlmpConfigException(String.Format("Invalid SLMP RemoteStationNetworkID. RemoteStationNetworkID must be greater than {0}, and less than {1}.", 0, 239));
					}
				}
			}
		}

		#endregion
		#region RemoteStationDestModule
		public CogSlmpRemoteStationDestModuleConstants RemoteStationDestModule
		{
			get
			{
				return _remoteStationDestModule;
			}
			set
			{
				if( value != _remoteStationDestModule)
				{
					// Any named member of the enum is accepted; a number cast to the enum that
					// names no member throws.
					if( !Enum.IsDefined(typeof(CogSlmpRemoteStationDestModuleConstants), value))
					{
						throw new Exceptions.CogFfpInvalidSlmpConfigException("Invalid SLMP RemoteStationDestModule.");
					}
					_remoteStationDestModule = value;
					OnChanged(SfRemoteStationDestModule);
				}
			}
		}

		#endregion
		#region RemoteStationDestStationID
		public long RemoteStationDestStationID
		{
		  get
		  {
			 return _remoteStationDestStationID;
		  }
		  set
		  {
			if( value != _remoteStationDestStationID)
			{
			  // Only 0 is accepted, so the field keeps its default value.
			  if(value != 0)
			  {
				  throw new Exceptions.CogFfpInvalidSlmpConfigException(String.Format("Invalid SLMP RemoteStationDestStationID. RemoteStationDestStationID must be 0."));
			  }
			  _remoteStationDestStationID = 0;
			  OnChanged(SfRemoteStationDestStationID);
			}
		  }
		}

		#endregion
		#region NdmSignalBlockMapping
		public CogNdmSlmpBlockMappingCollection NdmSignalBlockMapping
		{
			get
			{
				return _ndmSignalBlockMapping;
			}
			set
			{
				// Compared by reference and stored as given with no null check, so the config
				// shares the caller's collection from then on.
				if (value != _ndmSignalBlockMapping)
				{
					_ndmSignalBlockMapping = value;
					OnChanged(SfNdmSignalBlockMapping);
				}
			}
		}

		#endregion
		#endregion
		// Public constant fields
		#region Public constant fileds
		#endregion
		// Protected properties
		#region Protected properties
		#endregion
		// Internal constant fields
		#region Internal constant fields
		#endregion
		// Private methods
		#region Private methods
		#endregion
		// Backing fields
		#region Backing fields

		private double _timeout;
		private double _pollRate;
		private CogSlmpMessageFormatConstants _messageFormat;
		private IPAddress _targetAddress;
		private int _targetPort;
		private Int64 _remoteStationID;
		private Int64 _remoteStationNetworkID;
		private CogSlmpRemoteStationDestModuleConstants _remoteStationDestModule;
		private Int64 _remoteStationDestStationID;
		private CogNdmSlmpBlockMappingCollection _ndmSignalBlockMapping;
		#endregion
		// Public constant fields
		#region Public constant fields
		public const Int64 SfTimeout = (Int64) 1 << 0;
		/// <summary>
		/// Each flag is a single bit, so several can be combined into one mask passed to or tested
		/// after OnChanged.
		/// </summary>
		public const Int64 SfPollRate = (Int64) 1 << 1;
		public const Int64 SfMessageFormat = (Int64) 1 << 2;
		public const Int64 SfTargetAddress = (Int64) 1 << 3;
		public const Int64 SfRemoteStationID = (Int64) 1 << 4;
		public const Int64 SfRemoteStationNetworkID = (Int64) 1 << 5;
		public const Int64 SfRemoteStationDestModule = (Int64) 1 << 6;
		public const Int64 SfRemoteStationDestStationID = (Int64) 1 << 7;
		public const Int64 SfNdmSignalBlockMapping = (Int64) 1 << 8;
		/// <summary>
		/// TargetPort uses bit 9 even though it is declared last.
		/// </summary>
		public const Int64 SfTargetPort = (Int64) 1 << 9;
		/// <summary>
		/// First free bit, for derived classes to number their own flags from.
		/// </summary>
		protected const Int64 SfNextSf = (Int64) 1 << 10;
		#endregion
		// Protected constant fields
		#region Protected constant fields
		#endregion
		// Internal constant fields
		#region Internal constant fields
		#endregion
	}
}
