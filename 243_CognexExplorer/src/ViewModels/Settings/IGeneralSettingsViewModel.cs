/*
 * Settings page contract: a list of settings sections, the currently selected one, and a command
 * to run when the selection changes.
 */
using System.Windows.Input;

namespace Cognex.Explorer.ViewModels.Settings
{
    /// <summary>
    /// GeneralSettings domain
    /// </summary>
    public interface IGeneralSettingsViewModel
    {
        ISettingsViewModel SelectedSetting
        {
            get;
            set;
        }
        System.Collections.Generic.IEnumerable<ISettingsViewModel> SettingItems
        {
            get;
        }
        ICommand SettingItemSelectionChangedCommand
        {
            get;
        }
    }
}
