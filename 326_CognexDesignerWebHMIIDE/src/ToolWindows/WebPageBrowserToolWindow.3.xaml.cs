/*
 * Hosts the web page browser as a dockable tool window that is disabled while the environment is
 * offline. The constructor builds a WebPageBrowserViewModel from the injected services, configures
 * the browser control, hooks its context-menu event and then expands the view model. Each time the
 * browser builds a context menu, the handler appends three things: a new-page entry, an export
 * entry and any further entries the view model lists. CreateMenuItem turns each entry into a
 * MenuItem.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.IDE.ToolWindows.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.WebHMI.IDE.Properties;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Controls.ViewModel;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.WebHMI.IDE.ToolWindows.ViewModel;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.IDE.Controls;

namespace Cognex.Designer.WebHMI.IDE.ToolWindows
{
	/// <summary>
	/// Interaction logic for WebPageBrowserToolWindow.xaml
	/// </summary>
	[ExportToolWindow(ToolWindowName = ToolName)]
	public partial class WebPageBrowserToolWindow
	{
		public const string ToolName = "WebPageBrowserToolWindow";

		[ImportingConstructor]
		public WebPageBrowserToolWindow(IDevEnvModeProvider modeProvider, IRegister register, IDocumentManager documentManager, IBackgroundWaiter backgroundWaiter, ISystemNavigationService navigator)
			: base(modeProvider)
		{
			InitializeComponent();
			Title = Resources.WebPages;
			Name = ToolName;
			ContentId = ToolName;

            // Assigned first, because the context-menu handler casts this property back to
            // WebPageBrowserViewModel and Expand is called on it last.
            WebPageBrowser.ViewModel = new WebPageBrowserViewModel(register, documentManager, modeProvider, backgroundWaiter, navigator);
			WebPageBrowser.InfoProviderFactory = NodeInfoProviderFactory.Instance.CreateNodeInfoProvider;
			WebPageBrowser.ColumnConfiguration = nameof(IApplicationComponentContainer.Address);
            WebPageBrowser.EnableWebPages = true;
            WebPageBrowser.EnableDefaultActionOnMouseUp = true;
            WebPageBrowser.ContextMenuCreated += WebPageBrowserContextMenuCreated;
			WebPageBrowser.ViewModel.Expand();
		}

		protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
		{
			// Any mode other than Offline enables the window, so the browser is unusable only
			// while offline.
			IsEnabled = args.Mode != DevEnvMode.Offline;
		}

		/// <summary>
		/// Appends to the menu the browser has already built, so these entries follow its own
		/// items.
		/// </summary>
		private void WebPageBrowserContextMenuCreated(RegisterTreeNodeViewModel[] nodes)
		{
			var vm = (WebPageBrowserViewModel)WebPageBrowser.ViewModel;

			// new entries directly after register
			((FrameworkElement)WebPageBrowser).ContextMenu?.Items.Add(new Separator());
			((FrameworkElement)WebPageBrowser).ContextMenu?.Items.Add(CreateMenuItem(vm.NewWebPageContextMenuEntry, nodes));

			// export to docu
			((FrameworkElement)WebPageBrowser).ContextMenu?.Items.Add(new Separator());
			((FrameworkElement)WebPageBrowser).ContextMenu?.Items.Add(CreateMenuItem(vm.ExportContextMenuEntry, nodes));

			var entries = vm.ContextMenuEntries;
			// The two fixed entries are already added, so an empty list skips only the trailing
			// separator and the extra entries.
			if (entries.Length == 0)
			{
				return;
			}

			//separator
			((FrameworkElement)WebPageBrowser).ContextMenu?.Items.Add(new Separator());
			foreach (var entry in entries)
			{
				((FrameworkElement)WebPageBrowser).ContextMenu?.Items.Add(CreateMenuItem(entry, nodes));
			}
		}

		/// <summary>
		/// The selected nodes become the command parameter, and the same array sets the initial
		/// enabled state through CanExecute. An entry without a command is shown disabled.
		/// </summary>
		private static MenuItem CreateMenuItem(ContextMenuEntry entry, RegisterTreeNodeViewModel[] nodes)
		{
			var item = new MenuItem { Header = entry.Header, ToolTip = entry.Tooltip, Tag = entry, CommandParameter = nodes };

			if (entry.Command == null)
			{
				item.IsEnabled = false;
			}
			else
			{
				item.Command = entry.Command;
				item.IsEnabled = entry.Command.CanExecute(nodes);
			}

			if (entry.Icon != null)
			{
				item.Icon = new Image { Width = 16, Height = 16, Source = entry.Icon };
			}

			return item;
		}
	}
}
