/*
 * Backs a settings view with a list of setting items, a selected item, the view being shown and a
 * modified flag, all kept as plain stored values. Loading, reached through OnViewLoaded, sets
 * SettingItems to a new empty list.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using Cognex.Explorer.ViewModels.Settings;

namespace Cognex.Explorer.ViewModels.Design
{
    internal class DesignerSettingsViewModel : ViewModelBase, IGeneralSettingsViewModel
    {
        private UserControl currentView;

        private bool isModified;

        private IEnumerable<ISettingsViewModel> settingItems;

        private ICommand viewLoadedCommand;

        public UserControl CurrentView
        {
            get => currentView;
            set => currentView = value;
        }

        public bool IsModified
        {
            get => isModified;
            set => isModified = value;
        }

        public IEnumerable<ISettingsViewModel> SettingItems
        {
            get => settingItems;
            set => settingItems = value;
        }

        public ISettingsViewModel SelectedSetting { get; set; }

        public ICommand SettingItemSelectionChangedCommand { get; set; }

        public ICommand ViewLoadedCommand
        {
            get => viewLoadedCommand;
            set => viewLoadedCommand = value;
        }

        private void OnViewLoaded()
        {
            LoadViewModel();
        }

        private void LoadViewModel()
        {
            // A fresh empty list is assigned on each load, so any items set through SettingItems
            // beforehand are replaced and the view sees zero items.
            SettingItems = new List<ISettingsViewModel>();
        }
    }
}
