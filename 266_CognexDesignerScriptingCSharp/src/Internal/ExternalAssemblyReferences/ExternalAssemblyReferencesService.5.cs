/*
 * Holds the project's saved external assembly reference settings and, once startup completes,
 * loads each saved reference so C# scripts can compile against it. Assigning Settings attaches the
 * path converter and makes the same object the type provider's external reference provider.
 * OnStart runs InitializeSettings, which drops entries the type provider treats as internal and
 * loads the rest through the type provider and into the current AppDomain. References that fail to
 * load are reported in a Yes/No/Cancel box from ShowMessageBox, and the answer decides whether to
 * browse for them, log them, or abort startup.
 */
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
using Cognex.Designer.Scripting.CSharp.Properties;

namespace Cognex.Designer.Scripting.CSharp.Internal.ExternalAssemblyReferences;

/// <summary>
/// The external assembly reference service
/// </summary>
[Layer(ApplicationLayer.System, layerOrder: -1000000)]
[TypeName("CSharpExternalAssemblyReferencesService")]
public partial class ExternalAssemblyReferencesService : ProjectComponentContainerService, IProjectSettingHost
{
    private static readonly ILogger logger = LogManager.GetLogger(typeof(ExternalAssemblyReferencesService));

    /// <summary>
    /// Null until Settings is assigned; InitializeSettings reads it without a null check, so the
    /// saved settings must be set before OnStart runs.
    /// </summary>
    private ExternalAssemblyReferenceSettings settings;

    /// <summary>
    /// Settings specific to preserving and loading external assembly references
    /// that the C# execution engine is processing
    /// </summary>
    [Saved]
    public ExternalAssemblyReferenceSettings Settings
    {
        get => settings;
        set
        {
            // The field is stored first, then the converter is attached and the type provider is
            // pointed at the same object, so later lookups read the new settings.
            this.settings = value;

            settings.SetPathConverter(this.pathConverter);

            this.TypeProvider.ExternalReferenceProvider = value;
        }
    }

    /// <inheritdoc />
    public IProjectSetting GetSetting()
    {
        return this.Settings;
    }

    /// <inheritdoc />
    protected override string GetServiceName()
    {
        return FullTypeName;
    }

    /// <summary>
    /// Makes sure the settings are initialized after project startup is complete
    /// </summary>
    protected override void OnStart()
    {
        base.OnStart();

        this.InitializeSettings();
    }

