/*
 * Holds the server's user options (dialog settings, toolbar layouts, log limits, logon
 * credentials, keep-alive timing, update rate, language and the supported device list) and saves
 * them to an XML file with XmlSerializer, then loads them back from it. Read deserializes the
 * file. If that fails, it builds a default instance seeded from SupportedInSightTypeList. If it
 * succeeds, it pushes the file's device list into that shared static list. The two password
 * properties are skipped by the serializer and are stored through encrypted companion properties
 * instead. Clear marks the instance corrupt so that Write does nothing, deletes the file and exits
 * the application.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.ServiceProcess;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal;
using Cognex.InSight.Opc.Server;
using Encrypt = Cognex.Telvaren.Net.Implementation.Security.Encrypt;

using Cognex.InSight.Opc.Controls.Resources;

namespace Cognex.InSight.Opc.Controls
{
	public class OpcOptions
	{
		private bool _ShowUpdates = false;
		private string _Language;
		private string _ConfigurationLaunchPassword = "";
		private bool _StopLogWhenFull;
		private int _LogSplitterPosition = 0;
		private DialogSettings _RuntimeDialogSettings = null;		
		private DialogSettings _ConfigDialogSettings = null;
		private DialogSettings _EditTagDialogSettings = null;
		private DialogSettings _EditSensorDialogSettings = null;
		private DialogSettings _LogonDialogSettings = null;
		private DialogSettings _PasswordDialogSettings = null;
		private string _RunFormSandBarLayout = null;
		private string _ConfigSandBarLayout = null;
		private ArrayList _SupportedInSights = null;
		private int _MajorVersion = 0;
		private int _MinorVersion = 0;

		/// <summary>
		/// These defaults apply to a fresh instance, and also to any element missing from the XML,
		/// because XmlSerializer constructs the object and sets only the members it finds.
		/// </summary>
		private string _LogonPassword = "";
		private string _LogonUserName = "admin";
		private int _MaximumLogLength = 1000;
		private bool _KeepAliveEnabled = true;
		private int _KeepAliveInterval = 1000;
		private int _KeepAliveTime = 4000;
		private int _UpdateRate = 100;

		/// <summary>
		/// Only Clear sets this. Once it is true, Write returns at once, so the deleted file is not
		/// written again by this instance.
		/// </summary>
		private bool _OptionsCorrupt = false;

		/// <summary>
		/// Retrieves the path and filename of the options file.
		/// </summary>
		public static string OpcOptionsFile
		{
			get
			{
				Version version = Assembly.GetExecutingAssembly().GetName().Version;
				string versionString = String.Format("{0}.{1}.{2}",
					version.Major,
					version.Minor,
					version.Revision);
				// CommonApplicationData is per machine, not per user, so every user of the machine
				// reads and writes the same options file.
				string applicationData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
				return applicationData + @"\Cognex\In-Sight\In-Sight OPC Server " + versionString + @"\OpcOptions.xml";

			}
		}
		/// <summary>
		/// Clear option when options file cannot be deserialized.
		/// </summary>
		/// <param name="e"></param>
		public void Clear(Exception e)
		{
			try
			{
				// This is set before anything that can throw, so a later Write on this instance is
				// skipped even when the message box or the delete fails.
				_OptionsCorrupt = true;
				SolmetorMessageBox.Show(String.Format("{0}\n{1}", OpcControls.OptionsCorrupt, e.ToString()), OpcControls.ServerTitle, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
				// With the file gone, the next start finds nothing to read and Read returns
				// defaults.
				File.Delete(OpcOptions.OpcOptionsFile);
			}
			catch (Exception ex)
			{
				// This is reached when showing the first message or deleting the file throws; the
				// second exception is reported in the same way.
				SolmetorMessageBox.Show(String.Format("{0}\n{1}", OpcControls.OptionsCorrupt, ex.ToString()), OpcControls.ServerTitle, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
			}
			finally
			{
				// The application is asked to exit whether or not the delete succeeded.
				System.Windows.Forms.Application.Exit();
			}
		}

		/// <summary>
		/// Serializable copy of RuntimeDialogSettings.
		/// </summary>
		/// <see cref="DialogSettings"/>
		[XmlElement()]
		public DialogSettings RuntimeDialogSettings
		{
			get
			{
				return _RuntimeDialogSettings;
			}
			set
			{
				_RuntimeDialogSettings = value;
			}
		}              

		/// <summary>
		/// Serializable copy of RunFormSandBarLayout.
		/// </summary>
		[XmlElement()]
		public string RunFormSandBarLayout
		{
			get
			{
				return _RunFormSandBarLayout;
			}
			set
			{
				_RunFormSandBarLayout = value;
			}
		}              

		/// <summary>
		/// Serializable copy of ConfigSandBarLayout.
		/// </summary>
		[XmlElement()]
		public string ConfigSandBarLayout
		{
			get
			{
				return _ConfigSandBarLayout;
			}
			set
			{
				_ConfigSandBarLayout = value;
			}
		}              

		/// <summary>
		/// Serializable copy of LogSplitterPosition.
		/// </summary>
		[XmlElement()]
		public int LogSplitterPosition
		{
			get
			{
				return _LogSplitterPosition;
			}
			set
			{
				_LogSplitterPosition = value;
			}
		}              

		/// <summary>
		/// Serializable copy of ConfigDialogSettings.
		/// </summary>
		/// <see cref="DialogSettings"/>
		[XmlElement()]
		public DialogSettings ConfigDialogSettings
		{
			get
			{
				return _ConfigDialogSettings;
			}
			set
			{
				_ConfigDialogSettings = value;
			}
		}              

		/// <summary>
		/// Serializable copy of EditSensorDialogSettings.
		/// </summary>
		/// <see cref="DialogSettings"/>
		[XmlElement()]
		public DialogSettings EditSensorDialogSettings
		{
			get
			{
				return _EditSensorDialogSettings;
			}
			set
			{
				_EditSensorDialogSettings = value;
			}
		}              

		/// <summary>
		/// Serializable copy of EditTagDialogSettings.
		/// </summary>
		/// <see cref="DialogSettings"/>
		[XmlElement()]
		public DialogSettings EditTagDialogSettings
		{
			get
			{
				return _EditTagDialogSettings;
			}
			set
			{
				_EditTagDialogSettings = value;
			}
		}              

		/// <summary>
		/// Serializable copy of PasswordDialogSettings.
		/// </summary>
		/// <see cref="DialogSettings"/>
		[XmlElement()]
		public DialogSettings PasswordDialogSettings
		{
			get
			{
				return _PasswordDialogSettings;
			}
			set
			{
				_PasswordDialogSettings = value;
			}
		}              

		/// <summary>
		/// Serializable copy of LogonDialogSettings.
		/// </summary>
		/// <see cref="DialogSettings"/>
		[XmlElement()]
		public DialogSettings LogonDialogSettings
		{
			get
			{
				return _LogonDialogSettings;
			}
			set
			{
				_LogonDialogSettings = value;
			}
		}              

		/// <summary>
		/// Serializable copy of MaximumLogLength
		/// </summary>
		/// <see cref="OpcOptions.MaximumLogLength"/>
		[XmlElement()]
		public int MaximumLogLength
		{
			get
			{
				return _MaximumLogLength;
			}
			set
			{
				_MaximumLogLength = value;
			}				
		}

		/// <summary>
		/// Serializable copy of StopLogWhenFull
		/// </summary>
		/// <see cref="OpcOptions.StopLogWhenFull"/>
		[XmlElement()]
		public bool StopLogWhenFull
		{
			get
			{
				return _StopLogWhenFull;
			}
			set
			{
				_StopLogWhenFull = value;
			}				
		}

		/// <summary>
		/// Serializable copy of ShowUpdates.
		/// </summary>
		/// <see cref="OpcOptions.ShowUpdates"/>
		[XmlElement()]
		public bool ShowUpdates
		{
			get
			{
				return _ShowUpdates;
			}
			set
			{
				_ShowUpdates = value;
			}				
		}             

		/// <summary>
		/// Serializable copy of UpdateRate.
		/// </summary>
		/// <see cref="OpcOptions.UpdateRate"/>
		[XmlElement()]
		public int UpdateRate
		{
			get
			{
				return _UpdateRate;
			}
			set
			{
				_UpdateRate = value;
			}
		}

		/// <summary>
		/// Serializable copy of LogonUserName
		/// </summary>
		/// <see cref="OpcOptions.LogonUserName"/>
		[XmlElement()]
		public string LogonUserName
		{
			get
			{
				return _LogonUserName;
			}
			set
			{
				// Null is stored as an empty string instead of being rejected. A non-null name
				// must pass OpcInSightConfig.IsValidUserName or the setter throws and the old name
				// stays. XmlSerializer calls this setter too, so an invalid name in the file makes
				// Read fall back to defaults.
				if (value == null)
				{
					_LogonUserName = String.Empty;
				}
				else if (!OpcInSightConfig.IsValidUserName(value))
				{
					throw new ArgumentOutOfRangeException(String.Format("{0} - {1}", value, OpcControls.InvalidUserName));
				}
				else
				{
					_LogonUserName = value;
				}
			}
		}

		/// <summary>
		/// Logon password
		/// </summary>
		/// <see cref="OpcOptions.EncryptedLogonPassword"/>
		[XmlIgnore()]
		public string LogonPassword
		{
			get
			{
				return _LogonPassword;
			}
			set
			{
				// Same null and validation rules as LogonUserName, using IsValidPassword.
				// XmlIgnore keeps this plain value out of the file; EncryptedLogonPassword is
				// stored in its place.
				if (value == null)
				{
					_LogonPassword = String.Empty;
				}
				else if (!OpcInSightConfig.IsValidPassword(value))
				{
					throw new ArgumentOutOfRangeException(String.Format("{0} - {1}", value, OpcControls.InvalidPassword));
				}
				else
				{
					_LogonPassword = value;
				}
			}
		}

		/// <summary>
		/// Serializable copy of EnableKeepAlive
		/// </summary>
		[XmlElement("EnableKeepAlive")]
		public bool Enabled
		{
			// The XML element names differ from the property names. Renaming these properties
			// keeps existing files readable, but changing the element names would not.
			get
			{
				return _KeepAliveEnabled;
			}
			set
			{
				_KeepAliveEnabled = value;
			}
		}

		/// <summary>
		/// Serializable copy of TimeBetweenKeepAlivePackets
		/// </summary>
		[XmlElement("TimeBetweenKeepAlivePackets")]
		public int Time
		{
			// Time is backed by _KeepAliveTime, which defaults to 4000.
			get
			{
				return _KeepAliveTime;
			}
			set
			{
				_KeepAliveTime = value;
			}
		}

		/// <summary>
		/// Serializable copy of TimeBetweenKeepAliveRetries
		/// </summary>
		[XmlElement("TimeBetweenKeepAliveRetries")]
		public int RetryTime
		{
			// RetryTime is backed by _KeepAliveInterval, which defaults to 1000.
			get
			{
				return _KeepAliveInterval;
			}
			set
			{
				_KeepAliveInterval = value;
			}
		}

		/// <summary>
		/// Encrypted logon password
		/// </summary>
		/// <remarks>Supplies the Xml serialization of the LogonPassword property.</remarks>
		[XmlElement("LogonPassword")]
		public string EncryptedLogonPassword
		{
			get
			{
				// Serialization reads this getter. The password goes through Encrypt.av_encrypt,
				// and the returned bytes are turned into text as ASCII, which is what the
				// LogonPassword element holds.
				return System.Text.Encoding.ASCII.GetString(Encrypt.av_encrypt(_LogonPassword));
			}
			set
			{
				// Deserialization calls this setter. It decrypts and assigns the field directly,
				// so the LogonPassword validation does not run on loaded values.
				_LogonPassword = Encrypt.av_decrypt(value);
			}
		}

		/// <summary>
		/// Password required to launch the In-Sight OPC Server.
		/// </summary>
		[XmlIgnore()]
		public string ConfigurationLaunchPassword
		{
			get
			{
				return _ConfigurationLaunchPassword;
			}
			set
			{
				if (value == null)
				{
					_ConfigurationLaunchPassword = String.Empty;
				}
				else if (!OpcInSightConfig.IsValidPassword(value))
				{
					throw new ArgumentOutOfRangeException(String.Format("{0} - {1}", value, OpcControls.InvalidPassword));
				}
				else
				{
					_ConfigurationLaunchPassword = value;
				}
			}
		}
		
		/// <summary>
		/// Encrypted configuration launch password
		/// </summary>
		/// <remarks>Supplies the Xml serialization of the ConfigurationLaunchPassword property.</remarks>
		[XmlElement("ConfigurationLaunchPassword")]
		public string EncryptedConfigurationLaunchPassword
		{
			get
			{
				// Same scheme as EncryptedLogonPassword; the result is stored in the
				// ConfigurationLaunchPassword element.
				return System.Text.Encoding.ASCII.GetString(Encrypt.av_encrypt(_ConfigurationLaunchPassword));
			}
			set
			{
				// The decrypted value goes straight into the field, without the IsValidPassword
				// check that ConfigurationLaunchPassword's setter applies.
				_ConfigurationLaunchPassword = Encrypt.av_decrypt(value);
			}
		}

		/// <summary>
		/// Serializable copy of MajorVersion.
		/// </summary>
		[XmlElement()]
		public int MajorVersion
		{
			get
			{
				return _MajorVersion;
			}
			set
			{
				_MajorVersion = value;
			}				
		}              

		/// <summary>
		/// Serializable copy of MinorVersion.
		/// </summary>
		[XmlElement()]
		public int MinorVersion
		{
			get
			{
				return _MinorVersion;
			}
			set
			{
				_MinorVersion = value;
			}				
		}              

		/// <summary>
		/// Serializable copy of SupportedInSights.
		/// </summary>
		[XmlArrayItem(ElementName="InSightType", Type=typeof(string))]
		public ArrayList SupportedInSights
		{
			get
			{
				// Read either fills this from SupportedInSightTypeList.SupportedTypes or copies it
				// into that property. Either way both end up referring to the same ArrayList, so a
				// change made through one is seen through the other. Each item is written as an
				// InSightType string element.
				return _SupportedInSights;
			}
			set
			{
				_SupportedInSights = value;
			}
		}              

		/// <summary>
		/// Serializable copy of Language.
		/// </summary>
		/// <see cref="OpcOptions.Language"/>
		[XmlElement()]
		public string Language
		{
			get
			{
				return _Language;
			}
			set
			{
				_Language = value;
			}
		}

		/// <summary>
		/// Writes this instance to the OpcOptions file.
		/// </summary>
		/// <see cref="OpcOptions.OpcOptionsFile"/>
		public void Write()
		{
			if (_OptionsCorrupt)
				return;

			TextWriter writer = null;
			try
			{
				XmlSerializer settingsSerializer = new XmlSerializer(typeof(OpcOptions));
				// CreateDirectory does nothing when the folder exists and otherwise creates every
				// missing level, so the first save also works when no folder exists yet.
				Directory.CreateDirectory(Path.GetDirectoryName(OpcOptionsFile));
				// StreamWriter replaces any existing file at this path.
				writer = new StreamWriter(OpcOptionsFile);
				settingsSerializer.Serialize(writer, this);
			}
			catch (Exception e)
			{
				// Failures are shown to the user and not rethrown, so a caller cannot tell from
				// Write whether the save worked.
				SolmetorMessageBox.Show(OpcControls.OptionsNotSaved	+ "\n" + e.ToString(), OpcControls.ServerTitle, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
			}
			finally
			{
				if (writer != null)
				{
					writer.Close();
				}
			}
		}

		/// <summary>
		/// Reads an OpcOptions instance from the OpcOptions file.
		/// </summary>
		/// <returns>Valid instance whether or not Xml options file exists.</returns>
		public static OpcOptions Read()
		{
			OpcOptions options = null;
			Stream stream = null;
			try
			{
				XmlSerializer settingsSerializer = new XmlSerializer(typeof(OpcOptions));
				stream = File.OpenRead(OpcOptionsFile);
				// A missing file, malformed XML, or a user name that fails validation all throw
				// here and leave options null for the finally block.
				options = (OpcOptions)settingsSerializer.Deserialize(stream);
				// The stream is closed and nulled inside the try, so the finally block only closes
				// it when the try left early.
				stream.Close();
				stream = null;
			}
			catch (Exception)
			{
			}
			finally
			{
				if (stream != null)
				{
					stream.Close();
				}
				if (options == null)
				{
					// The defaults take the device list and version numbers from
					// SupportedInSightTypeList.
					options = new OpcOptions();
					options.SupportedInSights = SupportedInSightTypeList.SupportedTypes;
					options.MajorVersion = SupportedInSightTypeList.MajorVersion;
					options.MinorVersion = SupportedInSightTypeList.MinorVersion;
				}
				else
				{
					// A loaded file replaces the static device list for the rest of the run, and
					// the file's version numbers are not copied back. If the file has no
					// SupportedInSights element, the property is still null here and the static
					// list becomes null.
					SupportedInSightTypeList.SupportedTypes = options.SupportedInSights;
				}
			}

			return options;
		}

		/// <summary>
		/// Checks if current object is same as the object passed in
		/// </summary>
		/// <see cref="System.Object.Equals(object)"/>
        public override bool Equals(object obj)
		{
			// Compares the passwords, display and log settings, version numbers, user name, update
			// rate and keep-alive values. Dialog settings, toolbar layouts, splitter position and
			// the device list are not compared, so instances that differ only in those count as
			// equal.
			bool retval = true;
			OpcOptions options = obj as OpcOptions;
			if (options == null)
			{
				retval = false;
			}
			else if (options.ConfigurationLaunchPassword != this.ConfigurationLaunchPassword ||	
				options.LogonPassword != this.LogonPassword ||	
				options.ShowUpdates != this.ShowUpdates ||	
				options.Language != this.Language ||	
                options.MajorVersion != this.MajorVersion ||
                options.MinorVersion != this.MinorVersion ||
				options.StopLogWhenFull != this.StopLogWhenFull ||
				options.MaximumLogLength != this.MaximumLogLength ||
				options.LogonUserName != this.LogonUserName ||
				options.UpdateRate != this.UpdateRate ||
				options.Enabled != this.Enabled ||
				options.Time != this.Time ||
				options.RetryTime != this.RetryTime)
			{
				retval = false;
			}
			return retval;
		}

		/// <summary>
		/// Default GetHashCode implementation
		/// </summary>
		/// <see cref="System.Object.GetHashCode()"/>
        public override int GetHashCode()
        {
			return base.GetHashCode();
        }
	}

	public class SupportedInSightTypeList
	{
		/// <summary>
		/// A process-wide list of supported device type strings, filled by the static constructor
		/// and replaced by Read whenever a file loads.
		/// </summary>
		private static ArrayList _SupportedTypes;
		/// <summary>
		/// Read copies these version numbers into a fresh OpcOptions; nothing in this file sets
		/// them from a loaded file.
		/// </summary>
		private static int _MajorVersion = 3;
		private static int _MinorVersion = 0;
		static SupportedInSightTypeList()
		{
			_SupportedTypes = new ArrayList();
			_SupportedTypes.Add("PC");
			_SupportedTypes.Add("3400");
			_SupportedTypes.Add("3400R");
			_SupportedTypes.Add("5000");
			_SupportedTypes.Add("5100");
			_SupportedTypes.Add("5100C");
			_SupportedTypes.Add("5101");
			_SupportedTypes.Add("5110");
			_SupportedTypes.Add("5111");
			_SupportedTypes.Add("5400");
			_SupportedTypes.Add("5400C");
			_SupportedTypes.Add("5400R");
			_SupportedTypes.Add("5400V");
			_SupportedTypes.Add("5401");
			_SupportedTypes.Add("5403");
			_SupportedTypes.Add("5410");
			_SupportedTypes.Add("5411");
			_SupportedTypes.Add("5413");
			_SupportedTypes.Add("5701");
		}

		public static ArrayList SupportedTypes
		{
			get
			{
				return _SupportedTypes;
			}
			set
			{
				_SupportedTypes = value;
			}
		}

		internal static int MajorVersion
		{
			get
			{
				return _MajorVersion;
			}
			set
			{
				_MajorVersion = value;
			}
		}

		internal static int MinorVersion
		{
			get
			{
				return _MinorVersion;
			}
			set
			{
				_MinorVersion = value;
			}
		}
	}
}
