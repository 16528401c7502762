/*
 * Turns the all-text MachineStatus read from XML into typed, read-only values: dates parsed with
 * the invariant culture, an online flag, port numbers with defaults, and a status enum. All of
 * this is worked out once in the constructor, and the properties just return the stored fields.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// An object representation of the In-Sight machine status.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class SolmetorMachineStatus
	{
		/// <summary>
		/// The defaults 23, 21 and 21 stay in place when the matching text is null or fails to
		/// parse.
		/// </summary>
		private readonly int mTelnetPort = 23;
		private readonly int mFtpLocalPort = 21;
		private readonly int mFtpRemotePort = 21;

		private readonly DateTime mDateTime;
		private readonly string mHostName;
		private readonly string mInSightModel;
		private readonly string mFirmwareVersion;
		private readonly DateTime mBootDateTime;
		private readonly string mActiveJob;
		private readonly DateTime mJobLoadDateTime;
		private readonly bool mOnline;
		private readonly SolmetorOperationalStatus mOperationalStatus;
		private readonly string mUserName;
		private readonly string mMachine;
		private readonly string mUserData;
		private readonly string mDiagnosticLog;

		internal SolmetorMachineStatus(MachineStatus ms)
		{
			// DateTime.Parse throws if TimeAndDate is null or unparsable, so the whole object then
			// fails to build.
			mDateTime =
				DateTime.Parse(ms.TimeAndDate, CultureInfo.InvariantCulture);

			mHostName = ms.HostName;
			mInSightModel = ms.InSightModel;
			mFirmwareVersion = ms.FirmwareVersion;

			mBootDateTime =
				DateTime.Parse(ms.BootTime, CultureInfo.InvariantCulture);

			mActiveJob = ms.ActiveJob;
			// BootTime is parsed first because an empty JobLoadTime takes the boot time;
			// JobLoadTime must be non-null.
			if (ms.JobLoadTime.Length == 0)
			{
				mJobLoadDateTime = mBootDateTime;
			}
			else
			{
				mJobLoadDateTime =
					DateTime.Parse(ms.JobLoadTime, CultureInfo.InvariantCulture);
			}

			// Online is true only on an exact, case-sensitive match with the value Strings.NL
			// returns for "1".
			mOnline = ms.Online.Equals(Resources.Strings.NL("1"));
			mUserName = ms.UserName;
			mMachine = ms.UserHostName;
			mUserData = ms.UserData;
			mDiagnosticLog = ms.DiagnosticLog;

			// Int32.Parse here uses the current culture, and any exception keeps the default:
			// "abc" or "99999999999" leaves 23, while "2323" gives 2323.
			if (ms.TelnetPort != null)
			{
				try
				{
					mTelnetPort = Int32.Parse(ms.TelnetPort);
				}
				catch
				{
				}
			}

			if (ms.FtpLocalPort != null)
			{
				try
				{
					mFtpLocalPort = Int32.Parse(ms.FtpLocalPort);
				}
				catch
				{
				}
			}

			if (ms.FtpRemotePort != null)
			{
				try
				{
					mFtpRemotePort = Int32.Parse(ms.FtpRemotePort);
				}
				catch
				{
				}
			}

			// Upper-casing with the invariant culture lets "idle" or "Busy" match. Any other text,
			// such as "Running", assigns nothing and leaves the enum default, Idle.
			// OperationalStatus must be non-null.
			switch (ms.OperationalStatus.ToUpper(CultureInfo.InvariantCulture))
			{
				case "IDLE":
					mOperationalStatus = SolmetorOperationalStatus.Idle;
					break;
				case "BUSY":
					mOperationalStatus = SolmetorOperationalStatus.Busy;
					break;
				case "MAINTENANCE":
					mOperationalStatus = SolmetorOperationalStatus.Maintenance;
					break;
			}
		}

		public DateTime CurrentDateTime
		{
			get { return mDateTime; }
		}

		public string HostName
		{
			get { return mHostName; }
		}

		public string InSightModel
		{
			get { return mInSightModel; }
		}

		public string FirmwareVersion
		{
			get { return mFirmwareVersion; }
		}

		public DateTime BootDateTime
		{
			get { return mBootDateTime; }
		}

		public string ActiveJob
		{
			get { return mActiveJob; }
		}

		public DateTime JobLoadDateTime
		{
			get { return mJobLoadDateTime; }
		}

		public bool Online
		{
			get { return mOnline; }
		}

		public SolmetorOperationalStatus OperationalStatus
		{
			get { return mOperationalStatus; }
		}

		public string Username
		{
			get { return mUserName; }
		}

		public string Machine
		{
			get { return mMachine; }
		}

		public string UserData
		{
			get { return mUserData; }
		}

		public string DiagnosticLog
		{
			get { return mDiagnosticLog; }
		}

		public int TelnetPort
		{
			get { return mTelnetPort; }
		}

		public int FtpLocalPort
		{
			get { return mFtpLocalPort; }
		}

		public int FtpRemotePort
		{
			get { return mFtpRemotePort; }
		}
	}
}
