namespace Cognex.Designer.WebHMI.IDE.DocumentEditors
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.WebHMI.Controls;
    using Cognex.Designer.WebHMI.IDE.Actions;
    using Cognex.Designer.WebHMI.IDE.Properties;
    using System;
    using System.Windows;

    /// <summary>
    /// DocumentEditor for WebUI documents
    /// </summary>
    partial class WebUIDocumentEditor : DocumentEditor
    {
        private DevEnvMode currentMode;

        /// <summary>
        /// Invokes when the document is completely loaded.
        /// </summary>
        public event EventHandler DocumentLoaded;

        /// <summary>
        /// Gets or sets a value indicating whether the grid is shown.
        /// </summary>
        public static bool ShowGrid { get; set; }

        /// <summary>
        /// Gets the web element selector.
        /// </summary>
        /// <value>The web element selector.</value>
        public WebElementSelector WebElementSelector { get; private set; }

        public WebEditors.IWebEditor WebEditor => this.webEditor;

        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
            this.currentMode = args.Mode;

            bool enabled = args.Mode != DevEnvMode.Runtime;

            this.IsEnabled = enabled;

            if (this.webEditor != null)
            {
                this.webEditor.Enabled = enabled;
            }
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            if (this.Subject != null)
            {
                this.webEditor.StartupCompleted -= this.WebEditor_StartupCompleted;
                this.webEditor.ZoomChanged -= this.WebEditor_ZoomChanged;
                this.webEditor.StartupCompleted += this.WebEditor_StartupCompleted;

                // Listen for zoom topics on the web editor
                this.webEditor.ZoomChanged += this.WebEditor_ZoomChanged;

                WebPage page = (WebPage)this.Subject;
                this.webEditor.Source = page.URI;
                this.webEditor.Page = page;
            }
        }

        protected override void ComponentHandleNameChanged(object sender, EventArgs e)
        {
            base.ComponentHandleNameChanged(sender, e);
            if (this.IsDocumentLoaded)
            {
                string shortName = this.Subject?.Handle?.ShortName;

                if (!string.IsNullOrEmpty(shortName))
                {
                    this.webEditor.SetPageProperty("Name", this.Subject?.Handle?.ShortName);
                }
            }
            else
            {
                // Refresh the web page so any new assets are loaded properly
                WebPage page = (WebPage)this.Subject;
                this.webEditor.Source = page.URI;
                this.webEditor.Page = page;
            }
        }

        private void WebEditor_ZoomChanged(object sender, ZoomChangedEventArgs e)
        {
            this.lblZoom.Content = string.Format(Properties.Resources.ZoomPercentageFormatString, e.Level * 100);
            this.zoom.Value = e.Index;
        }

        private void WebEditor_StartupCompleted(object sender, EventArgs e)
        {
            this.IsEnabled = true;

            // Apply the current development environment mode now that the editor is ready
            this.OnDevEnvModeChanged(this, new DevEnvModeChangedEventArgs(this.currentMode, DevEnvMode.Program));

            // Turn the grid on/off based on the setting
            this.webEditor.ShowGrid = WebUIDocumentEditor.ShowGrid;

            this.IsDocumentLoaded = true;

            // Let the world know the document is ready
            if (this.DocumentLoaded != null)
            {
                this.DocumentLoaded(this, e);
            }
        }

        public override void Remove()
        {
            this.WebElementSelector.Dispose();

            this.webEditor.StartupCompleted -= this.WebEditor_StartupCompleted;

            this.webEditor.ZoomChanged -= this.WebEditor_ZoomChanged;

            // Clean up tags
            this.webEditor.Page = null;

            this.webEditor.Dispose();
            this.webEditor = null;
            base.Remove();
        }

        /// <summary>
        /// Gets a value indicating whether this instance is document loaded.
        /// </summary>
        /// <value><c>true</c> if this instance is document loaded; otherwise, <c>false</c>.</value>
        public bool IsDocumentLoaded { get; private set; }

        private void Zoom_Out(object sender, System.Windows.RoutedEventArgs e)
        {
            this.WebEditor.ZoomOut();
        }

        private void Zoom_In(object sender, System.Windows.RoutedEventArgs e)
        {
            this.WebEditor.ZoomIn();
        }

        private void Zoom_100(object sender, System.Windows.RoutedEventArgs e)
        {
            this.WebEditor.ZoomTo100Percent();
        }

        private void Zoom_Value_Changed(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (this.WebEditor != null)
            {
                this.WebEditor.SetZoomIndex((int)e.NewValue);
            }
        }

        private void Zoom_Fit(object sender, System.Windows.RoutedEventArgs e)
        {
            this.WebEditor.ZoomToFit();
        }
    }
}
