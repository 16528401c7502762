/*
 * Tool window around the web page browser that is disabled while the environment is in Run mode.
 * It fills the browser's context menu from its view model: a separator, then the new-web-page
 * entry, then the remaining entries. Each entry becomes a menu item bound to the current
 * selection.
 */
using System.Windows.Controls;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.ViewModel;
using Cognex.Designer.IDE.ToolWindows.Internal;
using Cognex.Designer.WebHMI.IDE.ToolWindows.ViewModel;

namespace Cognex.Designer.WebHMI.IDE.ToolWindows;

/// <summary>
/// Interaction logic for WebPageBrowserToolWindow.xaml
/// </summary>
[ExportToolWindow(ToolWindowName = "WebPageBrowserToolWindow")]
public partial class WebPageBrowserToolWindow : ToolViewModelBase
{
	protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
	{
		IsEnabled = args.Mode != DevEnvMode.Run;
	}

	private void SetContextMenuEntries(RegisterTreeNodeViewModel[] selectedItems)
	{
		WebPageBrowserViewModel val = (WebPageBrowserViewModel)WebPageBrowser.ViewModel;
		// The null-conditional calls add nothing when the browser has no context menu.
		WebPageBrowser.ContextMenu?.Items.Add(new Separator());
		WebPageBrowser.ContextMenu?.Items.Add(GetMenuItemFromEntry(val.NewWebPageContextMenuEntry, selectedItems));
		ContextMenuEntry[] contextMenuEntries = val.ContextMenuEntries;
		// The second separator is added only when there are entries, which avoids a trailing
		// separator.
		if (contextMenuEntries.Length != 0)
		{
			WebPageBrowser.ContextMenu?.Items.Add(new Separator());
			foreach (ContextMenuEntry entry in contextMenuEntries)
			{
				WebPageBrowser.ContextMenu?.Items.Add(GetMenuItemFromEntry(entry, selectedItems));
			}
		}
	}

	private static MenuItem GetMenuItemFromEntry(ContextMenuEntry entry, RegisterTreeNodeViewModel[] selectedItems)
	{
		MenuItem val = new MenuItem
		{
			Header = entry.Header,
			ToolTip = entry.Tooltip
		};
		val.Tag = entry;
		// The selected items go to the command both here and in the CanExecute check, so the
		// enabled state matches what Execute will receive.
		val.CommandParameter = selectedItems;
		if (entry.Command != null)
		{
			val.Command = entry.Command;
			// The enabled state is fixed when the item is built, from CanExecute on the selection
			// at that moment.
			val.IsEnabled = entry.Command.CanExecute(selectedItems);
		}
		else
		{
			// An entry without a command still appears, but it is disabled.
			val.IsEnabled = false;
		}
		if (entry.Icon != null)
		{
			// Icons are shown at 16x16 whatever the size of the source image.
			val.Icon = new Image
			{
				Width = 16.0,
				Height = 16.0,
				Source = entry.Icon
			};
		}
		return val;
	}
}
