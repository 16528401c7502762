/*
 * Reads and writes a sensor's user-access configuration (operation mode and primary and secondary
 * LDAP server) by sending text commands through the client's EV message handler and parsing the
 * XML replies. The static entry points wrap a client in a short-lived manager. ReadSettings checks
 * support first, then reads the primary server, secondary server and mode, in that order.
 * WriteSettings returns early when support is off, then writes the primary server before the mode.
 * Each property access sends one command and checks support again from client.Settings. A nonzero
 * error code or an unparseable reply raises SolmetorNetworkException.
 */
using System;
using System.Globalization;
using System.Xml;
using Cognex.InSight.Sensor;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.UserAccess.Internal
{
	internal class SolmetorFenvavelSettingsManager
	{
		private SolmetorFenvavelSettingsManager(SolmetorIspClient ispClient)
		{
			IspClient = ispClient;
		}

		#region EV helpers
		/// <summary>
		/// Returns the handler's error code and copies its LastResponse, which is read right after
		/// the send so the text belongs to this command.
		/// </summary>
		private int SendEvCommand(string command, out string response)
		{
			int errorCode = IspClient.EvMessageHandler.SendEvCommand(command);
			response = IspClient.EvMessageHandler.LastResponse;
			return errorCode;
		}
		#endregion

		#region configuration helpers
		/// <summary>
		/// The member names, not the numbers, are sent to the device as option names, so renaming a
		/// member changes the command text.
		/// </summary>
		private enum ConfigurationOptions
		{
			PrimaryServer = 0,
			SecondaryServer,
			OperationMode
		}

		/// <summary>
		/// Scans the enum's public static fields for one whose value matches and returns its name.
		/// If none matches, it returns the number in invariant culture: OperationMode gives
		/// "OperationMode", while a cast value of 7 gives "7".
		/// </summary>
		private string GetEnumName(ConfigurationOptions option)
		{
			System.Reflection.FieldInfo[] fields = typeof(ConfigurationOptions).GetFields(
				System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);

			foreach (System.Reflection.FieldInfo field in fields)
			{
				// allow random failures.
				try
				{
					int value = (int)field.GetValue(null);
					if (value == (int)option)
						return field.Name;
				}
				catch
				{
				}
			}

			return ((int)option).ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Returns an empty string without contacting the device when support is off. Otherwise it
		/// sends, for example, FENVAVEL_GetConfig("PrimaryServer"), parses the reply as an XML
		/// document and returns the text of its root element.
		/// </summary>
		private string GetConfigurationValue(ConfigurationOptions option)
		{
			if (!FenvavelSupported)
				return String.Empty;
			
			string optionName = GetEnumName(option);
			string xmlResponse = String.Empty;
			string command = String.Format(Strings.NL("FENVAVEL_GetConfig(\"{0}\")"), optionName);
			int errorCode = SendEvCommand(command, out xmlResponse);

			if (errorCode != 0)
			{
				throw new SolmetorNetworkException(Strings.FENVAVELErrorReadingConfigurationValue(errorCode, optionName));
			}

			try
			{
				using (XmlTextReader reader = new XmlTextReader(xmlResponse, XmlNodeType.Document, null))
				{
					// With no resolver, parsing the reply never fetches external entities or DTDs.
					reader.XmlResolver = null;
					reader.MoveToContent();
					xmlResponse = reader.ReadString();
				}
			}
			catch (Exception e)
			{
				// xmlResponse is reassigned only after a successful read, so on failure the
				// message carries the raw reply.
				throw new SolmetorNetworkException(Strings.FENVAVELErrorParsingConfigurationValue(xmlResponse, optionName), e);
			}

			return xmlResponse;
		}

		private int GetConfigurationValueAsInteger(ConfigurationOptions option)
		{
			if (!FenvavelSupported)
				return 0;
			
			string value = GetConfigurationValue(option);

			try
			{
				// Parsed with the current culture; "1" gives 1, and text such as "" or "abc"
				// throws, which is rewrapped with the option name.
				int intValue = Int32.Parse(value);
				return intValue;
			}
			catch (Exception e)
			{
				string optionName = GetEnumName(option);
				throw new SolmetorNetworkException(Strings.FENVAVELErrorParsingConfigurationValue(value, optionName), e);
			}
		}

		private bool GetConfigurationValueAsBoolean(ConfigurationOptions option)
		{
			int value = GetConfigurationValueAsInteger(option);
			// Any nonzero value counts as true, e.g. 2 gives true and 0 gives false.
			return !(value == 0);
		}

		/// <summary>
		/// Removes every double quote and then wraps the result in quotes, so ab"c becomes "abc"
		/// and null becomes an empty quoted pair.
		/// </summary>
		private static string QuoteString(string str)
		{
			if (str != null)
				str = str.Replace("\"", String.Empty);
			return string.Format(Strings.NL("\"{0}\""), str);
		}

		/// <summary>
		/// The value goes into the command unchanged, so strings must already be quoted by the
		/// caller while numbers go in bare. Classic mode gives FENVAVEL_SetConfig("OperationMode",
		/// "classic"). Only the error code of the reply is checked.
		/// </summary>
		private void SetConfigurationValue(ConfigurationOptions option, string value)
		{
			string xmlResponse = String.Empty;
			string optionName = GetEnumName(option);
			string command = String.Format(Strings.NL("FENVAVEL_SetConfig(\"{0}\", {1})"), optionName, value);
			int errorCode = SendEvCommand(command, out xmlResponse);

			if (errorCode != 0)
			{
				throw new SolmetorNetworkException(Strings.FENVAVELErrorWritingConfigurationValue(errorCode, optionName));
			}
		}

		private void SetConfigurationValue(ConfigurationOptions option, int value)
		{
			SetConfigurationValue(option, value.ToString(CultureInfo.InvariantCulture));
		}

		private void SetConfigurationValue(ConfigurationOptions option, bool value)
		{
			// Booleans are written as the integers 1 and 0.
			SetConfigurationValue(option, (value ? 1 : 0));
		}
		#endregion

		/// <summary>
		/// These names are the device's mode values; reads compare them case-insensitively, so
		/// "Classic" also maps to Classic.
		/// </summary>
		public static string ClassicName()
		{
			return "classic";
		}

		public static string FenvavelName()
		{
			return "advanced";
		}

		#region High level settings
		private bool FenvavelSupported
		{
			get
			{
				return IsSupported(IspClient);
			}
		}

		private SolmetorFenvavelSettings.SolmetorUserAccessMode Mode
		{
			get
			{
				// With support off, the mode reads as Classic without sending a command.
				if (!FenvavelSupported)
				{
					return SolmetorFenvavelSettings.SolmetorUserAccessMode.Classic;
				}
				string accessMode = GetConfigurationValue(ConfigurationOptions.OperationMode);
				if (String.Compare(accessMode, FenvavelName(), true, CultureInfo.InvariantCulture) == 0)
					return SolmetorFenvavelSettings.SolmetorUserAccessMode.CognexDirectory;
				else if (String.Compare(accessMode, ClassicName(), true, CultureInfo.InvariantCulture) == 0)
					return SolmetorFenvavelSettings.SolmetorUserAccessMode.Classic;
				else
				{
					string optionName = GetEnumName(ConfigurationOptions.OperationMode);
					throw new SolmetorNetworkException(Strings.FENVAVELErrorParsingConfigurationValue(accessMode, optionName));
				}
			}

			set
			{
                // Neither this setter nor the other one checks support; WriteSettings does that
                // before calling them. Enum values other than the two named ones are sent as a
                // bare integer.
                switch (value)
                {
                    case SolmetorFenvavelSettings.SolmetorUserAccessMode.Classic:
                        SetConfigurationValue(ConfigurationOptions.OperationMode, QuoteString(ClassicName()));
                        break;
                    case SolmetorFenvavelSettings.SolmetorUserAccessMode.CognexDirectory:
                        SetConfigurationValue(ConfigurationOptions.OperationMode, QuoteString(FenvavelName()));
                        break;
                    default:
                        SetConfigurationValue(ConfigurationOptions.OperationMode, (int)value);
                        break;
                }
			}
		}

		private string PrimaryLDAPServer
		{
			get
			{
				return GetConfigurationValue(ConfigurationOptions.PrimaryServer);
			}

			set
			{
				SetConfigurationValue(ConfigurationOptions.PrimaryServer, QuoteString(value));
			}
		}

		private string SecondaryLDAPServer
		{
			get
			{
				return GetConfigurationValue(ConfigurationOptions.SecondaryServer);
			}
		}
		#endregion

		#region Static helpers for SolmetorInSight
		/// <summary>
		/// Always returns a settings object; when support is off, only FenvavelSupported is filled
		/// in. Each property read below sends its own command and may throw.
		/// </summary>
		public static SolmetorFenvavelSettings ReadSettings(SolmetorIspClient ispClient)
		{
			SolmetorFenvavelSettingsManager manager = new SolmetorFenvavelSettingsManager(ispClient);
			SolmetorFenvavelSettings settings = new SolmetorFenvavelSettings();
			settings.FenvavelSupported = manager.FenvavelSupported;
			if (settings.FenvavelSupported)
			{
				settings.PrimaryLdapServer = manager.PrimaryLDAPServer;
				settings.SecondaryLdapServer = manager.SecondaryLDAPServer;
				settings.Mode = manager.Mode;
			}

			return settings;
		}

		public static void WriteSettings(SolmetorIspClient client, SolmetorAdvancedCapabilities settings)
		{
			if (!IsSupported(client))
				return;
			
			SolmetorFenvavelSettingsManager manager = new SolmetorFenvavelSettingsManager(client);
			// Host and port are joined as host:port, e.g. hostA and 389 give "hostA:389", and the
			// result is quoted by the setter.
			manager.PrimaryLDAPServer = String.Concat(settings.FenvavelServer.Host, ":", settings.FenvavelServer.Port);
			manager.Mode = settings.FenvavelMode ? SolmetorFenvavelSettings.SolmetorUserAccessMode.CognexDirectory : SolmetorFenvavelSettings.SolmetorUserAccessMode.Classic;
		}

		internal static string GetConfigurationAsXML(SolmetorIspClient client)
		{
			SolmetorFenvavelSettingsManager manager = new SolmetorFenvavelSettingsManager(client);
			// Sends a single command and returns the reply text as it is, without parsing the XML.
			string command = Strings.NL("FENVAVELGetConfigAllXML");
			string data = String.Empty;
			// On failure an empty string is returned rather than the handler's last response.
			int errorCode = manager.SendEvCommand(command, out data);
			if (errorCode != 0)
				return String.Empty;
			return data;
		}

		public static bool IsSupported(SolmetorIspClient client)
		{
			// A null client or null Settings both count as unsupported, so callers need no null
			// checks of their own.
			if (client == null)
				return false;
			
			SolmetorSettings settings = client.Settings;

			if (settings == null)
				return false;

			return settings.FenvavelSupported;
		}

		public static bool IsSupported(SolmetorInSight insight)
		{
			return IsSupported(insight.GetInternalIsp());
		}
		#endregion

		/// <summary>
		/// Assigned only by the constructor.
		/// </summary>
		private SolmetorIspClient IspClient { get; set; }
	}
}
