/*
 * Opens an LDAP connection to a directory server through System.DirectoryServices.Protocols and
 * reads from it the privilege tree, the device-group and device tree, products with their
 * releases, users, server details and password-policy state. ConnectUser is the main entry: Bind
 * creates and binds _connection, EvaluateCert checks the certificate captured during the TLS
 * handshake, and on success the privilege and device trees are loaded and cached unless the
 * _dontRead flags suppress them. Every read goes through SendSearchRequest on the shared
 * _connection, so a Bind must come before any search. The LDAP, control-service and admin
 * addresses all come from one server URI plus fixed port offsets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.DirectoryServices.Protocols;
using System.Diagnostics;
using System.Net;
using System.Configuration;
using System.Globalization;
using System.Security.Cryptography.X509Certificates;
using Cognex.InSight.Resources;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.IO;

namespace Cognex.InSight.UserAccess.Internal
{
	/// <summary>
	/// Holds at most one LdapConnection at a time in _connection. Bind assigns a new one before
	/// binding, and Dispose, Initialize, MonitorInitialize and GetPasswordStateFailure dispose it
	/// and set it to null.
	/// </summary>
	internal class FenvavelAccess : IDisposable
	{

		

		
		#region Public FENVAVEL defines

		public static string FENVAVELProductID = "CognexDirectoryServer";
		public static string CNSProductID = "CognexNetworkServer";
		public static string ISEProductID = "InSightExplorer";
		public static string ISE573ReleaseID = "ISE5.7.3";
		public static string ISProductID = "InSight";
		public static string IS573ReleaseID = "InSight5.7.3";
		public static string ObjectClass = "objectClass";
		public static string CognexUID = "cognexUID";
		public static string CognexLastChange = "cognexLastChange";
		public static string CognexLoginTimeout = "cognexLoginTimeout";
		/// <summary>
		/// Root suffix appended to every DN built here, e.g. UsersOU plus TopLevel gives
		/// "ou=UserDirectory,o=cognexRoot".
		/// </summary>
		public static string TopLevel = "o=cognexRoot";
		public static string UsersOU = "ou=UserDirectory";
		public static string LocalUsersOU = "ou=LocalUserDirectory";
		protected static string SecurityOU = "ou=SecurityDirectory";
		protected static string PasswordPolicy = "cn=default policy";
		/// <summary>
		/// Joined with SecurityOU and TopLevel, this gives the DN of the entry whose
		/// siteCAAttribute holds the CA certificate text that EvaluateCert reads.
		/// </summary>
		private const string siteCerts = "cn=Certificates";
		private const string siteCAAttribute = "cognexSiteCA";

		/// <summary>
		/// Read from the root entry by GetBasicServerInformation; if it parses as true the server
		/// is reported as Professional, otherwise as Standard.
		/// </summary>
		private const string CognexFENVAVELIsLicensed = "cognexLicensed";

		//Emergency Login State atributes
		private const string CognexServerName = "cognexServerName";
		/// <summary>
		/// These two names are read together with the licensed flag in one base search on the root
		/// entry.
		/// </summary>
		private const string CognexServerAlternateNames = "cognexServerAlternativeNames";

		//password Attributes
		private const string PwdChangedTime = "pwdChangedTime";
		private const string PwdAccountLockedTime = "pwdAccountLockedTime";
		private const string PwdExpirationWarned = "pwdExpirationWarned";
		private const string PwdMaxAge = "pwdMaxAge";
		private const string PwdExpireWarning = "pwdExpireWarning";
		private const string PwdGraceAuthNLimit = "pwdGraceAuthNLimit";
		private const string PwdFailureTime = "pwdFailureTime";
		private const string PwdGraceUseTime = "pwdGraceUseTime";
		private const string PwdFailureCountInterval = "pwdFailureCountInterval";
		private const string PwdReset = "pwdReset";

		public static string UserLogin = "cn";
		public static string UserSurname = "sn";
		public static string UserGivenName = "givenname";
		public static string UserPermissionClass = "cognexPermission";

		public static string UserPermissionUserLevelRef = "cognexPermissionUserLevelRef";
		public static string UserPermissionDeviceRef = "cognexPermissionEntityRef";
		public const string PermissionEntityRef = "cognexPermissionEntityRef";
		public static string UserRequirePasswordReset = "cognexRequirePasswordReset";
		public static string LocalUserPassword = "cognexLocalUserPassword";
		public const string RemoteAuthUser = "cognexRemoteAuthUser";
		public const string RemoteAuthDomain = "cognexRemoteAuthDomain";
		public const string DeviceGroupsOU = "ou=DeviceDirectory";

		/// <summary>
		/// Per-user operational attributes requested by both password-state methods.
		/// UserRequirePasswordReset is included so that GetPasswordStateSuccess gets the reset flag
		/// from the same search.
		/// </summary>
		private static readonly string[] PasswordOperationalAttributes = { PwdChangedTime, PwdAccountLockedTime, PwdExpirationWarned, PwdFailureTime, PwdGraceUseTime, PwdReset, UserRequirePasswordReset };
		/// <summary>
		/// Server-wide values read from the default policy entry under SecurityOU; any that are
		/// missing or not numeric parse as 0.
		/// </summary>
		private static readonly string[] PasswordPolicyAttributes = { PwdExpireWarning, PwdGraceAuthNLimit, PwdMaxAge, PwdFailureCountInterval };

		protected const string DeviceGroupName = "ou";
		protected const string DeviceName = "cn";

		protected const string CognexDeviceGroupClass = "cognexDeviceGroup";

        protected const string ProductsOU = "ou=ProductDirectory";
        protected const string ProductName = "cn";

        protected const string CognexProductClass = "cognexProduct";
        protected const string CognexProductReleaseClass = "cognexProductRelease";
        protected const string ProductVersion = "cognexProductVersion";
        protected const string ProductDate = "cognexProductDate";
        protected const string PhysicalAddress = "cognexPhysicalAddress";
        protected const string CognexIpAddress = "cognexIpAddress";
        protected const string ProductType = "cognexProductType";

		protected const string CognexDeviceClass = "cognexDevice";
		/// <summary>
		/// Base for every derived port: the control service uses +1 (52443, equal to
		/// DefaultFENVAVELPort), the admin page +2 (52444), and Bind connects to -1 (52441) when
		/// TLS is on.
		/// </summary>
		public const int DefaultLDAPPort = 52442;
		public const int DefaultFENVAVELPort = 52443;
		public const string CertificateStoreLocation = @"Cognex\In-Sight\Certificates";

		/// <summary>
		/// Bound by ConnectInternalUser with a DN under SecurityOU rather than UsersOU, see
		/// InternalUserDN.
		/// </summary>
		public static string InternalUser = "internal";
		public static string InternalUserPassword = "<internal-user-password>";
		public static string DeviceDirectoryID = "DeviceDirectory"; // NOTE Do not use these, just for backward with 5.2.0 clients that don't call gethello
		public static string ProductDirectoryID = "ProductDirectory";
		public static string UserObjectClass = "cognexUser";
		public static string LocalUserObjectClass = "cognexLocalUser";
		#endregion Private Fenvavel Defines
		/// <summary>
		/// Parses directory timestamps of exactly fourteen digits followed by a literal Z.
		/// Fractional seconds do not match, which is why LDAPEntryToProductRelease cuts them off
		/// before parsing.
		/// </summary>
		public static string GeneralizedTimeFormat = "yyyyMMddHHmmss'Z'";

		/// <summary>
		/// Taken by Connected and FindPrivilegeByPath. The other members read and replace
		/// _connection without taking it.
		/// </summary>
		protected object _syncRoot = new object();
		protected Uri _ldapUrl;
		protected Uri _ctrlSrvUrl;
		/// <summary>
		/// Root of the cached privilege tree. ConnectUser loads it once, on the first successful
		/// bind with _dontReadPrivileges false, and GetParentUID and FindPrivilegeByPath walk it.
		/// </summary>
		protected FenvavelPrivilege _allPrivilege;
		/// <summary>
		/// Root of the cached device tree. GetBasicServerInformation and MonitorInitialize rebuild
		/// it on every call, while ConnectUser fills it only when it is still null.
		/// </summary>
		protected FenvavelDeviceGroup _deviceDirectory;
		protected LdapConnection _connection;
		/// <summary>
		/// When true, ConnectUser skips loading the privilege tree after a successful bind.
		/// </summary>
		protected bool _dontReadPrivileges;
		/// <summary>
		/// When true, ConnectUser skips loading the device tree after a successful bind.
		/// </summary>
		protected bool _dontReadDevices;
		/// <summary>
		/// TLS is used only when this is true and the UseTLS app setting is "true" as well, see
		/// Bind.
		/// </summary>
		protected bool _useSSL = true;

		/// <summary>
		/// Minus one millisecond is the value .NET uses for an infinite wait.
		/// </summary>
		public TimeSpan DefaultTimeout { get { return TimeSpan.FromMilliseconds(-1); } }

		public Uri LDAPHost { get { return _ldapUrl; } }

		/// <summary>
		/// True whenever a connection object exists. Because Bind stores the connection before
		/// binding, this can also be true after a failed bind until a caller disposes it.
		/// </summary>
		public bool Connected
		{
			get
			{
				lock (_syncRoot)
				{
					return _connection != null;
				}
			}
		}
		public Uri CtrlHost { get { return _ctrlSrvUrl; } }
		internal TimeSpan ConnectionTimeout { get; set; }
		internal FenvavelDeviceGroup Devices { get { return _deviceDirectory; } }
		internal FenvavelPrivilege PrivilegeRoot { get { return _allPrivilege; } }

		public FenvavelAccess(Uri url, bool useSSL = true)
		{
			int timeout;
			// The LDAPConnectionTimeout app setting is given in seconds. A missing setting, or one
			// that is not an integer, gives 5 seconds, which Bind uses as both the request timeout
			// and the send timeout.
			if (!int.TryParse(System.Configuration.ConfigurationManager.AppSettings["LDAPConnectionTimeout"] ?? "5", out timeout))
				timeout = 5;
			ConnectionTimeout = TimeSpan.FromSeconds(timeout);
			// Both addresses are derived once here from the same URI, so the LDAP host and the
			// control-service host are always the same machine.
			_ldapUrl = GetLDAPUri(url);
			_ctrlSrvUrl = GetFenvavelUri(url);
			_useSSL = useSSL;
		}

		/// <summary>
		/// Keeps host and port but forces the ldap scheme, and replaces a port of 0 with
		/// DefaultLDAPPort. Bind later subtracts one from this port when TLS is on.
		/// </summary>
		public static Uri GetLDAPUri(Uri root)
		{
			UriBuilder b = new UriBuilder(root);
			if (b.Port == 0)
				b.Port = DefaultLDAPPort;
			b.Scheme = "ldap";
			root = b.Uri;
			return root;
		}

		public static Uri GetFenvavelUri(Uri root)
		{
			UriBuilder b = new UriBuilder(root);
			if (b.Port == 0)
				b.Port = DefaultLDAPPort;
			b.Scheme = Uri.UriSchemeHttps;
			b.Port++;
			b.Path = "ControlService";
			return b.Uri;
		}

		public static Uri GetFenvavelAdminUri(Uri root)
		{
			UriBuilder b = new UriBuilder(root);
			if (b.Port == 0)
				b.Port = DefaultLDAPPort;
			b.Scheme = Uri.UriSchemeHttp;
			b.Port += 2;
			b.Path = "manage";
			return b.Uri;
		}

		/// <summary>
		/// Initializes the object model by connecting to the fenvavel as the in-sight internal admin and populating the directory members. 
		/// </summary>
		internal void Initialize()
		{
			// Binds as the internal account without certificate checks. Through ConnectUser this
			// also loads the privilege and device trees unless the flags are set. On failure the
			// connection is disposed so Connected turns false, and a server-down error gets its
			// own message.
			SolmetorAuthenticationResult result = null;
			result = ConnectInternalUser();
			if (result == null || !result.Success)
			{
				if (_connection != null)
				{
					_connection.Dispose();
					_connection = null;
				}
				if (result != null && result.ErrorCode == LdapError.LDAP_SERVER_DOWN)
					throw new SolmetorFenvavelLoginException(Cognex.InSight.Resources.InSight.FENVAVELServerNotFound, result);
				throw new SolmetorFenvavelLoginException(result);
			}
		}

		/// <summary>
		/// Privileges are never loaded on this path, and devices only when a device list is
		/// requested. A failed bind does not throw: it returns a minimal object whose
		/// IsLdapServerUp copies the bind's Connected flag.
		/// </summary>
		public NetworkServerInformation GetServerInformation(bool getInSightList = false)
		{
			NetworkServerInformation info = null;
			_dontReadPrivileges = true;
			_dontReadDevices = !getInSightList;
			SolmetorAuthenticationResult result = ConnectInternalUser();
			// ConnectInternalUser returns a non-null result, because both ConnectUser and Bind
			// build a new result object on every path.
			if (result.Success)
			{
				info = GetBasicServerInformation(getInSightList);
				info.ConnectedServerMismatch = false;
				// The server name stored in the directory is turned into a URI and compared by Uri
				// equality with the factory's current address. A difference is flagged as
				// ConnectedServerMismatch.
				Uri serverNetAddress = FenvavelUriConverter.StringToUri(info.ServerName);
				if (SolmetorUserAccessFactory.CurrentLDAPServerAddress != null)
				{
					info.ConnectedServerMismatch = SolmetorUserAccessFactory.CurrentLDAPServerAddress != serverNetAddress;
				}
				// The factory flag caches a positive product check, so the product and release
				// searches are repeated on each call only until one check finds everything
				// present.
				if (!SolmetorUserAccessFactory.ProductInformationOK)
				{
					info.HasCurrentProductInfo = !ConfigureProductInfoOnFenvavelRequired();
					SolmetorUserAccessFactory.ProductInformationOK = info.HasCurrentProductInfo;
				}
				else
					info.HasCurrentProductInfo = true;
				info.IsControlServiceUp = true;
			}
			else
				info = new NetworkServerInformation() { IsLdapServerUp = result.Connected, IsNetworkServerConfigured = true };
			return info;
		}

		/// <summary>
		/// This version of the FENVAVEL checks to see if the required product and releases are present.
		/// </summary>
		/// <returns>True if a required product or release is missing.</returns>
		public bool ConfigureProductInfoOnFenvavelRequired()
		{
			CognexProduct ise = GetProductByID(ISEProductID);
			if (ise == null)
				return true;
			CognexProduct is62 = GetProductByID(ISProductID);
			if (is62 == null)
				return true;
			// Release UIDs must match exactly, with ordinal string equality.
			if (!ise.Releases.Exists(i => i.CognexUID == ISE573ReleaseID)) return true;
			if (!is62.Releases.Exists(i => i.CognexUID == IS573ReleaseID)) return true;
			return false; //no need to ping the FENVAVEL
		}

		/// <summary>
		/// This function is to be used when the Monitor needs to read FENVAVEL information often and not
		/// just at login time, for detecting changes in the FENVAVEL asynchronously.
		/// </summary>
		internal void MonitorInitialize()
		{
			SolmetorAuthenticationResult result = null;
			if (_connection == null)
			{
				_dontReadPrivileges = true;

				result = ConnectInternalUser();
				// Unlike Initialize, this also rejects a result that bound but reports Connected
				// false, and it throws without a server-not-found message.
				if (result == null || !result.Connected || !result.Success)
				{
					if (_connection != null)
					{
						_connection.Dispose();
						_connection = null;
					}
					throw new SolmetorFenvavelLoginException(result);
				}

				// The tree is read again here even if ConnectUser already loaded it, so
				// _deviceDirectory reflects the directory at the time of this call.
				_deviceDirectory = GetDeviceDirectory();
			}

			else
			{
				_deviceDirectory = GetDeviceDirectory();
			}
		}

		internal NetworkServerInformation GetBasicServerInformation(bool readDevices = false)
		{
			string[] properties = new string[] { CognexServerName, CognexServerAlternateNames, CognexFENVAVELIsLicensed };
			// Base-scope search on the root entry only. Entries[0] below assumes the root entry
			// exists and is readable.
			ISearchRequest search = new DirectoryServicesLdapSearchRequest(TopLevel, "(o=*)", SearchScope.Base, properties);
			SearchResults result = SendSearchRequest(search);
			// The emergency-user check is a separate directory lookup made through this same
			// connection.
			bool hasEmergencyUsers = FenvavelLocalUser.HasLdapLocalUsers(this);
			string serverName = GetAttributeFirstValue(result.Entries[0].Attributes[CognexServerName]);
			string serverAlternateNames = GetAttributeFirstValue(result.Entries[0].Attributes[CognexServerAlternateNames]);
			bool isProfessional = GetAttributeFirstValueBool(result.Entries[0].Attributes[CognexFENVAVELIsLicensed], false);

			List<InSightProxy> insightList = null;
			ISolmetorDeviceGroup groupTree = null;

			// The cached device tree is rebuilt unconditionally, even when no device list is asked
			// for.
			_deviceDirectory = GetDeviceDirectory();

			if (readDevices)
			{
				insightList = new List<InSightProxy>();
				_deviceDirectory.GetInSightDevices(insightList);
				// The caller receives a clone, so later rebuilds of _deviceDirectory do not change
				// the returned tree.
				groupTree = _deviceDirectory.Clone() as ISolmetorDeviceGroup;
			}

			return new NetworkServerInformation
			{
				ServerName = serverName,
				ServerAlternativeNames = serverAlternateNames ?? "",
				Type = isProfessional ? NetworkServerInformation.ServerTypes.Professional : NetworkServerInformation.ServerTypes.Standard,
				IsLdapServerUp = true,
				IsNetworkServerConfigured = true,
				HasEmergencyUsers = hasEmergencyUsers,
				AdminUiUri = GetFenvavelAdminUri(FenvavelUriConverter.StringToUri(serverName)),
				InSightList = insightList,
				DeviceDirectory = groupTree
			};
		}

		/// <summary>
		/// Passes false so that the finalizer does not touch _connection, which may already have
		/// been finalized.
		/// </summary>
		~FenvavelAccess()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Only the Dispose() path releases the connection. Derived classes that override this must
		/// call the base to keep that cleanup.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_connection != null)
				{
					_connection.Dispose();
					_connection = null;
				}
			}
		}
		internal SolmetorAuthenticationResult ConnectInternalUser()
		{
			SolmetorAuthenticationResult result = null;

			// certCheck is false, so neither certificate evaluation nor the password-state lookups
			// run for the internal account.
			result = ConnectUser(InternalUserDN(InternalUser), InternalUserPassword, null, false);

			return result;
		}

		/// <summary>
		/// Binds a user (or reuses previousAuth), evaluates the server certificate, loads the
		/// caches, and optionally checks the user's permissions for insightConnectedTo. When
		/// certCheck is true it also fills in password-expiry or failure details. The returned
		/// result carries Success, Connected and the error details.
		/// </summary>
		internal SolmetorAuthenticationResult ConnectUser(string username, string password, string insightConnectedTo, bool certCheck, SolmetorAuthenticationResult previousAuth = null)
		{
			// An empty password is refused locally with code -10 and no network traffic, unless an
			// earlier bind result is being reused.
			if (string.IsNullOrEmpty(password) && previousAuth == null)
			{
				return new SolmetorAuthenticationResult
				{
					Connected = false,
					AuthorizationError = true,
					ExceptionMessage = Cognex.InSight.Resources.InSight.InvalidPassword,
					ErrorCode = -10
				};
			}
			// With previousAuth no new bind happens: its user name is taken over and the cache,
			// permission and password steps below run again on the existing connection.
			SolmetorAuthenticationResult result = previousAuth;
			if (result == null)
			{
				X509Certificate2 sslCert = null;
				// The callback returns true for every certificate, so the TLS handshake goes
				// ahead. It keeps a copy of the certificate, and the accept-or-reject decision is
				// made afterwards by EvaluateCert.
				result = Bind(username, password, (LdapConnection connection, X509Certificate certificate) =>
					{
						sslCert = new X509Certificate2(certificate);
						return true;
					});
				result.Certificate = sslCert;
				// Certificates are evaluated only when certCheck is true and the UseTLS setting
				// (default "true", compared case-insensitively) is "true". Otherwise the result is
				// marked NoError. Evaluation runs only after a successful bind, and it can set
				// Success back to false.
				if (!certCheck || String.Compare(System.Configuration.ConfigurationManager.AppSettings["UseTLS"] ?? "true", "true", StringComparison.InvariantCultureIgnoreCase) != 0)
					result.CertificateResults = SolmetorAuthenticationResult.CertificateEvalResults.NoError;
				else if (result.Success)
					EvaluateCert(result);
				result.UserName = username;
			}
			else
				username = previousAuth.UserName;

			if (result.Success)
			{
				// The null checks make each tree load at most once per instance through this path.
				if (!_dontReadPrivileges && _allPrivilege == null)
					_allPrivilege = FenvavelPrivilege.GetPrivilegeDirectory(this);
				if (!_dontReadDevices && _deviceDirectory == null)
					_deviceDirectory = GetDeviceDirectory();
				// With a target product, the user's entry is read by the DN that was bound. A user
				// with neither modify nor visible permissions is denied unless the target is the
				// directory-server or network-server product ID. An entry that cannot be read
				// throws SolmetorNotConnectedException.
				if (!string.IsNullOrEmpty(insightConnectedTo))
				{
					FenvavelConnectedUser user = GetUserByDN(username, insightConnectedTo);
					if (user != null)
					{
						result.User = user;
						if (!user.HasAnyModifyPermissions && !user.HasAnyVisiblePermissions && insightConnectedTo != FENVAVELProductID && insightConnectedTo != CNSProductID)
						{
							result.Success = false;
							result.AuthorizationError = true;
							if (insightConnectedTo == ISEProductID)
								result.ExceptionMessage = Cognex.InSight.Resources.InSight.FENVAVELUserHasNoAssignedPermissionsISE;
							else
								result.ExceptionMessage = Cognex.InSight.Resources.InSight.FENVAVELUserHasNoAssignedPermissions;
						}
					}
					else
						throw new SolmetorNotConnectedException();
				}
				// Password-age details are added for successful logins only when certCheck is
				// true, using the user's own connection.
				if (certCheck)
					GetPasswordStateSuccess(username, result);
			}
			// A failed checked login whose failure was not an invalid certificate is followed up
			// through the internal account to find out why. This replaces _connection with an
			// internal-account connection.
			if (!result.Success & certCheck && result.CertificateResults != SolmetorAuthenticationResult.CertificateEvalResults.Invalid)
				GetPasswordStateFailure(username, result);
			return result;
		}

		/// <summary>
		/// Format(true) gives one line per alternative name, such as "DNS Name=host1". The regex
		/// keeps the text after the first '=' on each line, giving "host1". Without a Subject
		/// Alternative Name extension the list is empty.
		/// </summary>
		private static List<string> GetSubjectAlternativeNames(X509Certificate2 certificate)
		{
			var extension = certificate.Extensions.GetEnumerator();
			while (extension.MoveNext())
			{
				var extensionRef = extension.Current;
				AsnEncodedData asnData = new AsnEncodedData(extensionRef.Oid, extensionRef.RawData);
				if (string.Equals(extensionRef.Oid.FriendlyName, "Subject Alternative Name"))
				{
					string v7FormatCertAltName = asnData.Format(true);
					return Regex.Matches(v7FormatCertAltName, @"[^\r\n=]*=([^\r\n]*)").Cast<Match>().Select(m => m.Groups.Count < 2 ? null : m.Groups[1].Value).ToList();
				}
			}
			return new List<string>();
		}

		private static bool CheckCertificateForAlternativeName(X509Certificate2 certificate, string hostName)
		{

			return GetSubjectAlternativeNames(certificate).Any(name => string.Compare(name, hostName, StringComparison.OrdinalIgnoreCase) == 0);
		}

		private static bool CheckCertificateForSimpleName(X509Certificate2 certificate, string hostName)
		{
			// SimpleName is normally the subject CN. The comparison is ordinal and ignores case.
			string subjectName = certificate.GetNameInfo(X509NameType.SimpleName, false);
			return string.Compare(subjectName, hostName, StringComparison.OrdinalIgnoreCase) == 0;
		}

		/// <summary>
		/// Passes if either the subject simple name or any subject alternative name equals the
		/// host, ignoring case.
		/// </summary>
		public static bool CheckCertificateForName(X509Certificate2 certificate, string hostName)
		{
			return (CheckCertificateForSimpleName(certificate, hostName) || CheckCertificateForAlternativeName(certificate, hostName));
		}
		/// <summary>
		/// Checks result.Certificate against the ldap host name, then against the cached site certificate
		/// and finally against the site CA certificate read from the fenvavel.
		/// A certificate signed by the cached site certificate -> NoError.
		/// A certificate signed by the site CA read from the fenvavel -> ServerUpdate if a cached certificate exists,
		/// otherwise NoError and the site certificate is cached.
		/// Anything else -> Invalid.
		/// </summary>
		/// <param name="result">Result built up to return to the user of the FenvavelAcccess library.</param>

		private void EvaluateCert(SolmetorAuthenticationResult result)
		{
			// Becomes false when no fault-tolerance cache belongs to this server. A CA read from
			// the directory is then accepted but not cached.
			bool readCert = true;
			// The host-name check comes first. A mismatch ends with Invalid and Success false, and
			// neither the cache nor the directory is consulted.
			if (!CheckCertificateForName(result.Certificate, _ldapUrl.Host))
			{
				result.CacheCertificate = null;
				result.ExceptionMessage = Cognex.InSight.Resources.InSight.FENVAVELCertificateMismatch;
				Trace.WriteLineIf(SolmetorUserAccessFactory.FENVAVELTraceSwitch.TraceError, "Certificate subject doesn't match the ldap host");
				result.CertificateResults = SolmetorAuthenticationResult.CertificateEvalResults.Invalid;
				result.Success = false;
				return;
			}
			FaultToleranceCacheManager siteMgr = SolmetorUserAccessFactory.FaultToleranceCache;
			// The cache is used only if it was built for exactly this LDAP URI, by Uri equality.
			if (siteMgr == null || siteMgr.FenvavelServer != _ldapUrl)
			{
				result.CacheCertificate = null;
				readCert = false;
			}
			else
				try
				{
					result.CacheCertificate = siteMgr.GetCachedCertificate();
				}
				catch (SolmetorFenvavelFaultToleranceCacheException)
				{
					// In local-user mode a cache read failure is passed up to the caller.
					// Otherwise it is treated as having no cached certificate.
					if (SolmetorUserAccessFactory.LocalUserMode)
						throw;
					result.CacheCertificate = null;
				}
			// The cached site certificate serves as the expected CA. A server certificate issued
			// directly by it is accepted without reading the directory.
			if (result.CacheCertificate != null && ValidCertBasedOnCA(result.CacheCertificate, result.Certificate))
			{
				result.CertificateResults = SolmetorAuthenticationResult.CertificateEvalResults.NoError;
				return;
			}
			try
			{
				// Reads the CA text stored at "cn=Certificates,ou=SecurityDirectory,o=cognexRoot"
				// with a base search.
				string cn = string.Format("{0},{1},{2}", siteCerts, SecurityOU, TopLevel);
				string[] attributes = new string[] { siteCAAttribute };

				ISearchRequest search = new DirectoryServicesLdapSearchRequest(cn, "(objectClass=*)", SearchScope.Base, attributes);
				SearchResults results = SendSearchRequest(search);
				if (results.Entries.Count > 0)
				{
					string certStr = GetAttributeFirstValue(results.Entries[0].Attributes[siteCAAttribute]);
					// X509Certificate2 is loaded from a file path, so the attribute text goes
					// through a file in the temp folder that is deleted afterwards. Any exception
					// in this block is only traced and leaves ReadCertificate null, which leads to
					// Invalid below.
					string tempName = Path.Combine(Path.GetTempPath(), "server.cer");
					using (StreamWriter writer = File.CreateText(tempName))
					{
						writer.Write(certStr);
					}
					result.ReadCertificate = new X509Certificate2(tempName);
					File.Delete(tempName);
				}
			}
			catch (Exception e)
			{
				Trace.WriteLineIf(SolmetorUserAccessFactory.FENVAVELTraceSwitch.TraceError, "ReadCertificate ex:" + e.ToString());
			}
			// The directory's CA validates the server but the cached one did not. With an existing
			// cache entry this is reported as ServerUpdate, and Success keeps its value. Without a
			// cache entry it is NoError, and the CA is cached only when a matching cache manager
			// exists.
			if (result.ReadCertificate != null && ValidCertBasedOnCA(result.ReadCertificate, result.Certificate))
			{
				if (result.CacheCertificate != null)
				{
					result.CertificateResults = SolmetorAuthenticationResult.CertificateEvalResults.ServerUpdate;
					return;
				}
				result.CertificateResults = SolmetorAuthenticationResult.CertificateEvalResults.NoError;
				if (readCert)
					SolmetorUserAccessFactory.CacheCertificate(result);
				return;
			}
			// Reached when the CA could not be read or did not validate the server certificate.
			// The trace message tells the two cases apart.
			Trace.WriteLineIf(SolmetorUserAccessFactory.FENVAVELTraceSwitch.TraceError, result.ReadCertificate != null ? "Invalid Certificate" : "Unable to read CA Certificate");
			result.CertificateResults = SolmetorAuthenticationResult.CertificateEvalResults.Invalid;
			result.Success = false;
		}

		/// <summary>
		/// Builds a chain with the expected CA added as an extra store, revocation checks off, and
		/// unknown roots allowed, so a CA missing from the machine trust store can still complete
		/// the chain. It then requires exactly two elements, leaf and CA, with the CA's thumbprint.
		/// A certificate issued through an intermediate yields three elements and fails.
		/// </summary>
		private static bool ValidCertBasedOnCA(X509Certificate2 expectedCA, X509Certificate2 receivedCert)
		{
			X509Chain testChain = new X509Chain();

			testChain.ChainPolicy.ExtraStore.Add(expectedCA);
			testChain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
			testChain.ChainPolicy.VerificationFlags = X509VerificationFlags.AllowUnknownCertificateAuthority;
			return testChain.Build(receivedCert) &&
					testChain.ChainElements.Count == 2 &&
					testChain.ChainElements[1].Certificate.Thumbprint == expectedCA.Thumbprint;
		}

		private X509Certificate2 ReadCertificate()
		{
			return null;
		}

		/// <summary>
		/// Requires the privilege tree to be loaded. Returns the UID of the node whose direct
		/// children include p, or null when p is the root or is not in the tree.
		/// </summary>
		internal string GetParentUID(FenvavelPrivilege p)
		{
			return SearchParent(_allPrivilege, p.UID);
		}

		/// <summary>
		/// Depth-first: the direct children of each node are checked before going deeper, and the
		/// first parent found wins.
		/// </summary>
		private string SearchParent(ISolmetorPrivilege parent, string lookingForUID)
		{
			if (parent.SubPrivileges.Exists(p => p.UID == lookingForUID)) return parent.UID;
			foreach (ISolmetorPrivilege child in parent.SubPrivileges)
			{
				string result = SearchParent(child, lookingForUID);
				if (!string.IsNullOrEmpty(result)) return result;
			}
			return null;
		}

		/// <summary>
		/// Reads the server's current password policy and sets some attributes on the passed SolmetorAuthenticationResult, indicating why the login failed.
		/// </summary>
		/// <param name="login">User name</param>
		/// <param name="result">Result object to receive this information.</param>
		private void GetPasswordStateFailure(string login, SolmetorAuthenticationResult result)
		{
			if (_connection != null)
			{
				_connection.Dispose();
				_connection = null;
			}

			_dontReadPrivileges = true;
			_dontReadDevices = true;
			var connectResult = ConnectInternalUser();
			if (connectResult.Success)
			{
				DateTime date1900 = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);

				// Get the password state for the user
				string filter = string.Format("({0})", ParseDN(login, true)[0]);
				string ou = string.Format("{0},{1}", UsersOU, TopLevel);

				ISearchRequest search = new DirectoryServicesLdapSearchRequest(ou, filter, SearchScope.OneLevel, PasswordOperationalAttributes);
				SearchResults result1 = SendSearchRequest(search);

				// Get the server wide password policy
				string dn = string.Format("{0},{1},{2}", PasswordPolicy, SecurityOU, TopLevel);

				ISearchRequest search1 = new DirectoryServicesLdapSearchRequest(dn, string.Format("({0}=*)", ObjectClass), SearchScope.Subtree, PasswordPolicyAttributes);
				SearchResults result2 = SendSearchRequest(search1);

				// Both the user entry and the policy entry must be found. Otherwise the result is
				// left as Bind set it.
				if (result1.Entries.Count > 0 && result2.Entries.Count > 0)
				{
					SearchResultEntry userPwPolState = result1.Entries[0];
					SearchResultEntry serverPwPolicy = result2.Entries[0];

					string accountLockedTime = GetAttributeFirstValue(userPwPolState.Attributes[PwdAccountLockedTime]);

					int graceLimit;
					// A missing or non-numeric grace limit stays 0.
					int.TryParse(GetAttributeFirstValue(serverPwPolicy.Attributes[PwdGraceAuthNLimit]), out graceLimit);

					// The account counts as locked whenever pwdAccountLockedTime has any value.
					bool AccountLocked = (accountLockedTime != null);

					List<string> graceTimes = GetAttributeValues(userPwPolState.Attributes[PwdGraceUseTime]);
					int graceCount = 0;
					if (graceTimes != null)
						graceCount = graceTimes.Count;

					//determine if this was locked due to too many failed login attempts
					List<string> failures = GetAttributeValues(userPwPolState.Attributes[PwdFailureTime]);
					// The count of recorded failure times is compared with the number parsed from
					// PwdFailureCountInterval. For example 4 failures against a value of 3 sets
					// TooManyPasswordAttempts. With the policy value missing it parses as 0, so
					// any recorded failure sets it.
					if (failures != null)
					{
						int numFailures = 0;
						int.TryParse(GetAttributeFirstValue(serverPwPolicy.Attributes[PwdFailureCountInterval]), out numFailures);
						if (failures.Count > numFailures)
							result.TooManyPasswordAttempts = true;
					}



					result.Connected = true;
					result.AccountLocked = AccountLocked;
					// Uses a strict greater-than: with a grace limit of 3, a count of 4 is
					// GraceCountExpired, 1 to 3 is IsForceChange and 0 is IsOk.
					// GetPasswordStateSuccess uses >= instead.
					result.PasswordExpireWarning = (graceCount > graceLimit)
						? SolmetorAuthenticationResult.PasswordStatus.GraceCountExpired
						: (graceCount > 0)
							? SolmetorAuthenticationResult.PasswordStatus.IsForceChange
							: SolmetorAuthenticationResult.PasswordStatus.IsOk;
				}
			}
			else
			{
				Trace.TraceError("Unable to read password policy");
				result.Connected = false;
			}
		}

		/// <summary>
		/// Runs on the user's own connection right after a successful checked bind. It combines the
		/// user's change time and grace logins with the server's maximum age, warning period and
		/// grace limit to set PasswordExpireWarning and PasswordResetRequired.
		/// </summary>
		private void GetPasswordStateSuccess(string login, SolmetorAuthenticationResult result)
		{
			DateTime date1900 = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);

			// Get the password state for the user
			string filter = string.Format("({0})", ParseDN(login, true)[0]);
			string ou = string.Format("{0},{1}", UsersOU, TopLevel);

			ISearchRequest search = new DirectoryServicesLdapSearchRequest(ou, filter, SearchScope.OneLevel, PasswordOperationalAttributes);
			SearchResults result1 = SendSearchRequest(search);

			// Get the server wide password policy
			string dn = string.Format("{0},{1},{2}", PasswordPolicy, SecurityOU, TopLevel);

			ISearchRequest search1 = new DirectoryServicesLdapSearchRequest(dn, string.Format("({0}=*)", ObjectClass), SearchScope.Subtree, PasswordPolicyAttributes);
			SearchResults result2 = SendSearchRequest(search1);

			if (result1.Entries.Count > 0 && result2.Entries.Count > 0)
			{
				SearchResultEntry userPwPolState = result1.Entries[0];
				SearchResultEntry serverPwPolicy = result2.Entries[0];

				int graceLimit;
				int.TryParse(GetAttributeFirstValue(serverPwPolicy.Attributes[PwdGraceAuthNLimit]), out graceLimit);

				//determine current grace count
				List<string> graceTimes = GetAttributeValues(userPwPolState.Attributes[PwdGraceUseTime]);
				int graceCount = 0;
				if (graceTimes != null)
					graceCount = graceTimes.Count;

				int maxAge;
				int.TryParse(GetAttributeFirstValue(serverPwPolicy.Attributes[PwdMaxAge]), out maxAge);

				int expPeriod;
				int.TryParse(GetAttributeFirstValue(serverPwPolicy.Attributes[PwdExpireWarning]), out expPeriod);

				//Determine password change state
				string pwdChanged = GetAttributeFirstValue(userPwPolState.Attributes[PwdChangedTime]);
				// A missing change time falls back to the 1900 sentinel, which sends control to
				// the grace-only branch. Any present value must match GeneralizedTimeFormat
				// exactly, or ParseExact throws.
				DateTime pwdChangedTime = pwdChanged != null ? DateTime.ParseExact(pwdChanged, GeneralizedTimeFormat, CultureInfo.InvariantCulture) : date1900;
				string pwdResetString = GetAttributeFirstValue(userPwPolState.Attributes[UserRequirePasswordReset]);
				// A present reset flag must be "true" or "false" in any case, or bool.Parse
				// throws.
				result.PasswordResetRequired = pwdResetString != null && bool.Parse(pwdResetString);
				if (pwdChangedTime != date1900)
				{
					result.PasswordExpireWarning = SolmetorAuthenticationResult.PasswordStatus.IsOk;
					// A maximum age of 0 (missing or non-numeric) means no expiry, and the status
					// stays IsOk.
					if (maxAge > 0)
					{
						DateTime now = DateTime.UtcNow;
						// Example: a maximum age of 7776000 s (90 days) and a warning period of
						// 604800 s (7 days) expire the password 90 days after the change, with
						// warnings from day 83. At day 85.5 the 4.5 days left give Days = 4, so
						// PasswordExpireWarning holds 4.
						DateTime expTime = pwdChangedTime.AddSeconds(maxAge);
						DateTime warnTime = expTime.AddSeconds(-expPeriod);
						bool mustChange = now > expTime;
						if (mustChange || graceCount > 0)
						{
							// Unlike the failure path this uses >=, so with a grace limit of 3,
							// the third grace login already gives GraceCountExpired.
							result.PasswordExpireWarning = (graceCount >= graceLimit)
								? SolmetorAuthenticationResult.PasswordStatus.GraceCountExpired
								: SolmetorAuthenticationResult.PasswordStatus.IsForceChange;
						}
						else if (now > warnTime)
						{
							TimeSpan timeLeft = expTime - now;
							// Less than one whole day left is still reported as 1, so a day count
							// of 0 does not appear here.
							result.PasswordExpireWarning = (timeLeft.Days < 1) ? 1 : timeLeft.Days;
						}
					}
				}
				else
                {
                    // With no recorded change time, expiry cannot be computed, and only the grace
                    // logins decide the status.
                    if (graceCount > 0)
                    {
                        result.PasswordExpireWarning = (graceCount >= graceLimit)
                            ? SolmetorAuthenticationResult.PasswordStatus.GraceCountExpired
                            : SolmetorAuthenticationResult.PasswordStatus.IsForceChange;
                    }
                    else
                    {
                        result.PasswordExpireWarning = SolmetorAuthenticationResult.PasswordStatus.IsOk;
                    }
                }
			}
			else
			{
				Trace.TraceError("Unable to read password policy");
				result.Connected = false;
			}
		}
		/// <summary>
		/// Runs a search in pages of 100 entries on _connection and collects every page into one
		/// SearchResults. The paging cookie from each response is sent back until the server
		/// returns an empty cookie or no paging control. A non-success result code that arrives
		/// without an exception throws FenvavelException.
		/// </summary>
		public SearchResults SendSearchRequest(ISearchRequest searchRequest)
		{
			SearchResults results = new SearchResults();
			bool moreEntries = false;
			var pagedAttr = new PageResultRequestControl(100);
			// The controls are added to the request object itself, so each call adds another pair
			// to it.
			searchRequest.AddControl(pagedAttr);
			var options = new SearchOptionsControl(System.DirectoryServices.Protocols.SearchOption.DomainScope);
			searchRequest.AddControl(options);


			// moreEntries stays false, so the loop ends only through one of the breaks below.
			while (!moreEntries)
			{
				SearchResponse response = null;
				try
				{
					response = (SearchResponse)_connection.SendRequest(searchRequest.SearchRequest as DirectoryRequest);
					if (response.ResultCode != ResultCode.Success)
						throw new FenvavelException(response.ErrorMessage);
				}
				catch (DirectoryOperationException exception)
				{
					// A size-limit error still returns the entries received, e.g. SearchChanges
					// with a limit of 1 gets back a single entry. Any other directory error leaves
					// response null, and the entries collected so far are returned.
					if (exception.Response.ResultCode == ResultCode.SizeLimitExceeded)
						response = exception.Response as SearchResponse;
				}
				if (response == null)
					break;
				if (response.Entries.Count == 0 && response.Controls.Length == 0)
					break;
				// A response without a paging control is treated as the final and only page.
				if (response.Entries.Count > 0 && response.Controls.Length == 0)
				{
					foreach (SearchResultEntry entry in response.Entries)
					{
						results.Entries.Add(entry);
					}
					results.Result = response.ResultCode;
					break;
				}

				// Controls[0] is assumed to be the paging response. Its cookie is copied into the
				// request control so that the next send asks for the next page.
				pagedAttr.Cookie = ((PageResultResponseControl)response.Controls[0]).Cookie;
				foreach (SearchResultEntry entry in response.Entries)
				{
					results.Entries.Add(entry);
				}
				results.Result = response.ResultCode;
				if (pagedAttr.Cookie.Length == 0) break;
			}
			return results;
		}

		/// <summary>
		/// Returns null both for a missing attribute and for one with no values, and the callers
		/// treat null as not set.
		/// </summary>
		public string GetAttributeFirstValue(DirectoryAttribute attribute)
		{
			string result = null;
			if (attribute != null && attribute.Count > 0)
				result = attribute[0].ToString();
			return result;
		}

		/// <summary>
		/// Returns null rather than an empty list when there are no values, so callers check for
		/// null before using Count.
		/// </summary>
		public List<string> GetAttributeValues(DirectoryAttribute attribute)
		{
			List<string> result = null;
			if (attribute != null && attribute.Count > 0)
			{
				result = new List<string>();
				for (int i = 0; i < attribute.Count; i++)
					result.Add(attribute[i].ToString());
			}
			return result;
		}

		/// <summary>
		/// Only "true" or "false", ignoring case, are accepted. A missing attribute or any other
		/// text returns defaultValue.
		/// </summary>
		public bool GetAttributeFirstValueBool(DirectoryAttribute attribute, bool defaultValue = false)
		{
			bool result;
			if (bool.TryParse(GetAttributeFirstValue(attribute), out result))
				return result;
			return defaultValue;
		}

		/// <summary>
		/// Replace is the default. A Delete carries no values, which removes the whole attribute.
		/// </summary>
		protected DirectoryAttributeModification GetDirectoryAttributeModification(string name, string value, DirectoryAttributeOperation operation = DirectoryAttributeOperation.Replace)
		{
			DirectoryAttributeModification modification = new DirectoryAttributeModification();
			modification.Operation = operation;
			modification.Name = name;
			if (operation != DirectoryAttributeOperation.Delete)
				modification.Add(value);
			return modification;
		}

		protected DirectoryAttributeModification GetDirectoryAttributeModification(string name, string[] values, DirectoryAttributeOperation operation = DirectoryAttributeOperation.Replace)
		{
			DirectoryAttributeModification modification = new DirectoryAttributeModification();
			modification.Operation = operation;
			modification.Name = name;
			if (operation != DirectoryAttributeOperation.Delete)
				modification.AddRange(values);
			return modification;
		}

		/// <summary>
		/// Pre-order depth-first search, comparing UIDs case-insensitively in the current culture.
		/// The first match found is returned, and null when none is found.
		/// </summary>
		internal FenvavelPrivilege FindPrivilegeByID(string id, FenvavelPrivilege parent)
		{
			if (parent.UID.Equals(id, StringComparison.CurrentCultureIgnoreCase))
				return parent;
			foreach (FenvavelPrivilege child in parent.SubPrivileges)
			{
				FenvavelPrivilege result = FindPrivilegeByID(id, child);
				if (result != null)
					return result;
			}
			return null;
		}

		/// <summary>
		/// The DN's values are put in root-first order, the three fixed top levels are dropped, and
		/// the remaining names are walked down the cached tree. Example:
		/// "cn=Edit,cn=Jobs,ou=PrivilegeDirectory,ou=SecurityDirectory,o=cognexRoot" becomes [Jobs,
		/// Edit]. A DN of exactly three levels returns the root, and one with fewer throws from
		/// RemoveRange, outside the try.
		/// </summary>
		internal FenvavelPrivilege FindPrivilegeByPath(string path, FenvavelPrivilege parent = null)
		{
			FenvavelPrivilege current = _allPrivilege;
			List<string> list = ParseDN(path, false);
			list.Reverse();
			list.RemoveRange(0, 3);	// the top 3 levels will be "o=cognexRoot, ou=SecurityDirectory and ou=PrivilegeDirectory
			if (list.Count != 0)
			{
				try
				{
					lock (_syncRoot)
					{
						foreach (string name in list)
						{
							FenvavelPrivilege next = null;
							foreach (FenvavelPrivilege child in current.SubPrivileges)
							{
								// Children are matched by name, case-insensitively in the
								// invariant culture, and the first match is followed.
								if (child != null && child.Name != null && string.Compare(name, child.Name, true, CultureInfo.InvariantCulture) == 0)
								{
									next = child;
									break;
								}
							}
							current = next;
							if (current == null)
								return null; // Could not find the privilege
						}
						return current;
					}
				}
				catch (Exception)
				{
					return null;
				}
			}
			return _allPrivilege;
		}

		/// <summary>
		/// Base-scope read of one attribute from the entry at dn. Null when the entry is not found
		/// or the attribute has no value.
		/// </summary>
		protected string GetAttribute(string attributeName, string dn)
		{
			string[] properties = new string[] { attributeName };
			string filter = string.Format("{0}=*", ObjectClass);
			ISearchRequest search = new DirectoryServicesLdapSearchRequest(dn, filter, SearchScope.Base, properties);
			SearchResults result = SendSearchRequest(search);
			if (result.Entries.Count == 0) return null;
			return GetAttributeFirstValue(result.Entries[0].Attributes[attributeName]);
		}

		protected List<string> GetAttributes(string attributeName, string dn)
		{
			string[] properties = new string[] { attributeName };
			string filter = string.Format("{0}=*", ObjectClass);
			ISearchRequest search = new DirectoryServicesLdapSearchRequest(dn, filter, SearchScope.Base, properties);
			SearchResults result = SendSearchRequest(search);
			if (result.Entries.Count == 0) return null;
			return GetAttributeValues(result.Entries[0].Attributes[attributeName]);
		}

		/// <summary>
		/// Drops everything up to the first comma, e.g. "cn=a,ou=b,o=c" gives "ou=b,o=c". A DN
		/// without a comma throws IndexOutOfRangeException.
		/// </summary>
		public string GetParentDN(string dn)
		{
			return dn.Split(",".ToCharArray(), 2)[1];
		}

		/// <summary>
		/// Thrown by SendSearchRequest when the server returns a non-success result code without
		/// raising a directory exception.
		/// </summary>
		public class FenvavelException : Exception
		{
			public FenvavelException() { }

			public FenvavelException(string message)
				: base(message)
			{ }
		}

		private string GetProductDN(string productName)
		{
			return string.Format("{0}={1},{2},{3}", FenvavelAccess.ProductName, productName, ProductsOU, TopLevel);
		}

		private string GetProductReleaseDN(string productName, CognexProductRelease productRelease)
		{
			return string.Format("{0}={1},{2}", ProductName, productRelease.Name, GetProductDN(productName));
		}

		/// <summary>
		/// Escapes the LDAP filter special characters as backslash plus hex code, e.g. "a*b(1)"
		/// becomes "a\2ab\281\29". Null or empty input is returned unchanged.
		/// </summary>
		private static string EscapeFilterValue(string value)
		{
			if (string.IsNullOrEmpty(value))
				return value;
			StringBuilder escaped = new StringBuilder();
			foreach (char c in value)
			{
				switch (c)
				{
					case '\\': escaped.Append(@"\5c"); break;
					case '*': escaped.Append(@"\2a"); break;
					case '(': escaped.Append(@"\28"); break;
					case ')': escaped.Append(@"\29"); break;
					case '\0': escaped.Append(@"\00"); break;
					default: escaped.Append(c); break;
				}
			}
			return escaped.ToString();
		}

		/// <summary>
		/// Subtree search for an exact UID under sectionRDN, or under the whole root when
		/// sectionRDN is null. No attributes are requested because only the DN is used, and the
		/// first hit wins.
		/// </summary>
		protected string GetDNForCognexUID(string cognexUID, string sectionRDN)
		{
			string[] properties = new string[] { };
			string filter = string.Format("{0}={1}", CognexUID, EscapeFilterValue(cognexUID));
			string top = sectionRDN == null ? TopLevel : string.Format("{0},{1}", sectionRDN, TopLevel);
			ISearchRequest search = new DirectoryServicesLdapSearchRequest(top, filter, SearchScope.Subtree, properties);

			SearchResults result = SendSearchRequest(search);
			if (result.Entries.Count == 0) return null;
			return result.Entries[0].DistinguishedName;
		}

		/// <summary>
		/// One subtree search fetches all groups and devices. Each entry's parent UID is resolved
		/// by finding its parent DN in that same result set. The entry whose DN equals the OU
		/// itself becomes the root, and the flat lists are then linked into a tree below it.
		/// </summary>
		protected FenvavelDeviceGroup GetDeviceDirectory()
		{
			FenvavelDeviceGroup root = null;
			List<CognexDeviceGroup> groups = new List<CognexDeviceGroup>();
			List<CognexDevice> devices = new List<CognexDevice>();
			string dn = string.Format("{0},{1}", DeviceGroupsOU, TopLevel);
			string[] properties = new string[] { "*" };
			string filter = string.Format("(|({0}={1})({0}={2}))", ObjectClass, CognexDeviceGroupClass, CognexDeviceClass);
			ISearchRequest search = new DirectoryServicesLdapSearchRequest(dn, filter, SearchScope.Subtree, properties);
			var allResults = SendSearchRequest(search);

			foreach (SearchResultEntry entry in allResults.Entries)
			{
				// Any entry without the group object class is treated as a device. The search
				// filter returns only those two classes.
				if (GetAttributeValues(entry.Attributes[ObjectClass]).Exists(s => s == CognexDeviceGroupClass))
				{
					var itemGrp = LDAPEntryToDeviceGroup(entry);
					if (dn.Equals(entry.DistinguishedName))
					{
						itemGrp.ParentCognexUID = string.Empty;
						root = new FenvavelDeviceGroup(itemGrp.CognexUID, itemGrp.Name, null);
					}
					else
					{
						string parent = GetParentDN(entry.DistinguishedName);
						// The parent DN must appear in the same results with exactly the same
						// spelling, or Find returns null and reading its attributes throws.
						itemGrp.ParentCognexUID = GetAttributeFirstValue(allResults.Entries.Find(se => se.DistinguishedName == parent).Attributes[CognexUID]);
						groups.Add(itemGrp);
					}
				}
				else
				{
					CognexDevice dev = LDAPEntryToDevice(entry);
					string parent = GetParentDN(entry.DistinguishedName);
					dev.ParentCognexUID = GetAttributeFirstValue(allResults.Entries.Find(se => se.DistinguishedName == parent).Attributes[CognexUID]);
					devices.Add(dev);
				}
			}

			// Groups are attached first because AddDevices descends through the SubGroups lists
			// built here.
			AddDeviceSubGroups(root, groups);
			AddDevices(root, devices);

			return root;

		}

		/// <summary>
		/// Creates the child nodes whose ParentCognexUID equals parent.UID, recurses into each of
		/// them, then sorts them with DeviceGroupCompare. Every level scans the whole flat list.
		/// </summary>
		private void AddDeviceSubGroups(FenvavelDeviceGroup parent, List<CognexDeviceGroup> groups)
		{
			List<CognexDeviceGroup> cur = groups.FindAll(g => g.ParentCognexUID == parent.UID);

			parent.SubGroups = cur.ConvertAll(g => g.Create(this, parent));
			parent.SubGroups.ForEach(g => AddDeviceSubGroups(g, groups));
			parent.SubGroups.Sort(new DeviceGroupCompare());
		}

		private void AddDevices(FenvavelDeviceGroup parent, List<CognexDevice> devices)
		{
			List<CognexDevice> cur = devices.FindAll(d => d.ParentCognexUID == parent.UID);
			// Devices of this group are attached and sorted, then the same is done for each
			// subgroup, so SubGroups must already be set.
			parent.Devices = cur.ConvertAll(d => d.Create(this, parent));
			parent.Devices.Sort(new DeviceCompare());
		
			parent.SubGroups.ForEach(g => AddDevices(g, devices));
		}

		internal FenvavelUserLevel SearchSingleUserLevel(string filter)
		{
			// One level under the user-levels OU only. No match gives null, and more than one
			// throws.
			List<FenvavelUserLevel> levels = SearchUserLevels(filter, SearchScope.OneLevel);
			if (levels.Count == 0) return null;
			if (levels.Count > 1) throw new Exception("Too many results!");
			return levels[0];
		}

		internal List<FenvavelUserLevel> SearchUserLevels(string filter, SearchScope scope)
		{
			string ou = string.Format("{0},{1}", FenvavelUserLevel.UserLevelsOU, TopLevel);
			string[] properties = new string[] { "*" };
			ISearchRequest search = new DirectoryServicesLdapSearchRequest(ou, filter, scope, properties);
			SearchResults result = SendSearchRequest(search);
			List<FenvavelUserLevel> levels = new List<FenvavelUserLevel>();
			foreach (SearchResultEntry entry in result.Entries)
			{
				levels.Add(new FenvavelUserLevel(this, entry));
			}
			return levels;
		}

		/// <summary>
		/// Depth-first search for a device whose PhysicalID equals the lowercased input. Stored
		/// addresses are lowercased in LDAPEntryToDevice, so the input's case does not matter.
		/// </summary>
		internal FenvavelDevice SearchDirectory(ISolmetorDeviceGroup grp, string devicePhysId)
		{
			if (grp == null)
				return null;
			FenvavelDevice result = grp.ChildrenDevices.Find(d => d.PhysicalID == devicePhysId.ToLower()) as FenvavelDevice;
			if (result == null)
				foreach (FenvavelDeviceGroup child in grp.ChildrenGroups)
				{
					result = SearchDirectory(child, devicePhysId);
					if (result != null)
						break;
				}
			return result;
		}
		/// <summary>
		/// Looks for any entry under searchBase with modifyTimestamp at or after date. The date is
		/// formatted as it is, with no time-zone conversion. With SizeLimit 1 at most one entry
		/// comes back, and a non-empty Entries means something changed.
		/// </summary>
		internal SearchResults SearchChanges(string searchBase, DateTime date)
		{
			String dn = string.Format("{0},{1}", searchBase, TopLevel);
			string filter = string.Format("(modifyTimestamp>={0:yyyyMMddHHmmss'Z'})", date);
			string[] properties = new string[] { "modifyTimestamp" };
			ISearchRequest search = new DirectoryServicesLdapSearchRequest(dn, filter, SearchScope.Subtree, properties);
			search.SizeLimit = 1;
			SearchResults result = SendSearchRequest(search);
			return result;
		}

		#region Cognex Products

		/// <summary>
		/// One-level search under ProductsOU. Each product found then gets its own release search,
		/// so n products cost n + 1 searches.
		/// </summary>
		private List<CognexProduct> SearchProducts(string filter)
		{
			string ou = string.Format("{0},{1}", ProductsOU, TopLevel);
			string[] properties = new string[] { "*" };
			ISearchRequest search = new DirectoryServicesLdapSearchRequest(ou, filter, SearchScope.OneLevel, properties);
			SearchResults result = SendSearchRequest(search);
			List<CognexProduct> products = new List<CognexProduct>();
			foreach (SearchResultEntry entry in result.Entries)
			{
				CognexProduct product = LDAPEntryToProduct(entry);
				product.Releases = GetProductReleases(product);
				products.Add(product);
			}
			return products;
		}

		private List<CognexProductRelease> GetProductReleases(CognexProduct product)
		{
			string filter = string.Format("{0}=*", ObjectClass);
			return SearchProductReleases(filter, product.Name);
		}

		/// <summary>
		/// Every direct child of the product entry is taken to be a release, since the filter
		/// matches any object class.
		/// </summary>
		private List<CognexProductRelease> SearchProductReleases(string filter, string productName)
		{
			string ou = GetProductDN(productName);
			string[] properties = new string[] { "*" };
			ISearchRequest search = new DirectoryServicesLdapSearchRequest(ou, filter, SearchScope.OneLevel, properties);
			SearchResults result = SendSearchRequest(search);
			List<CognexProductRelease> releases = new List<CognexProductRelease>();
			foreach (SearchResultEntry entry in result.Entries)
			{
				releases.Add(LDAPEntryToProductRelease(entry));
			}
			return releases;
		}

		private CognexDeviceGroup LDAPEntryToDeviceGroup(SearchResultEntry entry)
		{
			string name = GetAttributeFirstValue(entry.Attributes[FenvavelAccess.DeviceGroupName]);
			string cognexUid = GetAttributeFirstValue(entry.Attributes[CognexUID]);
			// Only the name and UID are read here. The parent link is filled in later by
			// GetDeviceDirectory.
			return new CognexDeviceGroup { Name = name, CognexUID = cognexUid };
		}

		private CognexDevice LDAPEntryToDevice(SearchResultEntry entry)
		{
			string name = GetAttributeFirstValue(entry.Attributes[FenvavelAccess.DeviceName]);
			string cognexUid = GetAttributeFirstValue(entry.Attributes[CognexUID]);
			string physAddress = GetAttributeFirstValue(entry.Attributes[PhysicalAddress]);
			string productType = GetAttributeFirstValue(entry.Attributes[ProductType]);
			string ipAddress = GetAttributeFirstValue(entry.Attributes[CognexIpAddress]);
			// The physical address is lowercased so that SearchDirectory can compare it with a
			// lowercased lookup. An entry without this attribute makes ToLower throw.
			return new CognexDevice { Name = name, CognexUID = cognexUid, PhysicalAddress = physAddress.ToLower(), ProductType = productType, IpAddress = ipAddress };
		}

		/// <summary>
		/// Makes a CognexProduct from a Search result entry
		/// </summary>
		/// <param name="entry">Search result with attributes of ObjectClass, cn and CognexUID filled in.</param>
		/// <returns>CognexProduct with name and id.</returns>
		private CognexProduct LDAPEntryToProduct(SearchResultEntry entry)
		{
			string name = GetAttributeFirstValue(entry.Attributes[ProductName]);
			string cognexUid = GetAttributeFirstValue(entry.Attributes[CognexUID]);
			return new CognexProduct { Name = name, CognexUID = cognexUid };
		}

		/// <summary>
		/// Makes a CognexProductRelease from a Search result entry.
		/// </summary>
		/// <param name="entry">Search result with attributes of ObjectClass, cn, CognexUID, cognexProductVersion and cognexProductDate filled in.</param>
		/// <returns>CognexProductRelease with name, id, version and releases date.</returns>
		private CognexProductRelease LDAPEntryToProductRelease(SearchResultEntry entry)
		{
			string name = GetAttributeFirstValue(entry.Attributes[ProductName]);
			string cognexUid = GetAttributeFirstValue(entry.Attributes[CognexUID]);
			String time = GetAttributeFirstValue(entry.Attributes[ProductDate]);
			String newTime = time;
			// Fractional seconds are cut off and the Z put back, e.g. "yyyyMMddHHmmss.fZ" becomes
			// "yyyyMMddHHmmssZ", so that the value fits GeneralizedTimeFormat.
			if (time.Contains("."))
			{
				newTime = time.Split(new char[] { '.' })[0] + "Z";
			}
			DateTime productDate = DateTime.ParseExact(newTime, GeneralizedTimeFormat, CultureInfo.InvariantCulture);
			string version = GetAttributeFirstValue(entry.Attributes[ProductVersion]);
			return new CognexProductRelease { Name = name, CognexUID = cognexUid, ProductDate = productDate, ProductVersion = version, };
		}
		#endregion // Cognex Products

		/// <summary>
		/// One level under UsersOU. Each entry becomes a user object tied to this connection and to
		/// the optional target product.
		/// </summary>
		internal List<FenvavelConnectedUser> SearchUsers(string filter, string connectTo = null)
		{
			string ou = string.Format("{0},{1}", UsersOU, TopLevel);
			string[] properties = new string[] { "*" };
			ISearchRequest search = new DirectoryServicesLdapSearchRequest(ou, filter, SearchScope.OneLevel, properties);
			SearchResults result = SendSearchRequest(search);
			List<FenvavelConnectedUser> users = new List<FenvavelConnectedUser>();
			foreach (SearchResultEntry entry in result.Entries)
			{
				FenvavelConnectedUser u = new FenvavelConnectedUser(this, entry, connectTo);
				users.Add(u);
			}
			return users;
		}

		/// <summary>
		/// Base search at the user's DN built from a bare cn. Exactly one entry gives a user,
		/// anything else null.
		/// </summary>
		public FenvavelConnectedUser GetUser(string userCN, string connectedTo = null)
		{
			string[] properties = new string[] { "*" };
			ISearchRequest search = new DirectoryServicesLdapSearchRequest(UserDN(userCN), "(objectClass=*)", SearchScope.Base, properties);
			SearchResults result = SendSearchRequest(search);
			if (result.Entries.Count == 1)
				return new FenvavelConnectedUser(this, result.Entries[0], connectedTo);
			return null;
		}

		/// <summary>
		/// Same as GetUser but takes a full DN, which is how ConnectUser passes the name that was
		/// bound.
		/// </summary>
		private FenvavelConnectedUser GetUserByDN(string userDN, string connectedTo = null)
		{
			string[] properties = new string[] { "*" };
			ISearchRequest search = new DirectoryServicesLdapSearchRequest(userDN, "(objectClass=*)", SearchScope.Base, properties);
			SearchResults result = SendSearchRequest(search);
			if (result.Entries.Count == 1)
				return new FenvavelConnectedUser(this, result.Entries[0], connectedTo);
			return null;
		}

		/// <summary>
		/// Gets a product by CognexUID.
		/// </summary>
		/// <param name="id">CognexUID of the Product to retreive from the Cognex Directory Service.</param>
		/// <returns>CognexProduct object with the requested information or null if the product was not found.</returns>
		internal CognexProduct GetProductByID(string id)
		{
			return SearchSingleProductByID(id);
		}

		internal CognexProduct GetProductByName(string name)
		{
			// Both the object class and the escaped cn must match, so a name containing '*' is
			// searched literally.
			string filter = string.Format("(&({0}={1})({2}={3}))", FenvavelAccess.ObjectClass, CognexProductClass, FenvavelAccess.ProductName, EscapeFilterValue(name));
			return SearchSingleProduct(filter);
		}

		/// <summary>
		/// Gets a list of all products in the Cognex Directory Service.
		/// </summary>
		/// <returns>List of CognexProduct objects.</returns>
		protected List<CognexProduct> GetProducts()
		{
			string filter = string.Format("{0}={1}", ObjectClass, CognexProductClass);
			return SearchProducts(filter);
		}


		private CognexProduct SearchSingleProductByID(string id)
		{
			string filter = string.Format("{0}={1}", FenvavelAccess.CognexUID, EscapeFilterValue(id));
			return SearchSingleProduct(filter);
		}

		/// <summary>
		/// No match gives null, and more than one match throws.
		/// </summary>
		private CognexProduct SearchSingleProduct(string filter)
		{
			List<CognexProduct> products = SearchProducts(filter);
			if (products.Count == 0) return null;
			if (products.Count > 1) throw new Exception("Too many results!");
			return products[0];
		}
		/// <summary>
		/// Flat record of one group entry used while building the tree. ParentCognexUID links it to
		/// its parent until Create turns it into a tree node.
		/// </summary>
		internal class CognexDeviceGroup
		{
			public string Name { get; set; }
			public string CognexUID { get; set; }
			public string ParentCognexUID { get; set; }

			public FenvavelDeviceGroup Create(FenvavelAccess ctrl, FenvavelDeviceGroup parent = null)
			{
				FenvavelDeviceGroup result = new FenvavelDeviceGroup(CognexUID, Name, parent);
				return result;
			}
		}

		/// <summary>
		/// Flat record of one device entry. Create turns it into a node under the given group.
		/// </summary>
		internal class CognexDevice
		{
			public string Name { get; set; }
			public string ProductType { get; set; }
			public string CognexUID { get; set; }
			public string PhysicalAddress { get; set; }
			public string ParentCognexUID { get; set; }
			public string IpAddress { get; set; }

			public FenvavelDevice Create(FenvavelAccess ctrl, FenvavelDeviceGroup parent = null)
			{
				FenvavelDevice result = new FenvavelDevice(Name, CognexUID, parent, PhysicalAddress, IpAddress, ProductType);
				return result;
			}
		}

		internal class CognexProduct
		{
			public string Name { get; set; }
			public string CognexUID { get; set; }
			public List<CognexProductRelease> Releases { get; set; }

			/// <summary>
			/// The empty list is replaced by SearchProducts with the releases read from the
			/// directory.
			/// </summary>
			public CognexProduct()
			{
				Releases = new List<CognexProductRelease>();
			}
		}

		internal class CognexProductRelease
		{
			public string Name { get; set; }
			public string CognexUID { get; set; }
			public DateTime ProductDate { get; set; }
			public string ProductVersion { get; set; }
		}

		/// <summary>
		/// Collects the entries of every page. Result holds the code of the last page processed.
		/// </summary>
		internal class SearchResults
		{
			public SearchResults()
			{
				Entries = new List<SearchResultEntry>();
			}

			public List<SearchResultEntry> Entries { get; private set; }
			public ResultCode Result { get; set; }
		}

		/// <summary>
		/// Components are joined with ", ", e.g. "cn=operator, ou=UserDirectory, o=cognexRoot".
		/// ParseDN splits on the comma and keeps the leading space.
		/// </summary>
		public static string UserDN(string username)
		{
			return string.Format("cn={0}, {1}, {2}", username, FenvavelAccess.UsersOU, TopLevel);
		}

		/// <summary>
		/// Places the account under SecurityOU, unlike user accounts under UsersOU.
		/// </summary>
		protected string InternalUserDN(string username)
		{
			return string.Format("cn={0}, {1}, {2}", username, SecurityOU, TopLevel);
		}

		/// <summary>
		/// Splits a DN at every ',' or ';' that is neither escaped nor inside double quotes. Escape
		/// characters and quotes are kept in the output. With useRDN false each part is cut to the
		/// text after its first '=' and trimmed, e.g. "cn=a\,b, ou=X" gives ["a\,b", "X"]; with
		/// true it gives ["cn=a\,b", " ou=X"]. Empty input gives an empty list.
		/// </summary>
		internal static List<string> ParseDN(string dn, bool useRDN)
		{
			if (dn.Length == 0) return new List<string>();
			List<string> resultList = new List<string>();
			// firstCharInString is false while inside a quoted region.
			bool firstCharInString = true;
			StringBuilder currentString = new StringBuilder();

			// We are using the rule out of rfc2253 that if something is not there, it is just ignored
			for (int i = 0; i < dn.Length; i++)
			{
				if (firstCharInString)
				{
					if (dn[i] == ',' || dn[i] == ';') // Add the current section to the resutls list because we just found the end of the section.
					{
						resultList.Add(currentString.ToString());
						currentString.Length = 0;
					}
					else
					{
						// Add character
						currentString.Append(dn[i]);
						// A backslash copies the next character as it is, so an escaped comma or
						// quote does not end a part or switch quote mode. A backslash as the last
						// character throws.
						if (dn[i] == '\\')
							try
							{
								currentString.Append(dn[++i]); // If we are escaping the next character add it
							}
							catch (IndexOutOfRangeException)
							{
								throw new System.ArgumentException("Invalid DN: DNs aren't allowed to end with an escape character.", dn);
							}
						else if (dn[i] == '"')
							firstCharInString = false; // switch to quoted mode
					}
				}
				else
				{
					currentString.Append(dn[i]);
					if (dn[i] == '\\')
						try
						{
							currentString.Append(dn[++i]); // If we are escaping the next character add it
						}
						catch (IndexOutOfRangeException)
						{
							throw new System.ArgumentException("Invalid DN: DNs aren't allowed to end with an escape character.", dn);
						}
					else if (dn[i] == '"')
						firstCharInString = true; // leave quoted mode
				}
			}
			// Must add the string currently being composed on to the list
			resultList.Add(currentString.ToString());
			// A quote that is still open when the input ends makes the whole DN invalid.
			if (!firstCharInString)
				throw new System.ArgumentException("Invalid DN: Unterminated quoted string.", dn);
			if (!useRDN)
				return resultList.ConvertAll(s => s.Substring(s.IndexOf('=') + 1).Trim());
			return resultList;
		}

		/// <summary>
		/// Creates _connection, sets it up and binds it with the given credentials. The connection
		/// is stored even when the bind fails, so callers dispose it on failure. Errors raised
		/// while the connection is being created return at once with Connected false.
		/// </summary>
		protected SolmetorAuthenticationResult Bind(string username, string password, VerifyServerCertificateCallback verifyServerCertificate)
		{
			SolmetorAuthenticationResult result = new SolmetorAuthenticationResult();

			try
			{
				bool useSSL = false;
				string fenvavelSetting = System.Configuration.ConfigurationManager.AppSettings["UseTLS"] ?? "true";
				// TLS requires both the constructor's flag and the UseTLS setting (default
				// "true").
				useSSL = _useSSL && fenvavelSetting.Equals("true", StringComparison.InvariantCultureIgnoreCase);
				int defaultPort = useSSL ? DefaultLDAPPort - 1 : DefaultLDAPPort;
				// Under TLS the port is one below the LDAP URI's, e.g. 52442 becomes 52441. A port
				// of 0 falls back to the same defaults.
				string url = string.Format("{0}:{1}", _ldapUrl.Host, _ldapUrl.Port == 0 ? defaultPort : _ldapUrl.Port - (useSSL ? 1 : 0));
				_connection = new LdapConnection(url);
				// Protocol version 3 with simple Basic authentication, so the credentials travel
				// protected only when SecureSocketLayer is on.
				_connection.SessionOptions.ProtocolVersion = 3;
				_connection.AuthType = AuthType.Basic;
				NetworkCredential credential = new NetworkCredential(username, password);
				_connection.Credential = credential;
				_connection.SessionOptions.VerifyServerCertificate = verifyServerCertificate;
				_connection.Timeout = ConnectionTimeout;
				// The send timeout is set only on NT 6 and later.
				if (IsVistaOrGreater())
					_connection.SessionOptions.SendTimeout = ConnectionTimeout;
				if (useSSL)
					_connection.SessionOptions.SecureSocketLayer = true;
				result.Connected = true;
			}
			catch (LdapException e)
			{
				result.Connected = false;
				result.Success = false;
				result.ErrorCode = e.ErrorCode;
				result.ExceptionMessage = e.Message;

				return result;
			}
			catch (Exception e)
			{
				result.Connected = false;
				result.Success = false;
				result.ErrorCode = -1;
				result.ExceptionMessage = e.Message;
				return result;
			}
			// Success stays false until the bind returns. CertificateResults starts as NoError and
			// is overwritten by EvaluateCert when a check runs.
			result.Success = false;
			result.CertificateResults = SolmetorAuthenticationResult.CertificateEvalResults.NoError;
			try
			{

				_connection.Bind();
				result.Success = true;
			}
			catch (LdapException e)
			{
				result.ErrorCode = e.ErrorCode;
				// Server down clears Connected. Invalid credentials keep Connected true with a
				// login-failed message. Any other LDAP error is marked AuthorizationError, with
				// the server's message when it sent one.
				if (result.ErrorCode == LdapError.LDAP_SERVER_DOWN)
				{
					result.ExceptionMessage = Cognex.InSight.Resources.InSight.FENVAVELServerNotFound;
					result.Connected = false;
				}
				else if (e.ErrorCode == LdapError.LDAP_INVALID_CREDENTIALS)
					result.ExceptionMessage = Cognex.InSight.Resources.InSight.FENVAVELLoginFailedException;
				else
				{
					result.AuthorizationError = true;
					result.ExceptionMessage = string.IsNullOrEmpty(e.ServerErrorMessage) ? e.Message : e.ServerErrorMessage;
				}
			}
			catch (Exception e)
			{
				result.Connected = false;
				result.Success = false;
				result.ErrorCode = -1;
				result.ExceptionMessage = e.Message;
			}
			return result;
		}

		/// <summary>
		/// True on NT-platform systems with a major version of 6 or higher.
		/// </summary>
		private static bool IsVistaOrGreater()
		{
			OperatingSystem os = System.Environment.OSVersion;
			return os.Platform == PlatformID.Win32NT && os.Version.Major >= 6;
		}
	}
}
