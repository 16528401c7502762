/*
 * Hosts a web page editor inside the designer's document editor and keeps it in step with the
 * edited WebPage. Assigning a subject hooks the editor's startup and zoom events and loads the
 * page's URI. When startup completes, the stored mode and grid setting are applied, the document
 * is marked loaded and DocumentLoaded is raised. Renames reach the editor as a page property once
 * it is loaded, and Remove unhooks and disposes the editor.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.Actions;
using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.Designer.WebHMI.IDE.WebEditors;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.WebHMI.IDE.DocumentEditors
{
    /// <summary>
    /// Interaction logic for the WebUIDocumentEditor.
    /// </summary>
#pragma warning disable 612, 618
    internal partial class WebUIDocumentEditor : Cognex.Designer.IDE.Documents.DocumentEditor
    {
        /// <summary>
        /// Last mode received, kept so it can be applied again once the editor finishes starting
        /// up.
        /// </summary>
        private DevEnvMode devEnvMode;

        public WebUIDocumentEditor(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
            InitializeComponent();
            WebElementSelector = new WebElementSelector(this);
        }

        public event EventHandler DocumentLoaded;

        /// <summary>
        /// Static, so one value is shared by every instance; it is read only when an editor
        /// finishes starting up.
        /// </summary>
        public static bool ShowGrid { get; set; }

        public WebElementSelector WebElementSelector { get; private set; }

        public IWebEditor WebEditor => webEditor;

        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
            devEnvMode = args.Mode;
            // Only Playback disables editing; every other mode enables it.
            var enable = args.Mode != DevEnvMode.Playback;
            IsEnabled = enable;

            if (webEditor != null)
                webEditor.Enabled = enable;
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();
            if (Subject != null)
            {
                // Handlers are detached first, so setting a subject twice does not attach them
                // twice.
                webEditor.StartupCompleted -= OnEditorStartupCompleted;
                webEditor.ZoomChanged -= ZoomChanged;
                webEditor.StartupCompleted += OnEditorStartupCompleted;
                webEditor.ZoomChanged += ZoomChanged;
                // The subject is cast directly, so a subject that is not a WebPage throws here.
                var page = (WebPage)Subject;
                webEditor.Source = page.URI;
                webEditor.Page = page;
            }
        }

        protected override void ComponentHandleNameChanged(object sender, EventArgs e)
        {
            base.ComponentHandleNameChanged(sender, e);
            // After loading, a rename is pushed into the live page, and null or empty names are
            // skipped; before loading, the page is assigned again instead.
            if (IsDocumentLoaded)
            {
                string subjectName = Subject?.Handle?.ShortName;
                if (!string.IsNullOrEmpty(subjectName))
                    webEditor.SetPageProperty(WebPage.PropertyName.Name, subjectName);
            }
            else
            {
                var page = (WebPage)Subject;
                webEditor.Source = page.URI;
                webEditor.Page = page;
            }
        }

        private void ZoomChanged(object a, ZoomChangedEventArgs b)
        {
            // Level is a fraction, so a level of 1.5 is formatted as 150.
            lblZoom.Content = string.Format(Cognex.Designer.WebHMI.IDE.Properties.Resources.ZoomPercentageFormatString, (b.Level * 100));
            // Setting the slider raises zoom_ValueChanged, which sends this same index back to the
            // editor.
            zoom.Value = b.Index;
        }

        private void OnEditorStartupCompleted(object a, EventArgs b)
        {
            IsEnabled = true;
            // Runs the mode handler again with the stored mode so that the editor's enabled state
            // follows it now that the editor is ready.
            OnDevEnvModeChanged(this, new DevEnvModeChangedEventArgs(devEnvMode, DevEnvMode.Run));

            //"ShowGrid" actions have to be done after the page is completely loaded. otherwise, exeption is thrown.
            webEditor.ShowGrid = ShowGrid;


            // The flag is set before the event fires, so DocumentLoaded handlers already see the
            // document as loaded.
            IsDocumentLoaded = true;
            DocumentLoaded?.Invoke(this, b);
        }

        public override void Remove()
        {
            // Handlers are detached before the editor is disposed and the field is cleared, so no
            // event reaches a disposed editor.
            WebElementSelector.Dispose();
            webEditor.StartupCompleted -= OnEditorStartupCompleted;
            webEditor.ZoomChanged -= ZoomChanged;
            webEditor.Page = null;
            webEditor.Dispose();
            webEditor = null;
            base.Remove();
        }

        public bool IsDocumentLoaded { get; private set; }

        private void ZoomOut(object sender, RoutedEventArgs e)
        {
            WebEditor.ZoomOut();
        }

        private void ZoomIn(object sender, RoutedEventArgs e)
        {
            WebEditor.ZoomIn();
        }

        private void Zoom100Percent(object sender, RoutedEventArgs e)
        {
            WebEditor.ZoomTo100Percent();
        }

        private void zoom_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The field is null after Remove, so slider changes after that point are ignored.
            if (WebEditor != null)
                WebEditor.SetZoomIndex((int)e.NewValue);
        }

        private void ZoomToFit(object sender, RoutedEventArgs e)
        {
            WebEditor.ZoomToFit();
        }
    }
#pragma warning restore 612, 618
}
