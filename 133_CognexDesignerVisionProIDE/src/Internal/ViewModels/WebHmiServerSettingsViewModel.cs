/*
 * View model for the web HMI server settings page: it copies a HmiWebServerSettings model into
 * bindable properties, validates them, and writes them back. RefreshFromModel loads the fields and
 * UpdateModel stores them, with the certificate password decrypted on load and encrypted on store.
 * A nested WebUiServiceSettingsViewModel, bound to the WebUIService settings, takes part in every
 * Apply, Cancel and CanApply. Validation runs per property through ValidateProperty: ports are
 * checked against the local TCP table and the root folder is checked as a local path, but only
 * while the server is enabled.
 */
using System;
using System.IO;
using System.Security;
using System.Windows.Input;
using System.Windows.Media;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.UI.Utils.Interop;
using Cognex.Designer.Utils;
using Cognex.Designer.Utils.IO;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Designer.VisionPro.Implementation.Web;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels
{
	using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
	[System.Composition.Export(typeof(WebHmiServerSettingsViewModel))]
	internal class WebHmiServerSettingsViewModel : ViewModelBase<HmiWebServerSettings>, IApplyCancelCommands
	{
		/// <summary>
		/// Relative to the folder of this assembly; the constructor combines the two into
		/// _certificateFullLocalPath.
		/// </summary>
		private readonly string ServerCertificateLocalFilePath = "certificate\\ServerCertificate.pfx";

		private SecureString _certificatePassword;

		private bool _enableGatewayLogs;

		private bool _enableHttps;

		private bool _enableWebServer;

		private int _httpPort;

		private int _httpsPort;

		private readonly string _certificateFullLocalPath;

		private string _userStoreRootDirectory;

		private string _xFrameOptions;

		private readonly ICommand _browseForRootDirectoryCommand;

		private readonly ICommand _resetPasswordCommand;

		private readonly ImageSource _shieldImage;

		private readonly WebUiServiceSettingsViewModel _webUiEditorSettingsVm;

		private readonly ICommand _applyCommand;

		private readonly ICommand _cancelCommand;

		public ICommand BrowseForRootDirectoryCommand => _browseForRootDirectoryCommand;

		public ICommand ResetPasswordCommand => _resetPasswordCommand;

		public SecureString CertificatePassword
		{
			get
			{
				return _certificatePassword;
			}
			set
			{
				_certificatePassword = value;
				OnPropertyChanged("CertificatePassword");
				OnPropertyChanged("IsCertificatePasswordPopulated");
			}
		}

		public bool EnableGatewayLogs
		{
			get
			{
				return _enableGatewayLogs;
			}
			set
			{
				if (_enableGatewayLogs != value)
				{
					_enableGatewayLogs = value;
					OnPropertyChanged("EnableGatewayLogs");
				}
			}
		}

		public bool EnableHttps
		{
			get
			{
				return _enableHttps;
			}
			set
			{
				if (_enableHttps != value)
				{
					_enableHttps = value;
					// Turning HTTPS off clears the certificate password. Both port notifications
					// are raised because the HTTPS port only matters, and is only port-checked,
					// while HTTPS is on.
					if (!value)
					{
						ResetPassword();
					}
					OnPropertyChanged("EnableHttps");
					OnPropertyChanged("HttpPort");
					OnPropertyChanged("HttpsPort");
				}
			}
		}

		public bool EnableWebServer
		{
			get
			{
				return _enableWebServer;
			}
			set
			{
				if (_enableWebServer != value)
				{
					_enableWebServer = value;
					OnPropertyChanged("EnableWebServer");
					OnPropertyChanged("HttpPort");
					OnPropertyChanged("UserStoreRootDirectory");
					OnPropertyChanged("Save");
					OnPropertyChanged("EnableGatewayLogs");
					// Disabling the server forces HTTPS off through the field, not the setter, so
					// this path does not clear the certificate password.
					if (!value)
					{
						_enableHttps = false;
						OnPropertyChanged("EnableHttps");
					}
				}
			}
		}

		public int HttpPort
		{
			get
			{
				return _httpPort;
			}
			set
			{
				if (_httpPort != value)
				{
					_httpPort = value;
					OnPropertyChanged("HttpPort");
				}
			}
		}

		public int HttpsPort
		{
			get
			{
				return _httpsPort;
			}
			set
			{
				if (_httpsPort != value)
				{
					_httpsPort = value;
					OnPropertyChanged("HttpsPort");
				}
			}
		}

		public bool IsCertificatePasswordPopulated
		{
			get
			{
				// A null password and an empty one both count as not populated.
				if (CertificatePassword == null)
				{
					return false;
				}
				return CertificatePassword.Length > 0;
			}
		}

		public ImageSource ShieldImage => _shieldImage;

		public string UserStoreRootDirectory
		{
			get
			{
				return _userStoreRootDirectory;
			}
			set
			{
				if (_userStoreRootDirectory != value)
				{
					_userStoreRootDirectory = value;
					OnPropertyChanged("UserStoreRootDirectory");
				}
			}
		}

		public WebUiServiceSettingsViewModel WebHmiEditorSettingsVm => _webUiEditorSettingsVm;

		public string XFrameOptions
		{
			get
			{
				return _xFrameOptions;
			}
			set
			{
				if (!(_xFrameOptions == value))
				{
					_xFrameOptions = value;
					OnPropertyChanged("XFrameOptions");
				}
			}
		}

		public ICommand ApplyCommand => _applyCommand;

		public ICommand CancelCommand => _cancelCommand;

		[System.Composition.ImportingConstructor]
		public WebHmiServerSettingsViewModel(WebUIService webUIService)
		{
			_webUiEditorSettingsVm = new WebUiServiceSettingsViewModel();
			((ViewModelBase)WebHmiEditorSettingsVm).SetModel(webUIService.Settings);
			DirectoryInfo directoryInfo = new DirectoryInfo(Path.GetDirectoryName(typeof(WebHmiServerSettingsViewModel).Assembly.Location));
			_certificateFullLocalPath = Path.Combine(directoryInfo.FullName, ServerCertificateLocalFilePath);
			_applyCommand = new RelayCommand(Apply, CanApply);
			_cancelCommand = new RelayCommand(Cancel);
			// Folder browsing is only possible while the web server is enabled.
			_browseForRootDirectoryCommand = new RelayCommand(delegate
			{
				BrowseForRootDirectory();
			}, (object o) => EnableWebServer);
			_resetPasswordCommand = new RelayCommand(delegate
			{
				ResetPassword();
			}, (object o) => true);
			_shieldImage = SystemIcons.GetStockIcon(SystemIcons.SHSTOCKICONID.SHIELD, true);
		}

		private void Apply(object obj)
		{
			// The nested editor settings are applied first. UpdateModel(false) then throws if no
			// model has been set, rather than creating one.
			WebHmiEditorSettingsVm.ApplyCommand.Execute(obj);
			UpdateModel(false);
		}

		private void BrowseForRootDirectory()
		{
			CommonOpenFileDialog commonOpenFileDialog = new CommonOpenFileDialog();
			commonOpenFileDialog.IsFolderPicker = true;
			commonOpenFileDialog.InitialDirectory = UserStoreRootDirectory;
			CommonOpenFileDialog commonOpenFileDialog2 = commonOpenFileDialog;
			if (commonOpenFileDialog2.ShowDialog() == CommonFileDialogResult.Ok)
			{
				UserStoreRootDirectory = commonOpenFileDialog2.FileName;
			}
		}

		private bool CanApply(object o)
		{
			// Any error on this view model blocks Apply, whatever the nested view model reports.
			if (!base.HasError)
			{
				return WebHmiEditorSettingsVm.ApplyCommand.CanExecute(o);
			}
			return false;
		}

		private void Cancel(object obj)
		{
			// The nested view model is reverted too, then every field here is reloaded from the
			// unchanged model.
			WebHmiEditorSettingsVm.CancelCommand.Execute(obj);
			RefreshFromModel();
		}

		private void ResetPassword()
		{
			CertificatePassword = null;
			OnPropertyChanged("CertificatePassword");
		}

		private bool ValidatePorts(out string errorMessage)
		{
			errorMessage = null;
			// With the server disabled, ports are not checked at all. For example, an HTTP port
			// already in use passes.
			if (!EnableWebServer)
			{
				return true;
			}
			// The HTTPS port is checked only when HTTPS is enabled. Either port in use gives the
			// same message.
			if (TcpHelper.IsPortInUse(HttpPort, true) || (EnableHttps && TcpHelper.IsPortInUse(HttpsPort, true)))
			{
				errorMessage = Resources.PortInUseByAnotherProcess;
			}
			return string.IsNullOrEmpty(errorMessage);
		}

		private void ValidateDirectories(out string errorMessage)
		{
			errorMessage = null;
			// A disabled server skips the folder check, so an empty or invalid root directory is
			// accepted.
			if (EnableWebServer)
			{
				FileHelper.ValidateLocalFolderPath(UserStoreRootDirectory, out errorMessage);
			}
		}

		public override HmiWebServerSettings UpdateModel(bool updateOrCreate = true)
		{
			// A model must already exist in both cases. The first check throws
			// NotSupportedException when an update or create is requested, and the second throws
			// ArgumentNullException when neither is.
			if (updateOrCreate && base.Model == null)
			{
				throw new NotSupportedException("Cognex Web Editor Server does not support updates.");
			}
			if (base.Model == null)
			{
				throw new ArgumentNullException("ModelNotFound");
			}
			// Runs the nested apply with a null parameter. When reached from Apply, this means the
			// nested apply runs a second time.
			WebHmiEditorSettingsVm.ApplyCommand.Execute(null);
			base.Model.EnableGatewayLogs = EnableGatewayLogs;
			base.Model.UserRootDirectory = UserStoreRootDirectory;
			base.Model.XFrameOptions = XFrameOptions;
			// The model keeps only the encrypted form of the password.
			base.Model.CertificatePassword = SecureStrings.EncryptString(CertificatePassword);
			base.Model.HttpPort = HttpPort;
			base.Model.HttpsPort = HttpsPort;
			base.Model.Enabled = EnableWebServer;
			base.Model.EnableHttps = EnableHttps;
			return base.Model;
		}

		public override void RefreshFromModel()
		{
			HttpPort = base.Model.HttpPort;
			HttpsPort = base.Model.HttpsPort;
			EnableWebServer = base.Model.Enabled;
			UserStoreRootDirectory = base.Model.UserRootDirectory;
			EnableGatewayLogs = base.Model.EnableGatewayLogs;
			EnableHttps = base.Model.EnableHttps;
			// The password is loaded after EnableHttps. If that setter turns HTTPS off it clears
			// the password, so loading it earlier would wipe the decrypted value.
			CertificatePassword = SecureStrings.DecryptString(base.Model.CertificatePassword);
			XFrameOptions = base.Model.XFrameOptions;
		}

		protected override bool ValidateProperty(string propertyName, out string errorMessage)
		{
			errorMessage = null;
			switch (propertyName)
			{
			case "UserStoreRootDirectory":
				ValidateDirectories(out errorMessage);
				break;
			case "HttpPort":
			case "HttpsPort":
				// Both port names share one check of both ports, so an error on either one is
				// reported for each.
				return ValidatePorts(out errorMessage);
			case "Port":
				// "Port" takes its error from the nested view model. Any property not named here
				// validates with no error.
				errorMessage = WebHmiEditorSettingsVm.Error;
				break;
			}
			return string.IsNullOrEmpty(errorMessage);
		}
	}
}
