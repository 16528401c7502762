/*
 * Holds editable values for the web HMI server settings (ports, HTTPS, gateway logs, user store
 * folder, X-Frame-Options and certificate password) and copies them to and from an
 * HmiWebServerSettings model. A nested WebUiServiceSettingsViewModel wraps the web UI service
 * settings, and the Apply and Cancel commands first run that view model's own commands.
 * RefreshFromModel loads every field from Model, and UpdateModel writes them back, encrypting the
 * password with SecureStrings. Setters raise change notifications for dependent properties as well
 * as their own. ValidateProperty checks the user store folder and port availability only while the
 * server is enabled.
 */
using System;
using System.IO;
using System.Security;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Composition;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.UI.Utils.Interop;
using Cognex.Designer.Utils;
using Cognex.Designer.Utils.IO;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Designer.VisionPro.Implementation.Web;
using Microsoft.WindowsAPICodePack.Dialogs;


namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels
{
    /// <summary>
    /// Exported under its concrete type, so importers ask for WebHmiServerSettingsViewModel itself
    /// rather than an interface.
    /// </summary>
    [Export(typeof(WebHmiServerSettingsViewModel))]
    internal class WebHmiServerSettingsViewModel
        : ViewModelBase<HmiWebServerSettings>, IApplyCancelCommands
    {
        /// <summary>
        /// Folder name appended to the directory of this assembly to build
        /// defaultUserStoreRootDirectory.
        /// </summary>
        private readonly string defaultRootFileName = "WebHMIStore";
        /// <summary>
        /// Kept as a SecureString while editing and encrypted only when written to the model;
        /// ResetPassword sets it to null.
        /// </summary>
        private SecureString certificatePassword;
        private bool enableGatewayLogs;
        private bool enableHttps;
        private bool enableWebServer;
        private int httpPort;
        private int httpsPort;
        private string defaultUserStoreRootDirectory;
        private string userStoreRootDirectory;
        private string xFrameOptions;
        private readonly ICommand browseForRootDirCommand;
        private readonly ICommand resetPasswordCommand;
        private readonly ImageSource shieldImage;
        private readonly WebUiServiceSettingsViewModel webHmiEditorSettingsVm;

        /// <summary>
        /// The composition container supplies the WebUIService whose Settings the nested view model
        /// edits.
        /// </summary>
        [ImportingConstructor]
        public WebHmiServerSettingsViewModel(WebUIService webUIService)
        {
            // The nested view model must be created and bound before the commands below are built,
            // because Apply and Cancel call into it.
            webHmiEditorSettingsVm = new WebUiServiceSettingsViewModel();
            WebHmiEditorSettingsVm.SetModel(webUIService.Settings);

            // With the assembly in a folder D, the default store path becomes D combined with
            // "WebHMIStore".
            DirectoryInfo location =
                new DirectoryInfo(Path.GetDirectoryName(typeof (WebHmiServerSettingsViewModel).Assembly.Location));
            defaultUserStoreRootDirectory = Path.Combine(location.FullName, defaultRootFileName);

            // Apply runs the nested view model's apply, then writes this view model's fields into
            // Model. It is enabled only when this view model has no validation error and the
            // nested apply can run.
            ApplyCommand = new RelayCommand(o =>
                                            {
                                                WebHmiEditorSettingsVm.ApplyCommand.Execute(o);
                                                UpdateModel(false);
                                            },
                                            o => !HasError &&
                                                 WebHmiEditorSettingsVm.ApplyCommand.CanExecute(o));

            // Cancel discards edits by reverting the nested view model and reloading every field
            // from Model, so Model must already be set.
            CancelCommand = new RelayCommand(o =>
                                             {
                                                 WebHmiEditorSettingsVm.CancelCommand.Execute(o);
                                                 RefreshFromModel();
                                             });

            // Browsing is offered only while the web server is enabled.
            browseForRootDirCommand = new RelayCommand(o => BrowseForRootDirectory(),
                                                       o => EnableWebServer);
            resetPasswordCommand = new RelayCommand(o => ResetPassword(), o => true);

            shieldImage = SystemIcons.GetStockIcon(SystemIcons.SHSTOCKICONID.Shield, true);
        }

        public ICommand BrowseForRootDirectoryCommand
        {
            get { return browseForRootDirCommand; }
        }

        public ICommand ResetPasswordCommand
        {
            get { return resetPasswordCommand; }
        }

        /// <summary>
        /// No equality check: every assignment notifies, including IsCertificatePasswordPopulated,
        /// which is derived from this value.
        /// </summary>
        public SecureString CertificatePassword
        {
            get { return certificatePassword; }
            set
            {
                certificatePassword = value;
                OnPropertyChanged("CertificatePassword");
                OnPropertyChanged("IsCertificatePasswordPopulated");
            }
        }

        public bool EnableGatewayLogs
        {
            get { return enableGatewayLogs; }
            set
            {
                if (enableGatewayLogs == value) return;

                enableGatewayLogs = value;
                OnPropertyChanged("EnableGatewayLogs");
            }
        }

        public bool EnableHttps
        {
            get { return enableHttps; }
            set
            {
                // Turning HTTPS off clears the certificate password. Both port names are also
                // raised so that bound views and validation look at them again.
                if (enableHttps == value) return;

                enableHttps = value;
                if (!enableHttps)
                {
                    ResetPassword();
                }
                
                OnPropertyChanged("EnableHttps");
                OnPropertyChanged("HttpPort");
                OnPropertyChanged("HttpsPort");
            }
        }

        public bool EnableWebServer
        {
            get { return enableWebServer; }
            set
            {
                if (enableWebServer == value) return;

                enableWebServer = value;

                OnPropertyChanged("EnableWebServer");
                OnPropertyChanged("HttpPort");
                OnPropertyChanged("UserStoreRootDirectory");
                OnPropertyChanged("BrowseForRootDirectoryCommand");
                OnPropertyChanged("EnableGatewayLogs");

                // Switching the server off forces HTTPS off through the field, which skips the
                // EnableHttps setter and so does not call ResetPassword.
                if (!enableWebServer)
                {
                    enableHttps = false;
                    OnPropertyChanged("EnableHttps");
                    OnPropertyChanged("HttpsPort");
                }
            }
        }

        public int HttpPort
        {
            get { return httpPort; }
            set
            {
                if (httpPort == value) return;

                httpPort = value;
                OnPropertyChanged("HttpPort");
            }
        }

        public int HttpsPort
        {
            get { return httpsPort; }
            set
            {
                if (httpsPort == value)
                    return;

                httpsPort = value;
                OnPropertyChanged("HttpsPort");
            }
        }

        public bool IsCertificatePasswordPopulated
        {
            // True only for a non-null password with at least one character; a null password after
            // a reset gives false.
            get { return CertificatePassword != null && CertificatePassword.Length > 0; }
        }

        public ImageSource ShieldImage
        {
            get { return shieldImage; }
        }

        public string UserStoreRootDirectory
        {
            get { return userStoreRootDirectory; }
            set
            {
                if (userStoreRootDirectory == value)
                    return;

                userStoreRootDirectory = value;
                OnPropertyChanged("UserStoreRootDirectory");
            }
        }

        public WebUiServiceSettingsViewModel WebHmiEditorSettingsVm
        {
            get { return webHmiEditorSettingsVm; }
        }

        public string XFrameOptions
        {
            get { return xFrameOptions; }
            set
            {
                if (xFrameOptions == value)
                    return;

                xFrameOptions = value;
                OnPropertyChanged("XFrameOptions");
            }
        }

        #region Command Implementations

        /// <summary>
        /// Opens a folder picker starting at the current store folder; on cancel the value stays as
        /// it was.
        /// </summary>
        private void BrowseForRootDirectory()
        {
            CommonOpenFileDialog dialog = new CommonOpenFileDialog
            {
                IsFolderPicker = true,
                InitialDirectory = UserStoreRootDirectory
            };

            if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
            {
                UserStoreRootDirectory = dialog.FileName;
            }
        }

        #endregion

        #region ViewModelBase Overrides

        public ICommand ApplyCommand { get; }
        public ICommand CancelCommand { get; }

        /// <summary>
        /// Both branches throw when Model is null, and the flag only picks the exception type;
        /// Apply passes false, so a missing model surfaces as ArgumentNullException. The nested
        /// view model is flushed before the fields are copied.
        /// </summary>
        public override HmiWebServerSettings UpdateModel(bool updateOrCreate = true)
        {
            if (updateOrCreate)
            {
                if (Model == null) throw new NotSupportedException("Model cannot be null");
            }
            else
            {
                if (Model == null) throw new ArgumentNullException("model");
            }

            WebHmiEditorSettingsVm.ApplyCommand.Execute(null);

            Model.HttpPort = HttpPort;
            Model.HttpsPort = HttpsPort;
            Model.Enabled = EnableWebServer;
            Model.UserRootDirectory = UserStoreRootDirectory;
            Model.EnableGatewayLogs = EnableGatewayLogs;
            // The password is stored in the model in encrypted form, not as the SecureString.
            Model.CertificatePassword = SecureStrings.EncryptString(CertificatePassword);
            Model.EnableHttps = EnableHttps;
            Model.XFrameOptions = XFrameOptions;

            return Model;
        }

        /// <summary>
        /// Order matters: EnableHttps is set after EnableWebServer so that a disabled server cannot
        /// clear the HTTPS value just loaded. CertificatePassword is loaded after EnableHttps
        /// because turning HTTPS off calls ResetPassword, which would otherwise wipe the decrypted
        /// password. For example, with a model where HTTPS is off, the password is first nulled and
        /// then replaced by the model's value.
        /// </summary>
        public override void RefreshFromModel()
        {
            HttpPort = Model.HttpPort;
            HttpsPort = Model.HttpsPort;
            EnableWebServer = Model.Enabled;
            UserStoreRootDirectory = Model.UserRootDirectory;
            EnableGatewayLogs = Model.EnableGatewayLogs;
            EnableHttps = Model.EnableHttps;
            CertificatePassword = SecureStrings.DecryptString(Model.CertificatePassword);
            XFrameOptions = Model.XFrameOptions;
        }

        /// <summary>
        /// Returns true when no message was set. Properties not listed here always pass.
        /// </summary>
        protected override bool ValidateProperty(string propertyName, out string errorMessage)
        {
            errorMessage = null;

            if (propertyName == "UserStoreRootDirectory")
            {
                if (EnableWebServer)
                {
                    // The folder path is checked only while the server is enabled, so a disabled
                    // server can keep any path.
                    FileHelper.ValidateLocalFolderPath(UserStoreRootDirectory, out errorMessage);
                }
            }
            else if (propertyName == "HttpPort" || propertyName == "HttpsPort")
            {
                // Ports are checked only while the server is enabled. Each port is checked on its
                // own field, and the HTTPS port only while HTTPS is enabled.
                if (EnableWebServer)
                {
                    // The HTTP port is checked only when validating its own field, with
                    // TcpHelper.IsPortInUse called with true as its second argument.
                    if (propertyName == "HttpPort" && TcpHelper.IsPortInUse(HttpPort, true))
                    {
                        errorMessage = Resources.PortInUseByAnotherProcess;
                    }
                    else if (propertyName == "HttpsPort" && EnableHttps && TcpHelper.IsPortInUse(HttpsPort, true))
                    {
                        errorMessage = Resources.PortInUseByAnotherProcess;
                    }
                }
            }
            else if (propertyName == "WebHmiEditorSettingsVm")
            {
                // Errors from the nested view model appear as an error on this property, which
                // lets HasError block Apply.
                errorMessage = WebHmiEditorSettingsVm.Error;
            }

            return string.IsNullOrEmpty(errorMessage);
        }

        #endregion

        /// <summary>
        /// Clears the password so IsCertificatePasswordPopulated turns false. It is called by
        /// ResetPasswordCommand and by switching HTTPS off through its setter.
        /// </summary>
        private void ResetPassword()
        {
            CertificatePassword = null;
            OnPropertyChanged("CertificatePassword");
        }
    }
}
