/*
 * Keeps a register browser and a set of extension tabs for the active subject, rebuilding the
 * extension tabs whenever the subject changes. Every tab after the first is cleared of its editor,
 * path and subject, disposed and removed, and then the first extension provider that supports the
 * active application component supplies new tabs, which receive the current editor, path and
 * subject. The initializedComplete flag is raised around these tab changes so the selection
 * handler ignores them. Only selections made outside a rebuild update activeToolbox, which picks
 * the tab to reselect afterwards.
 */
namespace ScriptEditorPanel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Controls;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Editor;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Controls;
    using Cognex.Designer.IDE.Controls.ViewModel;
    using Cognex.Designer.IDE.ToolWindows;
    using Cognex.Designer.Scripting.IDE.Documents;
    using Cognex.Designer.Scripting.IDE.ToolWindows.Internal;
    using Cognex.Designer.UI.Utils;

    /// <summary>
    /// Interaction logic for ScriptEmbeddedToolbox.xaml
    /// </summary>
    internal partial class ScriptEditorContent : EditorContent
    {
        private readonly IScriptTextEditorFactory scriptTextEditorFactory;

        private readonly IEnumerable<IScriptToolboxExtensionProvider> scriptToolboxExtensionProvider;

        /// <summary>
        /// Content type of the last tab selected outside a rebuild; while null, a rebuild selects
        /// the first tab.
        /// </summary>
        private Type activeToolbox;

        /// <summary>
        /// True only while tabs are being removed, added or selected in code, so the
        /// SelectionChanged events those changes raise do not overwrite activeToolbox.
        /// </summary>
        private bool initializedComplete;

        private IApplicationComponent activeComponent;

        public ScriptEditorContent(
            IEnumerable<IScriptToolboxExtensionProvider> scriptToolboxExtensionProvider,
            IDevEnvModeProvider modeProvider,
            IRegister register,
            IBackgroundWaiter registerWaiter,
            IScriptTextEditorFactory scriptTextEditorFactory)
            : base(modeProvider)
        {
            this.scriptTextEditorFactory = scriptTextEditorFactory;
            this.scriptToolboxExtensionProvider = scriptToolboxExtensionProvider;
            this.InitializeComponent();
            this.Browser.ViewModel = new RegisterBrowserViewModel(register, registerWaiter);
            // Runs once at construction so the browser zone, filter and extension tabs match the
            // subject before any later change.
            this.OnSubjectChanged();
            this.Browser.InfoProviderFactory = NodeInfoProviderFactory.Instance.CreateNodeInfoProvider;
            this.Browser.ColumnConfiguration = RegisterConfiguration.ValueAndNameAndWildCard;
            this.Browser.EnableFunctions = true;
            this.Browser.EnableTags = true;
        }

        protected override void OnSubjectChanged()
        {
            this.activeComponent = this.ActiveSubject as IApplicationComponent;

            // When the subject is not an application component, the zone becomes null.
            this.Browser.Zone = this.activeComponent?.Handle.Zone;
            this.Browser.CustomFilter = this.scriptTextEditorFactory?.CreateToolboxFilter(this.activeComponent, (string)this.ActivePath);

            // Reset runs even when the new subject is not a component, so extension tabs from a
            // previous subject never remain.
            this.ResetToolboxes();
            if (this.activeComponent != null)
            {
                this.AddToolbox(this.activeComponent);
            }

            base.OnSubjectChanged();
        }

        /// <summary>
        /// Removes all the extension tabs, except the first one, from the toolbox.
        /// </summary>
        private void ResetToolboxes()
        {
            this.initializedComplete = true;

            // ToArray takes a snapshot, because removing items from the collection being
            // enumerated would fail.
            foreach (var item in this.TabControl.Items.OfType<TabItem>().Skip(1).ToArray())
            {
                // Editor, path and subject are detached before Dispose so the removed content no
                // longer refers to them.
                var content = (EditorContent)item.Content;
                content.ActiveEditor = null;
                content.ActivePath = null;
                content.ActiveSubject = null;
                content.Dispose();
                this.TabControl.Items.Remove(item);
            }

            this.initializedComplete = false;
        }

        private void AddToolbox(IApplicationComponent component)
        {
            // Only the first provider whose IsSupported returns true is used; any later matching
            // providers are ignored.
            var supportingToolboxExtensionProviders =
                this.scriptToolboxExtensionProvider.FirstOrDefault(p => p.IsSupported(component));
            if (supportingToolboxExtensionProviders == null)
            {
                return;
            }

            this.initializedComplete = true;

            var excluded = supportingToolboxExtensionProviders.GetExtensions(
            this.DevEnvModeProvider,
            component);
            for (var i = 0; i < excluded.Length; i++)
            {
                var control = excluded[i].Content;
                // An extension whose content is not an EditorContent throws here.
                var item = (EditorContent)control;
                item.ActiveEditor = this.ActiveEditor;
                item.ActivePath = this.ActivePath;
                item.ActiveSubject = this.ActiveSubject;
                this.TabControl.Items.Add(new TabItem { Header = excluded[i].Name, Content = control });
            }

            if (this.activeToolbox == null)
            {
                this.TabControl.SelectedItem = this.TabControl.Items.OfType<TabItem>().First();
            }
            else
            {
                // If no tab holds content of the remembered type, for example a type supplied only
                // for the previous component, FirstOrDefault yields null and no tab is selected.
                this.TabControl.SelectedItem = this.TabControl.Items.OfType<TabItem>().FirstOrDefault(item => item.Content.GetType() == this.activeToolbox);
            }

            this.initializedComplete = false;
        }

        // ReSharper disable once UnusedParameter.Local
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.initializedComplete)
            {
                return;
            }

            // The type is stored rather than the instance, because each rebuild disposes the
            // content and creates new instances.
            this.activeToolbox = (this.TabControl.SelectedItem as TabItem)?.Content?.GetType();
        }
    }
}
