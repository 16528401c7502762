namespace Cognex.InSight.Opc.Server
{
	using System;
	using System.Collections;
	using System.Net;
	using System.Diagnostics;
	using System.Xml;
	using System.Xml.Serialization;
	using System.IO;

	using Cognex.InSight;
	using Cognex.InSight.Sensor;
	using Cognex.InSight.Internal;
	using Cognex.Telvaren.Net.Implementation.Security;
	using System.Text.RegularExpressions;

	/// <summary>
	/// The client's externally faceted configuration.
	/// </summary>
	[Serializable]
	public class OpcInSightConfig : ICloneable, IInSightConnectionConfig
	{
		private static readonly TraceSwitch OpcConfig = new TraceSwitch("OpcConfig", "Trace Level");

        /// <summary>
        /// Default keep-alive arguments are passed as given to KeepAlive; the unit of the numbers
        /// is fixed by that type.
        /// </summary>
        private KeepAlive _KeepAliveValues = new KeepAlive(true, 4000, 1000);
		private IPAddress _IPAddress = IPAddress.Parse("127.0.0.1");
		private string _Username = "admin";
		private string _Password = string.Empty;
		private int _Port = 50000;
							 
		private object _Bag;
		private object _Bag2;

		private string _Name;
		private string _DnsName;
        private bool _UseDNS = true;
		private readonly SortedList _SortedTags;
		
		private const string _TraceCategory = "OpcConfigInSight";
		
		public const int MinOpcChannelPortNumber = 1024;
		public const int MaxOpcChannelPortNumber = 0xFFFF;
		
		/// <summary>
		/// Gets a tag config from the list by tag name.
		/// </summary>
		/// In:
		///		string tagName: name of tag
		/// Returns:
		///		OpcTagConfig: tag config requested
		public OpcTagConfig this[string tagName]
		{
			// Case-insensitive lookup. Returns null for an unknown tag, and throws when tagName is
			// null.
			get{return (OpcTagConfig)_SortedTags[tagName.ToLower()];}
		}
		
		/// <summary>
		/// Adds a tag config to this InSight's config
		/// </summary>
		/// In:
		///		OpcTagConfig tagConfig: tag config to add
		/// Returns:
		///		OpcConfigError: result
		public OpcConfigError Add
		(
			OpcTagConfig tagConfig
		)
		{
			// Verify runs first; a tag that fails it is never stored. Duplicate check: "Result"
			// and "result" clash.
			OpcConfigError error = tagConfig.Verify();
			if (error == OpcConfigError.NoError)
			{
				if(_SortedTags.ContainsKey(tagConfig.Name.ToLower()))
					error = OpcConfigError.DuplicateTagName;
				else
					_SortedTags.Add(tagConfig.Name.ToLower(), tagConfig);
			}
			return error;
		}

		public OpcConfigError Replace
		(
			OpcTagConfig oldConfig,
			OpcTagConfig newConfig
		)
		{
			// Removing first lets a tag keep its own name. If the new tag fails, the old one is
			// re-added, and that result is ignored.
			_SortedTags.Remove(oldConfig.Name.ToLower());

			OpcConfigError error = Add(newConfig);
			if (error != OpcConfigError.NoError)
			{
				// If we could not add the new tag, re-add the old one.
				Add(oldConfig);
			}
			return error;
		}


		/// <summary>
		/// Initializes a new instance of the OpcInSightConfig class.
		/// </summary>
		public OpcInSightConfig()
		{
			_SortedTags = new SortedList();
		}
		
		/// <summary>
		/// The sensor's name.
		/// The configured name must match the sensor's internal name at run time.
		/// </summary>
		[XmlAttribute]
		public string Name
		{
			get
			{
				if (_Name != null)
					return _Name;
				
				return string.Empty;
			}
			
			set
			{
				if (!SolmetorHost.IsValidSensorName(value, false))
				{
					string strErr = OpcConfigException.GetMessage(OpcConfigError.InvalidInSightName) + "->" + value;
					throw new OpcConfigException(strErr);
				}
				
				// The first name also becomes the DNS name, so DnsName must hold a valid host
				// name. Later renames leave DnsName unchanged.
				if (DnsName == null)
					DnsName = value;
				
				_Name = value;
			}
		}

        /// <summary>
        /// Gets or sets the name of the DNS.
        /// </summary>
        /// <value>The name of the DNS.</value>
        [XmlAttribute]
        public string DnsName
        {
            get
            {
                return _DnsName;
            }
            set
            {
                if (!SolmetorHost.IsValidHostName(value, false))
                {
                    string strErr = _Name + " - " + OpcConfigException.GetMessage(OpcConfigError.InvalidDnsName) + "->" + value;
                    throw new OpcConfigException(strErr);
                }
                _DnsName = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether DNS is used to connect to a sensor.
        /// </summary>
        /// <value><c>true</c> if [use DNS]; otherwise, <c>false</c>.</value>
        [XmlAttribute]
        public bool UseDNS
        {
            get 
            { 
                return _UseDNS; 
            }
            set
            {
                _UseDNS = value;
            }
        }

        /// <summary>
        /// Gets or sets the IP address.
        /// </summary>
        /// <value>The IP address.</value>
        [XmlAttribute("IP")]
        public string IPString
        {
            get
            {
                if (_IPAddress == null)
                    return string.Empty;

                return _IPAddress.ToString();
            }
            set
            {
                if (!SolmetorHost.IsValidHostIPAddress(value))
                {
                    string strErr = _Name + " - " + OpcConfigException.GetMessage(OpcConfigError.InvalidIPAddress) + "->" + value;
                    throw new OpcConfigException(strErr);
                }

                // Without DNS the value must have four dot-separated parts, which rejects shorter
                // IPv4 forms and IPv6.
                if (value.ToString().Split('.').Length != 4 && !_UseDNS)
                {
                    string strErr = _Name + " - " + OpcConfigException.GetMessage(OpcConfigError.InvalidIPAddress) + "->" + value;
                    throw new OpcConfigException(strErr);
                }
                // IPAddress.Parse reports bad input with FormatException, which this catch does
                // not take; only InvalidOperationException is turned into OpcConfigException.
                try
                {
                    IPAddress = IPAddress.Parse(value);
                }
                catch (System.InvalidOperationException)
                {
                    string strErr = _Name + " - " + OpcConfigException.GetMessage(OpcConfigError.InvalidIPAddress) + "->" + value;
                    throw new OpcConfigException(strErr);
                }
            }
        }

        /// <summary>
        /// Gets or sets the IP address.
        /// </summary>
        /// <value>The IP address.</value>
        [XmlIgnore]
        public System.Net.IPAddress IPAddress
        {
            get
            {
                return _IPAddress;
            }
            set
            {
                _IPAddress = value;
            }
        }

        

		/// <summary>
		/// The port number on which the SolmetorServerChannel is running in the sensor.
		/// </summary>
		[XmlAttribute]
		public int Port
		{
			get
			{
				return _Port;
			}
			set
			{
				// Accepted range is 1024 to 65535 inclusive. An out-of-range value leaves the old
				// port in place.
				if (value < MinOpcChannelPortNumber || value > MaxOpcChannelPortNumber)
				{
					string strErr = _Name + " - " + OpcConfigException.GetMessage(OpcConfigError.InvalidPortNumber) + "->" + value;
					throw new OpcConfigException(strErr);
				}

				_Port = value;
			}
		}

		/// <summary>
		/// The username to send to the sensor when opening a communications channel.
		/// The username must exist in the sensor's internal account list.
		/// </summary>
		[XmlElement]
		public string Username
		{
			get
			{
				return _Username;
			}
			set
			{
				if (!IsValidUserName(value))
				{
					string strErr = _Name + " - " + OpcConfigException.GetMessage(OpcConfigError.InvalidUserName) + "->" + value;
					throw new OpcConfigException(strErr);
				}

				_Username = value;
			}
		}
		
		/// <summary>
		/// Unencrypted password for communications channel authentication.
		/// The password must match the username in the sensor's internal account list.
		/// </summary>
		[XmlIgnore]
		public string Password
		{
			get
			{
				return _Password;
			}
			// The length rule (at most 15 characters) is applied only here. EncryptedPassword
			// bypasses it when the config is loaded from XML.
			set // set decrypted
			{
				if (!IsValidPassword(value))
				{
					string strErr = _Name + " - " + OpcConfigException.GetMessage(OpcConfigError.InvalidPassword);
					throw new OpcConfigException(strErr);
				}
				_Password = value;
			}
		}

        /// <summary>
        /// Gets or sets the encrypted password.
        /// </summary>
        /// <value>The encrypted password.</value>
        [XmlElement("Password")]// gets/sets encrypted
        public string EncryptedPassword
        {
            get
            {
                return System.Text.Encoding.ASCII.GetString(Encrypt.av_encrypt(_Password));
            }
            set
            {
                _Password = Encrypt.av_decrypt(value);
            }
        }

		/// <summary>
		/// The keep-alive value for the socket in ms.
		/// </summary>
		[XmlElement("KeepAlive")]
		public KeepAlive KeepAliveValues
		{
			get
			{
				return _KeepAliveValues;
			}
			set
			{
				_KeepAliveValues = value;
			}
		}
		
		/// <summary>
		/// Gets or sets an array of tags.
		/// </summary>
		[XmlElement("Tag")]
		public OpcTagConfig[] Tags
		{
			get
			{
				// Returns a fresh copy sorted by lower-cased name. Changing the array does not
				// change the config.
				OpcTagConfig[] configs = new OpcTagConfig[_SortedTags.Count];
				_SortedTags.Values.CopyTo(configs, 0);
				
				return configs;
			}
			set 
			{
				// Existing tags are cleared first. If a tag fails partway through, the tags added
				// before it remain and the exception names the sensor and the tag.
				_SortedTags.Clear();
				
				if (value == null)
					return;

				foreach(OpcTagConfig config in value)
				{
					OpcConfigError error = Add(config);
					if (error != OpcConfigError.NoError)
						throw new OpcConfigException(
                            Name + OpcTag.TagDelimiter + config.Name + " - " + OpcConfigException.GetMessage(error));
				}
			}
		}
		
		#region Bag
		public object GetBag()
		{
			return _Bag;
		}

		public void SetBag(object bag)
		{
			_Bag = bag;
		}
		
		[XmlIgnore]
		public object Bag2
		{
			get
			{
				return _Bag2;
			}
			set
			{
				_Bag2 = value;
			}
		}
		#endregion // Bag
		
		#region Static configuration methods
		/// <summary>
		/// Verifies an array of InSight configs.
		/// </summary>
		/// In:
		///		OpcInSightConfig[] InSights: array of InSight configs to check
		/// Returns:
		///		nothing
		public static void VerifyInSights
		(
			OpcInSightConfig[] insights
		)
		{
			// Duplicates are checked before each config is verified; a null element throws in
			// Equals.
			OpcInSightConfig conflict = FindDuplicates(insights);
			if (conflict != null)
                throw new OpcConfigException(string.Format("{0} - {1}", conflict.Name, OpcConfigException.GetMessage(OpcConfigError.DuplicateInSight)));

			foreach(OpcInSightConfig insight in insights)
			{
				OpcConfigError result =
					VerifyInSightConfig(insight);
				if (result != OpcConfigError.NoError)
                    throw new OpcConfigException(string.Format("{0} - {1}", insight.Name, OpcConfigException.GetMessage(result)));
			
				// Tags never returns null, so only the empty-array check can fire.
				if (insight.Tags == null)
            		throw new OpcConfigException(string.Format("{0} - {1}", insight.Name, OpcConfigException.GetMessage(OpcConfigError.NoTagsDefined )));

				if (insight.Tags.Length == 0)
            		throw new OpcConfigException(string.Format( "{0} - {1}", insight.Name, OpcConfigException.GetMessage( OpcConfigError.NoTagsDefined )));

				insight.VerifyTags();
			}
		}

		/// <summary>
		/// Searches InSight configs for duplicates.
		/// </summary>
		/// In:
		///		OpcInSightConfig[] insights: array of InSight configs to search in
		/// Returns:
		///		OpcInSightConfig: first duplicate found, or null if no duplicates
		public static OpcInSightConfig FindDuplicates
		(
			OpcInSightConfig[] insights
		)
		{
			if (insights == null || insights.Length == 0)
				return null;

			for (int i = 0; i < insights.Length; i++)
			{
				for (int j = i + 1; j < insights.Length; j++)
				{
					// Uses the overridden Equals, so a name match, a DNS name match, or an IP plus
					// port match counts as a duplicate. Returns the earlier of the pair.
					if (insights[j].Equals(insights[i]))
					{	
						return insights[i];
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Determines whether this instance of OpcInSightConfig is valid.
		/// </summary>
		public OpcConfigError Verify()
		{
			if (Name == null)
				return OpcConfigError.MissingInSightName;

			if (Name.Length == 0)
				return OpcConfigError.MissingInSightName;

			return OpcConfigError.NoError;
		}

		/// <summary>
		/// Determines whether the specified instance of OpcInSightConfig is valid.
		/// </summary>
		/// In:
		///		OpcInSightConfig config: instance of OpcInSightConfig to verify
		public static OpcConfigError VerifyInSightConfig(	
			OpcInSightConfig insight
		)
		{
			if (insight == null)
				return OpcConfigError.InvalidInSightElement;
			if (insight.Name == null)
				return OpcConfigError.MissingInSightName;
			if (insight.Name.Length == 0)
				return OpcConfigError.MissingInSightName;
			return OpcConfigError.NoError;
		}
		
		private const int MaxPasswordLength = 15;
		private const int MaxUserNameLength = 15;

		/// <summary>
		/// Validates a password.
		/// </summary>
		/// In:
		///		string password: password to validate
		/// Returns:
		///		bool: true if password is valid
		public static bool IsValidPassword
		(
			string password
		)
		{
			// Throws on a null password or user name.
			if (password.Length <= MaxPasswordLength)
				return true;

			return false;
		}

		/// <summary>
		/// Validates a username.
		/// </summary>
		/// In:
		///		string name: name to validate
		/// Returns:
		///		bool: true if username is valid
		public static bool IsValidUserName
		(
			string name
		)
		{
			bool bRetVal = false;

			if (name.Length <= MaxUserNameLength)
			{
				// Only word characters are allowed; \w already includes underscore. Empty names
				// pass.
				bRetVal = !Regex.IsMatch(name, @"[^\w_]");  //alphanumeric or underscore only
			}

			return bRetVal;
		}
		#endregion //Static configuration methods
		
		#region Overrides
		/// <summary>
		/// Determines whether this config refers to the given host,
		/// by DNS name or, when DNS is not used, by IP address.
		/// </summary>
		public bool MatchesSolmetorHost(SolmetorHost host)
		{
			if (host == null)
				return false;

			if (!_UseDNS)
			{
				// Throws when IPAddress is null.
				return IPAddress.Equals(host.IPAddress);
			}

			// DNS matching is case-sensitive, unlike the name match in Equals.
			return (String.Compare(_DnsName, host.Name) == 0);
		}

		// overridden to allow for comparing DNS names and IP addresses
		public override bool Equals
		(
			Object obj
		)
		{
			OpcInSightConfig cfgInSight = obj as OpcInSightConfig;
			if (cfgInSight == null)
				return false;
				
			// A case-insensitive name match wins before any address check.
			if(String.Compare(_Name, cfgInSight._Name, true) == 0)
				return true;
				
			// Configs with different UseDNS settings are never equal unless their names match.
			if(this.UseDNS && cfgInSight.UseDNS)
			{
				return (_DnsName == cfgInSight._DnsName);
			}
			else if(!this.UseDNS && !cfgInSight.UseDNS)
			{
				return (IPAddress.Equals(cfgInSight.IPAddress) && (Port == cfgInSight.Port));
			}
			
			return false;
		}

		// overridden to allow for comparing DNS names and IP addresses
		public override int GetHashCode()
		{
			// Equals can match on the name alone, the DNS name alone, or the IP address and
			// port alone, so only a constant hash is consistent with it.
			return 0;
		}

		#endregion // Overrides

		/// <summary>
		/// Verifies the tags.
		/// </summary>
		public void VerifyTags()
		{
			foreach(OpcTagConfig tag in _SortedTags.Values)
			{
				OpcConfigError error = tag.Verify();
				if (error != OpcConfigError.NoError)
					throw new OpcConfigException(this.Name + OpcTag.TagDelimiter + 
                        tag.Name + " - " + OpcConfigException.GetMessage(error));
			}
		}
		
		#region ICloneable
		/// <summary>
		/// Clone the config by serializing to a readerwriter and back
		/// </summary>
		/// <returns>A OpcInSightConfig Object containing a clone of this one</returns>
		public object Clone() 
		{
			// An XML round trip gives a deep copy of the serialized properties only. Bag, Bag2 and
			// the plain password path are skipped. The password comes back through
			// EncryptedPassword, and Name is checked again.
			XmlSerializer writer = new XmlSerializer(typeof(OpcInSightConfig));
			MemoryStream ms = new MemoryStream();
			
			TextWriter tw = new StreamWriter(ms);
			writer.Serialize(tw, this);
			ms.Seek(0, SeekOrigin.Begin);
			TextReader tr = new StreamReader(ms);
			OpcInSightConfig newconfig = (OpcInSightConfig)writer.Deserialize(tr);
			tr.Close();

			return newconfig;
		}
		#endregion
	}
}
