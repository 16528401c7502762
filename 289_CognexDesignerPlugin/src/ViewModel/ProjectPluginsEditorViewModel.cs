/*
 * A view model for a dialog that lets the user pick a project archive, edit its plugin settings
 * and write them back into that archive. SelectFile first checks the current plugin settings for
 * duplicates and closes with a warning if any are found. Otherwise it shows a file dialog, records
 * the chosen path, prompts for the archive password until it validates, then reloads the settings
 * and passes them to SetModel. On a true close result, OnRequestClose serializes the model to JSON
 * inside the archive. It uses the session password that the prompt stored in startup info, which
 * is the state these steps share.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Serialization.Json;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils.IO;
using Cognex.Designer.Utils.Project;
using Ionic.Zip;
using Microsoft.Win32;
using MessageBoxHelper = Cognex.Designer.UI.Utils.MessageBoxHelper;

namespace Cognex.Designer.Plugin.ViewModel
{
    using Resources = Cognex.Designer.Plugin.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    public sealed class ProjectPluginsEditorViewModel : PluginSelectorViewModel
    {
        private readonly IStartupInfo _startupInfo;
        private readonly ISystemInformation _systemInformation;
        private readonly IWindowManager _windowManager;
        private readonly ICommand _openCdpCommand;
        private string _fileName;
        private string _initialDirectoryToBrowse;

        public string CdpFileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        public string InitialDirectoryToBrowse
        {
            get { return _initialDirectoryToBrowse; }
            set { _initialDirectoryToBrowse = value; }
        }

        public ICommand OpenCdpCommand
        {
            get { return _openCdpCommand; }
        }

        protected override void OnRequestClose(bool? dialogResult)
        {
            // A null or false result closes without writing anything; only true saves the model.
            if (dialogResult.GetValueOrDefault())
            {
                SaveSettingsToFile(CdpFileName, _startupInfo.Get(PluginConstants.SessionPasswordKey), Model);
            }

            base.OnRequestClose(dialogResult);
        }

        private static void SaveSettingsToFile(string filePath, string password, ProjectPluginSettings settings)
        {
            ZipFile archive;
            // BackupFile is called before the archive is opened or modified.
            ProjectUtilities.BackupFile(filePath);
            archive = new ZipFile(filePath);

            try
            {
                // In DotNetZip the password applies to entries added after it is set, so the new
                // JSON entry is encrypted with the session password.
                archive.Password = password;

                var pluginsFile = Path.Combine("Plugins", "plugins.json");
                // The old entry is removed first because DotNetZip's AddEntry throws if an entry
                // with that name already exists.
                if (archive.ContainsEntry(pluginsFile))
                {
                    archive.RemoveEntry(pluginsFile);
                }

                using (var memoryStream = new MemoryStream())
                {
                    SystemTypeResolver.Add(typeof(ProjectPluginSettings).Assembly);

                    new DefaultJsonSerializer().Serialize(settings, memoryStream);
                    // The stream is rewound after serialization so the entry is read from the
                    // start of the JSON rather than from its end, which would give an empty entry.
                    memoryStream.Position = 0L;
                    archive.AddEntry(pluginsFile, memoryStream);
                    // Save stays inside the using block because the entry's data is read from
                    // memoryStream during Save.
                    archive.Save();
                }

                MessageBoxHelper.ShowInformation(Resources.SuccessfullyAppliedNewPluginSettingsToTheProject, Resources.Success);
            }
            finally
            {
                archive?.Dispose();
            }
        }

        private void SelectFile(System.Windows.Window owner = null)
        {
            // These settings are loaded only to check for duplicate plugins before any project is
            // chosen.
            var projectPluginSettings =
                (ProjectPluginSettings) PluginManager.GetAndUpdatePluginSettings(_systemInformation, _startupInfo);

            var duplicatePlugins = PluginManager.GetDuplicatePlugins(projectPluginSettings.Plugins);
            if (duplicatePlugins.Any())
            {
                // With two duplicates in directories A and B, the message is the resource text, a
                // newline, A, a newline, then B.
                var duplicateStringPlugins = duplicatePlugins.Aggregate(
                    Resources.TheFollowingDuplicatePluginsWillBeIgnored, 
                    (current, plugin) => current + Environment.NewLine + plugin.DirectoryPath);

                MessageBoxHelper.ShowError(duplicateStringPlugins, Resources.Warning);
                // The dialog closes with a false result, so OnRequestClose saves nothing.
                OnRequestClose(false);
                return;
            }

            var openFileDialog = new OpenFileDialog
            {
                Title = Resources.SelectAProject,
                Multiselect = false,
                InitialDirectory = InitialDirectoryToBrowse ?? string.Empty,
                Filter = MessageConstants.CdpFileDialogFilter
            };

            // A cancelled or null dialog result also closes without saving.
            var result = openFileDialog.ShowDialog(owner);
            if (!result.GetValueOrDefault())
            {
                OnRequestClose(false);
                return;
            }

            CdpFileName = openFileDialog.FileName;
            // The path goes into startup info before the settings are reloaded at the end of this
            // method.
            _startupInfo.Add(MessageConstants.PluginFileKey, CdpFileName);

            // After a cancelled password prompt, the close is requested and the reload and SetModel
            // are skipped.
            if (!HandlePluginSelectorPassword())
            {
                OnRequestClose(false);
                return;
            }

            // The settings are loaded again now that the path and a validated password are in
            // startup info.
            projectPluginSettings =
                (ProjectPluginSettings) PluginManager.GetAndUpdatePluginSettings(_systemInformation, _startupInfo);
            SetModel(projectPluginSettings);
        }

        private bool HandlePluginSelectorPassword()
        {
            // The stored session password is tried first, so the prompt appears only if that
            // password fails.
            string currentPassword = _startupInfo.Get(PluginConstants.SessionPasswordKey);

            // A wrong entry brings the prompt back, and only a cancel leaves the loop without a
            // valid password.
            while (!ZipHelper.CheckPassword(CdpFileName, currentPassword))
            {
                var passWindow = new PasswordEntryWindow
                {
                    WindowStartupLocation = WindowStartupLocation.CenterScreen
                };

                passWindow.Loaded += (s, e) => WindowHelper.SetWindowToForeground(passWindow);
                // The OK handler captures the typed password and ends the dialog with a true
                // result.
                passWindow.OkButtonClicked += (s, e) =>
                {
                    currentPassword = passWindow.Password;
                    passWindow.DialogResult = true;
                    passWindow.Close();
                };

                var dialogResult = _windowManager.ShowCenteredDialog(passWindow);
                if (!dialogResult.GetValueOrDefault())
                    return false;

                currentPassword = passWindow.Password;
            }

            // The password is stored only after it validates, which is the value OnRequestClose
            // later saves with.
            _startupInfo.Add(PluginConstants.SessionPasswordKey, currentPassword);
            return true;
        }
    }
}
