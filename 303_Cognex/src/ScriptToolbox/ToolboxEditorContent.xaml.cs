/*
 * Hosts a register browser followed by extension tabs for the active subject when that subject is
 * an `IApplicationComponent`. On each subject change, `OnSubjectChanged` points the browser's zone
 * and filter at the component. It then disposes every tab after the first, and builds new tabs
 * from the first extension provider that supports the component. Each new tab's content receives
 * the host's editor, path and subject. Afterwards the tab whose content type the user last chose
 * is selected again. `_tabSelectionChanging` keeps these programmatic tab changes from overwriting
 * that remembered choice.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Controls.ViewModel;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.Scripting.IDE.Documents;
using Cognex.Designer.Scripting.IDE.ToolWindows.Internal;
using Cognex.Designer.UI.Utils;
using ICSharpCode.TreeView;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Markup;

namespace ScriptToolbox
{
    internal partial class ToolboxEditorContent : EditorContent
    {
        /// <summary>
        /// Content type of the tab the user last selected. A type is stored, not an instance,
        /// because tab contents are recreated on every subject change.
        /// </summary>
        private Type _activeEditorType;
        /// <summary>
        /// True while tabs are removed, added or selected in code, so
        /// `TabControl_OnSelectionChanged` ignores those selection events.
        /// </summary>
        private bool _tabSelectionChanging;
        private readonly IScriptTextEditorFactory _scriptTextEditorFactory;
        private IApplicationComponent _appComponent;
        private readonly IEnumerable<IScriptToolboxExtensionProvider> _toolboxExtensionProviders;

        public ToolboxEditorContent(IEnumerable<IScriptToolboxExtensionProvider> extensionProviders, IDevEnvModeProvider devEnvModeProvider, IRegister writableRegister, IBackgroundWaiter waiter, IScriptTextEditorFactory scriptTextEditorFactory)
            : base(devEnvModeProvider)
        {
            _scriptTextEditorFactory = scriptTextEditorFactory;
            _toolboxExtensionProviders = extensionProviders;
            InitializeComponent();

            Browser.ViewModel = new RegisterBrowserViewModel(writableRegister, waiter);

            // Runs the subject logic once, so the browser and tabs match the subject that is
            // active when the control is built.
            OnSubjectChanged();

            Browser.InfoProviderFactory = NodeInfoProviderFactory.Instance.CreateNodeInfoProvider;
            Browser.ColumnConfiguration = Res.ToolboxRegisterBrowserColumnConfiguration;
            Browser.EnableFunctions = true;
            Browser.EnableTags = true;
        }

        protected override void OnSubjectChanged()
        {
            _appComponent = ActiveSubject as IApplicationComponent;

            Browser.Zone = _appComponent?.Handle.Zone;

            // Without a factory, the filter is null.
            Browser.CustomFilter = _scriptTextEditorFactory?.CreateToolboxFilter(_appComponent, ActivePath);

            RemoveAllTabs();

            if (_appComponent != null)
                AddToolboxTabs(_appComponent);

            base.OnSubjectChanged();
        }

        private void RemoveAllTabs()
        {
            // The first tab is kept. Only the tabs after it, which `AddToolboxTabs` appends, are
            // torn down.
            var tabs = TabControl.Items.OfType<TabItem>().Skip(1).ToArray();

            _tabSelectionChanging = true;

            for (var i = 0; i < tabs.Length; i++)
            {
                var tab = tabs[i];
                var tabEditor = (EditorContent)tab.Content;
                // Clearing editor, path and subject before `Dispose` detaches each tab's content
                // from the IDE state it was handed.
                tabEditor.ActiveEditor = null;
                tabEditor.ActivePath = null;
                tabEditor.ActiveSubject = null;
                tabEditor.Dispose();
                TabControl.Items.Remove(tab);
            }

            _tabSelectionChanging = false;
        }

        private void AddToolboxTabs(IApplicationComponent appComponent)
        {
            // Only the first provider whose `IsSupported` accepts the component contributes tabs.
            // With none, just the first tab remains and the selection is left as it was.
            var extensionProvider = _toolboxExtensionProviders.FirstOrDefault(p => p.IsSupported(appComponent));

            if (extensionProvider == null)
            {
                return;
            }

            _tabSelectionChanging = true;

            var extensions = extensionProvider.GetExtensions(DevEnvModeProvider, appComponent);

            for (var i = 0; i < extensions.Length; i++)
            {
                var extension = extensions[i];
                var contentEditor = extension.Content;
                contentEditor.ActiveEditor = ActiveEditor;
                contentEditor.ActivePath = ActivePath;
                contentEditor.ActiveSubject = ActiveSubject;
                var tabItem = new TabItem { Header = extension.Name };
                tabItem.Content = contentEditor;
                TabControl.Items.Add(tabItem);
            }

            if (_activeEditorType != null)
            {
                // The search includes the first tab, so a remembered browser choice is restored
                // too. If no content has the remembered type, `FirstOrDefault` gives null and that
                // is assigned as the selection.
                var selectedTab = TabControl.Items.OfType<TabItem>().FirstOrDefault(item => item.Content.GetType() == _activeEditorType);
                TabControl.SelectedItem = selectedTab;
            }
            else
            {
                // With nothing remembered yet, the first tab is selected.
                TabControl.SelectedItem = TabControl.Items.OfType<TabItem>().First();
            }

            _tabSelectionChanging = false;
        }

        private void TabControl_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_tabSelectionChanging)
                return;

            _activeEditorType = (TabControl.SelectedItem as TabItem)?.Content?.GetType();
        }
    }
}
