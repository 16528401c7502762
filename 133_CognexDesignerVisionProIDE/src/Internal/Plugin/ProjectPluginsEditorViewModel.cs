/*
 * Lets the user pick a project file, unlock it with its password and edit its plugin selection,
 * then writes the chosen settings back into the project archive. The open command first checks the
 * installed plugins for duplicates. It then shows a file dialog, records the chosen path and
 * password in the shared startup info, and loads the settings into the base view model's model.
 * Closing with a true result backs up the file and replaces the settings entry in the archive. The
 * duplicate, cancel and password-abort paths close with false, so nothing is written.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Cognex.Designer.Core;
using Cognex.Designer.Plugin;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils.IO;
using Cognex.Designer.Utils.IO.SharpZip;
using Cognex.Designer.Utils.Project;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Designer.VisionPro.Projects;
using Microsoft.Win32;
using Cognex.Designer.Serialization.Json;
using Cognex.Designer.Themes.Controls;
using System.Windows;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.VisionPro.IDE.Internal.Plugin
{
    /// @exclude
    public sealed class ProjectPluginsEditorViewModel : Cognex.Designer.Plugin.ViewModel.PluginSelectorViewModel
    {
        #region Fields

        private readonly IStartupInfo _startupInfo;
        private readonly ISystemInformation _systemInfo;
        private readonly IWindowManager _windowManager;

        private string _cdpFileName;
        private string _initialDirectoryToBrowse;
        private readonly ICommand _openCdpCommand;

        #endregion

        #region Constructors

        public ProjectPluginsEditorViewModel(ISystemInformation sysInfo, IStartupInfo startupInfo, IWindowManager windowManager)
        {
            _startupInfo = startupInfo;
            _systemInfo = sysInfo;
            _windowManager = windowManager;

            _openCdpCommand = new RelayCommand<Window>(OpenCdp);

            var cdpFileName = startupInfo.Get(StartupInfoKeys.ProjectFullName);
            // With no project given, browsing starts at Documents, then the system name, then the
            // sample projects folder; otherwise at the folder of the given project.
            InitialDirectoryToBrowse = string.IsNullOrEmpty(cdpFileName) ?
                                       System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), sysInfo.Name, Properties.Resources.SampleProjectsFolder) :
                                       System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(cdpFileName));
        }

        #endregion

        #region Properties

        public string CdpFileName
        {
            get { return _cdpFileName; }
            set { _cdpFileName = value; }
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

        #endregion

        /// <summary>
        /// Settings are written only when the result is true; false or null goes straight to the
        /// base close. CdpFileName and the stored password come from OpenCdp and OpenPassword, so
        /// those must have run first.
        /// </summary>
        protected override void OnRequestClose(bool? dialogResult)
        {
            if (dialogResult == true)
            {
                ApplyNewSettings(CdpFileName, _startupInfo.Get(StartupInfoKeys.ProjectPassword), Model);
            }

            base.OnRequestClose(dialogResult);
        }


        #region Implementation

        /// <summary>
        /// The backup is taken before the archive is opened or changed.
        /// </summary>
        private static void ApplyNewSettings(string cdpFileName, string password, ProjectPluginSettings newSettings)
        {
            ProjectUtilities.BackupFile(cdpFileName);

            using (var zipFile = ZipHelper.GetZip(cdpFileName, password))
            {
                // Deleting first and then adding under the same name replaces the settings entry
                // instead of leaving the old one beside the new one.
                zipFile.DeleteEntry(CommonProjectFileConstants.Plugins.SettingsFilename);
                using (var memoryStream = new MemoryStream())
                {
                    // Registers the settings type's assembly with the type resolver before
                    // serializing the settings object.
                    SystemTypeResolver.Add(typeof(ProjectPluginSettings).Assembly);
                    new DefaultJsonSerializer().Serialize(newSettings, memoryStream);
                    // Rewinds the stream so the entry is read from the start of the serialized
                    // data rather than from its end.
                    memoryStream.Position = 0;
                    zipFile.AddEntry(CommonProjectFileConstants.Plugins.SettingsFilename, memoryStream);
                }
            }

            MessageBoxHelper.ShowInformation(Properties.Resources.SuccessfullyAppliedNewPluginSettingsToTheProject, Properties.Resources.Success);
        }

        /// <summary>
        /// Refuses to continue if any plugin is duplicated, because the settings then shown would
        /// be ambiguous.
        /// </summary>
        private void OpenCdp(Window parent = null)
        {
            var pluginSettings = PluginManager.GetAndUpdatePluginSettings(_systemInfo, _startupInfo);
            var duplicatePlugins = PluginManager.GetDuplicatePlugins(pluginSettings.Plugins);

            if (duplicatePlugins.Any())
            {
                // The message starts with the two resource lines, then adds one line per
                // duplicate; for example, duplicates in folders A and B end the text with a line
                // for A and then a line for B.
                MessageBoxHelper.ShowError(duplicatePlugins.Aggregate(Properties.Resources.DuplicatePluginsDetected + Environment.NewLine + Properties.Resources.PleaseEnsureThatAllPluginsAreUnique, (current, plugin) => current + (Environment.NewLine + plugin.DirectoryPath)), Properties.Resources.DuplicatePluginsDetected);
                OnRequestClose(false);
                return;
            }

            var dlg = new OpenFileDialog();

            dlg.Title = Properties.Resources.SelectAProject;
            dlg.Multiselect = false;
            dlg.InitialDirectory = InitialDirectoryToBrowse ?? string.Empty;
            dlg.Filter = CommonProjectFileConstants.Filter;

            if (dlg.ShowDialog(parent) != true)
            {
                OnRequestClose(false);
                return;
            }

            CdpFileName = dlg.FileName;

            // Records the project in the shared startup info before the password step, so the
            // settings reload at the end is given the new project.
            _startupInfo.Add(StartupInfoKeys.ProjectFullName, CdpFileName);

            if (!OpenPassword())
            {
                OnRequestClose(false);
                return;
            }

            // Settings are fetched a second time, now that startup info holds the chosen project
            // and its accepted password.
            SetModel(PluginManager.GetAndUpdatePluginSettings(_systemInfo, _startupInfo));
        }



        /// <summary>
        /// Tries the password from startup info first, then shows the password window after each
        /// rejection and retries with what was typed. It returns false only when the user closes
        /// the window without a true result.
        /// </summary>
        private bool OpenPassword()
        {
            var passwordPassed = _startupInfo.Get(StartupInfoKeys.ProjectPassword);
            string updatedPassword;

            while (!ProjectSource.ProcessPassword(CdpFileName, passwordPassed, out updatedPassword))
            {
                var form = new PasswordEntryWindow
                {
                    WindowStartupLocation = WindowStartupLocation.CenterScreen
                };

                form.Loaded += delegate (object s, RoutedEventArgs e)
                {
                    WindowHelper.SetWindowToForeground(form);
                };

                // OK copies the typed password and closes the window with a true result, which the
                // check below relies on.
                form.OkButtonClicked += delegate(object s, RoutedEventArgs e)
                {
                    passwordPassed = form.Password;
                    form.DialogResult = true;
                    form.Close();
                };

                if (_windowManager.ShowCenteredDialog(form) != true)
                {
                    return false;
                }

                passwordPassed = form.Password;
            }

            // Stores the value that ProcessPassword produced, which may differ from the text the
            // user typed.
            _startupInfo.Add(StartupInfoKeys.ProjectPassword, updatedPassword);

            return true;
        }

        #endregion Implementation
    }
}
