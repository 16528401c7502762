using Cognex.Diagnostics.Logging;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using System;
using System.Windows.Controls;
using Cognex.Designer.Remote.Editor;
using System.ComponentModel;
using Cognex.Designer.InSight.IDE.ViewModels;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.InSight.IDE;
using Cognex.Designer.InSight.Multicam.IDE.Properties;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.Interfaces;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Implementation;
using Cognex.Designer.InSight.IDE.Views;
using Cognex.ServiceLocator;

namespace Cognex.Designer.InSight.Multicam.IDE.Exports
{
    using Resources = Cognex.Designer.InSight.Multicam.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    /// <summary>
    /// Provides the base application logic for the IDE.
    /// </summary>
    public class HostApplicationBase : IHostApplication, ILogSource
    {
        private readonly IApplicationServiceController mApplicationServiceController;
        private readonly IRemoteConnectionServiceController mRemoteConnectionServiceController;
        private ContentControl mMainContentControl;

        /// <summary>
        /// Creates an instance of the <see cref="HostApplicationBase"/> subclass.
        /// </summary>
        /// <param name="serviceController">The application service controller. The application service controller is used to start and shut down services within the application.</param>
        /// <param name="remoteConnectionController">The remote connection service controller.</param>
        public HostApplicationBase(IApplicationServiceController serviceController, IRemoteConnectionServiceController remoteConnectionController)
        {
            mApplicationServiceController = serviceController;
            mRemoteConnectionServiceController = remoteConnectionController;
        }

        #region Events

        /// <inheritdoc />
        public event EventHandler<EventArgs> Loaded;

        /// <inheritdoc />
        public event EventHandler<CancelEventArgs> ApplicationShutdownInitiated;

        /// <summary>
        /// The event that is raised when the IDE is shutting down.
        /// </summary>
        public event EventHandler ApplicationShuttingDown;

        #endregion

        /// <summary>
        /// Gets or sets a boolean value indicating if the startup sequence is complete.
        /// </summary>
        public bool StartupCompleted { get; set; }

        /// <summary>
        /// Gets a boolean value indicating if the IDE is shutting down.
        /// </summary>
        public bool IsShuttingDown { get; private set; }

        /// <summary>
        /// Starts the IDE startup process, including services, login..
        /// </summary>
        public void Start()
        {
            try
            {
                // Attempt connection.
                AttemptConnect();
            }
            catch (UserAbortStartupException)
            {
                this.LogInfo(Resources.StartupAbortedBecauseTheUserCanceledLogin);
                CloseApplication();
            }
            catch (Exception ex)
            {
                this.LogErrorException(Resources.FailureWhenTryingToEstablishConnectionToDocumentFile, ex);

                // Load up error page
                mMainContentControl.Content = new StartupErrorView { DataContext = new StartupErrorViewModel { ConnectionErrorDetails = ex } };
            }
        }

        /// <summary>
        /// Sets the <see cref="ContentControl"/> used for the content of the main window.
        /// </summary>
        /// <param name="contentControl">The content control to use for the host environment content child.</param>
        public void SetContentControl(ContentControl contentControl)
        {
            mMainContentControl = contentControl;
        }

        /// <summary>
        /// Disables the content of the main window.
        /// </summary>
        protected void DisableContent()
        {
            mMainContentControl.Dispatcher.Invoke(() => mMainContentControl.IsEnabled = false);
        }

        /// <summary>
        /// Handles shutting down the IDE, including services, windows..
        /// </summary>
        public virtual void Shutdown()
        {
            // Potentially give a chance to cancel the Application closing
            var e = new CancelEventArgs();
            if (ApplicationShutdownInitiated != null)
            {
                ApplicationShutdownInitiated(this, e);
            }

            // If we are allowed to close then go ahead and close, otherwise abort.
            if (e.Cancel)
            {
                return;
            }

            IsShuttingDown = true;

            // Save layout.
            var devEnvModeProvider = Locator.Current.GetInstance<IDevEnvModeProvider>();
            if (devEnvModeProvider.Mode == DevEnvMode.Program || devEnvModeProvider.Mode == DevEnvMode.Run) // connected or emulated: a device's modes
            {
                Locator.Current.GetInstance<IDocumentManager>().SaveLayout(Resources.DefaultLayoutFileName);
            }

            if (Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Offline)
            {
                Locator.Current.GetInstance<IDocumentManager>().SaveLayout(Resources.OfflineLayoutFileName);
            }

            // Invoke the shutdown event for anyone else who may need to do cleanup.
            if (ApplicationShuttingDown != null)
            {
                ApplicationShuttingDown(this, EventArgs.Empty);
            }

            // Stop the services and disconnect.
            mApplicationServiceController.StopServices();
            mRemoteConnectionServiceController.Disconnect();

            (Locator.Current as IDisposable)?.Dispose();
        }

