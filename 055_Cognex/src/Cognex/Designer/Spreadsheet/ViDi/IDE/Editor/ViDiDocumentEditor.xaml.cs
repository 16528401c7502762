/*
 * Editor for a ViDi workspace cell that links the ViDi training control to the host spreadsheet. A
 * static constructor deletes a corrupted per-user configuration file before any instance is made.
 * Instance methods copy the control's log messages to the logger, run fixture operations through
 * the cell's property sheet service and then refresh the tool chain view, and wrap command
 * handlers so that exceptions show as message boxes. Closing is refused while the current
 * workspace is busy, and workspace details can be pushed into, or cleared from, auto-fixture view
 * models.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Spreadsheet.ViDi.Editor;
using Cognex.Designer.Spreadsheet.ViDi.Exports;
using Cognex.Diagnostics.Logging;
using Cognex.InSight;
using Cognex.InSight.Services;
using ViDi2;
using ViDi2.Training;
using ViDi2.Training.UI;
using ViDi2.Training.UI.ViewModels;
using ViDi2.UI;
using IComputeDevice = ViDi2.IComputeDevice;
using System.Windows.Input;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.InSight.IDE;

namespace Cognex.Designer.Spreadsheet.ViDi.IDE.Editor
{
  public partial class ViDiDocumentEditor : DocumentEditor, IProjectChangeAllowed
  {
    private static ILogger m_logger = LogManager.GetLogger<ViDiDocumentEditor>();

    /// <summary>
    /// Runs once, before the type is first used, so a corrupted user configuration is found before
    /// any editor opens.
    /// </summary>
    static ViDiDocumentEditor ()
    {
      try
      {
        // Remove the user configuration file if it got corrupted
        ConfigurationManager.OpenExeConfiguration (ConfigurationUserLevel.PerUserRoamingAndLocal);
      }
      catch (ConfigurationErrorsException ex)
      {
        m_logger.Warn ("ViDi user data directory got corrupted and is now deleted");
        // The exception's Filename is the configuration file that failed to load, so only that
        // file is removed.
        File.Delete (ex.Filename);
      }
    }

    /// <summary>
    /// Compares each device's Type string with the enum name, so one GPU among any number of
    /// devices is enough to return true.
    /// </summary>
    private bool CheckGPU ()
    {
      // Return true is GPU is found
      return ((ViDi2.IControl) m_ViDiControl).ComputeDevices.Any (c => c.Type.Equals (DeviceType.GPU.ToString ()));
    }

    /// <summary>
    ///   Add the LogMessages to the main logging panel of the tool
    /// </summary>
    private void Control_LogMessages ()
    {
      // The XPath selects MESSAGE elements at any depth in the log document, not only the
      // top-level ones.
      var xmlMessages = ((ViDi2.IControl) m_ViDiControl).LogMessages.SelectNodes ("//MESSAGE");
      foreach (XmlNode node in xmlMessages)
      {
        var loggingLevel = node.Attributes["LOGLEVEL"].Value;
        // The comparisons are exact and case-sensitive, so any other level value is skipped
        // without being logged.
        if (loggingLevel == "ERROR")
        {
          m_logger.Error(node.InnerText);
          continue;
        }
        if (loggingLevel == "WARN")
        {
          m_logger.Warn(node.InnerText);
          continue;
        }
        if (loggingLevel == "INFO")
        {
          m_logger.Info(node.InnerText);
          continue;
        }
      }
    }

    /// <summary>
    ///   Get the fixture cell location, empty when there is no configuration
    /// </summary>
    private string GetFixtureCellLocation ()
    {
      // Returns the empty string when Subject is not a ViDiCellWorkspaceConfiguration.
      var config = Subject as ViDiCellWorkspaceConfiguration;
      var fixtureLocation = string.Empty;
      if (config != null)
      {
        var details = config.Details;
        fixtureLocation = details.PropertySheetService.GetFixtureCellLocation (details.OriginalLocation);
      }
      return fixtureLocation;
    }

    /// <summary>
    ///   Fixture the cell with the given filter
    /// </summary>
    public async void Fixture (string filter)
    {
      // Stays false when the service throws or there is no configuration, so the editor state
      // below is left unchanged.
      bool fixtureSucceed = false;
      var config = Subject as ViDiCellWorkspaceConfiguration;
      if (config != null)
      {
        var details = config.Details;
        try
        {
          fixtureSucceed = await details.PropertySheetService.Fixture (details.OriginalLocation, filter);
        }
        catch (Exception ep)
        {
          // Show a popup message
          var header = $"{Properties.Resources.AnExceptionOccurredWhilePerformingTheOperation}{Environment.NewLine}{ep.Message}";
          // Because the method is async void, the exception must be handled here; callers cannot
          // observe it.
          MessageBoxHelper.ShowError (header, Properties.Resources.ErrorOccurred);
        }
      }

      if (fixtureSucceed)
      {
        // Reads the location back from the service after a successful fixture, rather than using
        // the filter that was passed in.
        this.Editor.FixtureCellLocation = GetFixtureCellLocation ();

        // Show the string that holds the fixture 
        this.Editor.ToolChainViewModel.StreamPillViewModel.ExternalFixtureReference =
          this.Editor.FixtureCellLocation == "?"
            ? Properties.Resources.ExternalSizeFixtureReference
            : this.Editor.FixtureCellLocation;

        // Refresh the tool chain view
        ((IViewModelBase) this.Editor.ToolChainViewModel).RaisePropertyChanged (String.Empty);
      }
    }

    /// <summary>
    /// Passes an empty filter. Fixture is async void, so this returns before the operation
    /// completes.
    /// </summary>
    private void RemoveFixture ()
    {
      Fixture (string.Empty);
    }

    private void ApplyFixture ()
    {
      Fixture (Properties.Resources.CustomVisionFilter);
    }

    /// <summary>
    ///   Add a command binding that shows exceptions in a message box
    /// </summary>
    private void AddCommandBinding (RoutedUICommand command, Action executed, Func<bool> canExecute)
    {
      // Add a command binding
      ExecutedRoutedEventHandler myExecutedRoutedEventHandler =
        (object sender, ExecutedRoutedEventArgs e) =>
        {
          // Only the executed action is guarded. Exceptions from canExecute are not caught here.
          try
          {
            executed ();
          }
          catch (Exception ep)
          {
            // Show a popup message
            var header = $"{Properties.Resources.AnExceptionOccurredWhilePerformingTheOperation}{Environment.NewLine}{ep.Message}";
            MessageBoxHelper.ShowError (header, Properties.Resources.ErrorOccurred);
          }
        };
      // canExecute is called each time WPF requeries the command, so it should be cheap.
      this.CommandBindings.Add (new CommandBinding (command, myExecutedRoutedEventHandler, (sender, e) => e.CanExecute = canExecute ()));
    }

    /// <summary>
    ///   Check if not busy with training / tuning
    /// </summary>
    public bool IsProjectChangeAllowed => !((IWorkspaceBrowser) this.Editor.WorkspaceBrowser).CurrentWorkspace ?.IsBusy ?? true;

    /// <summary>
    ///   Close only when no training is in progress
    /// </summary>
    protected override void OnClose ()
    {
      // Returns true when there is no current workspace, so an empty editor can always close.
      if (!IsProjectChangeAllowed)
      {
        MessageBoxHelper.ShowWarning (Properties.Resources.ViDiDocumentEditor_OnClose_Cannot_close_the_editor,
                                      Properties.Resources.ViDiDocumentEditor_OnClose_Training_in_progress);
      }
      else
      {
        ((IWorkspaceBrowser) this.Editor.WorkspaceBrowser).CurrentWorkspace = null;
        // The current workspace is cleared before the base close runs.
        base.OnClose ();
      }
    }

    private void ClearWorkspaceDetails (IDatabaseExplorerViewModel viewModel)
    {
      // View models that do not support auto-fixture are ignored.
      if (!(viewModel is IAutoFixtureViewModel autoFixtureViewModel))
      {
        return;
      }
      autoFixtureViewModel.InjectWorkspaceDetails (ViDiWorkspaceDetails.Empty);
    }

    private void InjectWorkspaceDetails (IDatabaseExplorerViewModel viewModel)
    {
      if (!(viewModel is IAutoFixtureViewModel autoFixtureViewModel))
      {
        return;
      }
      // This is a direct cast, so Subject must be a ViDiCellWorkspaceConfiguration, otherwise an
      // InvalidCastException is thrown.
      var config = (ViDiCellWorkspaceConfiguration) Subject;
      autoFixtureViewModel.InjectWorkspaceDetails (config.Details);
    }
  }
}
