using System;
using System.Windows.Controls;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.ViewModel;
using Cognex.Designer.IDE.ToolWindows.Internal;
using Cognex.Designer.WebHMI.IDE.ToolWindows.ViewModel;

namespace Cognex.Designer.WebHMI.IDE.ToolWindows
{
    [ExportToolWindow(ToolWindowName = "WebPageBrowserToolWindow")]
    public partial class WebPageBrowserToolWindow : ToolViewModelBase, System.Windows.Markup.IComponentConnector
    {
        #region Methods

        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
            IsEnabled = args.Mode != DevEnvMode.DataExchange;
        }

        private void OnContextMenusChanged(RegisterTreeNodeViewModel[] selectedNodes)
        {
            var viewModel = (WebPageBrowserViewModel)WebPageBrowser.ViewModel;

            if (WebPageBrowser.ContextMenu != null)
            {
                WebPageBrowser.ContextMenu.Items.Add(new Separator());
            }

            if (WebPageBrowser.ContextMenu != null)
            {
                WebPageBrowser.ContextMenu.Items.Add(BuildMenuItem(viewModel.NewWebPageContextMenuEntry, selectedNodes));
            }

            var entries = viewModel.ContextMenuEntries;
            if (entries.Length == 0)
            {
                return;
            }

            if (WebPageBrowser.ContextMenu != null)
            {
                WebPageBrowser.ContextMenu.Items.Add(new Separator());
            }

            foreach (var entry in entries)
            {
                if (WebPageBrowser.ContextMenu != null)
                {
                    WebPageBrowser.ContextMenu.Items.Add(BuildMenuItem(entry, selectedNodes));
                }
            }
        }

        static MenuItem BuildMenuItem(ContextMenuEntry menuEntry, RegisterTreeNodeViewModel[] selectedNodes)
        {
            var menuItem = new MenuItem
            {
                Header = menuEntry.Header,
                ToolTip = menuEntry.Tooltip,
                Tag = menuEntry,
                CommandParameter = selectedNodes
            };

            if (menuEntry.Command != null)
            {
                menuItem.Command = menuEntry.Command;
                menuItem.IsEnabled = menuEntry.Command.CanExecute(selectedNodes);
            }
            else
            {
                menuItem.IsEnabled = false;
            }

            if (menuEntry.Icon != null)
            {
                menuItem.Icon = new Image
                {
                    Width = 16.0,
                    Height = 16.0,
                    Source = menuEntry.Icon
                };
            }

            return menuItem;
        }
        #endregion

        #region Implementation of IComponentConnector

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;

            System.Uri resourceLocater;
            resourceLocater = new System.Uri("/Cognex.Designer.WebHMI.IDE;component/toolwindows/webpagebrowsertoolwindow.xaml", System.UriKind.Relative);

            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                this.WebPageBrowser = ((Cognex.Designer.IDE.Controls.RegisterBrowser)(target));
                return;
            }
            this._contentLoaded = true;
        }
        #endregion
    }
}
