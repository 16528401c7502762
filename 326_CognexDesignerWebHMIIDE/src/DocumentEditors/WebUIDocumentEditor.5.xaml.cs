namespace Cognex.Designer.WebHMI.IDE.DocumentEditors
{
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE;
    using Cognex.Designer.WebHMI.Controls;
    using Cognex.Designer.WebHMI.IDE.Actions;
    using Cognex.Designer.WebHMI.IDE.WebEditors;
    using System;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Holds a browser that hosts a WebUI editor.
    /// </summary>
    internal partial class WebUIDocumentEditor
    {
        private DevEnvMode savedMode;

        public event EventHandler DocumentLoaded;

        public static bool ShowGrid { get; set; }

        /// <summary>
        /// Provides methods to query an element in the WebUI Editor and check if it is selected.
        /// </summary>
        public WebElementSelector WebElementSelector { get; private set; }

        /// <summary>
        /// Provides methods to interact with a WebHMI/WebUI page in the WebUI Editor.
        /// </summary>
        public IWebEditor WebEditor => this.webEditor;

        /// <summary>
        /// Invoked on change development environment mode.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="args">Development environment mode related information.</param>
        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
            // The mode is kept so it can be re-applied once the page has started.
            this.savedMode = args.Mode;
            // Only web mode disables editing; every other mode leaves both this control and the
            // hosted browser enabled.
            var enableWebOperatePanel = args.Mode != WebMode.Web;

            this.IsEnabled = enableWebOperatePanel;
            if (this.webEditor != null)
            {
                this.webEditor.Enabled = enableWebOperatePanel;
            }
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();
            if (this.Subject != null)
            {
                // Handlers are detached first, so setting the subject again does not attach them
                // twice; Remove detaches them.
                this.webEditor.StartupCompleted -= this.OnStartupCompleted;
                this.webEditor.ZoomChanged -= this.OnZoomChanged;
                this.webEditor.StartupCompleted += this.OnStartupCompleted;
                this.webEditor.ZoomChanged += this.OnZoomChanged;
                var webPage = (WebPage)this.Subject;
                this.webEditor.Source = webPage.URI;
                this.webEditor.Page = webPage;
            }
        }

        /// <summary>
        /// Updates zoom label value.
        /// </summary>
        private void OnZoomChanged(object sender, ZoomChangedEventArgs args)
        {
            this.lblZoom.Content = string.Format(Properties.Resources.ZoomPercentageFormatString, args.Level * 100.0);
            // Setting the slider raises OnZoomValueChanged, which calls SetZoomIndex with the same
            // index; the slider snaps to whole ticks, so the index must match a slider step.
            this.zoom.Value = args.Index;
        }

        /// <summary>
        /// Executed when document is fully loaded and ready to work.
        /// </summary>
        private void OnStartupCompleted(object sender, EventArgs e)
        {
            this.IsEnabled = true;
            // The mode is re-applied through OnDevEnvModeChanged because the line above
            // unconditionally enables the editor; without this, a page that finishes loading while
            // in web mode would stay editable.
            this.OnDevEnvModeChanged(this, new DevEnvModeChangedEventArgs(this.savedMode, DevEnvMode.UIDesign));
            // The grid setting is shared by all editors and is applied only once the page has
            // started.
            this.webEditor.ShowGrid = ShowGrid;
            this.IsDocumentLoaded = true;

            // IsDocumentLoaded is set before subscribers are notified, so they see the loaded
            // state.
            if (this.DocumentLoaded != null)
            {
                this.DocumentLoaded(this, e);
            }
        }

        /// <summary>
        /// Removes document editor.
        /// </summary>
        public override void Remove()
        {
            // Event handlers are detached before the editor is disposed so no late startup or zoom
            // callback reaches a removed editor.
            this.WebElementSelector.Dispose();
            this.webEditor.StartupCompleted -= this.OnStartupCompleted;
            this.webEditor.ZoomChanged -= this.OnZoomChanged;
            this.webEditor.Page = null;
            this.webEditor.Dispose();
            this.webEditor = null;
            base.Remove();
        }

        /// <summary>
        /// Gets whether the document is loaded.
        /// </summary>
        public bool IsDocumentLoaded { get; private set; }

        /// <summary>
        /// Zooms out button click event handler.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void OnZoomOutClicked(object sender, RoutedEventArgs e)
        {
            this.WebEditor.ZoomOut();
        }

        /// <summary>
        /// Zooms in button click event handler.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void OnZoomInClicked(object sender, RoutedEventArgs e)
        {
            this.WebEditor.ZoomIn();
        }

        /// <summary>
        /// Zooms to 100 percent button click event handler.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void OnZoomTo100Clicked(object sender, RoutedEventArgs e)
        {
            this.WebEditor.ZoomTo100Percent();
        }

        /// <summary>
        /// Zoom to fit button click event handler.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void OnZoomToFitClicked(object sender, RoutedEventArgs e)
        {
            this.WebEditor.ZoomToFit();
        }

        /// <summary>
        /// Zoom value changed event handler.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event arguments.</param>
        private void OnZoomValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // During Remove the editor field is set to null while the slider can still raise this
            // event, so the call is skipped then.
            if (this.WebEditor != null) {
              // The slider value is truncated to an index, not a percentage; the label shows the
              // level the editor reports back, e.g. a level of 1.5 is formatted as 150.
              this.WebEditor.SetZoomIndex((int)e.NewValue);
            }
        }
    }
}
