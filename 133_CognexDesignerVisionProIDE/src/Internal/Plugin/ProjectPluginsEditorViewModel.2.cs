/*
 * Lets the user pick a project file, unlock it with a password and write edited plugin settings
 * back into it. OpenCdp runs the steps in order: it stops if the current plugin settings hold
 * duplicates, asks for a file, records it as the last project, then has ProcessCdpFile find a
 * working password and store it in the startup info. Only after that are the settings reloaded and
 * set as the model. When the dialog later closes with a true result, OnRequestClose reads the
 * stored file name and password back and ApplySettingsToProject replaces the settings entry inside
 * the project archive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Deployer.CdpInfo.Service;
using Cognex.Designer.Plugin;
using Cognex.Designer.Plugin.ViewModel;
using Cognex.Designer.Serialization.Json;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils.Project;
using Cognex.Designer.VisionPro.CommCard;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Designer.VisionPro.Plugin;
using Cognex.Designer.VisionPro.Projects;
using Cognex.VisionPro.ToolGroup.Controls;

using Ionic.Zip;

using JetBrains.Annotations;

using Microsoft.Win32;

namespace Cognex.Designer.VisionPro.IDE.Internal.Plugin
{
    public sealed class ProjectPluginsEditorViewModel : PluginSelectorViewModel
    {
        #region IDE Considerations

        private readonly IStartupInfo _startupInfo;
        private readonly ISystemInformation _systemInformation;
        private readonly IWindowManager _windowManager;

        #endregion

        private string _cdpFileName;
        private string _initialDirectoryToBrowse;
        private readonly ICommand _openCdpCommand;

        public string CdpFileName
        {
            get
            {
                return _cdpFileName;
            }

            set
            {
                _cdpFileName = value;
            }
        }

        public string InitialDirectoryToBrowse
        {
            get { return _initialDirectoryToBrowse; }
            set { _initialDirectoryToBrowse = value; }
        }

        [NotNull]
        public ICommand OpenCdpCommand => _openCdpCommand;

        /// <summary>   Applies the settings to the project cdp file. </summary>
        private static void ApplySettingsToProject(string path, string version, ProjectPluginSettings settings)
        {
            // The backup is taken before the archive is opened or changed, so a failed save still
            // leaves a copy of the earlier file.
            ProjectUtilities.BackupFile(path);

            var projFile = new ZipFile(path);
            try
            {
                // The password passed in as version is the one ProcessCdpFile stored in the
                // startup info.
                projFile.Password = version;

                string pluginSettingsName = ProjectPluginSettings.PluginSettingsFileName;

                // The old settings entry is removed first, so adding the new entry under the same
                // name does not clash with an existing one.
                if (projFile.ContainsEntry(pluginSettingsName))
                    projFile.RemoveEntry(pluginSettingsName);

                using (var memStream = new MemoryStream())
                {
                    // The assembly that holds the settings type is registered with the type
                    // resolver before the settings are serialized.
                    SystemTypeResolver.Add(typeof(ProjectPluginSettings).Assembly);
                    new DefaultJsonSerializer().Serialize(settings, memStream);
                    // The serializer leaves the stream at its end, so it is rewound to have the
                    // entry read from the first byte.
                    memStream.Position = 0;

                    projFile.AddEntry(pluginSettingsName, memStream);
                    // Save runs inside the using block, so the memory stream is still open when
                    // the entry's content is written to the archive.
                    projFile.Save();
                }

                MessageBoxHelper.ShowInformation(Resources.SuccessfullyAppliedNewPluginSettingsToTheProject,
                                                 Resources.Success);
            }
            finally
            {
                // The archive is disposed in finally, so an exception from the save still releases
                // the file.
                projFile.Dispose();
            }
        }

        /// <summary>   Open cdp file. </summary>
        private void OpenCdp([CanBeNull] Window owner = null)
        {
            // These settings are read only to check them for duplicate plugins before any file is
            // chosen.
            var projectPluginSettings = (ProjectPluginSettings)PluginManager.GetAndUpdatePluginSettings(_systemInformation, _startupInfo);

            var duplicatePlugins = PluginManager.GetDuplicatePlugins(projectPluginSettings.Plugins);
            if (duplicatePlugins.Any())
            {
                // The error text is the header followed by the directory path of each duplicate,
                // one per line.
                MessageBoxHelper.ShowError(duplicatePlugins.Aggregate(Resources.DuplicatePluginsDetected + Environment.NewLine +
                                                                      Resources.PleaseEnsureThatAllPluginsAreUnique,
                                                                      (current, plugin) => current + Environment.NewLine + plugin.DirectoryPath),
                                           Resources.DuplicatePluginsDetected);

                // Closing with false means OnRequestClose does not write anything to a project.
                OnRequestClose(false);
                return;
            }

            var dlg = new OpenFileDialog
                          {
                              Title = Resources.SelectAProject,
                              Multiselect = false,
                              InitialDirectory = InitialDirectoryToBrowse ?? string.Empty,
                              Filter = "Cognex DataMan 8200 Series Project files (*.cdp)|*.cdp"
                          };

            var dialogResult = dlg.ShowDialog(owner);
            if (!dialogResult.GetValueOrDefault())
            {
                OnRequestClose(false);
                return;
            }

            // The file is stored as the last project before the password check, so the startup
            // info already names it when the settings are reloaded.
            CdpFileName = dlg.FileName;
            _startupInfo.Add(Prop.LastProject, CdpFileName);

            // When password entry is cancelled, the dialog is asked to close and the settings
            // below are not reloaded.
            if (!ProcessCdpFile())
            {
                OnRequestClose(false);
                return;
            }

            // The settings are read again with the startup info, which now holds the chosen
            // project and its working password, and they become the edited model.
            projectPluginSettings = (ProjectPluginSettings)PluginManager.GetAndUpdatePluginSettings(_systemInformation, _startupInfo);
            SetModel(projectPluginSettings);
        }

        /// <summary>
        /// Returns true once a password opens the file and false if the user cancels the password
        /// window. The attempt begins with the password stored earlier and repeats until
        /// ProjectSource.ProcessPassword accepts one.
        /// </summary>
        private bool ProcessCdpFile()
        {
            var password = _startupInfo.Get(Prop.Settings);

            while (true)
            {
                string current;
                if (ProjectSource.ProcessPassword(CdpFileName, password, out current))
                {
                    // The accepted password is taken from ProcessPassword's output instead of
                    // keeping the one that was tried.
                    password = current;
                    break;
                }

                var window = new PasswordEntryWindow
                                 {
                                     WindowStartupLocation = WindowStartupLocation.CenterScreen
                                 };

                window.Loaded +=
                    (s, e) => { WindowHelper.SetWindowToForeground(window); };

                window.OkButtonClicked += (s, e) =>
                {
                    password = window.Password;
                    window.DialogResult = true;
                    window.Close();
                };

                var result = _windowManager.ShowCenteredDialog(window);
                if (!result.GetValueOrDefault())
                {
                    return false;
                }

                // The entered password is tried on the next pass of the loop, so a wrong entry
                // shows the window again.
                password = window.Password;
            }

            // The stored password is read later by OnRequestClose to open the archive when the
            // settings are applied.
            _startupInfo.Add(Prop.Settings, password);

            return true;
        }

        protected override void OnRequestClose(bool? dialogResult)
        {
            // Settings are written only on a true result. Every failure path in OpenCdp closes
            // with false, so a project is only written after a file and password were accepted.
            if (dialogResult.GetValueOrDefault(false))
                ApplySettingsToProject(CdpFileName, _startupInfo.Get(Prop.Settings), this.Model);

            base.OnRequestClose(dialogResult);
        }
    }
}
