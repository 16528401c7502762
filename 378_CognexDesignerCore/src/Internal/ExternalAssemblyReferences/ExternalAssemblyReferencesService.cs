/*
 * On service start, loads the external assembly paths saved in the project settings into the
 * current AppDomain, after removing any entry whose file name is an internal assembly. Paths that
 * fail to load are gathered and reported in one Yes/No/Cancel warning. Yes asks the user to locate
 * each failed file and loads the chosen one. No records each failure as a startup error, and
 * Cancel aborts startup. The warning is owned by the splash screen when one exists, or else by a
 * temporary topmost window.
 */
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Core.ObjectModel.Internal;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Threading;
using Microsoft.Win32;
using System.IO;

namespace Cognex.Designer.Core.Internal.ExternalAssemblyReferences
{
    [Layer(ApplicationLayer.CoreService, -1e6), ]
    public class ExternalAssemblyReferencesService : ProjectComponentContainerService, IProjectSettingHost
    {
        public const string RegisteredName = "ExternalProjectReferencesService";

        private static readonly Logger s_Logger = SystemLog.GetCurrentClassLogger();

        protected override string GetServiceName()
        {
            return nameof(ExternalAssemblyReferencesService);
        }

        protected override void OnStart()
        {
            base.OnStart();

            // Runs after base.OnStart, so Settings must already be set here; a null Settings
            // throws at its first access in TryLoadExternalReferences.
            TryLoadExternalReferences();
        }

        [Saved]
        public ExternalAssemblyReferenceSettings Settings { get; set; }

        /// <summary>
        /// Returns the same Settings instance, so changes made while loading references show
        /// through this setting.
        /// </summary>
        public IProjectSetting GetSetting()
        {
            return Settings;
        }

        /// <summary>
        /// Returns the user's answer, marshalling to the owner window's thread if needed and
        /// blocking until the box is closed.
        /// </summary>
        private static MessageBoxResult ShowYesNoCancel(string message)
        {
            ISplashScreenProvider provider = Application.Current as ISplashScreenProvider;

            Window currentSplashScreen;
            bool ownerCreated = false;
            if (provider != null && provider.SplashScreen != null)
            {
                currentSplashScreen = provider.SplashScreen;
            }
            else
            {
                // A throwaway owner keeps the message box above other windows when no splash
                // screen is available; it is closed in the finally block below.
                currentSplashScreen = new Window() { Topmost = true };
                ownerCreated = true;
            }

            // A window created just above belongs to the calling thread, so CheckAccess is true
            // for it; only a splash screen owned by another thread reaches the Invoke branch,
            // where no temporary window needs closing.
            if (currentSplashScreen.Dispatcher.CheckAccess())
            {
                try
                {
                    return MessageBox.Show(currentSplashScreen, message, Strings.ApplicationName, MessageBoxButton.YesNoCancel, MessageBoxImage.Warning);
                }
                finally
                {
                    if (ownerCreated)
                    {
                        currentSplashScreen.Close();
                    }
                }
            }
            else
            {
                return currentSplashScreen.Dispatcher.Invoke<MessageBoxResult>(() => MessageBox.Show(currentSplashScreen, message, Strings.ApplicationName, MessageBoxButton.YesNoCancel, MessageBoxImage.Warning));
            }
        }

