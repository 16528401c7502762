/*
 * Hosts a web-page browser control as a tool window. The constructor builds the control's view
 * model from the injected services and subscribes to the event the control raises when it creates
 * a context menu. The handler appends items to that menu: a separator, a new-web-page item, and,
 * if the view model has further entries, another separator and one item per entry. Each item
 * receives the clicked nodes as its command parameter and starts enabled only if its command
 * exists and can run on those nodes. The whole window is disabled in Runtime mode.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Controls.ViewModel;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.WebHMI.IDE.Properties;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.WebHMI.IDE.ToolWindows
{
    using Resources = Cognex.Designer.WebHMI.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [ExportToolWindow(ToolWindowName = ToolName)]
    public partial class WebPageBrowserToolWindow : ToolViewModelBase
    {
        public const string ToolName = "WebPageBrowserToolWindow";

        [System.Composition.ImportingConstructor]
        public WebPageBrowserToolWindow(IDevEnvModeProvider modeProvider, IRegister register, IDocumentManager documentManager, IBackgroundWaiter backgroundWaiter) : base(modeProvider)
        {
            this.InitializeComponent();

            base.Title = Cognex.Designer.WebHMI.IDE.Properties.Resources.WebPages;
            // Name and ContentId both take the same constant that the export attribute registers
            // the window under.
            this.Name = this.ContentId = ToolName;
            this.WebPageBrowser.ViewModel = new ViewModel.WebPageBrowserViewModel(register, documentManager, modeProvider, backgroundWaiter);
            this.WebPageBrowser.InfoProviderFactory = NodeInfoProviderFactory.Instance.CreateNodeInfoProvider;
            this.WebPageBrowser.ColumnConfiguration = RegisterBrowserColumnConfiguration.None;
            this.WebPageBrowser.EnableWebPages = true;

            this.WebPageBrowser.ContextMenuCreated += this.OnWebPageBrowserContextMenuCreated;
        }

        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
            // Runtime disables the window. Every other mode enables it.
            this.IsEnabled = args.Mode != DevEnvMode.Runtime;
        }

        private void OnWebPageBrowserContextMenuCreated(RegisterTreeNodeViewModel[] contextNodes)
        {
            // The cast relies on ViewModel still holding the WebPageBrowserViewModel assigned in
            // the constructor. Any other type throws InvalidCastException here.
            var viewModel = (ViewModel.WebPageBrowserViewModel)this.WebPageBrowser.ViewModel;
            if (this.WebPageBrowser.ContextMenu != null)
            {
                this.WebPageBrowser.ContextMenu.Items.Add(new Separator());
            }
            if (this.WebPageBrowser.ContextMenu != null)
            {
                this.WebPageBrowser.ContextMenu.Items.Add(CreateMenuItem(viewModel.NewWebPageContextMenuEntry, contextNodes));
            }
            var entries = viewModel.ContextMenuEntries;
            // The second separator is added only when extra entries exist, so an empty array
            // leaves the new-web-page item last in the menu.
            if (entries.Length > 0)
            {
                if (this.WebPageBrowser.ContextMenu != null)
                {
                    this.WebPageBrowser.ContextMenu.Items.Add(new Separator());
                }
                foreach (var entry in entries)
                {
                    if (this.WebPageBrowser.ContextMenu != null)
                    {
                        this.WebPageBrowser.ContextMenu.Items.Add(CreateMenuItem(entry, contextNodes));
                    }
                }
            }
        }

        private static MenuItem CreateMenuItem(ContextMenuEntry contextMenuEntry, RegisterTreeNodeViewModel[] contextNodes)
        {
            MenuItem menuItem = new MenuItem
            {
                Header = contextMenuEntry.Header,
                ToolTip = contextMenuEntry.Tooltip,
                Tag = contextMenuEntry,
                CommandParameter = contextNodes
            };
            if (contextMenuEntry.Command != null)
            {
                menuItem.Command = contextMenuEntry.Command;
                // CanExecute receives the same context nodes that the command later gets as its
                // parameter, so the initial enabled state matches the clicked selection.
                menuItem.IsEnabled = contextMenuEntry.Command.CanExecute(contextNodes);
            }
            else
            {
                // An entry without a command still appears in the menu but cannot be clicked.
                menuItem.IsEnabled = false;
            }
            if (contextMenuEntry.Icon != null)
            {
                // Icons are scaled to 16 by 16 whatever their source size.
                menuItem.Icon = new System.Windows.Controls.Image
                {
                    Width = 16,
                    Height = 16,
                    Source = contextMenuEntry.Icon
                };
            }
            return menuItem;
        }
    }
}