        /// <summary>
        /// Closes the application.
        /// </summary>
        protected virtual void CloseApplication()
        {
        }

        /// <summary>
        /// Connects to services based on the connection settings.
        /// </summary>
        internal void AttemptConnect()
        {
            try
            {
                var remoteConnectionServiceController = Locator.Current.GetInstance<IRemoteConnectionServiceController>();

                if (!remoteConnectionServiceController.IsConnected)
                {
                    // Connect to the remote connection.
                    remoteConnectionServiceController.Connect();
                }

                if (remoteConnectionServiceController.IsConnected)
                {
                    // Query the state of the controller.
                    var state = (long)(Locator.Current.GetInstance<IRemoteConnectionService>().GetDefaultConnection()).Get("Recipe/GeneralSettings").Result;

                    if (state < 0L)
                    {
                        throw new AbortStartupException(Resources.ControllerCanNotBeConnectedToInTheCurrentState, true);
                    }

                    if (state == 1L)
                    {
                        throw new WarningException(Resources.ConnectingInRunModeMayReducePerformance);
                    }
                }
            }
            catch (WarningException ex)
            {
                ShowConnectionWarning(ex);
                return;
            }
            catch (Exception ex)
            {
                this.LogErrorException(Resources.FailureWhenTryingToEstablishConnectionToDocumentFile, ex);

                // Load up error page
                ShowConnectionError(ex);
                return;
            }

            AttemptLogin();
        }

        private void ShowConnectionError(Exception ex)
        {
            var cmdView = new StartupErrorView { DataContext = new StartupErrorViewModel { ButtonText = Resources.Close, ButtonAction = CloseApplication, ConnectionErrorDetails = ex } };
            mMainContentControl.Content = cmdView;
        }

        private void ShowConnectionWarning(WarningException ex)
        {
            var cmdView = new StartupErrorView { DataContext = new StartupErrorViewModel { ButtonText = Resources.OK, ButtonAction = AttemptLogin, SecondaryButtonText = Resources.Close, SecondaryButtonAction = CloseApplication, ConnectionErrorDetails = ex } };
            mMainContentControl.Content = cmdView;
        }

        /// <summary>
        /// Attempts to login to the connection.
        /// </summary>
        internal void AttemptLogin()
        {
            Locator.Current.GetInstance<IRemoteAuthentication>().Login();
            OpenEditor();
        }

        private void OpenEditor()
        {
            try
            {
                var generalSetting = Locator.Current.GetInstance<IRemoteConnectionService>().GetDefaultConnection().Get(Designer.Core.Interfaces.GeneralSettingsModelId).Result as Designer.Core.GeneralSettings;
                if (!string.IsNullOrEmpty(generalSetting?.ProjectPassword))
                {
                    bool pwMatches;
                    do
                    {
                        var dialog = new PasswordEntryWindow();
                        var dialogResult = WindowManager.ShowCenteredDialog(dialog);

                        if (dialogResult != true)
                        {
                            WrapServiceLoadException(new AbortStartupException(Resources.PasswordRequired, true));
                            return;
                        }

                        pwMatches = dialog.Password == generalSetting.ProjectPassword;
                    }
                    while (!pwMatches);
                }
            }
            catch (Exception ex)
            {
                WrapServiceLoadException(ex);
                return;
            }

            StartServices();
        }

        private void WrapServiceLoadException(Exception ex)
        {
            var cmdView = new StartupErrorView { DataContext = new StartupErrorViewModel { ConnectionErrorDetails = ex } };
            mMainContentControl.Content = cmdView;
        }

        /// <summary>
        /// Starts the related services.
        /// </summary>
        public void StartServices()
        {
            try
            {
                Locator.Current.GetInstance<IApplicationServiceController>().StartServices();
            }
            catch (Exception ex)
            {
                this.LogErrorException(Resources.FailureWhenTryingToEstablishConnectionToDocumentFile, ex);

                // Load up error page.
                var cmdView = new StartupErrorView { DataContext = new StartupErrorViewModel { ConnectionErrorDetails = ex } };
                mMainContentControl.Content = cmdView;
                return;
            }
            StartGui();
        }

        /// <summary>
        /// Starts main window.
        /// </summary>
        private void StartGui()
        {
            // launch the designer user interface
            mMainContentControl.Content = new DevEnvironment();

            Locator.Current.GetInstance<IDocumentManager>().LoadDefaultLayout();

            Locator.Current.GetInstance<IModeController>().Initialize();

            StartupCompleted = true;

            EventHandler<EventArgs> loaded = Loaded;

            if (loaded != null)
                loaded(this, EventArgs.Empty);
        }
    }
}
