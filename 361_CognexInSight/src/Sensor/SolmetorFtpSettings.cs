using System;
using System.IO;
using System.Net.Sockets;
using System.ComponentModel;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Sensor
{
	/// <summary>
	/// FTP transfer settings of the sensor.
	/// </summary>
	[Serializable,
    System.Runtime.InteropServices.Guid("7E812758-6F8E-426b-819F-FB519F05D2DD")]
	public sealed class SolmetorFtpSettings : ICloneable
	{
		/// <summary>
		/// Minimum value for IdleTimeout.
		/// </summary>
		public const int MinFtpIdleTimeoutInSeconds = 0;
		/// <summary>
		/// Maximum value for IdleTimeout.
		/// </summary>
		public const int MaxFtpIdleTimeoutInSeconds = 10000;

		/// <summary>
		/// Minimum value for ReadTimeout.
		/// </summary>
		public const int MinFtpReadTimeoutInSeconds = 0;
		/// <summary>
		/// Maximum value for ReadTimeout.
		/// </summary>
		public const int MaxFtpReadTimeoutInSeconds = 10000;

		/// <summary>
		/// Minium value for the FTP connection retry count.
		/// </summary>
		public const int MinFtpConnectionRetries = 1;
		/// <summary>
		/// Maximum value for the FTP connection retry count.
		/// </summary>
		public const int MaxFtpConnectionRetries = 10;

		/// <summary>
		/// Minium value for the FTP Port Number.
		/// </summary>
		public const int MinFtpPortNumber = 1;
		/// <summary>
		/// Maximum value for the FTP Port Number.
		/// </summary>
		public const int MaxFtpPortNumber = 65535;

		/// <summary>
		/// All fields start at 0. That value lies outside the ConnectionRetries and port setter
		/// ranges until ReadBinary or the setters assign them.
		/// </summary>
		private int mIdleTimeout;
		private int mReadTimeout;
		private int mConnectionRetries;
		private int mRemotePort;
		private int mLocalPort;
		private bool mPassiveTransfersEnabled;

		/// <summary>
		/// The internal constructor keeps instances from being created outside the assembly.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal SolmetorFtpSettings()
		{
			// don't create these so they cannot be constructed from outside
		}

		private SolmetorFtpSettings(SolmetorFtpSettings original)
		{
			mPassiveTransfersEnabled = original.mPassiveTransfersEnabled;
			mIdleTimeout = original.mIdleTimeout;
			mReadTimeout = original.mReadTimeout;
			mConnectionRetries = original.mConnectionRetries;
			mRemotePort = original.mRemotePort;
			mLocalPort = original.mLocalPort;
		}

		#region ICloneable Members

		/// <summary>
		/// Returns a deep copy of this SolmetorFtpSettings object.
		/// </summary>
		/// <returns>A deep copy of this SolmetorFtpSettings object.</returns>
		public object Clone() 
		{
			return new SolmetorFtpSettings(this);
		}

		#endregion

		/// <summary>
		/// Gets or sets a Boolean value indicating whether FTP transfers should
		/// use passive mode.
		/// </summary>
		public bool PassiveTransfersEnabled
		{
			get { return mPassiveTransfersEnabled; }
			set { mPassiveTransfersEnabled = value; }
		}

		/// <summary>
		/// Gets or sets idle time (seconds) after which FTP channel will be dropped.
		/// </summary>
		public int IdleTimeout
		{
			get { return mIdleTimeout; }
			set
			{
				if (value < MinFtpIdleTimeoutInSeconds || 
					value > MaxFtpIdleTimeoutInSeconds)
				{
					throw new System.ArgumentOutOfRangeException();
				}
				mIdleTimeout = value;
			}
		}

		/// <summary>
		/// Gets or sets the FTP read timeout.
		/// </summary>
		public int ReadTimeout
		{
			get { return mReadTimeout; }
			set
			{
				if (value < MinFtpReadTimeoutInSeconds || 
					value > MaxFtpReadTimeoutInSeconds)
				{
					throw new System.ArgumentOutOfRangeException();
				}
				mReadTimeout = value;
			}
		}

		/// <summary>
		/// Gets or sets the count of FTP connection retries.
		/// </summary>
		public int ConnectionRetries
		{
			get { return mConnectionRetries; }
			set
			{
				if (value < MinFtpConnectionRetries || value > MaxFtpConnectionRetries)
				{
					throw new System.ArgumentOutOfRangeException();
				}
				mConnectionRetries = value;
			}
		}

		/// <summary>
		/// Get or sets the FTP remote port.
		/// </summary>
		public int RemotePort
		{
			get { return mRemotePort; }
			set
			{
				if (value < MinFtpPortNumber || value > MaxFtpPortNumber)
				{
					throw new System.ArgumentOutOfRangeException();
				}
				mRemotePort = value;
			}
		}

		/// <summary>
		/// Get or sets the FTP local port.
		/// </summary>
		public int LocalPort
		{
			get { return mLocalPort; }
			set
			{
				if (value < MinFtpPortNumber || value > MaxFtpPortNumber)
				{
					throw new System.ArgumentOutOfRangeException();
				}
				mLocalPort = value;
			}
		}

		/// <summary>
		/// Five ints in a fixed order, which must match ReadBinary. The passive flag is not part of
		/// this block; ReadBinary receives it as a separate argument.
		/// </summary>
		internal void WriteBinary(IspWriter bw)
		{
			bw.Write(mIdleTimeout);
			bw.Write(mReadTimeout);
			bw.Write(mConnectionRetries);
			bw.Write(mRemotePort);
			bw.Write(mLocalPort);
		}

		/// <summary>
		/// Values come straight from the stream without the setters' range checks.
		/// </summary>
		internal void ReadBinary(BinaryReader br, bool passive) 
		{
			mPassiveTransfersEnabled = passive;
			mIdleTimeout = br.ReadInt32();
			mReadTimeout = br.ReadInt32();
			mConnectionRetries = br.ReadInt32();
			mRemotePort = br.ReadInt32();
			mLocalPort = br.ReadInt32();
		}

		/// <summary>
		/// Compares every field, including the passive flag that WriteBinary does not write.
		/// </summary>
		internal bool IsEqual(SolmetorFtpSettings ftpSettings)
		{
			return (mPassiveTransfersEnabled == ftpSettings.mPassiveTransfersEnabled &&
				(mIdleTimeout == ftpSettings.mIdleTimeout) &&
				(mReadTimeout == ftpSettings.mReadTimeout) &&
				(mConnectionRetries == ftpSettings.mConnectionRetries) &&
				(mRemotePort == ftpSettings.mRemotePort) &&
				(mLocalPort == ftpSettings.mLocalPort));
		}
	}
}
