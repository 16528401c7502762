/*
 * Hosts the project's web HMI server as a shared project service that keeps its settings in the
 * saved project and starts and stops listening as the service is enabled and disabled. The
 * internal WebServer is built lazily, once, from the settings and a list of request handlers, and
 * is reused across later enable cycles. The settings object and that server instance are the
 * shared state, and settings changes are pushed into the server while both exist. The addresses
 * return null until OnEnabled has created the server, and the server's port-change notices are
 * re-raised as this service's own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Composition;
using System.IO;
using System.Linq;
using System.Security;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Utils;
using Cognex.Designer.VisionPro.Implementation.Web.Server;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.VisionPro.Implementation.Web;

[Layer(ApplicationLayer.DesignerImplementation)]
[Shared]
[TypeName("HmiWebServer")]
internal partial class HmiWebServer : ProjectComponentContainerService, IWebHmiHttpServer, IProjectSettingHost
{
	static HmiWebServer()
	{
		Log = LogManager.GetLogger("HmiWebServer");
	}

	[Published]
	public string Address => (((IWebHmiHttpServer)this).IsHttpsEnabled ? HttpsAddress : HttpAddress);

	[Published]
	public string HttpAddress
	{
		get
		{
			if (_serverInternal == null)
			{
				return null;
			}
			// The port is written into the shared builder on every read, so the address shows the
			// server's current external port rather than the port in the settings.
			_httpAddress.Port = _serverInternal.ExternalHttpPort;
			return _httpAddress.ToString();
		}
	}

	[Published]
	public string HttpsAddress
	{
		get
		{
			if (_serverInternal == null)
			{
				return null;
			}
			_httpsAddress.Port = _serverInternal.ExternalHttpsPort;
			return _httpsAddress.ToString();
		}
	}

	public bool IsListening
	{
		get
		{
			// The field is copied to a local so the null check and the read use the same instance;
			// a missing server reads as not listening.
			WebServer serverInternal = _serverInternal;
			bool? isListening;
			if (serverInternal == null)
			{
				isListening = null;
			}
			else
			{
				isListening = serverInternal.IsListening;
			}
			return isListening.GetValueOrDefault();
		}
	}

	[Published]
	public string UserDirectory => _serverSettings?.UserRootDirectory;

	bool IWebHmiHttpServer.Enabled => ServerSettings.Enabled;

	bool IWebHmiHttpServer.IsHttpsEnabled => ServerSettings.EnableHttps;

	[Saved]
	public HmiWebServerSettings ServerSettings
	{
		get
		{
			return _serverSettings;
		}
		set
		{
			// Unhooking the old settings keeps a replaced object from still pushing its changes
			// into the server.
			if (_serverSettings != null)
			{
				_serverSettings.PropertyChanged -= ServerSettings_PropertyChanged;
			}
			_serverSettings = value;
			if (_serverSettings == null)
			{
				return;
			}
			_serverSettings.PropertyChanged += ServerSettings_PropertyChanged;
			// An existing server gets the new values at once; after that,
			// ServerSettings_PropertyChanged keeps these two in step.
			if (_serverInternal != null)
			{
				_serverInternal.UserRootDirectory = _serverSettings.UserRootDirectory;
				_serverInternal.EnableGatewayLogs = _serverSettings.EnableGatewayLogs;
			}
		}
	}

	protected override string GetServiceName()
	{
		return "HmiWebServer";
	}

	public IProjectSetting GetSetting()
	{
		return ServerSettings;
	}

	protected override void OnDisabled()
	{
		// Only listening stops; the instance is kept, so a later OnEnabled reuses it because
		// CreateServerInternal returns early.
		if (_serverInternal != null)
		{
			_serverInternal.StopListening();
		}
		base.OnDisabled();
	}

	protected override void OnEnabled()
	{
		if (ServerSettings.Enabled)
		{
			// The remoting server is started first because CreateServerInternal passes it to the
			// WebServer constructor.
			if (!_remotingServer.IsListening)
			{
				_remotingServer.Start();
			}
			CreateServerInternal();
			// Ports are reapplied only when either one differs. For example, settings of 8080
			// against an external HTTP port of 80 reapply both. The stored password is decrypted
			// and then AES-encrypted again before it is handed over.
			if (_serverInternal.ExternalHttpPort != ServerSettings.HttpPort || _serverInternal.ExternalHttpsPort != ServerSettings.HttpsPort)
			{
				_serverInternal.ChangeHttpPort(ServerSettings.HttpPort);
				SecureString certificatePassword = SecureStrings.DecryptString(ServerSettings.CertificatePassword);
				_serverInternal.ChangeHttpsPort(ServerSettings.HttpsPort, (string)EncryptionUtils.GetAsAesEncrypted(SecureStrings.ToInsecureString(certificatePassword), "<certificate-password-key>"));
			}
			_serverInternal.StartListening();
			// This is raised after listening starts, so subscribers read the current addresses.
			base.OnPropertyChanged("ExternalPortChanged");
		}
		base.OnEnabled();
	}

	protected override void OnNewProjectStarted()
	{
		base.OnNewProjectStarted();
		// The dashes are replaced before formatting, so on Windows this checks
		// security\MachineVisionApplication\VisionPro.DesignerImplementation\Cognex.Designer.VisionPro.Implementation\Docker.json.
		// The server is enabled by default only if that file exists.
		ServerSettings = new HmiWebServerSettings
		{
			Enabled = _fileSystem.Exists(string.Format("security-{0}-{1}-{2}-{3}.json".Replace('-', Path.DirectorySeparatorChar), "MachineVisionApplication", "VisionPro.DesignerImplementation", "Cognex.Designer.VisionPro.Implementation", "Docker"))
		};
	}

	protected override void OnStart()
	{
		base.OnStart();
		if (TelemetryLogger.Enabled)
		{
			TelemetryLogger.Track(base.ServiceName + ".Starting", new Dictionary<string, string> { { "Enabled", ServerSettings.Enabled.ToString() } }, null);
		}
	}

	protected override void OnStop()
	{
		// Close is called but the field is not cleared.
		_serverInternal?.Close();
	}

	private IHttpRequestHandler CreateCdvpWwwRootFileHttpRequestHandler()
	{
		DirectoryInfo directory = new FileInfo(typeof(HmiWebServer).Assembly.Location).Directory;
		string[] defaultFileBasenames = new string[3] { "index.htm", "index.html", "default.htm" };
		// The web root must be a "cdvp" folder beside this assembly. If it is missing, the throw
		// aborts CreateServerInternal before the server field is assigned.
		DirectoryInfo wwwRoot = (directory != null) ? directory.GetDirectories().FirstOrDefault((DirectoryInfo d) => d.Name == "cdvp") : null;
		if (wwwRoot == null)
		{
			throw new Exception("The web root directory could not be found.");
		}
		return new CdvpWwwRootFileHttpRequestHandler(wwwRoot.FullName, defaultFileBasenames);
	}

	private void CreateServerInternal()
	{
		if (_serverInternal != null)
		{
			return;
		}
		// Handlers are passed in this order: the cdvp root, then the matrix handlers, then the
		// resource handler, which shares the live settings object.
		List<IHttpRequestHandler> list = new List<IHttpRequestHandler>();
		list.Add(CreateCdvpWwwRootFileHttpRequestHandler());
		list.AddRange(_matrixFileRequestHandlers);
		list.Add(new ResourceFileHttpRequestHandler(_serverSettings));
		SecureString certificatePassword = SecureStrings.DecryptString(ServerSettings.CertificatePassword);
		_serverInternal = new WebServer(ServerSettings.HttpPort, ServerSettings.HttpsPort, ServerSettings.EnableGatewayLogs, ServerSettings.EnableHttps, (string)EncryptionUtils.GetAsAesEncrypted(SecureStrings.ToInsecureString(certificatePassword), "<certificate-password-key>"), ServerSettings.XFrameOptions, list.ToArray(), _registryStorage, _loginHandler, _remotingServer, _webHmiControlMap);
		_serverInternal.PropertyChanged += HmiWebServerInternal_PropertyChanged;
	}

	private void ServerSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
	{
		// Only these two settings reach a running server. Other property changes are ignored here.
		if (e.PropertyName == "UserRootDirectory" && _serverInternal != null)
		{
			_serverInternal.UserRootDirectory = _serverSettings.UserRootDirectory;
		}
		if (e.PropertyName == "EnableGatewayLogs" && _serverInternal != null)
		{
			_serverInternal.EnableGatewayLogs = _serverSettings.EnableGatewayLogs;
		}
	}

	private void HmiWebServerInternal_PropertyChanged(object sender, PropertyChangedEventArgs e)
	{
		if (e.PropertyName == "ExternalPortChanged")
		{
			base.OnPropertyChanged("ExternalPortChanged");
		}
	}
}
