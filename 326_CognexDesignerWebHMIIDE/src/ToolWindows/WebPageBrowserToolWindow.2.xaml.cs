/*
 * Disables the tool window while the environment is in Run mode and builds the web page browser's
 * context menu. The menu gets a separator and a new-web-page item, then, if the view model
 * supplies more entries, another separator and one item per entry. Each item carries the bindable
 * register nodes as its command parameter.
 */
using System.Windows.Controls;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.ViewModel;
using Cognex.Designer.IDE.ToolWindows.Internal;
using Cognex.Designer.WebHMI.IDE.ToolWindows.ViewModel;



namespace Cognex.Designer.WebHMI.IDE.ToolWindows;

[ExportToolWindow(ToolWindowName = "WebPageBrowserToolWindow")]
public partial class WebPageBrowserToolWindow: ToolViewModelBase
{
    protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
    {
        IsEnabled = args.Mode != DevEnvMode.Run;
    }

    private void UpdateContextMenu(RegisterTreeNodeViewModel[] bindableNodes)
    {
        // The cast throws if the browser's view model is not a WebPageBrowserViewModel.
        var entryVm = (WebPageBrowserViewModel)WebPageBrowser.ViewModel;

        WebPageBrowser.ContextMenu?.Items.Add(new Separator());
        WebPageBrowser.ContextMenu?.Items.Add(
            CreateContextMenuItem(entryVm.NewWebPageContextMenuEntry, bindableNodes));

        var entries = (ContextMenuEntry[])entryVm.ContextMenuEntries;
        // With no extra entries the method stops here, so no trailing separator is left without
        // items after it.
        if (entries.Length == 0)
        {
            return;
        }

        WebPageBrowser.ContextMenu?.Items.Add(new Separator());
        foreach (var entry in entries)
        {
            WebPageBrowser.ContextMenu?.Items.Add(CreateContextMenuItem(entry, bindableNodes));
        }
    }

    private static MenuItem CreateContextMenuItem(ContextMenuEntry entry, RegisterTreeNodeViewModel[] bindableNodes)
    {
        var menuItem = new MenuItem
        {
            Header = entry.Header,
            ToolTip = entry.Tooltip,
            Tag = entry
        };
        menuItem.CommandParameter = bindableNodes;

        // An entry without a command still shows its header, but it is greyed out.
        if (entry.Command == null)
        {
            menuItem.IsEnabled = false;
        }
        else
        {
            menuItem.Command = entry.Command;
            // The enabled state is checked against the same node array that the item passes when
            // it is clicked.
            menuItem.IsEnabled = entry.Command.CanExecute(bindableNodes);
        }

        if (entry.Icon != null)
        {
            menuItem.Icon = new Image
            {
                Width = 16,
                Height = 16,
                Source = entry.Icon
            };
        }

        return menuItem;
    }
}
