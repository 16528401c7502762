/*
 * Holds the OPC server's In-Sight sensor configurations in a list keyed by lowercased name. It
 * loads and saves that list as XML through XmlSerializer and chooses a thread culture from the
 * configured language. Add verifies each sensor config and rejects names that differ only in case.
 * The InSightConfigs setter, which XmlSerializer calls while ReadConfig deserializes, sends every
 * element through Add and throws OpcConfigException on the first failure; ReadConfig then unwraps
 * that exception from the serializer's InvalidOperationException. OpcConfigException maps
 * OpcConfigError codes to message text, and OpcTagConfig holds one tag's name, type, access and
 * initial value.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using Cognex.InSight.Sensor;
using Cognex.InSight.Net;
using Cognex.InSight.Opc.Server.Resources;

namespace Cognex.InSight.Opc.Server
{
	#region OpcServerConfiguration
	/// <summary>
	/// Summary description for OpcServerConfiguration.
	/// </summary>
	[Serializable]
	public class OpcServerConfiguration : ICloneable
	{
		/// <summary>
		/// Explicit add/remove accessors let the backing delegate field carry [NonSerialized], so
		/// runtime serialization of this [Serializable] class leaves out the subscribers.
		/// </summary>
		public event OpcServerConfigurationChangedHandler OpcServerConfigurationChanged
		{
			add{ _OpcServerConfigurationChanged += value; }
			remove{ _OpcServerConfigurationChanged -= value; }
		}


		#region OpcServerConfiguration.FireConfigurationChangedEvent
		/// <summary>
		/// Builds a fresh event-args object and calls every subscriber on the caller's thread; with
		/// no subscribers it does nothing.
		/// </summary>
		public void FireConfigurationChangedEvent(
			OpcServerChange change,
			string insightName,
			string tagName )
		{
			if( _OpcServerConfigurationChanged != null ){
				_OpcServerConfigurationChanged(
					this,
					new OpcServerConfigurationChangedEventArgs(change, insightName, tagName) );
			}
		}
		#endregion OpcServerConfiguration.FireConfigurationChangedEvent

		#region OpcServerConfiguration.TraceCategory
		private const string _TraceCategory = "OpcConfigServer";
		#endregion OpcServerConfiguration.TraceCategory

		#region OpcServerConfiguration.ctor
		/// <summary>
		/// Constructor().
		/// </summary>
		public OpcServerConfiguration()
		{
			// Keys are lowercased In-Sight names, so lookups ignore case and Values enumerate in
			// sorted key order.
			_SortedInSights = new SortedList();	
		}

		/// <summary>
		/// Constructor(string defaultFilename).
		/// </summary>
		/// <param name="defaultFilename">Default filename.</param>
		public OpcServerConfiguration(string defaultFilename) : this()
		{
			// FileName is set only here or by ReadConfig; WriteConfig does not change it.
			_FileName = defaultFilename;
		}
		#endregion OpcServerConfiguration.ctor

		#region OpcServerConfiguration.DefaultConfigFile
		public static string DefaultConfigFile
		{
			get
			{
				Version version = Assembly.GetExecutingAssembly().GetName().Version;
				string versionString = string.Format("{0}.{1}.{2}",
				   version.Major,
				   version.Minor,
				   version.Revision);
				string appPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
				return appPath + "\\Cognex\\In-Sight\\In-Sight OPC Server " + versionString + "\\OpcServerConfig.xml";
			}
		}
		#endregion OpcServerConfiguration.DefaultConfigFile

		#region OpcServerConfiguration.Remove
		/// <summary>
		/// Lowercases the name to match the key used by Add, so Remove("CAM1") removes an entry
		/// added as "Cam1". It returns false when nothing matched, and a null name throws from
		/// ToLower.
		/// </summary>
		public bool Remove(string userAssignedName)
		{
			if(_SortedInSights.ContainsKey(userAssignedName.ToLower())){
				_SortedInSights.Remove(userAssignedName.ToLower());
				return true;
			}
			else{
				return false;
			}
		}
		#endregion OpcServerConfiguration.Remove

		#region OpcServerConfiguration.Add
		/// <summary>
		/// Verify validity of the specified In-Sight configuration before adding it to the
		/// collection of In-Sights in this OpcServerConfiguration class.
		/// </summary>
		/// <param name="config"></param>
		/// <returns>OpcConfigError.</returns>
		public OpcConfigError Add(OpcInSightConfig config)
		{
			// The config's own Verify runs first, and any error it reports is returned without a
			// duplicate check. Only a fully valid config is checked against the lowercased keys,
			// so "Cam1" after "cam1" gives DuplicateInSight and the list stays unchanged.
			OpcConfigError error = config.Verify();
			if(error == OpcConfigError.NoError){
				if(_SortedInSights.ContainsKey(config.Name.ToLower())){
					error = OpcConfigError.DuplicateInSight;
				}else{
					_SortedInSights.Add(config.Name.ToLower(), config);
				}
			}
			return error;
		}
		#endregion OpcServerConfiguration.Add

		#region OpcServerConfiguration.InitializeThreadCulture
		/// <summary>
		/// Resolves the culture in three stages: a starting culture from the Language setting or
		/// the installed UI culture, a specific culture derived from a neutral one, and a final
		/// fallback to en-US when the parent language is not in sSupportedLanguages.
		/// </summary>
		private CultureInfo GetCulture()
		{
			// Default to the thread's current culture, but not if it equals
			// the invariant culture.
			CultureInfo currentCulture = Thread.CurrentThread.CurrentCulture;
			// The invariant culture is swapped for en-US so that the later comparison against
			// currentCulture.Parent works on a real language.
			if (currentCulture.Equals(CultureInfo.InvariantCulture)) {
				currentCulture = new CultureInfo("en-US");
			}
			CultureInfo culture = currentCulture;

			// If a specific language has been specified in the configuration,
			// construct a culture object from it.
			if( _Language != Language.Default ){
				// Each named language maps to a neutral culture; any other non-Default value falls
				// to "en".
				switch(_Language){
					case Language.Chinese:
					   culture = new CultureInfo("zh-CHS");
					   break;
					case Language.English:
					   culture = new CultureInfo("en");
					   break;
					case Language.French:
					   culture = new CultureInfo("fr");
					   break;
					case Language.German:
					   culture = new CultureInfo("de");
					   break;
					case Language.Japanese:
					   culture = new CultureInfo("ja");
					   break;
					case Language.Korean:
					   culture = new CultureInfo("ko");
					   break;
					case Language.Spanish:
					   culture = new CultureInfo("es");
					   break;
					default:
					   culture = new CultureInfo("en");
					   break;
				}
			}
			else{
				//otherwise use InstalledUICulture
				culture = CultureInfo.InstalledUICulture;
			}

			// If the chosen culture is neutral and has the same parent as the
			// current culture, use the current culture.
			if (culture.IsNeutralCulture && culture.Equals(currentCulture.Parent)) {
				// A neutral choice matching the thread's parent language keeps the thread's
				// regional culture; for example, Language.French on an fr-CA thread stays fr-CA
				// instead of becoming fr-FR.
				culture = currentCulture;
			}
			else if (culture.IsNeutralCulture) {
				// Other neutral cultures are made specific: zh-CHS becomes zh-CN, zh-CHT becomes
				// en-US, and the rest go through CreateSpecificCulture, so "de" yields the
				// framework's default specific German culture.
				if (culture.Name.Equals("zh-CHS")) {
					// .NET didn't have a guess as to what our configured
					// culture should be for simplified Chinese, but we support
					// it.
					culture = new CultureInfo("zh-CN");
				}
				else if (culture.Name.Equals("zh-CHT")) {
					// We don't support Traditional Chinese, so we skip English and
					// go directly to English-Public.
					culture = new CultureInfo("en-US");
				}
				else {
					// We didn't selectively handle a language, so create a specific
					// version.
					culture = CultureInfo.CreateSpecificCulture(culture.Name);
				}
			}

			// If the culture isn't supported, we will force the OpcServer
			// to use English-Public.
			if (Array.IndexOf(sSupportedLanguages, culture.Parent.Name) < 0) {
				// The test uses the parent name, so fr-CA passes through its parent "fr", while a
				// culture whose parent language is missing from the list ends here as en-US.
				culture = new CultureInfo("en-US");
			}

			return culture;
		}

		public void InitializeThreadCulture()
		{
			CultureInfo culture = GetCulture();
			// Both cultures are set on the calling thread only, so each thread that needs the
			// configured language must call this itself.
			Thread.CurrentThread.CurrentCulture = culture;
			Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
		}
		#endregion OpcServerConfiguration.InitializeThreadCulture

		#region OpcServerConfiguration.TraceSwitch
		/// <summary>
		/// A TraceSwitch named "OpcConfig" takes its level from the application's diagnostics
		/// configuration, and that level gates every Trace.WriteLine in this class.
		/// </summary>
		private static readonly TraceSwitch _OpcConfig = new TraceSwitch("OpcConfig","Trace Level");
		#endregion OpcServerConfiguration.TraceSwitch

		#region OpcServerConfiguration.Language
		[XmlAttribute("Language")]
		public Language Language
		{
			get{ 
				return _Language;
			}
			set{ 
				_Language = value;
			}
		}
		#endregion OpcServerConfiguration.Language

		#region OpcServerConfiguration.InSightConfigs
		/// <summary>
		/// Each config is written as a repeated "In-Sight" element. On read, XmlSerializer gathers
		/// the elements into an array and assigns it through this setter, so validation happens
		/// there.
		/// </summary>
		[XmlElement("In-Sight")]
		public OpcInSightConfig[] InSightConfigs
		{
			get{
				// The getter returns a new array in sorted-key order each time; replacing its
				// slots does not change the stored list, but its elements are the same config
				// objects.
				OpcInSightConfig[] configs = new OpcInSightConfig[_SortedInSights.Count];
				_SortedInSights.Values.CopyTo(configs, 0);
				if (_OpcConfig.TraceInfo)
					Trace.WriteLine(
						"[" + DateTime.Now.ToLongTimeString() + "] "
						+ "InSightConfigs ->" + configs, _TraceCategory);
				return configs;
			}
			set{ 
				if (_OpcConfig.TraceInfo)
					Trace.WriteLine("InSightConfig[] <-" + value, _TraceCategory);
				// The list is cleared before refilling. If Add fails partway through, the configs
				// added before the failure stay and the rest are never added.
				_SortedInSights.Clear();
				if (value != null) {
					foreach (OpcInSightConfig config in value) {
						// The thrown message has the form "name - error text". When this runs
						// inside XmlSerializer, the exception reaches ReadConfig wrapped in an
						// InvalidOperationException.
						OpcConfigError result = Add(config);
						if (result != OpcConfigError.NoError)
							throw new OpcConfigException(string.Format("{0} - {1}", config.Name, OpcConfigException.GetMessage(result)));
					}
				}
			}
		}
		#endregion OpcServerConfiguration.InSightConfigs

		#region OpcServerConfiguration.FileName
		/// <summary>
		/// Read-only, so XmlSerializer neither writes nor reads it; the file path is not part of
		/// the XML.
		/// </summary>
		public string FileName
		{
			get{ return _FileName;}
		}
		#endregion OpcServerConfiguration.FileName
	
		#region OpcServerConfiguration.ReadConfig
		/// <summary>
		/// Method to read the specified configurations XML file.
		/// </summary>
		/// 
		/// <param name="filePath">Path to the configurations XML file.</param>
		/// 
		/// <returns>OpcServerConfiguration object.</returns>
		public static OpcServerConfiguration ReadConfig(string filePath)
		{
			TextReader reader = null;
			// Both a null and an empty path are reported as InvalidConfigFile before any file
			// access.
			if( filePath == string.Empty || filePath == null)
				throw new OpcConfigException(OpcConfigException.GetMessage(OpcConfigError.InvalidConfigFile));
			try{
				XmlSerializer deserializer = new XmlSerializer(typeof(OpcServerConfiguration));
				// A missing or unreadable file makes the StreamReader constructor throw, and that
				// exception type is not caught here, so it reaches the caller unchanged.
				reader = new StreamReader( filePath );
				OpcServerConfiguration configuration =
					(OpcServerConfiguration)deserializer.Deserialize(reader);
				if( configuration != null ){
					// Records where the configuration came from, since the XML itself does not
					// carry the path.
					configuration._FileName = filePath;
				}
			   return configuration;
			}catch(XmlException xmlException){
				throw new OpcConfigException(OpcConfigException.GetMessage(OpcConfigError.InvalidConfigFile),xmlException);
			}catch(InvalidOperationException invalidOperationException){
				// Rethrows the OpcConfigException raised by the InSightConfigs setter, so the
				// caller gets the message naming the failing In-Sight instead of a generic
				// serializer error. Other InvalidOperationExceptions become InvalidConfigFile.
				if(invalidOperationException.InnerException is OpcConfigException){
					throw invalidOperationException.InnerException;
				}
				throw new OpcConfigException(OpcConfigException.GetMessage(OpcConfigError.InvalidConfigFile),invalidOperationException);
			}finally{
				// Clean up to remove any locks on the file.
				if( reader != null ){ reader.Close();}
			}
		}
		#endregion OpcServerConfiguration.ReadConfig

		#region OpcServerConfiguration.WriteConfig
		/// <summary>
		/// Method to write the specified configurations XML file.
		/// </summary>
		/// 
		/// <param name="filePath">Path to the configurations XML file.</param>
		/// 
		/// <returns></returns>
		/// 
		/// <exception cref="OpcConfigException">
		/// If invalid configuration values exists.
		/// </exception>
		/// 
		/// <exception cref="IOException">
		/// If configurations XML file is in use.
		/// </exception>
		/// 
		/// <exception cref="UnauthorizedAccessException">
		/// If access to configurations XML file is denied.
		/// </exception>
		public StatusDetail WriteConfig(string filePath)
		{
			// Reports failures through the returned StatusDetail rather than by throwing.
			// OpcConfigException maps to ConfigInvalid, IOException (including its subclasses) to
			// ConfigInUse, and UnauthorizedAccessException to ConfigAccess; any other exception
			// propagates.
			TextWriter writer = null;
			StatusDetail detail = StatusDetail.ConfigWritten;
			// A null or empty path returns ConfigInvalid without touching the disk.
			if(filePath == null || filePath.Length == 0){
				return StatusDetail.ConfigInvalid;
			}
			try{
				// Verification runs before any file is created, so an OpcConfigException from it
				// leaves an existing file untouched.
				OpcInSightConfig.VerifyInSights(InSightConfigs);
				XmlSerializer serializer = new XmlSerializer(typeof(OpcServerConfiguration));
				// For a bare file name such as "config.xml" the directory part is empty, so no
				// folder is created. For DefaultConfigFile the versioned folder is created if
				// needed.
				string path = System.IO.Path.GetDirectoryName(filePath);
				if(path.Length > 0){
					Directory.CreateDirectory(path);
				}
				// StreamWriter truncates an existing file at this path.
				writer = new StreamWriter(filePath);
				serializer.Serialize(writer,this);
			}catch( OpcConfigException oe){
				if(_OpcConfig.TraceWarning){
					Trace.WriteLine(
						"[" + DateTime.Now.ToLongTimeString() + "] "
						+ "WriteConfig - " + oe.Message,
						_TraceCategory);
				}
				detail = StatusDetail.ConfigInvalid;
			}catch(IOException oe){
				if(_OpcConfig.TraceWarning){
					Trace.WriteLine(
						"[" + DateTime.Now.ToLongTimeString() + "] "
						+ "WriteConfig - " + oe.Message,
						_TraceCategory);
				}
				detail = StatusDetail.ConfigInUse;
			}catch(UnauthorizedAccessException oe){
				if(_OpcConfig.TraceWarning){
					Trace.WriteLine(
						"[" + DateTime.Now.ToLongTimeString() + "] "
						+ "WriteConfig - " + oe.Message,
						_TraceCategory);
				}
				detail = StatusDetail.ConfigAccess;
			}
			finally{
				// Clean up to remove any locks on the file.
				if(writer != null){
					// Closing in finally releases the file handle on success and on every caught
					// failure alike.
					writer.Close();
				}
			}

			return detail;
		}
		#endregion OpcServerConfiguration.WriteConfig

		#region OpcServerConfiguration.Clone
		/// <summary>
		/// Clone the OpcServerConfiguration instance.
		/// </summary>
		public object Clone()
		{
			OpcServerConfiguration clone;
			if(InSightConfigs == null){
				clone = new OpcServerConfiguration();
			}else{
				XmlSerializer serializer = new XmlSerializer(typeof(OpcServerConfiguration));
				MemoryStream memStream = new MemoryStream();
				TextWriter writer = new StreamWriter(memStream);
				serializer.Serialize(writer,this);
				// The stream is rewound so that deserialization reads the XML just written from
				// its start.
				memStream.Seek(0,SeekOrigin.Begin);
				TextReader reader = new StreamReader(memStream);
				clone = (OpcServerConfiguration)serializer.Deserialize(reader);
				reader.Close();
			}
			return clone;
		}
		#endregion OpcServerConfiguration.Clone

		#region OpcServerConfiguration.this[string insightName]
		public OpcInSightConfig this[string insightName]
		{
			get{ 
				// Lowercases the name to match the stored keys; an unknown name yields null and a
				// null name throws.
				return _SortedInSights[insightName.ToLower()] as OpcInSightConfig;
			}
		}
		#endregion OpcServerConfiguration.this[string insightName]

		#region OpcServerConfiguration.this[host]
		/// <summary>
		/// Finds the config for a discovered host, taking the first match in sorted-key order, and
		/// may update the stored IP address of the matching config.
		/// </summary>
		public OpcInSightConfig this[SolmetorHost host]
		{
			get
			{
				if(host == null){
					return null;
				}
				// The DHCP flag comes from a sensor only when its version string parses to 3.0.0
				// or later; an OpcHost's DhcpIP flag overrides it.
				bool dhcpEnabled = false;
				SolmetorHostSensor sensor = host as SolmetorHostSensor;
				if(sensor != null){
					SolmetorHostVersion version = SolmetorHostVersion.Parse(sensor.VersionString);
					if(version.CompareTo(3, 0, 0) >= 0){
						dhcpEnabled = sensor.IsDhcpEnabled;
					}
				}
				OpcHost opcHost = host as OpcHost;
				if(opcHost != null){
					dhcpEnabled = opcHost.DhcpIP;
				}
				foreach(OpcInSightConfig config in _SortedInSights.Values){
					// With DHCP on, a DNS-based config is matched by case-insensitive DNS name
					// alone. For example, DnsName "cam1" matches host "CAM1", and the stored
					// address is replaced by the host's current one. A DNS config whose name
					// differs is skipped without any IP comparison.
					if(config.UseDNS && dhcpEnabled){
						if(string.Compare(config.DnsName, host.Name, true) != 0){
							continue;
						}
						if(!config.IPAddress.Equals(host.IPAddress)){
							config.IPAddress = host.IPAddress;
						}
						return config;
					}
					// Otherwise, including every DNS config when DHCP is off, the config is
					// matched by equal IP address.
					if(config.IPAddress.Equals(host.IPAddress)){
						if(config.UseDNS){
							config.IPAddress = host.IPAddress;
						}
						return config;
					}
				}
				return null;
			}
		}
		#endregion OpcServerConfiguration.this[host]

		#region OpcServerConfiguration.GetConfig
		/// <summary>
		/// Like the host indexer but without the DHCP rule. DNS configs match only by
		/// case-insensitive name and the others only by IP, nothing is modified, and the first
		/// match in sorted-key order wins.
		/// </summary>
		public OpcInSightConfig GetConfig(SolmetorHost host)
		{
			OpcInSightConfig match = null;
			if(host == null){
				return match;
			}
			foreach(OpcInSightConfig result in _SortedInSights.Values){
				if(result.UseDNS){
					if(result.DnsName.ToLower() == host.Name.ToLower()){
						match = result;
						break;
					}
				}else if(result.IPAddress.Equals(host.IPAddress)){
					match = result;
					break;
				}
			}
			return match;
		}
		#endregion OpcServerConfiguration.GetConfig
		#region OpcServerConfiguration.Members
		/// <summary>
		/// Compared against a culture's parent name in GetCulture.
		/// </summary>
		private static readonly string[] sSupportedLanguages = 
			new string[] { "en", "fr", "de", "ja", "es", "zh-CHS", "ko" };
		/// <summary>
		/// Maps a lowercased In-Sight name to its OpcInSightConfig; created in the constructor and
		/// never replaced.
		/// </summary>
		private readonly SortedList _SortedInSights;
		private Language _Language;
		private string _FileName;
		/// <summary>
		/// Keeps subscribers out of runtime serialization.
		/// </summary>
		[NonSerialized]
		private OpcServerConfigurationChangedHandler _OpcServerConfigurationChanged;
		#endregion OpcServerConfiguration.Members
	}// end class OpcServerConfiguration
	#endregion OpcServerConfiguration


	

	#region OpcConfigException
	/// <summary>
	/// Summary description for OpcConfigException.
	/// </summary>
	public class OpcConfigException : ApplicationException
	{
		#region OpcConfigException.Constructors
		/// <summary>
		/// Constructor of the OpcConfigException class.
		/// </summary>
		public OpcConfigException()
		{
		}

		/// <summary>
		/// Overloaded constructor of the OpcConfigException class.
		/// </summary>
		/// <param name="message">Exception message.</param>
		public OpcConfigException(string message): base(message) {
			// Every exception built with a message is traced at error level as soon as it is
			// created, even if a caller later catches it; the parameterless constructor does not
			// trace.
			if(_OpcConfig.TraceError)
				Trace.WriteLine("[" + DateTime.Now.ToLongTimeString() + "] "
					+ "OpcConfigException() " + message,_TraceCategory);
		}

		/// <summary>
		/// Overloaded constructors of the OpcConfigException class.
		/// </summary>
		/// <param name="message">Exception message.</param>
		/// <param name="inner">
		/// Instance of the InnerException passed to the ApplicationException base class.
		/// </param>
		public OpcConfigException(string message ,Exception inner) : base(message,inner) {
			if(_OpcConfig.TraceError)
				Trace.WriteLine("[" + DateTime.Now.ToLongTimeString() + "] "
					+ "OpcConfigException() " + message,_TraceCategory);
		}
		#endregion OpcConfigException.Constructors


		#region OpcConfigException.StaticMethods
		/// <summary>
		/// Maps each known error code to a string from the server's resource class. NoError gives
		/// an empty string, and any unlisted code gives the fixed text "Unknown Error".
		/// </summary>
		public static string GetMessage(OpcConfigError errorNumber)
		{
			switch(errorNumber){
				case OpcConfigError.NoError:
					return "";
				case OpcConfigError.DuplicateInSight:
					return Resources.OpcServer.DuplicateInSight;
				case OpcConfigError.DuplicateTagName:
					return Resources.OpcServer.DuplicateTagName;
				case OpcConfigError.InvalidAccess:
					return Resources.OpcServer.InvalidAccess;
				case OpcConfigError.InvalidConfigFile:
					return Resources.OpcServer.InvalidConfigFile;
				case OpcConfigError.InvalidDataType:
					return Resources.OpcServer.InvalidDataType;
				case OpcConfigError.InvalidDnsName:
					return Resources.OpcServer.InvalidDnsName;
				case OpcConfigError.InvalidInitialValue:
					return Resources.OpcServer.InvalidInitialValue;
				case OpcConfigError.InvalidInSightElement:
					return Resources.OpcServer.InvalidInSightElement;
				case OpcConfigError.InvalidInSightName:
					return Resources.OpcServer.InvalidInSightName;
				case OpcConfigError.InvalidIPAddress:
					return Resources.OpcServer.InvalidIPAddress;
				case OpcConfigError.InvalidPassword:
					return Resources.OpcServer.InvalidPassword;
				case OpcConfigError.InvalidPortNumber:
					return Resources.OpcServer.InvalidPortNumber;
				case OpcConfigError.InvalidTagElement:
					return Resources.OpcServer.InvalidTagElement;
				case OpcConfigError.InvalidTagName:
					return Resources.OpcServer.InvalidTagName;
				case OpcConfigError.InvalidUserName:
					return Resources.OpcServer.InvalidUserName;
				case OpcConfigError.MissingInSightName:
					return Resources.OpcServer.MissingInSightName;
				case OpcConfigError.MissingTagDataType:
					return Resources.OpcServer.MissingTagDataType;
				case OpcConfigError.MissingTagName:
					return Resources.OpcServer.MissingTagName;
				case OpcConfigError.NoInSightsDefined:
					return Resources.OpcServer.NoInSightsDefined;
				case OpcConfigError.NoTagsDefined:
					return Resources.OpcServer.NoTagsDefined;
				default:
					return "Unknown Error";
			}
		}
		#endregion OpcConfigException.StaticMethods


		#region OpcConfigException.Data
		#region OpcConfigException.TraceSwitch
		/// <summary>
		/// This switch has the same name as the one in OpcServerConfiguration, so one configured
		/// level controls tracing in both classes; only the category differs.
		/// </summary>
		private static readonly TraceSwitch _OpcConfig = new TraceSwitch("OpcConfig","Trace Level");
		#endregion OpcConfigException.TraceSwitch
		#region OpcConfigException.TraceCategory
		private const string _TraceCategory = "OpcConfigException";
		#endregion OpcConfigException.TraceCategory
		#endregion OpcConfigException.Data
	}// end class OpcConfigException
	#endregion OpcConfigException
	

	#region OpcServerConfigurationChangedEventArgs
	/// <summary>
	/// Summary description for OpcServerConfigurationChangedEventArgs.
	/// </summary>
	public class OpcServerConfigurationChangedEventArgs : EventArgs
	{
		#region OpcServerConfigurationChangedEventArgs.Data
		/// <summary>
		/// Read-only fields set once in the constructor, so handlers cannot change the event data.
		/// </summary>
		private readonly OpcServerChange _ServerChange;
		private readonly string _SensorName;
		private readonly string _TagName;
		#endregion OpcServerConfigurationChangedEventArgs.Data

		#region OpcServerConfigurationChangedEventArgs.Construction
		public OpcServerConfigurationChangedEventArgs(
			OpcServerChange typeOfChange,
			string sensorName,
			string tagName)
		{
			_ServerChange = typeOfChange;
			_SensorName = sensorName;
			_TagName = tagName;
		}// constructor
		#endregion OpcServerConfigurationChangedEventArgs.Construction


		#region OpcServerConfigurationChangedEventArgs.Properties
		public OpcServerChange ServerChange
		{
			get{ return _ServerChange; }
		}

		public string SensorName
		{
			get{ return _SensorName; }
		}

		public string TagName
		{
			get{ return _TagName; }
		}
		#endregion OpcServerConfigurationChangedEventArgs.Properties
	}// end class OpcServerConfigurationChangedEventArgs
	#endregion OpcServerConfigurationChangedEventArgs

	#region OpcTagConfig
	/// <summary>
	/// Summary description for OpcTagConfig.
	/// </summary>
	[Serializable]
	public class OpcTagConfig : IItemConfiguration, ICloneable
	{
		/// <summary>
		/// XmlSerializer needs a public parameterless constructor to create tags while reading the
		/// XML.
		/// </summary>
		public OpcTagConfig(){}

		#region OpcTagConfig.TraceSwitch
		private static readonly TraceSwitch OpcConfig = new TraceSwitch("OpcConfig","Trace Level");
		#endregion OpcTagConfig.TraceSwitch

		#region OpcTagConfig.TraceCategory
		private const string _TraceCategory = "OpcConfigTag";
		#endregion OpcTagConfig.TraceCategory

		#region OpcTagConfig.Writable
		public bool Writable
		{
			// A flag test, so any Access value that includes the Write bit counts as writable.
			get{ return (Access & OpcAccessRights.Write) == OpcAccessRights.Write ? true : false; }
		}
		#endregion OpcTagConfig.Writable

		#region OpcTagConfig.Name
		private const int MaxTagNameLength = 50;
		private string _Name;
		[XmlAttribute("Name")]
		public string Name
		{
			get
			{
				if(OpcConfig.TraceInfo)
					Trace.WriteLine("[" + DateTime.Now.ToLongTimeString() + "] Tag Name -> " + _Name,_TraceCategory);

				// A tag that was never named reads as an empty string, never null.
				if(_Name == null){
					return string.Empty;
				}
				else{
					return _Name;
				}
			}
			set
			{
				if(OpcConfig.TraceInfo)
					Trace.WriteLine("[" + DateTime.Now.ToLongTimeString() + "] Tag Name <- " + value,_TraceCategory);
			
				// Names are checked before anything is stored, so an invalid name throws and
				// leaves the tag unchanged.
				if(!IsValidTagName(value)){
					throw new OpcConfigException(string.Format(
						"{0}->{1}", OpcConfigException.GetMessage(OpcConfigError.InvalidTagName),value));
				}

				// If the tag name is a predefined tag, then assign its datatype.  If the
				// predefined tag has an initial value of an empty string,
				// set the initial value to the a valid default using the specified data type.  Some
				// predefined tags can have initial values - the current sensor name for example.
				OpcTagConfig predefTag = OpcTag.GetPredefinedTag(value);
				if(predefTag != null){
					// A predefined tag name fixes the type by writing _Type directly, skipping the
					// DataType setter's guard and value reset. A default initial value is filled
					// in only if none has been set yet.
					_Type = predefTag.DataType;
					if(_InitialValue == string.Empty){
						ValueAsString = GetDefaultValueAsString(_Type);
					}
				}
				// Set the tags name.
				_Name = value;
			}
		}
		#endregion OpcTagConfig.Name

		#region OpcTagConfig.DataType
		private OpcTag.DataType _Type = OpcTag.DataType.Invalid;
		[XmlAttribute("Type")]
		public  OpcTag.DataType DataType
		{
			get
			{
				if(OpcConfig.TraceInfo)
					Trace.WriteLine("[" + DateTime.Now.ToLongTimeString() + "] Type -> " + _Type,_TraceCategory);

				return _Type;
			}
			set
			{
				// Once the tag has a predefined name, type assignments are ignored, so the type
				// set by the Name setter stays in place.
				if(_Name != null && OpcTag.IsPredefinedTag(Name)){
					if(OpcConfig.TraceWarning)
						Trace.WriteLine(Name + " ignoring Type <- " + value,_TraceCategory);
					return;
				} else {
					if(OpcConfig.TraceInfo)
						Trace.WriteLine("[" + DateTime.Now.ToLongTimeString() + "] Type <- " + value,_TraceCategory);

					_Type = value;
					// Every accepted type change replaces the initial value with that type's
					// default, so an initial value must be assigned after the type or it is lost.
					ValueAsString = GetDefaultValueAsString(value);
				}
			}
		}
		#endregion OpcTagConfig.DataType

		#region OpcTagConfig.Access
		private OpcAccessRights _Access = OpcAccessRights.Read;
		[XmlAttribute("Access")]
		public OpcAccessRights Access
		{
			get
			{ 
				if(OpcConfig.TraceInfo)
					Trace.WriteLine("[" + DateTime.Now.ToLongTimeString() + "] Access -> " + _Access,_TraceCategory);

				return _Access;
			}
			set
			{ 
				if(OpcConfig.TraceInfo)
					Trace.WriteLine("[" + DateTime.Now.ToLongTimeString() + "] Access <- " + value,_TraceCategory);

				_Access = value;
			}
		}
		#endregion OpcTagConfig.Access

		#region OpcTagConfig.InitialValue
		/// <summary>
		/// Starts empty, which is the state the Name setter checks before filling in a default.
		/// </summary>
		private string _InitialValue = string.Empty;
		[XmlAttribute("InitialValue")]
		public string ValueAsString
		{
			get
			{
				return _InitialValue;
			}
			set
			{
				if(OpcConfig.TraceInfo)
					Trace.WriteLine("[" + DateTime.Now.ToLongTimeString() + "] InitialValue <- " + value,_TraceCategory);

				_InitialValue = value;
			}
		}
		#endregion OpcTagConfig.InitialValue

		#region OpcTagConfig.Value
		/// <summary>
		/// Parses the stored string with the invariant culture, so "1.5" reads the same whatever
		/// culture InitializeThreadCulture set. A failed conversion or an unknown type is rethrown
		/// as InvalidInitialValue with the tag name; for example, Integer with "abc" gives
		/// "message-&gt;TagName".
		/// </summary>
		public object Value
		{
			get
			{ 
				try{
					object result;
					switch(_Type){
						case OpcTag.DataType.Boolean:
							result = Convert.ToBoolean(_InitialValue, CultureInfo.InvariantCulture);
							break;
						case OpcTag.DataType.Float:
							result = Convert.ToSingle(_InitialValue, CultureInfo.InvariantCulture);
							break;
						case OpcTag.DataType.Integer:
							result = Convert.ToInt32(_InitialValue, CultureInfo.InvariantCulture);
							break;
						case OpcTag.DataType.String:
							result = _InitialValue;
							break;
						default:
							throw new OpcConfigException(string.Format(
							   "{0}->{1}",OpcConfigException.GetMessage(
							   OpcConfigError.InvalidInitialValue),_Name));
					}
					if(OpcConfig.TraceInfo)
						Trace.WriteLine("Value -> " + result,_TraceCategory);
					return result;
				}
				catch(Exception e){
					if(OpcConfig.TraceError)
						Trace.WriteLine(e.Message,_TraceCategory);
					throw new OpcConfigException(string.Format(
						"{0}->{1}",OpcConfigException.GetMessage(
						OpcConfigError.InvalidInitialValue),_Name));
				}
			}
		}
		#endregion OpcTagConfig.Value

		#region OpcTagConfig.GetDefaultValueAsString
		/// <summary>
		/// Boolean defaults to "true", while Float, Integer and String all default to "0". Invalid
		/// returns the resource text TypeInvalid, and any other value throws InvalidDataType.
		/// </summary>
		private static string GetDefaultValueAsString(OpcTag.DataType type)
		{
			switch(type){
				case OpcTag.DataType.Boolean:
					return "true";
				case OpcTag.DataType.Float:
					return "0";
				case OpcTag.DataType.Integer:
					return "0";
				case OpcTag.DataType.String:
					return "0";
				case OpcTag.DataType.Invalid:
					return Resources.OpcServer.TypeInvalid;
				default:
					throw new OpcConfigException(OpcConfigException.GetMessage(
						OpcConfigError.InvalidDataType));
			}
		}
		#endregion OpcTagConfig.GetDefaultValueAsString

		#region OpcTagConfig.Verify
		/// <summary>
		/// Verify if OpcTagConfig is valid.
		/// </summary>
		/// 
		/// <returns>OpcConfigError.</returns>
		public OpcConfigError Verify()
		{
			// Checks run in a fixed order and the first failure is returned. DiscreteOnline,
			// GuiOnline and AcquisitionCount must be exactly read-only, with names compared
			// case-sensitively.
			if(Name == null || Name == string.Empty){
				return OpcConfigError.MissingTagName;
			}
			if(DataType == OpcTag.DataType.Invalid){
				return OpcConfigError.InvalidDataType;
			}
			if(OpcTag.IsPredefinedTag(Name)){
				// Validate the access of the Discrete Online tag.
				if(Name == "DiscreteOnline" && Access != OpcAccessRights.Read){
					return OpcConfigError.InvalidAccess;
				}
				// Validate the access of the GUI Online tag.
				if(Name == "GuiOnline" && Access != OpcAccessRights.Read){
					return OpcConfigError.InvalidAccess;
				}
				// Validate the access of the Acquisition Count tag.
				if(Name == "AcquisitionCount" && Access != OpcAccessRights.Read){
					return OpcConfigError.InvalidAccess;
				}
			}
			return OpcConfigError.NoError;
		}
		#endregion OpcTagConfig.Verify

		#region OpcTagConfig.VerifyTag
		/// <summary>
		/// Verify if OpcTag is valid.
		/// </summary>
		/// 
		/// <param name="tag">Tag to validate.</param>
		/// 
		/// <returns>OpcConfigError.</returns>
		public static OpcConfigError VerifyTag(OpcTagConfig tag)
		{
			// Applies the same checks as Verify to a tag passed in, with a null tag reported as
			// InvalidTagElement.
			if(tag == null){
				return OpcConfigError.InvalidTagElement;
			}
			if(tag.Name == null || tag.Name == string.Empty){
				return OpcConfigError.MissingTagName;
			}
			if(tag.DataType == OpcTag.DataType.Invalid){
				return OpcConfigError.InvalidDataType;
			}
			if(OpcTag.IsPredefinedTag(tag.Name)){
				// Validate the access of the Discrete Online tag.
				if(tag.Name == "DiscreteOnline" && tag.Access != OpcAccessRights.Read){
					return OpcConfigError.InvalidAccess;
				}
				// Validate the access of the GUI Online tag.
				if(tag.Name == "GuiOnline" && tag.Access != OpcAccessRights.Read){
					return OpcConfigError.InvalidAccess;
				}
				// Validate the access of the Acquisition Count tag.
				if(tag.Name == "AcquisitionCount" && tag.Access != OpcAccessRights.Read){
					return OpcConfigError.InvalidAccess;
				}
			}
			return OpcConfigError.NoError;
		}
		#endregion OpcTagConfig.VerifyTag

		#region OpcTagConfig.IsValidTagName
		/// <summary>
		/// Determine if the specified tag name is valid.
		/// </summary>
		/// <param name="name">Tag name to test.</param>
		/// <returns><b>true</b> if the specified tag name is valid of <b>false</b> if not.</returns>
		public static bool IsValidTagName(string name)
		{
			// A valid name has 1 to 50 characters, all letters, digits, '_', '.' or apostrophe,
			// and does not start with a digit. A null name throws on Length.
			bool result = true;
			if(name.Length <= MaxTagNameLength && name.Length > 0){
				char[] test = name.ToCharArray();
				for(int i = 0; i <test.Length; i++){
					if(!Char.IsLetterOrDigit(test[i]) && test[i] != '_' && test[i] != '.' && test[i] != '\''){
						result = false;
						break;
					}
				}
				if(result && Char.IsDigit(test[0])){
					result = false;
				}
				
				// Rejects one letter followed only by digits: "A12" fails, while "AB1", "A1b" and
				// the single letter "A" pass. "_1" skips this test because '_' is not a letter.
				if(result && Char.IsLetter(test[0]) && test.Length > 1) {
					int j = 1;
					for ( ;j < test.Length; j++) {
						if ( !Char.IsDigit(test[j])) {
							break;
						}
					}
					if (j >= test.Length) {
						result = false;
					}
				} 
			}else{
				result = false;
			}
			return result;
		}
		#endregion OpcTagConfig.IsValidTagName

		#region OpcTagConfig.Clone
		/// <summary>
		/// Clone an OpcTagConfig instance.
		/// </summary>
		/// <returns>A cloned instance of OpcTagConfig.</returns>
		public object Clone()
		{
			// Name is copied first so the copy's Name setter applies predefined-tag typing before
			// the other fields are copied.
			OpcTagConfig clone = new OpcTagConfig();
			clone.Name = Name;
			clone.Access = Access;
			clone.ValueAsString = ValueAsString;
			clone.DataType = DataType;
			return clone;
		}
		#endregion OpcTagConfig.Clone
	}
	#endregion OpcTagConfig
}// end namespace Cognex.InSight.Opc.Server
