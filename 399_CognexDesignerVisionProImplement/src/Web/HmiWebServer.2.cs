/*
 * Runs the project's HMI web server as a runtime service. Enabling starts the socket server,
 * builds the web server once, matches its port to the saved settings and starts listening.
 * Disabling stops listening, and stopping closes the server. The server is built from an ordered
 * list of request handlers: the WWWRoot folder beside the assembly, the injected handlers, then
 * resource files. Replacing ServerSettings moves the change subscription to the new object and
 * pushes its values to a live server.
 */
using System;
using System.ComponentModel;
using System.Composition;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Remote.Interfaces;
using Cognex.Designer.Utils;
using Cognex.Designer.VisionPro.Implementation.Web.Server;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Diagnostics.Logging;
using System.Collections.Generic;
using System.IO;

namespace Cognex.Designer.VisionPro.Implementation.Web
{
	[Shared]
	[Layer(ApplicationLayer.RunTime)]
	[TypeName("HmiWebServer")]
	internal partial class HmiWebServer : ProjectComponentContainerService, IWebHmiHttpServer, IProjectSettingHost
	{
		private static readonly Logger s_logger = LogManager.GetLogger("HmiWebServer");

		[Published]
		public string Address
		{
			get
			{
				if (_webServer == null)
				{
					return null;
				}

				// The port is read from the running server on each call, so the address follows
				// any ChangePort.
				_addressBuilder.Port = _webServer.ExternalPort;
				return _addressBuilder.ToString();
			}
		}

		public bool IsListening
		{
			get { return _webServer?.IsListening ?? false; }
		}

		[Published]
		public string UserDirectory
		{
			get { return ServerSettings?.UserRootDirectory; }
		}

		bool IWebHmiHttpServer.Enabled
		{
			get { return ServerSettings.Enabled; }
		}

		protected override string GetServiceName()
		{
			return "HmiWebServer";
		}

		protected override void OnDisabled()
		{
			_webServer?.StopListening();
			base.OnDisabled();
		}

		protected override void OnEnabled()
		{
			if (ServerSettings.Enabled)
			{
				if (!_socketServer.IsListening)
				{
					_socketServer.Start();
				}

				EnsureService();

				// The port is switched only when it differs, e.g. saved 8080 while serving on 80
				// gives ChangePort(8080) before listening.
				if (_webServer.ExternalPort != ServerSettings.Port)
				{
					_webServer.ChangePort(ServerSettings.Port);
				}

				_webServer.StartListening();

				// Address is derived from the port, so bindings are told after a possible port
				// change.
				base.OnPropertyChanged(nameof(Address));
			}

			base.OnEnabled();
		}

		protected override void OnNewProjectStarted()
		{
			base.OnNewProjectStarted();

			// New projects start enabled only when this file exists.
			var isEnabledByDefault = _fileSystem.Exists(@"Controls\NativeWebPage.html");
			ServerSettings = new HmiWebServerSettings {Enabled = isEnabledByDefault};
		}

		protected override void OnStart()
		{
			base.OnStart();

			if (_telemetryService.Enabled)
			{
				_telemetryService.Track(ServiceName + " started.",
					new Dictionary<string, string> {{"IsHmiWepPageHostServerEnabled", ServerSettings.Enabled.ToString()}},
					null);
			}
		}

		protected override void OnStop()
		{
			_webServer?.Close();
		}

		private IHttpRequestHandler CreateWWWrootHttpRequestHandler()
		{
			// These subfolder names are passed to the handler as excluded paths.
			string[] excludePaths = { "Controls", "MwrInterface", "PmAlign" };
			var baseDirectoryInfo = new FileInfo(typeof(HmiWebServer).Assembly.Location).Directory;

			// Only a folder named exactly WWWRoot is accepted; if none is found, the exception
			// escapes EnsureService and OnEnabled before listening starts.
			var designerDirectory = baseDirectoryInfo?.GetDirectories().FirstOrDefault(d => d.Name == "WWWRoot");
			if (designerDirectory == null)
			{
				throw new Exception("Could not find CDVP path!");
			}
			return new CdvpWwwRootFileHttpRequestHandler(designerDirectory.FullName, excludePaths);
		}


		private void EnsureService()
		{
			// The server is created once; later setting changes reach it through ServerSettings
			// and the port check in OnEnabled.
			if (_webServer != null)
			{
				return;
			}

			// Handlers go to WebServer in this order: WWWRoot first, injected handlers next,
			// resource files last.
			var handlers = new List<IHttpRequestHandler>();

			handlers.Add(CreateWWWrootHttpRequestHandler());
			handlers.AddRange(_wwwhandlers);
			handlers.Add(new ResourceFileHttpRequestHandler(ServerSettings));

			_webServer = new WebServer(ServerSettings.Port, ServerSettings.EnableGatewayLogs, handlers.ToArray(),
				_enquiryResolver, _enquiryInvoker, _socketServer, _userEnquiries);
			_webServer.PropertyChanged += webServerPropertyChanged;
		}

		private void ServerSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only these two settings are forwarded live; a port change takes effect on the next
			// OnEnabled.
			if (e.PropertyName == "UserRootDirectory" && _webServer != null)
			{
				_webServer.UserRootDirectory = ServerSettings.UserRootDirectory;
			}
			else if (e.PropertyName == "EnableGatewayLogs")
			{
				if (_webServer != null)
				{
					_webServer.EnableGatewayLogs = ServerSettings.EnableGatewayLogs;
				}
			}
		}

		private void webServerPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "ExternalPort")
			{
				OnPropertyChanged("ExternalPort");
			}
		}

		[Saved]
		public HmiWebServerSettings ServerSettings
		{
			get { return _serverSettings; }
			set
			{
				// Unsubscribing keeps a replaced settings object from still driving the server.
				if (_serverSettings != null)
				{
					_serverSettings.PropertyChanged -= ServerSettingsPropertyChanged;
				}
				if (value != null)
				{
					value.PropertyChanged += ServerSettingsPropertyChanged;
				}

				_serverSettings = value;
				// A newly assigned object raises no PropertyChanged for its current values, so
				// they are copied here.
				if (_webServer != null && _serverSettings != null)
				{
					_webServer.UserRootDirectory = _serverSettings.UserRootDirectory;
					_webServer.EnableGatewayLogs = _serverSettings.EnableGatewayLogs;
				}
			}
		}

		public IProjectSetting GetSetting()
		{
			return ServerSettings;
		}
	}
}
