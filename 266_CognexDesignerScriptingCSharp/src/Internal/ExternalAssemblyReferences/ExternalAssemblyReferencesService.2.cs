/*
 * Checks at start-up that the external assembly references stored in the project settings can be
 * loaded, and lets the user repair the ones that cannot. OnStart runs the validation after the
 * base start and relies on Settings having been set, since the setter hands the list to the type
 * provider used for loading. References the type provider treats as internal are dropped. The rest
 * are loaded into the current AppDomain, and the failures are gathered into one Yes/No/Cancel
 * dialog. Cancel aborts start-up, No logs each missing entry, and Yes opens one file dialog per
 * missing assembly.
 */
namespace Cognex.Designer.Scripting.CSharp.Internal.ExternalAssemblyReferences
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.IO;
  using System.Linq;
  using System.Reflection;
  using System.Text;
  using System.Windows;
  using System.Windows.Interop;
  using Cognex.Designer.Core;
  using Cognex.Designer.Core.Internal;
  using Cognex.Designer.Core.ObjectModel.Internal;
  using Cognex.Designer.Scripting.CSharp.Internal.TypeProvider;
  using Cognex.Diagnostics.Logging;
  using Microsoft.Win32;

  [TypeName("CSharpExternalAssemblyReferencesService")]
  [Layer(ApplicationLayer.Application, -1e6)]
  public partial class ExternalAssemblyReferencesService : ProjectComponentContainerService, IProjectSettingHost
  {
    private static readonly ILogger Logger = LogManager.GetLogger(typeof(ExternalAssemblyReferencesService));

    private ExternalAssemblyReferenceSettings settings;

    [Saved]
    public ExternalAssemblyReferenceSettings Settings
    {
      get => this.settings;

      // Besides storing the value, this passes the path converter to the settings and makes them
      // the type provider's external reference source, so loading resolves through this same list.
      set
      {
        this.settings = value;
        this.settings.SetPathConverter(this.PathConverter);
        this.TypeProvider.ExternalReferenceProvider = value;
      }
    }

    public IProjectSetting GetSetting()
    {
      return this.Settings;
    }

    protected override string GetServiceName()
    {
      return $"{nameof(ExternalAssemblyReferencesService)}";
    }

    /// <summary>
    /// Validation runs after the base start. An AbortStartupException thrown there propagates out
    /// of OnStart.
    /// </summary>
    protected override void OnStart()
    {
      base.OnStart();
      this.ValidateExternalAssemblies();
    }

    private void ValidateExternalAssemblies()
    {
      // Lists at most MaxMissingAssembliesOnStartupCount (10) references, one per line, so the
      // dialog text stays bounded.
      StringBuilder GetDetailedMissingAssemblyLogInfo(List<string> missingReferences)
      {
        var detailedMissingAssemblyLogInfo = new StringBuilder();
        foreach (var reference in missingReferences.Take(ExternalAssemblyReferencesServiceConstants.MaxMissingAssembliesOnStartupCount))
        {
          detailedMissingAssemblyLogInfo.AppendLine(reference);
        }

        return detailedMissingAssemblyLogInfo;
      }

      // Iterates a copy because Remove changes the collection, which would otherwise break the
      // enumeration. Entries whose file name the type provider treats as internal are removed.
      foreach (var currentReference in this.Settings.ExternalReferences.ToList())
      {
        if (!this.TypeProvider.IsInternalAssembly(Path.GetFileName(currentReference)))
        {
          continue;
        }

        this.Settings.Remove(currentReference);
      }

      var missingReferences = new List<string>();
      foreach (var reference in this.Settings.ExternalReferences.ToList())
      {
        // A null result marks the reference as missing. The cast keeps null as null.
        var assemblyDefinition = (CustomAssemblyDefinition)this.TypeProvider.LoadAssembly(reference, null, true);
        if (assemblyDefinition == null)
        {
          Logger.Debug($"Unable to load the following assembly from disk: {reference}");
          missingReferences.Add(reference);
          continue;
        }

        // The assembly identity is read from the resolved file and then loaded by name into the
        // current AppDomain.
        AssemblyName assemblyName = AssemblyName.GetAssemblyName(assemblyDefinition.AssemblyPath);
        AppDomain.CurrentDomain.Load(assemblyName);
      }

      // ValidationDisabled is 0, so the method returns here only when nothing is missing.
      if (missingReferences.Count <= ExternalAssemblyReferencesServiceConstants.ValidationDisabled)
      {
        return;
      }

      var detailedMissingAssemblyLogInfo = GetDetailedMissingAssemblyLogInfo(missingReferences);
      // For example, with 13 missing references the list shows the first 10, the hidden-assemblies
      // warning is appended, and 13 goes into the header line.
      if (missingReferences.Count > ExternalAssemblyReferencesServiceConstants.MaxMissingAssembliesOnStartupCount)
      {
        detailedMissingAssemblyLogInfo.AppendLine(
          ExternalAssemblyReferencesServiceDialogConstants.HiddenMissingAssembliesWarningText);
      }

      var message = new StringBuilder();
      message.AppendFormat(Properties.Resources.TheFollowing0AssembliesWereNotFoundInTheProper,
        missingReferences.Count);
      message.AppendLine();
      message.AppendLine();
      message.Append(detailedMissingAssemblyLogInfo);
      message.AppendLine();
      message.AppendLine(Properties.Resources.CognexStronglySuggestsBrowsingTheFileSystemAnd);
      message.AppendLine();
      message.AppendLine(Properties.Resources.DoYouWantToBrowseForTheMissingAssemblies);
      message.AppendLine(Properties.Resources.WarningBySelectingNoAndContinuingAtStartupThe);
      var result = ShowMissingExternalReferencesDialog(message.ToString());
      // Cancel throws AbortStartupException carrying the missing count, which halts start-up.
      if (result == MessageBoxResult.Cancel)
      {
        Logger.Info(ExternalAssemblyReferencesServiceConstants.SelectedAbortStartupMissingReferenceCount);
        throw new AbortStartupException(
          string.Format(Properties.Resources.SelectedAbortStartupMissingReferenceCount,
            missingReferences.Count), true);
      }

      // No leaves the missing entries in the settings and records one start-up error per entry.
      if (result == MessageBoxResult.No)
      {
        Logger.Info(ExternalAssemblyReferencesServiceConstants.SelectedNoBrowseForAssembliesChoice);
        missingReferences.ForEach(missingReference => SystemLog.LogStartupError(
          string.Format(Properties.Resources.TheFollowingAssemblyCannotBeFoundAtTheGiven,
            missingReference), null, Properties.Resources.ReferencedAssemblies));
        return;
      }

      // Any result other than Yes ends validation here.
      if (result != MessageBoxResult.Yes)
      {
        return;
      }

      Logger.Info(ExternalAssemblyReferencesServiceConstants.SelectedYesRetryBrowsingForAssemblies);
      foreach (var currentMissingReference in missingReferences)
      {
        var missingFileName = Path.GetFileName(currentMissingReference);
        // The filter and the title are both built from the missing file name.
        var openFileDialog = new OpenFileDialog
        {
          Multiselect = false,
          Filter = missingFileName + Properties.Resources.FileDialogExtensionFilter + missingFileName,
          Title = Properties.Resources.SelectMissingAssembly + missingFileName
        };

        bool? dialogResult;
        dialogResult = openFileDialog.ShowDialog();
        // A null or false result is treated as a cancelled choice. The entry is logged as not
        // found and stays in the settings.
        if (!dialogResult.HasValue || !dialogResult.GetValueOrDefault())
        {
          SystemLog.LogStartupError(
            string.Format(Properties.Resources.TheFollowingAssemblyCannotBeFoundAtTheGiven,
              currentMissingReference), null, Properties.Resources.ReferencedAssemblies);
          continue;
        }

        // The chosen file must have the same name as the missing one, ignoring case. A different
        // name is logged and skipped.
        var exactFilenameMatch = openFileDialog.SafeFileName.Equals(missingFileName, StringComparison.InvariantCultureIgnoreCase);
        if (!exactFilenameMatch)
        {
          SystemLog.LogStartupError(string.Format(Properties.Resources.TheNameOfTheSelectedFile0DoesNotMatchTheName, openFileDialog.FileName, missingFileName),
            null, Properties.Resources.ReferencedAssemblies);
          continue;
        }

        var assemblyDefinition = (CustomAssemblyDefinition)this.TypeProvider.LoadAssembly(openFileDialog.FileName, null,
          true);
        if (assemblyDefinition == null)
        {
          SystemLog.LogStartupError(string.Format(Properties.Resources.TheBrowsedAssemblyCouldNotBeLoaded0, openFileDialog.FileName), null,
            Properties.Resources.ReferencedAssemblies);
          continue;
        }

        // After a successful load, the stale entry for the missing reference is removed from the
        // settings.
        AppDomain.CurrentDomain.Load(AssemblyName.GetAssemblyName(assemblyDefinition.AssemblyPath));
        this.Settings.Remove(currentMissingReference);
      }
    }

    private static MessageBoxResult ShowMissingExternalReferencesDialog(string message)
    {
      // Uses the process main window as the owner when one is found. Otherwise it creates a
      // temporary topmost window so the box is not hidden behind other windows.
      var mainWindow = HwndSource.FromHwnd(Process.GetCurrentProcess().MainWindowHandle)?.RootVisual as Window;
      var currentSplashScreen = mainWindow ?? new Window { Topmost = true };
      // On the window's own thread the box is shown directly. On any other thread the call is
      // marshalled through the window's Dispatcher.
      if (currentSplashScreen.CheckAccess())
      {
        try
        {
          return MessageBox.Show(currentSplashScreen,
            message, Properties.Resources.MissingExternalReferences, MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation);
        }
        finally
        {
          // The window made only to own the box is closed again.
          if (mainWindow == null)
          {
            currentSplashScreen.Close();
          }
        }
      }

      return currentSplashScreen.Dispatcher.Invoke(() => MessageBox.Show(currentSplashScreen,
        message, Properties.Resources.MissingExternalReferences, MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation));
    }
  }

  internal static class ExternalAssemblyReferencesServiceConstants
  {
    /// <summary>
    /// Caps how many missing names the start-up dialog lists before the hidden-assemblies warning
    /// is added.
    /// </summary>
    public const int MaxMissingAssembliesOnStartupCount = 10;
    /// <summary>
    /// Threshold compared with the missing count. At 0, a single missing reference is enough to
    /// show the dialog.
    /// </summary>
    public const int ValidationDisabled = 0;
    public const string SelectedAbortStartupMissingReferenceCount = "Selected Abort startup, missing reference count ";
    public const string SelectedYesRetryBrowsingForAssemblies = "Selected 'Yes' retry browsing for assemblies";
    public const string SelectedNoBrowseForAssembliesChoice = "Selected 'No' on browse for assemblies";
  }
}
