/*
 * Loads the project's external assembly references into the current AppDomain when the service
 * starts. Assigning Settings gives the settings object the path converter and makes it the
 * reference provider's source, and OnStart reads Settings, so it must be assigned before start.
 * RegisterExternalReferences first drops references the provider calls internal, then loads the
 * rest and collects the ones that fail. If any fail, a Yes/No/Cancel box lets the user abort
 * startup, continue with logged errors, or browse for each missing file. ShowMessageBox finds or
 * makes an owner window for that box.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Interop;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Microsoft.Win32;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
using Cognex.Designer.Scripting.CSharp.Properties;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Scripting.CSharp.Internal.ExternalAssemblyReferences
{
    [Layer(ApplicationLayer.Core, -1e6)]
    [TypeName("CSharpExternalAssemblyReferencesService")]
    public partial class ExternalAssemblyReferencesService : ProjectComponentContainerService, IProjectSettingHost
    {
        static readonly ILogger Log = LogManager.GetLogger(typeof(ExternalAssemblyReferencesService));

        [Saved]
        public ExternalAssemblyReferenceSettings Settings { 
            get => this.settings;
            // The same object is both the saved setting and what the reference provider reads, so
            // replacing it here also switches the provider's reference list.
            set
            {
                this.settings = value;
                this.settings.SetPathConverter(this.temporaryAssemblyLocationPathConverter);
                this.externalReferenceProvider.ExternalReferenceProvider = value;
            }
        }

        public IProjectSetting GetSetting() => this.Settings;

        protected override string GetServiceName() => Resources.ExternalReferences;

        protected override void OnStart()
        {
            base.OnStart();

            this.RegisterExternalReferences();
        }

        private void RegisterExternalReferences()
        {
            // The loop removes entries from Settings, so it walks a snapshot copy rather than the
            // live collection.
            var cachedSettings = this.Settings.ExternalReferences.ToList();

            foreach (var assemblyFileName in cachedSettings)
            {
                // Only the file name is tested, so references to the same internal file name in
                // different folders are all removed.
                if (!this.externalReferenceProvider.IsInternalAssembly(Path.GetFileName(assemblyFileName))) continue;

                this.Settings.Remove(assemblyFileName);
            }

            // Re-read after the removals so internal assemblies are never loaded as external ones.
            var externalReferences = this.Settings.ExternalReferences.ToList();
            var missingReferences = new List<string>();

            foreach (var externalReference in externalReferences)
            {
                // A null result marks the reference as missing; it stays in Settings and is
                // reported below.
                var checkedExternalReference = this.externalReferenceProvider.LoadAssembly(externalReference, "External", true);
                if (checkedExternalReference == null)
                {
                    Log.Debug(string.Format("Couldn't load assembly {0}.", externalReference));
                    missingReferences.Add(externalReference);
                    continue;
                }

                // The assembly is loaded by the name read from the path the provider returned.
                AppDomain.CurrentDomain.Load(AssemblyName.GetAssemblyName(checkedExternalReference.AssemblyPath));
            }

            // With nothing missing, no dialog is shown.
            if (missingReferences.Count <= 0) return;

            var sb = new StringBuilder();
            sb.AppendFormat(Resources.TheFollowing0AssembliesWereNotFoundInTheProper, missingReferences.Count);
            sb.AppendLine();
            sb.AppendLine();

            // At most ten paths are listed; with 12 missing, ten paths and "..." appear, while the
            // heading still states 12.
            foreach (var missingReference in missingReferences.Take(10))
            {
                sb.AppendLine(missingReference);
            }

            if (missingReferences.Count > 10)
            {
                sb.AppendLine("...");
            }

            sb.AppendLine();
            sb.AppendLine(Resources.CognexStronglySuggestsBrowsingTheFileSystemAnd);
            sb.AppendLine();
            sb.AppendLine(Resources.DoYouWantToBrowseForTheMissingAssemblies);
            sb.AppendLine(Resources.WarningBySelectingNoAndContinuingAtStartupThe);

            // Yes browses, No continues with errors, Cancel aborts startup.
            MessageBoxResult result = ShowMessageBox(sb.ToString());

            if (result == MessageBoxResult.Cancel)
            {
                Log.Info("Startup was cancelled because of missing external assemblies.");
                throw new AbortStartupException(
                    string.Format(Resources.TheFollowing0AssembliesWereNotFoundInTheProper, missingReferences.Count), true);
            }

            if (result == MessageBoxResult.No)
            {
                Log.Info("Continuing startup without the missing external assemblies.");
                // With No, each missing path is logged as a startup error and left in Settings.
                missingReferences.ForEach(missingReference => SystemLog.StartupErrors.Add(new SystemLogErrorItem(
                    string.Format(Resources.TheFollowingAssemblyCannotBeFoundAtTheGiven, missingReference),
                    null, Resources.ReferencedAssemblies)));
                return;
            }

            // Any other result ends the method without browsing or logging.
            if (result != MessageBoxResult.Yes) return;

            Log.Info("Browsing for the missing external assemblies.");

            foreach (var missingReference in missingReferences)
            {
                var missingFileName = Path.GetFileName(missingReference);
                var fileDialog = new OpenFileDialog
                {
                    Multiselect = false,
                    Filter = missingFileName + @"\|" + missingFileName,
                    Title = string.Concat(Resources.SelectMissingAssembly, missingFileName)
                };

                // ShowDialog returns a nullable bool; only an explicit true counts as a selection,
                // and anything else logs the path as missing.
                var result2 = fileDialog.ShowDialog();

                if (result2.HasValue && result2.Value)
                {
                    // A file with a different name is rejected, compared without regard to case,
                    // so X.DLL is accepted for x.dll.
                    if (!fileDialog.SafeFileName.Equals(missingFileName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        SystemLog.StartupErrors.Add(new SystemLogErrorItem(
                            string.Format(Resources.TheNameOfTheSelectedFile0DoesNotMatchTheName,
                                fileDialog.FileName, missingFileName), null, Resources.ReferencedAssemblies));
                        continue;
                    }

                    // The chosen file goes through the same provider check as the stored
                    // references.
                    var checkedExternalReference = this.externalReferenceProvider.LoadAssembly(fileDialog.FileName, "External", true);
                    if (checkedExternalReference == null)
                    {
                        SystemLog.StartupErrors.Add(new SystemLogErrorItem(
                            string.Format(Resources.TheBrowsedAssemblyCouldNotBeLoaded0, fileDialog.FileName), null, Resources.ReferencedAssemblies));
                        continue;
                    }

                    AppDomain.CurrentDomain.Load(AssemblyName.GetAssemblyName(checkedExternalReference.AssemblyPath));
                    // The old path leaves Settings only after the browsed file loads; on failure
                    // it stays and an error is logged.
                    this.Settings.Remove(missingReference);
                }
                else
                    SystemLog.StartupErrors.Add(new SystemLogErrorItem(
                        string.Format(Resources.TheFollowingAssemblyCannotBeFoundAtTheGiven, missingReference),
                        null, Resources.ReferencedAssemblies));
            }
        }

        /// <summary>
        /// Shows the Yes/No/Cancel box owned by a window, so it appears over the application during
        /// startup.
        /// </summary>
        private static MessageBoxResult ShowMessageBox(string message)
        {
            // If the process has no main window, or its handle has no HwndSource or root Window, a
            // new topmost window is made as the owner.
            IntPtr owner = Process.GetCurrentProcess().MainWindowHandle;
            var sourceInfo = HwndSource.FromHwnd(owner);
            Window currentSplashScreen;
            Func<MessageBoxResult> splashScreenCallback;

            bool ownerCreated = false;
            if ((currentSplashScreen = (sourceInfo?.RootVisual) as Window) == null)
            {
                currentSplashScreen = new Window() { Topmost = true };
                ownerCreated = true;
            }

            splashScreenCallback = () => MessageBox.Show(
                    owner: currentSplashScreen,
                    messageBoxText: message,
                    caption: Resources.MissingExternalReferences,
                    button: MessageBoxButton.YesNoCancel,
                    icon: MessageBoxImage.Exclamation);

            // A window created just above belongs to the current thread, so CheckAccess is true
            // and that window is always closed after the box.
            if (currentSplashScreen.CheckAccess())
            {
                try
                {
                    return splashScreenCallback();
                }
                finally
                {
                    // The window made only to own the box is closed again.
                    if (ownerCreated)
                    {
                        currentSplashScreen.Close();
                    }
                }
            }

            // Reached only for an existing window on another thread; Invoke runs the box on that
            // window's dispatcher and blocks until the user answers.
            return currentSplashScreen.Dispatcher.Invoke(splashScreenCallback);
        }
    }
}
