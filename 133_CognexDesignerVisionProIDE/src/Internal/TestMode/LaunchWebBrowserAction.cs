namespace Cognex.Designer.VisionPro.IDE.Internal.TestMode
{
    using System;
    using System.Composition;
    using System.ComponentModel;
    using System.Diagnostics;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.MainMenu;
    using Cognex.Designer.WebHMI.Controls;
    using Cognex.Diagnostics.Logging;

    /// <summary>
    /// Menu action that opens the web operator interface. It is usable only while the application
    /// runs and the web server is enabled and listening.
    /// </summary>
    [Export(typeof(IMenuAction))]
    internal class LaunchWebBrowserAction : MenuActionBase
    {
        #region Static Fields

        /// <summary>
        /// The log.
        /// </summary>
        private static readonly ILogger Log = LogManager.GetLogger<LaunchWebBrowserAction>();

        #endregion

        #region Fields

        /// <summary>
        /// The dev env mode provider.
        /// </summary>
        private readonly IDevEnvModeProvider devEnvModeProvider;

        /// <summary>
        /// The web hmi http server.
        /// </summary>
        private readonly IWebHmiHttpServer webHmiHttpServer;

        #endregion

        #region Methods

        /// <summary>
        /// The can execute.
        /// </summary>
        /// <param name="obj">
        /// The obj.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        protected override bool CanExecute(object obj)
        {
            // All three conditions must hold. The argument is ignored, so callers may pass null.
            return this.devEnvModeProvider.Mode == DevEnvMode.Run && this.webHmiHttpServer.Enabled
                   && this.webHmiHttpServer.IsListening;
        }

        /// <summary>
        /// The on execute.
        /// </summary>
        /// <param name="obj">
        /// The obj.
        /// </param>
        protected override void OnExecute(object obj)
        {
            try
            {
                var browserAddress = this.webHmiHttpServer.HttpAddress;
                // When HTTPS is enabled its address replaces the HTTP one. Otherwise the HTTP
                // address is used.
                if (this.webHmiHttpServer.IsHttpsEnabled)
                {
                    browserAddress = this.webHmiHttpServer.HttpsAddress;
                }

                // With the shell used to start it, an address opens in the system's default
                // handler for that scheme.
                Process.Start(browserAddress);
            }
            catch (Exception e)
            {
                // A launch failure is only logged, so it never propagates out of the menu action.
                Log.Error("Failed to launch WebHMI in the web browser: " + e.Message);
            }
        }

        /// <summary>
        /// The dev env mode provider_ mode changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void devEnvModeProvider_ModeChanged(object sender, DevEnvModeChangedEventArgs e)
        {
            // Visibility follows CanExecute, so the item is shown only while it can run.
            this.IsVisible = this.CanExecute(null);
        }

        /// <summary>
        /// The server property_ changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void server_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these two property names refresh visibility. Other server property changes
            // leave it as is.
            if (e.PropertyName == "IsListening" || e.PropertyName == "HttpAddress")
            {
                this.IsVisible = this.CanExecute(null);
            }
        }

        #endregion
    }
}
