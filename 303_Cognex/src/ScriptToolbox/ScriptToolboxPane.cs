/*
 * Hosts a register browser on a fixed first tab and, for each subject, adds tabs from the first
 * extension provider that supports the current application component. Each subject change resets
 * the browser zone and filter, disposes the old extension tabs, loads new ones and reselects the
 * tab whose content type the user last picked. The initializing flag stops these rebuilds from
 * overwriting that remembered type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.ViewModel;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.Scripting.IDE.Documents;
using Cognex.Designer.Scripting.IDE.ToolWindows.Internal;
using Cognex.Designer.UI.Utils;
using ScriptToolbox.ResourceStrings;

namespace ScriptToolbox
{
	internal partial class ScriptToolboxPane : EditorContent
	{
		public ScriptToolboxPane(IEnumerable<IScriptToolboxExtensionProvider> toolboxExtensionProviders, IDevEnvModeProvider modeProvider, IRegister register, IBackgroundWaiter backgroundWaiter, IScriptTextEditorFactory textEditorFactory) : base(modeProvider)
		{
			// This must be set before OnSubjectChanged runs below, because that method reads it to
			// build the browser filter.
			this.textEditorFactory = textEditorFactory;
			this.toolboxExtensionProviders = toolboxExtensionProviders;
			this.InitializeComponent();
			this.Browser.ViewModel = new RegisterBrowserViewModel(register, backgroundWaiter);
			// Called once here so the browser zone, filter and extension tabs match whatever
			// subject the base already holds.
			this.OnSubjectChanged();
			this.Browser.InfoProviderFactory = new Func<IApplicationComponent, IEnumerable<ITreeNodeInfoProvider>>(NodeInfoProviderFactory.Instance.CreateNodeInfoProvider);
			this.Browser.ColumnConfiguration = StringTable.GetString(340);
			this.Browser.EnableFunctions = true;
			this.Browser.EnableTags = true;
		}

		protected override void OnSubjectChanged()
		{
			this.application = base.ActiveSubject as IApplicationComponent;
			this.Browser.Zone = (this.application == null) ? null : this.application.Handle.Zone;
			// The null-conditional leaves CustomFilter null when no factory was supplied.
			this.Browser.CustomFilter = this.textEditorFactory?.CreateToolboxFilter(this.application, base.ActivePath);
			this.ClearExtensionTabs();
			if (this.application != null)
			{
				this.LoadExtensionTabs(this.application);
			}
			base.OnSubjectChanged();
		}

		private void ClearExtensionTabs()
		{
			this.initializing = true;
			// Skip(1) keeps the first tab, which is not an extension tab, and ToArray copies the
			// list so tabs can be removed while looping.
			TabItem[] tabs = this.TabControl.Items.OfType<TabItem>().Skip(1).ToArray();
			foreach (TabItem tab in tabs)
			{
				EditorContent content = (EditorContent)tab.Content;
				// Editor, path and subject are cleared before disposal so the content drops its
				// links to them.
				content.ActiveEditor = null;
				content.ActivePath = null;
				content.ActiveSubject = null;
				content.Dispose();
				this.TabControl.Items.Remove(tab);
			}
			this.initializing = false;
		}

		private void LoadExtensionTabs(IApplicationComponent component)
		{
			// Only the first provider that supports the component contributes tabs, and any later
			// matching providers are ignored.
			IScriptToolboxExtensionProvider provider = this.toolboxExtensionProviders.FirstOrDefault(p => p.IsSupported(component));
			if (provider == null)
			{
				return;
			}
			this.initializing = true;
			foreach (ScriptToolboxExtension extension in provider.GetExtensions(base.DevEnvModeProvider, component))
			{
				EditorContent content = extension.Content;
				// New content starts with the same editor, path and subject as this pane.
				content.ActiveEditor = base.ActiveEditor;
				content.ActivePath = base.ActivePath;
				content.ActiveSubject = base.ActiveSubject;
				this.TabControl.Items.Add(new TabItem
				{
					Header = extension.Name,
					Content = content
				});
			}
			if (this.previousContentType != null)
			{
				// If no new tab has the remembered content type, FirstOrDefault yields null and no
				// tab is selected.
				this.TabControl.SelectedItem = this.TabControl.Items.OfType<TabItem>().FirstOrDefault(item => item.Content.GetType() == this.previousContentType);
			}
			else
			{
				// First() picks the fixed first tab.
				this.TabControl.SelectedItem = this.TabControl.Items.OfType<TabItem>().First();
			}
			this.initializing = false;
		}

		private void OnTabSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Selection changes made while tabs are rebuilt are ignored, so only user choices
			// update previousContentType.
			if (this.initializing)
			{
				return;
			}
			TabItem selected = this.TabControl.SelectedItem as TabItem;
			this.previousContentType = (selected == null || selected.Content == null) ? null : selected.Content.GetType();
		}

		private readonly IScriptTextEditorFactory textEditorFactory;

		private readonly IEnumerable<IScriptToolboxExtensionProvider> toolboxExtensionProviders;

		/// <summary>
		/// Content type of the last tab the user selected, used to reselect the matching tab after
		/// the tabs are rebuilt.
		/// </summary>
		private Type previousContentType;

		private bool initializing;

		private IApplicationComponent application;
	}
}
