/*
 * Backs a dialog for plugins that failed to load, letting the user continue anyway, edit the
 * selection in a nested selector window, remove the failing plugins or exit. Each action ends by
 * raising RequestClose with a nullable result: true for continue and remove, false for exit, and
 * whatever the selector window reported for edit. Every decision reads the erroneous plugins from
 * SelectorVm, so it must be set before the view reads the visibility or runs a command.
 */
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using Cognex.Designer.Plugin.Properties;
using Cognex.Designer.Plugin.Window;
using Cognex.Designer.UI.Utils;

using RelayCommand = Cognex.Designer.UI.Utils.RelayCommand;

namespace Cognex.Designer.Plugin.ViewModel
{
	public class IncompatiblePluginsViewModel : INotifyPropertyChanged, IRequestClose
	{
		#region Public methods

		public event PropertyChangedEventHandler PropertyChanged;

		public event RequestCloseEventHandler RequestClose;

		/// <summary>
		/// Gets the Command for Continue Button.
		/// </summary>
		public RelayCommand ContinueCommand
		{
			get { return this._continueCommand; }
		}

		/// <summary>
		/// Gets the Command for Edit Button.
		/// </summary>
		public RelayCommand EditCommand
		{
			get { return this._editCommand; }
		}

		/// <summary>
		/// Gets the Command for Exit Button.
		/// </summary>
		public RelayCommand ExitCommand
		{
			get { return this._exitCommand; }
		}

		/// <summary>
		/// Gets the Command for Remove button.
		/// </summary>
		public RelayCommand RemoveCommand
		{
			get { return this._removeCommand; }
		}

		public Visibility RemoveButtonVisibility
		{
			get
			{
				// The button is Visible when at least one erroneous plugin is among the plugins in
				// the designer codebase, the same ones that get a confirmation prompt on removal.
				// Otherwise it is Hidden, which keeps the button's layout space.
				return this.SelectorVm.ErroneousPlugins.Any(erroneousPlugin => ProjectPluginSettings.PluginsInDesignerCodebase.Contains(erroneousPlugin.Name))
					? Visibility.Visible
					: Visibility.Hidden;
			}
		}

		public PluginSelectorViewModel SelectorVm
		{
			get { return this._pluginSelectorViewModel; }
			set
			{
				this._pluginSelectorViewModel = value;
				// Raises a change notification for a fixed property name first, then one for
				// SelectorVm itself, whose name CallerMemberName supplies.
				this.OnPropertyChanged("T3KK32KPHW2R3DOLEET2XU3Y7VK2V");
				this.OnPropertyChanged();
			}
		}

		#endregion Public methods

		#region Protected methods

		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		protected virtual void OnRequestClose(bool? result)
		{
			this.RequestClose?.Invoke(this, new RequestCloseEventArgs(result));
		}

		#endregion Protected methods

		#region private methods

		/// <summary>
		/// Asks the User to continue despite the plugin errors and closes the Window.
		/// </summary>
		private void OnContinueButton()
		{
			// Any answer other than Yes returns without raising RequestClose, so the dialog stays
			// open.
			if(MessageBoxHelper.ShowWarningQuestion(Resources.OneOrMorePluginsCannotBeLoaded + PluginManager.ContinueAtOwnRisk, Resources.PluginErrorsExist) !=
			   MessageBoxResult.Yes)
			{
				return;
			}

			this.OnRequestClose(true);
		}

		private void OnEditButton()
		{
			var pluginSelectorWindow = new PluginSelectorWindow();
			pluginSelectorWindow.DataContext = this.SelectorVm;
			bool? dialogResult = null;
			// The handler is attached only for the blocking ShowDialog call and detached
			// afterwards, so repeated edits don't pile up handlers on the selector model. If the
			// selector window closes without raising RequestClose, dialogResult stays null and
			// null is passed on.
			this.SelectorVm.RequestClose += OnRequestClose;
			pluginSelectorWindow.ShowDialog();
			this.SelectorVm.RequestClose -= OnRequestClose;
			void OnRequestClose(object s, RequestCloseEventArgs e)
            {
				dialogResult = e.DialogResult;
			}
			// The this qualifier reaches the protected method, not the local function of the same
			// name declared above.
			this.OnRequestClose(dialogResult);
		}

		/// <summary>
		/// Closes the Window with a negative result.
		/// </summary>
		private void OnExitButton()
		{
			this.OnRequestClose(false);
		}

		/// <summary>
		/// Remove the erroneous Plugins from the Project.
		/// </summary>
		private void OnRemoveButton()
		{
			foreach(var erroneousPlugin in this.SelectorVm.ErroneousPlugins)
			{
				// Only plugins in the designer codebase need confirmation. Declining skips just
				// that plugin, the rest are still removed, and plugins outside the codebase are
				// removed without asking.
				if (ProjectPluginSettings.PluginsInDesignerCodebase.Contains(erroneousPlugin.Name))
				{
					var title = erroneousPlugin.Name + "T3KK32KPHW2R3DOLEET2XUV" + erroneousPlugin.DisplayVersion;
					if(MessageBoxHelper.ShowWarningQuestion(title + "T3KK32KPHW2R3DOLEET2XUV" + Resources.RemoveConfirmation, title) !=
							MessageBoxResult.Yes)
					{
						continue;
					}
				}
				this.SelectorVm.Model.RemovePluginFromProject(erroneousPlugin.Name);
			}
			// The dialog closes with true even when every confirmation was declined.
			this.OnRequestClose(true);
		}

		private void OnEdit(object parameter)
		{
			this.OnEditButton();
		}

		private void OnContinue(object parameter)
		{
			this.OnContinueButton();
		}

		private void OnExit(object parameter)
		{
			this.OnExitButton();
		}

		private void OnRemove(object parameter)
		{
			this.OnRemoveButton();
		}

		#endregion

		#region private fields
		private readonly RelayCommand _continueCommand;
		private readonly RelayCommand _editCommand;
		private readonly RelayCommand _exitCommand;
		private readonly RelayCommand _removeCommand;
		private PluginSelectorViewModel _pluginSelectorViewModel;
		#endregion
	}
}
