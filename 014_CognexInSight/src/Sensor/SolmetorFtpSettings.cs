using System;
using System.ComponentModel;
using System.IO;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Sensor
{
	/// <summary>
	/// Accessible from SolmetorNetworkSettings.
	/// Since this is a sub-element of the sensor's network settings, there is no way to get one of these
	/// objects other than through SolmetorNetworkSettings.
	/// </summary>
	[Serializable]
	[System.Runtime.InteropServices.Guid( "7E812758-6F8E-426b-819F-FB519F05D2DD" )]
	public sealed class SolmetorFtpSettings : ICloneable
	{
		/// <summary>
		/// The setters enforce these bounds. ReadBinary and the copy constructor store values
		/// without checking them.
		/// </summary>
		public const int MinFtpIdleTimeoutInSeconds = 0;
		public const int MaxFtpIdleTimeoutInSeconds = 10000;
		public const int MinFtpReadTimeoutInSeconds = 0;
		public const int MaxFtpReadTimeoutInSeconds = 10000;
		/// <summary>
		/// At least one connection attempt is required, so 0 is rejected.
		/// </summary>
		public const int MinFtpConnectionRetries = 1;
		public const int MaxFtpConnectionRetries = 10;
		public const int MinFtpPortNumber = 1;
		public const int MaxFtpPortNumber = 65535;
	
		private int mIdleTimeout;
		private int mReadTimeout;
		private int mConnectionRetries;
		private int mRemotePort;
		private int mLocalPort;
		/// <summary>
		/// Not written by WriteBinary. It arrives separately through ReadBinary's parameter.
		/// </summary>
		private bool mPassiveTransfersEnabled;

        /// <summary>
		/// The default constructor, not available to users because changes to ftp settings
		/// must be part of a SolmetorNetworkSettings object and should be part of a
		/// SolmetorInSightSettings object.
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        internal SolmetorFtpSettings()
        {
        }

		/// <summary>
		/// The copy contructor.
		/// </summary>
		private SolmetorFtpSettings( SolmetorFtpSettings original )
		{
			// All six fields are copied. Every field is a value type, so the copy shares no state
			// with the original.
			this.mPassiveTransfersEnabled = original.mPassiveTransfersEnabled;
			this.mIdleTimeout = original.mIdleTimeout;
			this.mReadTimeout = original.mReadTimeout;
			this.mConnectionRetries = original.mConnectionRetries;
			this.mRemotePort = original.mRemotePort;
			this.mLocalPort = original.mLocalPort;
		}

		public bool PassiveTransfersEnabled
		{
			get
			{
				return mPassiveTransfersEnabled;
			}

			set
			{
				this.mPassiveTransfersEnabled = value;
			}
		}
		
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="value"/> is less than <see cref="MinFtpIdleTimeoutInSeconds"/> or greater than <see cref="MaxFtpIdleTimeoutInSeconds"/>.</exception>
		public int IdleTimeout
		{
			get
			{
				return mIdleTimeout;
			}

			set
			{
				// Out-of-range values throw and leave the previous value in place.
				if ( value < MinFtpIdleTimeoutInSeconds ||
					 value > MaxFtpIdleTimeoutInSeconds )
				{
					throw new ArgumentOutOfRangeException();
				}
				else
				{
					this.mIdleTimeout = value;
				}
			}
		}
		
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="value"/> is less than <see cref="MinFtpReadTimeoutInSeconds"/> or greater than <see cref="MaxFtpReadTimeoutInSeconds"/>.</exception>
		public int ReadTimeout
		{
			get
			{
				return mReadTimeout;
			}

			set
			{
				if ( value < MinFtpReadTimeoutInSeconds ||
					 value > MaxFtpReadTimeoutInSeconds )
				{
					throw new ArgumentOutOfRangeException();
				}
				else
				{
					this.mReadTimeout = value;
				}
			}
		}
		
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="value"/> is less than <see cref="MinFtpConnectionRetries"/> or greater than <see cref="MaxFtpConnectionRetries"/>.</exception>
		public int ConnectionRetries
		{
			get
			{
				return mConnectionRetries;
			}

			set
			{
				// The range is 1 to 10, inclusive at both ends.
				if ( value < MinFtpConnectionRetries ||
					 value > MaxFtpConnectionRetries )
				{
					throw new ArgumentOutOfRangeException();
				}
				else
				{
					this.mConnectionRetries = value;
				}
			}
		}
		
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="value"/> is less than <see cref="MinFtpPortNumber"/> or greater than <see cref="MaxFtpPortNumber"/>.</exception>
		public int RemotePort
		{
			get
			{
				return mRemotePort;
			}

			set
			{
				// The range 1 to 65535 is the full TCP port range, excluding 0.
				if ( value < MinFtpPortNumber ||
					 value > MaxFtpPortNumber )
				{
					throw new ArgumentOutOfRangeException();
				}
				else
				{
					this.mRemotePort = value;
				}
			}
		}
		
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="value"/> is less than <see cref="MinFtpPortNumber"/> or greater than <see cref="MaxFtpPortNumber"/>.</exception>
		public int LocalPort
		{
			get
			{
				return mLocalPort;
			}

			set
			{
				if ( value < MinFtpPortNumber ||
					 value > MaxFtpPortNumber )
				{
					throw new ArgumentOutOfRangeException();
				}
				else
				{
					this.mLocalPort = value;
				}
			}
		}

		/// <summary>
		/// Writes this data out to disk or to a sensor.
		/// </summary>
		/// <exception cref="IOException">An I/O error has occurred.</exception>
		/// <exception cref="ObjectDisposedException"><paramref name="bw"/> was disposed.</exception>
		internal void WriteBinary( IspWriter bw )
		{
			// The field order must match ReadBinary exactly, because five Int32s are read back in
			// this sequence. The passive flag is not written.
			bw.Write( mIdleTimeout );
			bw.Write( mReadTimeout );
			bw.Write( mConnectionRetries );
			bw.Write( mRemotePort );
			bw.Write( mLocalPort );
		}
		
		/// <summary>
		/// Takes the data stored on a sensor and normalizes to a common platform format.
		/// </summary>
		/// <param name="br">BinaryReader buffer containing ping protocol information.</param>
		/// <param name="passive">Passive data transfer.</param>
		/// <exception cref="IOException">End of stream.</exception>
		/// <exception cref="ObjectDisposedException"><paramref name="br"/> was disposed.</exception>
		internal void ReadBinary( BinaryReader br, bool passive )
		{
			// The passive flag comes from the caller, not from the stream. It is set before the
			// reads, so it is already assigned if a read throws.
			this.mPassiveTransfersEnabled = passive;
			// Each ReadInt32 consumes 4 bytes, so 20 bytes are read in total. A short stream
			// throws, leaving the earlier fields already overwritten.
			this.mIdleTimeout = br.ReadInt32();
			this.mReadTimeout = br.ReadInt32();
			this.mConnectionRetries = br.ReadInt32();
			this.mRemotePort = br.ReadInt32();
			this.mLocalPort = br.ReadInt32();
		}

		/// <summary>
		/// This method compares this FtpSettings against another FtpSettings
		/// and see if the FtpSettings are equal.
		/// </summary>
		/// <param name="ftpSettings">The FtpSettings object to compare this FtpSettings with.</param>
		/// <returns>A value of true, if this FtpSettings is same as ftpSettings, else false</returns>
		internal bool IsEqual( SolmetorFtpSettings ftpSettings )
		{
			// All six fields are compared, including the passive flag that WriteBinary omits. A
			// null argument throws NullReferenceException.
			return ( this.mPassiveTransfersEnabled == ftpSettings.mPassiveTransfersEnabled &&
					 this.mIdleTimeout == ftpSettings.mIdleTimeout &&
					 this.mReadTimeout == ftpSettings.mReadTimeout &&
					 this.mConnectionRetries == ftpSettings.mConnectionRetries &&
					 this.mRemotePort == ftpSettings.mRemotePort &&
					 this.mLocalPort == ftpSettings.mLocalPort );
		}

		#region ICloneable Members

		public object Clone()
		{
			// Returns an independent copy that can be changed without affecting these settings.
			return new SolmetorFtpSettings( this );
		}

		#endregion
	}
}