        private void TryLoadExternalReferences()
        {
            // ToList takes a snapshot, so entries can be removed from the settings collection
            // while this loop enumerates the copy.
            var references = Settings.ExternalReferences.ToList();

            foreach (var reference in references)
            {
                // Only the file name is compared, so an internal assembly is dropped from the
                // saved settings wherever its path points.
                if (TypeService.IsInternalAssembly(Path.GetFileName(reference)))
                {
                    Settings.ExternalReferences.Remove(reference);
                }
            }

            // Takes a new snapshot so the removed internal entries are not loaded below.
            references = Settings.ExternalReferences.ToList();

            var misconfiguredReferences = new List<string>();

            foreach (var reference in references)
            {
                // A null result marks the reference as failed; the assembly is then loaded by name
                // from the path the loader resolved.
                var reflectionTypeLoader = TypeService.LoadAssembly(reference, "", true);

                if (reflectionTypeLoader != null)
                {
                    AppDomain.CurrentDomain.Load(AssemblyName.GetAssemblyName(reflectionTypeLoader.AssemblyPath));
                }
                else
                {
                    s_Logger.Debug("Cannot load external reference " + reference);
                    misconfiguredReferences.Add(reference);
                }
            }

            // When every reference loaded, startup continues without a dialog.
            if (misconfiguredReferences.Count <= 0)
            {
                return;
            }

            var invalidReferencesMessage = new StringBuilder();
            invalidReferencesMessage.AppendFormat(Strings.ReferencesCount, misconfiguredReferences.Count);
            invalidReferencesMessage.AppendLine();
            invalidReferencesMessage.AppendLine();

            // At most ten paths are listed. For 12 failures, the header shows 12, the first 10
            // paths follow, and the ListOfMisconfigured line is added for the rest.
            foreach (var reference in misconfiguredReferences.Take(10))
            {
                invalidReferencesMessage.AppendLine(reference);
            }

            if (misconfiguredReferences.Count > 10)
            {
                invalidReferencesMessage.AppendLine(Strings.ListOfMisconfigured);
            }

            invalidReferencesMessage.AppendLine();
            invalidReferencesMessage.AppendLine(Strings.DialogButtonOption);
            invalidReferencesMessage.AppendLine();
            invalidReferencesMessage.AppendLine(Strings.PossibleActions);
            invalidReferencesMessage.AppendLine(Strings.PossibleAction1);

            var response = ShowYesNoCancel(invalidReferencesMessage.ToString());

            switch (response)
            {
                case MessageBoxResult.Yes:

                    s_Logger.Info(Strings.UnistallTheSelectedExtensions);

                    // Each failed reference gets its own file dialog, and its filter admits only
                    // that exact file name.
                    foreach (var missingAssembly in misconfiguredReferences)
                    {
                        var missingAssemblyFileName = Path.GetFileName(missingAssembly);

                        var openFileDialog = new OpenFileDialog();
                        openFileDialog.Multiselect = false;
                        openFileDialog.Filter = missingAssemblyFileName + "|" + missingAssemblyFileName;
                        openFileDialog.Title = "Locate " + missingAssemblyFileName;

                        var messageBoxResult = openFileDialog.ShowDialog();
                        if(messageBoxResult == true)
                        {
                            // The chosen file may sit in any folder, but its name must match the
                            // missing one, ignoring case.
                            if (openFileDialog.SafeFileName.Equals(missingAssemblyFileName, StringComparison.InvariantCultureIgnoreCase))
                            {
                                var reflectionTypeLoader = TypeService.LoadAssembly(openFileDialog.FileName, "", true);

                                if (reflectionTypeLoader != null)
                                {
                                    AppDomain.CurrentDomain.Load(AssemblyName.GetAssemblyName(reflectionTypeLoader.AssemblyPath));
                                    // Only the original saved entry is removed on success. Any
                                    // failure, mismatch or cancel leaves it in the settings and
                                    // adds a startup error instead.
                                    Settings.ExternalReferences.Remove(missingAssembly);
                                }
                                else
                                {
                                    SystemLog.StartupErrors.Add(new SystemLogErrorItem($"Cannot uninstall '{openFileDialog.FileName}' because the corresponding extension cannot be loaded!", null, Strings.ApplicationName));
                                }
                            }
                            else
                            {
                                SystemLog.StartupErrors.Add(new SystemLogErrorItem($"File '{openFileDialog.FileName}' was selected, but name doesn't match expected '{missingAssemblyFileName}'!", null, Strings.ApplicationName));
                            }
                        }
                        else
                        {
                            SystemLog.StartupErrors.Add(new SystemLogErrorItem($"File selection canceled for '{missingAssembly}'", null, Strings.ApplicationName));
                        }
                    }

                    break;
                case MessageBoxResult.No:

                    s_Logger.Info(Strings.ExternalAssembliesMayBeMissing);
                    // Every failed reference stays in the settings, and each one is recorded as a
                    // startup error.
                    misconfiguredReferences.ForEach(reference => SystemLog.StartupErrors.Add(new SystemLogErrorItem($"File selection canceled for '{reference}'", null, Strings.ApplicationName)));
                    break;
                case MessageBoxResult.Cancel:

                    s_Logger.Info(Strings.ExternalAssembliesMayBeMissingExiting);

                    // Aborts startup with the number of failed references. Any other result from
                    // the box leaves the method without action.
                    throw new AbortStartupException(string.Format(Strings.StartupOfFailedREason, misconfiguredReferences.Count));
            }
        }
    }
}
