/*
 * Gathers the machine's network adapters and GigE camera details for a configuration UI, and wraps
 * a native camera library. CogAdapters builds its list by matching shell network-connection names
 * against .NET NetworkInterface entries. FilterCameras then attaches each camera to the adapter
 * whose IPv4 address equals the camera's host address. Each public CogGigEModule wrapper sets up
 * buffers and throws when the native call returns nonzero. CogGigEHelper supplies shell, process,
 * firewall and OS checks, and CogGigeSplashScreen runs a wait form on its own STA thread until
 * Close sets its completion flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Principal;
using System.Reflection;
using System.Diagnostics;
using Shell32;
using System.IO;
using System.Threading;
using System.ComponentModel;
using System.Management;
using System.ServiceProcess;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace Cognex.GigE
{
	class CogGigEHelper
	{

		/// <summary>
		/// Checks whether the current Windows identity is in the built-in Administrators role.
		/// </summary>
		internal static bool IsAdmin()
		{
			WindowsPrincipal wp = new WindowsPrincipal(System.Security.Principal.WindowsIdentity.GetCurrent());


			return wp.IsInRole(WindowsBuiltInRole.Administrator);
		}

		/// <summary>
		/// Builds the process but does not start it, leaving ExecuteCommand to set arguments and
		/// start it. UseShellExecute must be false for .NET to allow redirecting standard streams,
		/// and EnableRaisingEvents lets the Exited event fire.
		/// </summary>
		public static Process SetCommand(string command)
		{			
			Process myProc = new Process();

			myProc.StartInfo.FileName = command;
			myProc.StartInfo.RedirectStandardOutput = true;
			myProc.StartInfo.RedirectStandardInput = true;
			myProc.StartInfo.UseShellExecute = false;
			myProc.StartInfo.CreateNoWindow = true;

			myProc.EnableRaisingEvents = true;

			return myProc;
		}

		/// <summary>
		/// Starts the process and reads standard output line by line until end of stream, so the
		/// call blocks until the process closes its output. A null cmd_output still drains the
		/// stream but discards the lines; draining keeps a full redirected pipe from stalling the
		/// child.
		/// </summary>
		public static void ExecuteCommand(Process command, string arg, List<string> cmd_output)
		{
			command.StartInfo.Arguments = arg;
			command.Start();

			string s;

			while ((s = command.StandardOutput.ReadLine()) != null)
			{
				if (cmd_output != null)
					cmd_output.Add(s);
			}
		}


		/// <summary>
		/// Opens the desktop namespace and resolves a fixed shell namespace identifier beneath it
		/// to a folder. ShowProperties and CogAdapters both read connection names from this
		/// folder's items.
		/// </summary>
		public static Shell32.Folder GetNetworkFolder()
		{
			Shell32.Folder nsf = GetShell32Folder(Shell32.ShellSpecialFolderConstants.ssfDESKTOP);

			return nsf.ParseName("::{7007ACC7-3202-11D1-AAD2-00805FC1270E}").GetFolder as Shell32.Folder;
		}

		/// <summary>
		/// Late-binds the Shell.Application COM object by ProgID and calls its NameSpace method
		/// through reflection.
		/// </summary>
		private static Shell32.Folder GetShell32Folder(object folder)
		{
			Type shellAppType = Type.GetTypeFromProgID("Shell.Application");

			object shell = Activator.CreateInstance(shellAppType);

			return (Shell32.Folder)shellAppType.InvokeMember("NameSpace",
				BindingFlags.InvokeMethod, null, shell, new object[] { folder });
		}

		/// <summary>
		/// Finds the shell item whose Name equals name exactly, then looks for a verb whose trimmed
		/// text contains any of six localized captions from the application settings, so the match
		/// works across shell languages. The first matching verb runs and the method returns. If no
		/// item matches, or a matching item has no such verb, it falls back to control.exe.
		/// </summary>
		public static void ShowProperties(string name)
		{
			foreach (Shell32.FolderItem item in GetNetworkFolder().Items())
			{
				if (name == item.Name)
				{
					foreach (FolderItemVerb verb in item.Verbs())
					{
						if (verb.Name.Trim().Contains(Properties.Settings.Default.EnglishProp.Trim()) ||
							verb.Name.Trim().Contains(Properties.Settings.Default.KoreanProp.Trim()) ||
							verb.Name.Trim().Contains(Properties.Settings.Default.JapaneseProp.Trim()) ||
							verb.Name.Trim().Contains(Properties.Settings.Default.ChineseProp.Trim()) ||
							verb.Name.Trim().Contains(Properties.Settings.Default.GermanProp.Trim()) ||
							verb.Name.Trim().Contains(Properties.Settings.Default.German64Prop.Trim()))
						{
							verb.DoIt();
							return;
						}
					}
				}
			}
			// Reached only when no verb was invoked; the null output list means the output is read
			// and dropped.
			ExecuteCommand(SetCommand("control.exe"), "netconnections", null);
		}

		/// <summary>
		/// True for any text IPAddress.TryParse accepts, which includes IPv6 and shortened IPv4
		/// forms such as "10.1", not only four dotted parts.
		/// </summary>
		public static bool IsValidFormat(string address)
		{
			IPAddress newAdr;
			return IPAddress.TryParse(address, out newAdr);
		}

		/// <summary>
		/// Returns -1 when the firewall service is not running, and 0 when the firewall manager COM
		/// object cannot be created or the current profile has the firewall off. Returns 1 when it
		/// is on. The service name depends on IsXP.
		/// </summary>
		public static int GetFirewallStatus()
		{
			ServiceController service = new ServiceController();
			
			service.ServiceName = IsXP() ? "sharedaccess" : "MpsSvc";

			if(service.Status != ServiceControllerStatus.Running)				
				return -1;

			// With false, GetTypeFromProgID returns null instead of throwing for an unregistered
			// ProgID; Activator.CreateInstance then throws on the null type, and the catch maps
			// that to 0.
			Type FWPolicy = Type.GetTypeFromProgID("HNetCfg.FwMgr", false);
			NetFwTypeLib.INetFwMgr fwMgr = null;
			
			try
			{
				fwMgr = (NetFwTypeLib.INetFwMgr)Activator.CreateInstance(FWPolicy);
			}
			catch 
			{
				return 0;
			}
			return fwMgr.LocalPolicy.CurrentProfile.FirewallEnabled ? 1 : 0;			
		}

		/// <summary>
		/// True only for version 5.1; for example 5.2 or 6.0 give false.
		/// </summary>
		public static bool IsXP()
		{
			return Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor == 1;
		}

		public static bool IsSupportedOS()
		{
			// && binds tighter than ||, so the test is (major 5 and minor 1) or major 6 and up;
			// 5.2, for example, takes the else branch and shows the unsupported message. Supported
			// versions still need a driver folder under the CommonProgramFiles path, or an error
			// box shows and false is returned.
			if (Environment.OSVersion.Version.Major == 5 &&
				Environment.OSVersion.Version.Minor == 1 ||
				Environment.OSVersion.Version.Major >= 6)
			{
				string pleoraFolder = Environment.GetEnvironmentVariable("CommonProgramFiles") + @"\Pleora";

				if (!Directory.Exists(pleoraFolder))
				{
					MessageBox.Show("Error, GigE performance drivers were not found.\n" +
						"You must run the Cognex Driver Installer to install the GigE Vision performance drivers before you can configure these to run on an adapter.\n" +
						"The program will terminate.",
						CogGigeConfigurator.AppTitle,
							 MessageBoxButtons.OK,
							  MessageBoxIcon.Error);
					return false;
				}
			}
			else
			{
				MessageBox.Show("This application does not support the current operating system.\n" +
					"The program will terminate.",
						CogGigeConfigurator.AppTitle);
				return false;
			}
			return true;
		}

	}

	/// <summary>
	/// Each wrapper allocates an error buffer of AIK_strlen characters and passes text as
	/// StringBuilder so the Unicode marshaller can write into it. When the native function returns
	/// nonzero, it throws an Exception carrying the native error text. Output strings are read only
	/// after a zero return.
	/// </summary>
	class CogGigEModule
	{
		/// <summary>
		/// Capacity in characters of the camera-list buffer; the same number is passed as clsize so
		/// the native side knows the limit.
		/// </summary>
		const int kEnumerationDataLength = 38400;
		const int AIK_strlen = 256;
		const string kModuleName = "cognvgige_x64r.dll";

		[DllImport(kModuleName, CharSet = CharSet.Unicode)]
		static extern int GetFullCameraList(System.Text.StringBuilder errstr, System.Text.StringBuilder cameralist, int clsize);

		[DllImport(kModuleName, CharSet = CharSet.Unicode)]
		static extern int SetCameraIPAddress(System.Text.StringBuilder errstr, System.Text.StringBuilder macaddr, System.Text.StringBuilder IPAddr, System.Text.StringBuilder IPMask);

		[DllImport(kModuleName, CharSet = CharSet.Unicode)]
		static extern int EnableEBus(System.Text.StringBuilder errstr, System.Text.StringBuilder MACaddr, int enable);

		[DllImport(kModuleName, CharSet = CharSet.Unicode)]
		static extern int GetDriverInfo(System.Text.StringBuilder errstr, System.Text.StringBuilder MACaddr,
			System.Text.StringBuilder name, System.Text.StringBuilder version);

		[DllImport(kModuleName, CharSet = CharSet.Unicode)]
		static extern int GetCameraAnalysis(System.Text.StringBuilder errstr, System.Text.StringBuilder macaddr, System.Text.StringBuilder analysis, int analysissize);

		[DllImport(kModuleName, CharSet = CharSet.Unicode)]
		static extern int ClearDriverInfo(System.Text.StringBuilder errstr);

		[DllImport(kModuleName, CharSet = CharSet.Unicode)]
		static extern int EnableDHCP(System.Text.StringBuilder errstr, System.Text.StringBuilder macaddr);

		[DllImport(kModuleName, CharSet = CharSet.Unicode)]
		unsafe static extern int GetCameraIPInfo(System.Text.StringBuilder errstr, System.Text.StringBuilder MACaddr,
										  int* DHCPEnabled, int* persistEnabled,
										  System.Text.StringBuilder activeIPaddr, System.Text.StringBuilder activeIPmask,
										  System.Text.StringBuilder persistIPaddr, System.Text.StringBuilder persistIPmask);

		public static void DHCPState(string MACaddr)
		{
			System.Text.StringBuilder err = new System.Text.StringBuilder(AIK_strlen);

			if (EnableDHCP(err, new System.Text.StringBuilder(MACaddr)) != 0)
				throw new Exception(err.ToString());
		}

		/// <summary>
		/// The two flags are written through pointers to stack locals, which is why the method is
		/// unsafe. A native zero maps to false and any other value to true, and four AIK_strlen
		/// buffers receive the active and persistent address and mask.
		/// </summary>
		public static unsafe void GetCameraIPInfo(string macaddr, out bool DHCPEnabled, out bool PersistEnabled,
												  out string activeIPAddress, out string activeIPMask,
												  out string persistIPAddress, out string persistIPMask)
		{
			System.Text.StringBuilder err = new System.Text.StringBuilder(AIK_strlen);
			System.Text.StringBuilder activeIPaddr = new System.Text.StringBuilder(AIK_strlen);
			System.Text.StringBuilder activeipmask = new System.Text.StringBuilder(AIK_strlen);
			System.Text.StringBuilder persistIPaddr = new System.Text.StringBuilder(AIK_strlen);
			System.Text.StringBuilder persistipmask = new System.Text.StringBuilder(AIK_strlen);

			System.Text.StringBuilder MACaddrtext = new System.Text.StringBuilder(macaddr);

			int dhcpEnabled;
			int persisteEnabled;

			if (GetCameraIPInfo(err, MACaddrtext, &dhcpEnabled, &persisteEnabled, activeIPaddr,
				activeipmask, persistIPaddr, persistipmask) != 0)
				throw new Exception(err.ToString());
			DHCPEnabled = dhcpEnabled != 0;
			PersistEnabled = persisteEnabled != 0;
			activeIPAddress = activeIPaddr.ToString();
			activeIPMask = activeipmask.ToString();
			persistIPAddress = persistIPaddr.ToString();
			persistIPMask = persistipmask.ToString();
		}

		public static void EnableEBus(string macaddr, bool enable)
		{
			System.Text.StringBuilder err = new System.Text.StringBuilder(AIK_strlen);
			// The bool becomes 1 or 0 for the native int parameter.
			if (EnableEBus(err, new System.Text.StringBuilder(macaddr), enable ? 1 : 0) != 0)
				throw new Exception(err.ToString());

		}

		public static string GetCameraAnalysis(string macaddr)
		{
			System.Text.StringBuilder err = new System.Text.StringBuilder(AIK_strlen);
			// The buffer holds 512 × 1024 = 524,288 characters, and that size is passed so the
			// native side can bound its write.
			int analysissize = 512 * 1024;
			System.Text.StringBuilder analysis = new System.Text.StringBuilder(analysissize);

			if (GetCameraAnalysis(err, new System.Text.StringBuilder(macaddr), analysis, analysissize) != 0)
				throw new Exception(err.ToString());

			return analysis.ToString();
		}

		public static void ClearDriverInfo()
		{
			System.Text.StringBuilder err = new System.Text.StringBuilder(AIK_strlen);
			if (ClearDriverInfo(err) != 0)
				throw new Exception(err.ToString());
		}

		/// <summary>
		/// Returns the native camera list as one unparsed string of up to kEnumerationDataLength
		/// characters.
		/// </summary>
		public static string GetCameraList()
		{
			System.Text.StringBuilder err = new System.Text.StringBuilder(AIK_strlen);

			System.Text.StringBuilder cameraList = new System.Text.StringBuilder(kEnumerationDataLength);

			if (GetFullCameraList(err, cameraList, kEnumerationDataLength) != 0)
				throw new Exception(err.ToString());

			return cameraList.ToString();
		}

		public static void SetCameraIPAddress(string macaddr, string IPAddr, string IPMask)
		{
			System.Text.StringBuilder err = new System.Text.StringBuilder(AIK_strlen);
			if (SetCameraIPAddress(err, new System.Text.StringBuilder(macaddr),
				new System.Text.StringBuilder(IPAddr), new System.Text.StringBuilder(IPMask)) != 0)
				throw new Exception(err.ToString());
		}

		/// <summary>
		/// name and version are assigned only after a zero return, so when this throws nothing is
		/// written to them. CogAdapter.SetDriverInformation passes its fields directly and so keeps
		/// their earlier values on failure.
		/// </summary>
		public static void GetDriverInfo(string macaddr, out string name, out string version)
		{
			System.Text.StringBuilder err = new System.Text.StringBuilder(AIK_strlen);
			System.Text.StringBuilder MACaddrtext = new System.Text.StringBuilder(macaddr);
			System.Text.StringBuilder productname = new System.Text.StringBuilder(AIK_strlen);
			System.Text.StringBuilder productversion = new System.Text.StringBuilder(AIK_strlen);

			if (GetDriverInfo(err, MACaddrtext, productname, productversion) != 0)
				throw new Exception(err.ToString());

			name = productname.ToString();
			version = productversion.ToString();
		}
	}

	/// <summary>
	/// Tree node that keeps a CogCommonBase reference beside its text and image indexes, so a
	/// handler can reach the object behind a node through Common.
	/// </summary>
	public class CogIPNode : System.Windows.Forms.TreeNode
	{
		private CogCommonBase _base;

		public CogIPNode(string text, CogCommonBase common, int imageIndex, int selectedImageIndex)
			: base(text, imageIndex, selectedImageIndex)
		{
			_base = common;
		}

		public CogCommonBase Common
		{
			get { return _base; }
		}
	}

	/// <summary>
	/// Holds one adapter's shell name, interface data, the cameras found on its address, and its
	/// driver and firewall values; MacAddress, Address and the formatted address properties come
	/// from CogCommonBase. Active starts true and is set false for connections with no usable IPv4
	/// interface.
	/// </summary>
	[Serializable()]
	public class CogAdapter : CogCommonBase, IComparable
	{
		private string _name;
		private string _description;
		private OperationalStatus _status;
		private long _speed;
		private string _id;
		private bool _enabled;
		private int _mtu;
		private bool _active = true;

		private List<CogGigECamera> cameraList;

		private string driverName;
		private string driverVersion;
		private int fwallStatus;

		public CogAdapter()
			: base()
		{
			cameraList = new List<CogGigECamera>();
		}
		public bool Active
		{
			get { return _active; }
			set { _active = value; }
		}
		public string AdapaterName
		{
			get { return _name; }
			set { _name = value; }
		}

		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		public OperationalStatus Status
		{
			get { return _status; }
			set { _status = value; }
		}

		public long Speed
		{
			get { return _speed; }
			set { _speed = value; }
		}

		/// <summary>
		/// Integer division truncates: 100,000,000 gives "100 Mbps" and 2,500,000,000 gives "2
		/// Gbps". An inactive adapter yields an empty string.
		/// </summary>
		public string FormattedSpeed
		{
			get
			{
				if( !Active )
					return "";
				if( _speed < 1000000000 )
					return (_speed / 1000000).ToString() + " Mbps";
				else
					return (_speed / 1000000000).ToString() + " Gbps";
			}
		}

		public string ID
		{
			get { return _id; }
			set { _id = value; }
		}

		public bool DHCPEnabled
		{
			get { return _enabled; }
			set { _enabled = value; }
		}

		public string FormattedDHCPEnabled
		{
			get
			{
				if (!_enabled)
					return "Disabled";
				return "Enabled";
			}
		}

		public int MTU
		{
			get { return _mtu; }
			set { _mtu = value; }
		}

		/// <summary>
		/// Tab-aligned multiline tooltip; Status is shown as "Disabled" when the adapter is not
		/// Active.
		/// </summary>
		public string TipText
		{
			get
			{
				return string.Format("{0}\nIP Address:\t{1}\nSubnet Mask:\t{2}\nSubnet:\t\t{3}\nMAC address:\t{4}\nStatus:\t\t{5}\nSpeed:\t\t{6}",
				   Description, FormattedAddress, FormattedSubnetMask, GetFormattedSubnet(), FormattedMacAddress,
					Active ? Status.ToString() : "Disabled", FormattedSpeed);
			}
		}

		public string UnmatchTipText
		{
			get
			{
				return "Multiple Network Interface Cards detected on the same subnet. Two or more Network Interface Cards should not be configured on the same subnet";
			}
		}

		public List<CogGigECamera> CameraList
		{
			get { return cameraList; }
		}

		#region IComparable Members

		/// <summary>
		/// Orders adapters by AdapaterName using culture-sensitive string.CompareTo; the
		/// CogAdapters constructor sorts with this.
		/// </summary>
		public int CompareTo(object obj)
		{
			CogAdapter ca = obj as CogAdapter;

			return this.AdapaterName.CompareTo(ca.AdapaterName);
		}

		/// <summary>
		/// The native call writes straight into driverName and driverVersion and assigns them only
		/// on success, so a failure is swallowed and the fields keep their earlier values.
		/// </summary>
		public void SetDriverInformation()
		{
			try
			{
				CogGigEModule.GetDriverInfo(this.MacAddress, out this.driverName, out this.driverVersion);
			}
			catch
			{
			}
		}

		public string DriverName
		{
			get { return driverName; }
			set { driverName = value; }
		}

		public string DriverVersion
		{
			get { return driverVersion; }
			set { driverVersion = value; }
		}

		public int FirewallStatus
		{
			get { return fwallStatus; }
			set { fwallStatus = value; }
		}

		#endregion
	}


	/// <summary>
	/// Snapshot of the machine's adapters, taken once in the constructor and sorted by name;
	/// nothing here refreshes it later.
	/// </summary>
	[Serializable()]
	public class CogAdapters : IEnumerable<CogAdapter>
	{

		private List<CogAdapter> _cards;

		/// <summary>
		/// Names of the shell network-folder items; only interfaces whose Name appears here become
		/// active adapters.
		/// </summary>
		private List<string> _netConnectionNames = new List<string>();

		public CogAdapters()
		{			
			_cards = new List<CogAdapter>();
			//get card info from system
			GetNetworkInterfaces();

			_cards.Sort();
		}

		[OnDeserializing()]
		internal void OnDeserializingMethod(StreamingContext context)
		{
		}

		[OnDeserialized()]
		internal void OnDeserializedMethod(StreamingContext context)
		{
		}

		/// <summary>
		/// Exact, case-sensitive match against the shell connection names.
		/// </summary>
		private bool IsConnectionName(string cName)
		{
			foreach (string s in _netConnectionNames)
			{
				if (s == cName)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Refills the connection-name list, then walks the NetworkInterface entries. An interface
		/// is added only when its name is a shell connection name and it has an IPv4 unicast
		/// address with IPv4 properties; the break adds it once, using the first such address.
		/// Names still without a card, including interfaces that had no IPv4 address, are added at
		/// the end as inactive cards with only the name set.
		/// </summary>
		private void GetNetworkInterfaces()
		{
			_netConnectionNames.Clear();

			FolderItems connections = CogGigEHelper.GetNetworkFolder().Items();
			foreach (Shell32.FolderItem item in connections)
			{
				_netConnectionNames.Add(item.Name);
			}

			NetworkInterface[] interfaceList;

			IPGlobalProperties computerProperties = IPGlobalProperties.GetIPGlobalProperties();

			interfaceList = NetworkInterface.GetAllNetworkInterfaces();

			// With no interfaces at all, every shell connection becomes an inactive card and the
			// matching loop is skipped.
			if (null == interfaceList || interfaceList.Length < 1)
			{
				foreach (string name in _netConnectionNames)
				{
					CogAdapter card = new CogAdapter();
					card.AdapaterName = name;
					card.Active = false;
					_cards.Add(card);
				}
				return;
			}

			foreach (NetworkInterface adaptor in interfaceList)
			{
				if (IsConnectionName(adaptor.Name))
				{
					CogAdapter card = new CogAdapter();

					card.AdapaterName = adaptor.Name;
					card.Description = adaptor.Description;
					card.Status = adaptor.OperationalStatus;
					card.MacAddress = adaptor.GetPhysicalAddress().ToString();
					card.Speed = adaptor.Speed;
					card.ID = adaptor.Id;

					// get IP address
					IPInterfaceProperties addressProperties = adaptor.GetIPProperties();

					foreach (UnicastIPAddressInformation unicastAddress in addressProperties.UnicastAddresses)
					{
						// IPv4 AddressFamily supported
						if (unicastAddress.Address.AddressFamily == AddressFamily.InterNetwork && adaptor.Supports(NetworkInterfaceComponent.IPv4))
						{
							IPv4InterfaceProperties ipv4Address = addressProperties.GetIPv4Properties();

							if (ipv4Address != null)
							{
								card.DHCPEnabled = ipv4Address.IsDhcpEnabled;
								card.MTU = ipv4Address.Mtu;
								card.Address = unicastAddress.Address;
								card.SubnetMask = unicastAddress.IPv4Mask;
								_cards.Add(card);
								break;
							}
						}
					}


				}
			}


			// Just in case there are disabled adapters find the saved ones and add them
			foreach (string name in _netConnectionNames)
			{
				bool found = false;
				foreach (CogAdapter card in _cards)
				{
					if (card.AdapaterName == name)
					{
						found = true;
						break;
					}
				}
				if (!found)
				{
					CogAdapter card = new CogAdapter();
					card.AdapaterName = name;
					card.Active = false;
					_cards.Add(card);
				}
			}
		}

		/// <summary>
		/// For each card with a non-null Address, attaches every camera whose HostAddress equals it
		/// by setting the camera's Parent and appending it to the card's CameraList. The lists are
		/// appended to, not cleared first.
		/// </summary>
		internal void FilterCameras(CogGigECameras cameras)
		{
			foreach (CogAdapter card in _cards)
			{
				if (card.Address != null)
				{
					foreach (CogGigECamera camera in cameras)
					{
						if (card.Address.Equals(camera.HostAddress))
						{
							camera.Parent = card;
							card.CameraList.Add(camera);
						}
					}
				}
			}
		}

		#region IEnumerable<CogAdapter> Members

		public IEnumerator<CogAdapter> GetEnumerator()
		{
			return _cards.GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return _cards.GetEnumerator();
		}

		#endregion
	}

	/// <summary>
	/// Wait form shown while the startup search runs. Its Load handler signals the AutoResetEvent
	/// passed in, telling the creating thread the form is up. A BackgroundWorker ticks until
	/// IsCompleted becomes true, then its completion handler closes the form.
	/// </summary>
	public class CogShowStartUp : CogShowWait
	{
		private AutoResetEvent _notify;
		private bool completed = false;
		/// <summary>
		/// 60,000 ticks of 100 ms is 6,000 seconds, so the form closes itself after about 100
		/// minutes if IsCompleted is never set.
		/// </summary>
		private const int maxCount = 60000;

		public CogShowStartUp(AutoResetEvent notify)
		{
			_notify = notify;
			this.StartPosition = FormStartPosition.CenterScreen;

			this.lblMsg.Text = "Searching for network connections and GigE Vision cameras, please wait.";

			Load += new EventHandler(CogShowStartUp_Load);

			BackgroundWorker worker = new BackgroundWorker();

			// Create a background worker to update progress while the search runs.
			worker.WorkerReportsProgress = true;
			worker.WorkerSupportsCancellation = true;

			worker.DoWork += new DoWorkEventHandler(worker_DoWork);
			worker.ProgressChanged += new ProgressChangedEventHandler(
				worker_ProgressChanged);
			worker.RunWorkerCompleted +=
				new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);

			// start worker
			worker.RunWorkerAsync();
		}

		private void CogShowStartUp_Load(object sender, EventArgs e)
		{
			_notify.Set();
		}

		private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			ProgressChanged();
		}

		public bool IsCompleted
		{
			get { return this.completed; }
			set { this.completed = value; }
		}

		private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Done
			this.Close();
		}

		/// <summary>
		/// Runs off the UI thread. Each loop reports progress, which the worker raises as
		/// ProgressChanged for the form, then sleeps 100 ms. Returning from here fires
		/// RunWorkerCompleted, which closes the form.
		/// </summary>
		private void worker_DoWork(object sender, DoWorkEventArgs e)
		{
			e.Result = "Done";
			BackgroundWorker w = (BackgroundWorker)sender;
			int count = 0;
			do
			{
				w.ReportProgress(0);
				System.Threading.Thread.Sleep(100);
				count++;
			}
			while (!this.IsCompleted && (count < maxCount));

			w.CancelAsync();
		}
	}

	/// <summary>
	/// Runs CogShowStartUp on a separate STA thread with its own message loop, so the creating
	/// thread stays free for the search.
	/// </summary>
	public class CogGigeSplashScreen
	{

		CogShowStartUp m_SplashForm = null;
		Thread m_WorkerThread = null;
		AutoResetEvent _visible = new AutoResetEvent(false);

		public CogGigeSplashScreen()
		{
			m_WorkerThread = new Thread(new ThreadStart(Show));
			m_WorkerThread.SetApartmentState(ApartmentState.STA);
			m_WorkerThread.Start();
			// Waits up to 2000 ms for the form's Load event to set _visible; after the timeout the
			// constructor returns anyway.
			_visible.WaitOne(2000, false);
		}

		/// <summary>
		/// Thread body: Application.Run blocks until the form closes, and the form is then disposed
		/// on this same thread.
		/// </summary>
		private void Show()
		{
			m_SplashForm = new CogShowStartUp(_visible);
			Application.Run(m_SplashForm);
			m_SplashForm.Dispose();
		}

		/// <summary>
		/// Only sets the flag read by the worker loop, and the form then closes itself on its own
		/// thread. Does nothing if the form is already disposed or the flag is already set.
		/// </summary>
		public void Close()
		{
			if (m_SplashForm.IsDisposed || m_SplashForm.IsCompleted)
				return;

			m_SplashForm.IsCompleted = true;
		}
	}

}
