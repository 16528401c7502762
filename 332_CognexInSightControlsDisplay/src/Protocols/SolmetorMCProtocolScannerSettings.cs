/*
 * Holds the settings of one MC protocol scanner connection: network parameters, a controller type,
 * and the address and length of each data block the device controller edits. An instance gets its
 * values from the parameterless constructor's defaults, or field by field from another instance
 * through the copy constructor or Set. Equals compares every field, which lets two copies be
 * checked for differences. The device controller clones the live object with the copy constructor,
 * so it can test for changes without touching it.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;


namespace Cognex.InSight.Controls.Display.Protocols
{
	public class SolmetorMCProtocolScannerSettings
	{
		private string mIpAddress;
		private int mHostPort;
		private int mTimeout;
		private int mPollInterval;
		private int mNetworkNumber;
		private int mPCNumber;
		private int mDestinationModule;
		private string mControlAddress;
		private string mStatusAddress;
		private string mOutputAddress;
		private int mOutputLength;
		private string mInputAddress;
		private int mInputLength;
		private string mCommandAddress;
		private int mCommandLength;
		private string mCommandResultAddress;
		private int mCommandResultLength;
		private SolmetorMCProtocolScannerControllerType mControllerType;

		/// <summary>
		/// These constants carry the same values as the default InputLength and OutputLength set in
		/// the parameterless constructor.
		/// </summary>
		internal const int ReservedInputInWords = 2;
		internal const int ReservedOutputInWords = 5;

		/// <summary>
		/// Given null, it returns before Set, so numbers stay at zero and the controller type at
		/// its zero enum value, unlike the parameterless constructor's defaults.
		/// </summary>
		public SolmetorMCProtocolScannerSettings(SolmetorMCProtocolScannerSettings other)
		{
			if (other == null)
			{
				return;
			}
			this.Set(other);
		}

		/// <summary>
		/// Copies all eighteen fields, and a null other throws NullReferenceException. Strings are
		/// immutable, so later changes to this copy never reach other.
		/// </summary>
		public void Set(SolmetorMCProtocolScannerSettings other)
		{
			this.mIpAddress = other.mIpAddress;
			this.mHostPort = other.mHostPort;
			this.mTimeout = other.mTimeout;
			this.mPollInterval = other.mPollInterval;
			this.mPCNumber = other.mPCNumber;
			this.mNetworkNumber = other.mNetworkNumber;
			this.mDestinationModule = other.mDestinationModule;
			this.mControlAddress = other.mControlAddress;
			this.mStatusAddress = other.mStatusAddress;
			this.mInputAddress = other.mInputAddress;
			this.mInputLength = other.mInputLength;
			this.mOutputAddress = other.mOutputAddress;
			this.mOutputLength = other.mOutputLength;
			this.mCommandAddress = other.mCommandAddress;
			this.mCommandLength = other.mCommandLength;
			this.mCommandResultAddress = other.mCommandResultAddress;
			this.mCommandResultLength = other.mCommandResultLength;
			this.mControllerType = other.mControllerType;
		}

		/// <summary>
		/// Addresses start as empty strings rather than null, so a default instance and one copied
		/// from null are unequal under Equals.
		/// </summary>
		public SolmetorMCProtocolScannerSettings()
		{
			this.mIpAddress = "";
			this.mHostPort = 12288;
			this.mTimeout = 1000;
			this.mPollInterval = 1000;
			this.mNetworkNumber = 0;
			this.mPCNumber = 255;
			this.mDestinationModule = 1023;
			this.mControlAddress = "";
			this.mStatusAddress = "";
			this.mOutputAddress = "";
			this.mOutputLength = 5;
			this.mInputAddress = "";
			this.mInputLength = 2;
			this.mCommandAddress = "";
			this.mCommandLength = 0;
			this.mCommandResultAddress = "";
			this.mCommandResultLength = 0;
			this.mControllerType = SolmetorMCProtocolScannerControllerType.IQRQLSeries;
		}

		/// <summary>
		/// Browsable(false) hides each property from a PropertyGrid; the accessors only read and
		/// store their fields, with no validation.
		/// </summary>
		[Browsable(false)]
		public string IpAddress
		{
			get { return this.mIpAddress; }
			set { this.mIpAddress = value; }
		}

		[Browsable(false)]
		public int HostPort
		{
			get { return this.mHostPort; }
			set { this.mHostPort = value; }
		}

		[Browsable(false)]
		public int Timeout
		{
			get { return this.mTimeout; }
			set { this.mTimeout = value; }
		}

		[Browsable(false)]
		public int PollInterval
		{
			get { return this.mPollInterval; }
			set { this.mPollInterval = value; }
		}

		[Browsable(false)]
		public int NetworkNumber
		{
			get { return this.mNetworkNumber; }
			set { this.mNetworkNumber = value; }
		}

		[Browsable(false)]
		public int PCNumber
		{
			get { return this.mPCNumber; }
			set { this.mPCNumber = value; }
		}

		[Browsable(false)]
		public int DestinationModule
		{
			get { return this.mDestinationModule; }
			set { this.mDestinationModule = value; }
		}

		[Browsable(false)]
		public string ControlAddress
		{
			get { return this.mControlAddress; }
			set { this.mControlAddress = value; }
		}

		[Browsable(false)]
		public SolmetorMCProtocolScannerControllerType ControllerType
		{
			get { return this.mControllerType; }
			set { this.mControllerType = value; }
		}

		[Browsable(false)]
		public string StatusAddress
		{
			get { return this.mStatusAddress; }
			set { this.mStatusAddress = value; }
		}

		[Browsable(false)]
		public string OutputAddress
		{
			get { return this.mOutputAddress; }
			set { this.mOutputAddress = value; }
		}

		[Browsable(false)]
		public int OutputLength
		{
			get { return this.mOutputLength; }
			set
			{
				if (this.mOutputLength != value)
				{
					this.mOutputLength = value;
				}
			}
		}

		[Browsable(false)]
		public string InputAddress
		{
			get { return this.mInputAddress; }
			set { this.mInputAddress = value; }
		}

		[Browsable(false)]
		public int InputLength
		{
			get { return this.mInputLength; }
			set
			{
				if (this.mInputLength != value)
				{
					this.mInputLength = value;
				}
			}
		}

		[Browsable(false)]
		public string CommandAddress
		{
			get { return this.mCommandAddress; }
			set { this.mCommandAddress = value; }
		}

		[Browsable(false)]
		public int CommandLength
		{
			get { return this.mCommandLength; }
			set { this.mCommandLength = value; }
		}

		[Browsable(false)]
		public string CommandResultAddress
		{
			get { return this.mCommandResultAddress; }
			set { this.mCommandResultAddress = value; }
		}

		[Browsable(false)]
		public int CommandResultLength
		{
			get { return this.mCommandResultLength; }
			set { this.mCommandResultLength = value; }
		}

		/// <summary>
		/// String fields are compared with the static string.Equals, so null addresses compare
		/// without throwing; the copy constructor given null leaves them null.
		/// </summary>
		public override bool Equals(object obj)
		{
			bool areSettingsEqual = false;
			// The as cast yields null for null or any other type, so those compare unequal instead
			// of throwing. Strings compare ordinally and case-sensitively, so addresses that
			// differ only in letter case are unequal.
			SolmetorMCProtocolScannerSettings settings = obj as SolmetorMCProtocolScannerSettings;
			if (settings == null)
			{
				areSettingsEqual = false;
			}
			else if (string.Equals(this.mIpAddress, settings.mIpAddress) &&
				this.mHostPort.Equals(settings.mHostPort) &&
				this.mTimeout.Equals(settings.mTimeout) &&
				this.mPollInterval.Equals(settings.mPollInterval) &&
				this.mPCNumber.Equals(settings.mPCNumber) &&
				this.mNetworkNumber.Equals(settings.mNetworkNumber) &&
				string.Equals(this.mStatusAddress, settings.mStatusAddress) &&
				string.Equals(this.mControlAddress, settings.mControlAddress) &&
				string.Equals(this.mInputAddress, settings.mInputAddress) &&
				this.mInputLength.Equals(settings.mInputLength) &&
				string.Equals(this.mOutputAddress, settings.mOutputAddress) &&
				this.mOutputLength.Equals(settings.mOutputLength) &&
				string.Equals(this.mCommandAddress, settings.mCommandAddress) &&
				this.mCommandLength.Equals(settings.mCommandLength) &&
				string.Equals(this.mCommandResultAddress, settings.mCommandResultAddress) &&
				this.mCommandResultLength.Equals(settings.mCommandResultLength) &&
				this.mDestinationModule.Equals(settings.mDestinationModule) &&
				this.mControllerType.Equals(settings.mControllerType))
			{
				areSettingsEqual = true;
			}
			return areSettingsEqual;
		}

		/// <summary>
		/// Hashes the address and port, which Equals also compares, so equal settings hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			// Example: a null address with port 12288 hashes to 12288. Settings that differ only
			// in Timeout are unequal yet hash alike, which a hash code permits.
			return (mIpAddress == null ? 0 : mIpAddress.GetHashCode()) ^ mHostPort;
		}
	}
}
