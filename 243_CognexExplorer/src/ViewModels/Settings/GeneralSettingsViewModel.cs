using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Cognex.Explorer.ViewModels.Settings
{
	/// <summary>
	/// View model for the general settings window.
	/// </summary>
	internal class GeneralSettingsViewModel : ViewModelBase, IGeneralSettingsViewModel
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="settingItems">
		/// The list of setting items.
		/// </param>
		/// <exception cref="System.ArgumentNullException">
		/// <paramref name="settingItems"/> is <see langword="null"/>.
		/// </exception>
		public GeneralSettingsViewModel(IEnumerable<ISettingsViewModel> settingItems)
		{
			if (settingItems == null)
			{
				throw new ArgumentNullException("settingItems");
			}

			this.SettingItems = settingItems;

			// SettingItems must be assigned first, because the default selection is taken from it;
			// an empty sequence leaves SelectedSetting null.
			this.InitializeSelectedSetting();
			this.InitializeCommands();
		}

		#region IGeneralSettingsViewModel Members

		/// <summary>
		/// Gets or sets the command to save settings.
		/// </summary>
		/// <value>
		/// The command to save settings.
		/// </value>
		public ICommand SaveSettingsCommand { get; private set; }

		/// <summary>
		/// Gets or sets the command to cancel settings.
		/// </summary>
		/// <value>
		/// The command to cancel settings.
		/// </value>
		public ICommand CancelCommand { get; private set; }

		/// <summary>
		/// Gets or sets the selected setting.
		/// </summary>
		/// <value>
		/// The selected setting.
		/// </value>
		public ISettingsViewModel SelectedSetting
		{
			get
			{
				return this._selectedSetting;
			}

			set
			{
				this.RaiseAndSetIfChanged<ISettingsViewModel>(ref this._selectedSetting, value, "SelectedSetting");
			}
		}

		/// <summary>
		/// Gets or sets the list of setting items.
		/// </summary>
		/// <value>
		/// The list of setting items.
		/// </value>
		public IEnumerable<ISettingsViewModel> SettingItems
		{
			get
			{
				return this._settingItems;
			}

			set
			{
				this.RaiseAndSetIfChanged<IEnumerable<ISettingsViewModel>>(ref this._settingItems, value, "SettingItems");
			}
		}

		/// <summary>
		/// Gets or sets the command to notify when the selected item changes.
		/// </summary>
		/// <value>
		/// The command to notify when the selected item changes.
		/// </value>
		public ICommand SettingItemSelectionChangedCommand { get; private set; }
		#endregion

		#region Helper Methods
		/// <summary>
		/// Initializes the view model commands.
		/// </summary>
		private void InitializeCommands()
		{
			// The command's parameter is the item the view reports as selected; it is stored as
			// given, so null clears the selection.
			this.SettingItemSelectionChangedCommand = new RelayCommand<ISettingsViewModel>(this.SettingItemSelectionChanged);
			this.CancelCommand = new RelayCommand<Window>(this.Cancel);
			this.SaveSettingsCommand = new RelayCommand<Window>(this.SaveSettings);
		}

		/// <summary>
		/// Initializes the selected setting.
		/// </summary>
		/// <remarks>
		/// The selected setting will default to the first setting found within the
		/// list of setting items.
		/// </remarks>
		private void InitializeSelectedSetting()
		{
			// FirstOrDefault starts enumerating SettingItems here, and the sequence is enumerated
			// again on each save or cancel, so a lazily built sequence is evaluated several times.
			this.SelectedSetting = this.SettingItems.FirstOrDefault();
		}

		/// <summary>
		/// Notifies the view model of a setting item selection change.
		/// </summary>
		/// <param name="settingItem">
		/// The selected setting item.
		/// </param>
		private void SettingItemSelectionChanged(ISettingsViewModel settingItem)
		{
			this.SelectedSetting = settingItem;
		}

		/// <summary>
		/// Saves all settings found within the setting item list.
		/// </summary>
		/// <param name="settingsWindow">
		/// The window housing the general settings window.
		/// </param>
		private void SaveSettings(Window settingsWindow)
		{
			// Every page is saved, not only the selected one, so edits made on pages the user has
			// since left are kept as well.
			foreach (var item in this.SettingItems)
			{
				item.Save();
			}

			// The window closes only after every Save call returns; an exception from any page
			// leaves the window open and the remaining pages unsaved.
			settingsWindow.Close();
		}

		/// <summary>
		/// Cancels all settings found within the setting item list.
		/// </summary>
		/// <param name="settingsWindow">
		/// The window housing the general settings window.
		/// </param>
		private void Cancel(Window settingsWindow)
		{
			// Cancel is sent to every page so that no page keeps unsaved edits after the window
			// closes, whichever page was shown last.
			foreach (var item in this.SettingItems)
			{
				item.Cancel();
			}

			settingsWindow.Close();
		}
		#endregion

		#region Data Members
		private ISettingsViewModel _selectedSetting;
		private IEnumerable<ISettingsViewModel> _settingItems;
		#endregion
	}
}
