/*
 * Dialog that lets the user edit the project's plugin selection, continue after confirming a
 * warning, or exit, and reports the choice through DialogResult. Setting PluginSettings builds a
 * PluginSelectorViewModel from those settings and makes it the DataContext. The edit button hands
 * that same view model to a PluginSelectorWindow, so PluginSettings must be set before editing.
 */
using System.Linq;
using System.Windows;
using Cognex.Designer.Plugin.IDE.ViewModel;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Plugin.IDE.Window
{
	public partial class IncompatiblePluginsWindow
	{
		private ProjectPluginSettings plugins;

		private PluginSelectorViewModel pluginSelector;

		public IncompatiblePluginsWindow()
		{
			InitializeComponent();

			Loaded += OnWindowLoaded;
		}

		public ProjectPluginSettings PluginSettings
		{
			get => this.plugins;
			set
			{
				this.plugins = value;
				// Each assignment creates a new view model, so bindings move to a fresh instance
				// rather than keeping earlier edits.
				this.pluginSelector = new PluginSelectorViewModel();

				// PluginSelectorVM gets populated from the project plugin settings
				this.pluginSelector.SetModel(this.PluginSettings);

				this.DataContext = this.pluginSelector;
			}
		}

		private void OnWindowLoaded(object o, RoutedEventArgs unused)
		{
			WindowHelper.SetWindowToForeground(this);
		}

		private void OnEditClicked(object o, RoutedEventArgs unused)
		{
			var window = new PluginSelectorWindow();

			window.DataContext = this.pluginSelector;

			var dialogResult = window.ShowDialog();

			// ShowDialog returns a nullable bool, and a null result is treated as false.
			this.DialogResult = dialogResult.HasValue && dialogResult.Value;

			Close();
		}

		private void OnContinueClicked(object o, RoutedEventArgs unused)
		{
			var dialogResult = MessageBoxHelper.ShowWarningQuestion(
				Properties.Resources.OneOrMorePluginsCannotBeLoaded + PluginManager.ContinueAtOwnRisk, 
				Properties.Resources.PluginErrorsExist);

			// Any answer other than Yes leaves this dialog open.
			if (dialogResult == MessageBoxResult.Yes)
			{
				this.DialogResult = true;

				Close();
			}
		}

		private void OnExitClicked(object o, RoutedEventArgs unused)
		{
			this.DialogResult = false;

			Close();
		}
	}
}
