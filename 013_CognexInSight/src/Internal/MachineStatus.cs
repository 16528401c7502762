/*
 * Holds machine status exactly as read from XML: every field is plain text, and
 * SolmetorMachineStatus later turns that text into dates, numbers, an online flag and a status
 * value.
 */
using System;
using System.Xml.Serialization;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Internal
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class MachineStatus
	{
		// Empty constructor required for XmlSerializer
		public MachineStatus()
		{
		}

		public String TimeAndDate;
		public String HostName;
		public String InSightModel;
		public String FirmwareVersion;
		public String BootTime;
		public String ActiveJob;
		public String JobLoadTime;
		public String Online;
		public String OperationalStatus;
		public String UserName;
		public String UserHostName;
		public String UserData;
		public String TelnetPort;
		public String FtpLocalPort;
		public String FtpRemotePort;
		public String DiagnosticLog;
	}
}