    /// <summary>
    /// Iterates through the preserved external assembly references and loads them
    /// if they can be found.
    /// </summary>
    private void InitializeSettings()
    {
        // A copy is iterated because Remove changes the settings collection inside the loop.
        foreach (var reference in this.Settings.ExternalReferences.ToList())
        {
            if (this.TypeProvider.IsInternalAssembly(Path.GetFileName(reference)))
            {
                this.Settings.Remove(reference);
            }
        }

        // Read again after the removals, so internal assemblies are never loaded as external ones.
        var externalAssemblies = this.Settings.ExternalReferences.ToList();
        var compilationReferenceLoadFailures = new List<string>();

        foreach (var reference in externalAssemblies)
        {
            // A null result means the type provider could not load the path; the reference is kept
            // for the user prompt below.
            var definition = (CustomAssemblyDefinition)this.TypeProvider.LoadAssembly(reference, null, true);
            if (definition == null)
            {
                logger.Debug("Could not load external assembly: " + reference);
                compilationReferenceLoadFailures.Add(reference);
                continue;
            }

            // The assembly name is read from the resolved file, and the assembly is then loaded
            // into the current domain by that name.
            var referenceName = AssemblyName.GetAssemblyName(definition.AssemblyPath);
            AppDomain.CurrentDomain.Load(referenceName);
        }

        // Count is never negative, so this returns exactly when every reference loaded.
        if (compilationReferenceLoadFailures.Count <= 0)
        {
            return;
        }

        var userMessage = new StringBuilder();
        userMessage.AppendFormat(Cognex.Designer.Scripting.CSharp.Properties.Resources.TheFollowing0AssembliesWereNotFoundInTheProper, compilationReferenceLoadFailures.Count);
        userMessage.AppendLine();
        userMessage.AppendLine();
        // At most ten paths are listed; with 13 failures the header still states 13, but only the
        // first ten paths appear.
        foreach (var missingReference in compilationReferenceLoadFailures.Take(10))
        {
            userMessage.AppendLine(missingReference);
        }

        if (compilationReferenceLoadFailures.Count > 10)
        {
            // Adds the "\r\n" text plus a line ending, giving extra blank space only when the list
            // was cut short.
            userMessage.AppendLine("\r\n");
        }

        userMessage.AppendLine();
        userMessage.AppendLine(Cognex.Designer.Scripting.CSharp.Properties.Resources.CognexStronglySuggestsBrowsingTheFileSystemAnd);
        userMessage.AppendLine();
        userMessage.AppendLine(Cognex.Designer.Scripting.CSharp.Properties.Resources.DoYouWantToBrowseForTheMissingAssemblies);
        userMessage.AppendLine(Cognex.Designer.Scripting.CSharp.Properties.Resources.WarningBySelectingNoAndContinuingAtStartupThe);

        var result = ExternalAssemblyReferencesService.ShowMessageBox(userMessage.ToString());
        if (result == MessageBoxResult.Yes)
        {
            logger.Info("Requested to browse for external assemblies.");

            // One dialog opens per missing reference, and its filter is the bare file name twice,
            // for example "Foo.dll|Foo.dll", so only a file of that exact name is offered.
            foreach (var fileName in compilationReferenceLoadFailures)
            {
                var dialog = new OpenFileDialog
                {
                    Multiselect = false,
                    Filter = Path.GetFileName(fileName) + "|" + Path.GetFileName(fileName),
                    Title = Cognex.Designer.Scripting.CSharp.Properties.Resources.SelectMissingAssembly + Path.GetFileName(fileName)
                };

                if (dialog.ShowDialog() == true)
                {
                    var name = dialog.SafeFileName;
                    // The case-insensitive name check rejects a differently named file; the error
                    // is logged and the old entry stays in the settings.
                    if (!name.Equals(Path.GetFileName(fileName), StringComparison.InvariantCultureIgnoreCase))
                    {
                        SystemLog.LogStartupError(string.Format(Cognex.Designer.Scripting.CSharp.Properties.Resources.TheNameOfTheSelectedFile0DoesNotMatchTheName, dialog.FileName, Path.GetFileName(fileName)),
                            null, CSharp.Properties.Resources.ReferencedAssemblies);
                        continue;
                    }

                    var definition = (CustomAssemblyDefinition)this.TypeProvider.LoadAssembly(dialog.FileName, null, true);
                    if (definition == null)
                    {
                        SystemLog.LogStartupError(
                            string.Format(CSharp.Properties.Resources.TheBrowsedAssemblyCouldNotBeLoaded0,
                                dialog.FileName), null, Cognex.Designer.Scripting.CSharp.Properties.Resources.ReferencedAssemblies);
                        continue;
                    }

                    // On success the browsed file is loaded and the old, unreachable path is
                    // removed from the settings.
                    AppDomain.CurrentDomain.Load(AssemblyName.GetAssemblyName(definition.AssemblyPath));
                    Settings.Remove(fileName);
                    continue;
                }

                // Reached only when the dialog is closed without a choice.
                SystemLog.LogStartupError(string.Format(CSharp.Properties.Resources.TheFollowingAssemblyCannotBeFoundAtTheGiven, fileName),
                    null, CSharp.Properties.Resources.ReferencedAssemblies);
            }
        }
        else if (result == MessageBoxResult.No)
        {
            // Choosing No logs one startup error per missing reference and lets startup continue
            // without them.
            logger.Info("Aborting startup 2.");

            compilationReferenceLoadFailures.ForEach(
                missingReference => SystemLog.LogStartupError(string.Format(Cognex.Designer.Scripting.CSharp.Properties.Resources.TheFollowingAssemblyCannotBeFoundAtTheGiven, missingReference), 
                    null, Cognex.Designer.Scripting.CSharp.Properties.Resources.ReferencedAssemblies));
        }
        else if (result == MessageBoxResult.Cancel)
        {
            logger.Info("Aborting startup.");

            // Don't startup
            throw new AbortStartupException(string.Format(CSharp.Properties.Resources.TheFollowing0AssembliesWereNotFoundInTheProper,
                compilationReferenceLoadFailures.Count), true);
        }
    }

    //If the main window handle has issues then the MessageBox cannot find hwnd
    private static MessageBoxResult ShowMessageBox(string message)
    {
        var process = Process.GetCurrentProcess();

        // The main window handle is mapped to its WPF source so the box can be owned by the
        // application's main Window.
        var presentationSource = HwndSource.FromHwnd(process.MainWindowHandle);

        var mainWindow = presentationSource?.RootVisual as Window;
        // When no WPF window is found, a new topmost Window owns the box instead, so the prompt is
        // not hidden behind other windows.
        var parent = mainWindow ?? new Window {Topmost = true};
        // CheckAccess is false when the calling thread is not the owner's dispatcher thread;
        // Invoke then shows the box on that thread and blocks until the user answers.
        if (!parent.CheckAccess())
        {
            return parent.Dispatcher.Invoke(() =>
                MessageBox.Show(parent, message, Cognex.Designer.Scripting.CSharp.Properties.Resources.MissingExternalReferences, MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation));
        }

        try
        {
            return MessageBox.Show(parent, message, Cognex.Designer.Scripting.CSharp.Properties.Resources.MissingExternalReferences, MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation);
        }
        finally
        {
            // The window made only to own the box is closed again.
            if (mainWindow == null)
            {
                parent.Close();
            }
        }
    }
}
