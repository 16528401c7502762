/*
 * Adds an Import entry on the Tools/Performance toolbar path. It lets the user pick one CSV file
 * and opens it through the document manager, with the profiler service passed as the component to
 * edit. The action is enabled only while the environment mode is Local. The four services come in
 * through the importing constructor and are kept for the execute path.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.PerformanceProfiler;
using Cognex.Designer.VisionPro.IDE.Properties;
using System;
using System.Composition;
using System.IO;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace Cognex.Designer.VisionPro.IDE.Internal.Actions.Tools
{
  [Export(typeof(IMenuAction))]
  internal class PerformanceImportAction : MenuActionBase
  {
    private readonly IDevEnvModeProvider modeProvider;
    private readonly IApplicationFolders applicationFolders;
    private readonly IDocumentManager documentManager;
    private readonly IPerformanceProfilerService performanceProfilerService;
    [ImportingConstructor]
    public PerformanceImportAction(IDevEnvModeProvider modeProvider, IApplicationFolders applicationFolders, IDocumentManager documentManager, IPerformanceProfilerService performanceProfilerService)
    {
      this.modeProvider = modeProvider;
      this.applicationFolders = applicationFolders;
      this.documentManager = documentManager;
      this.performanceProfilerService = performanceProfilerService;
      this.Path = "Tools/Performance";
      this.DisplayName = Resources._Import;
      this.ToolTip = Resources.ImportPerformanceProfilingResultsFromACsvFile;
      // Position 0.1 is lower than the 1.0 given to the Performance entry that shares this path.
      this.Position = 0.1;
      this.ActionType = ActionType.ToolBar;
    }

    protected override bool CanExecute(Object obj)
    {
      return this.modeProvider.Mode == DevEnvMode.Local;
    }

    protected override void OnExecute(Object obj)
    {
      CommonOpenFileDialog fileDialog = new CommonOpenFileDialog();
      fileDialog.Title = Resources.SelectACsvFile;
      fileDialog.Multiselect = false;

      // The dialog starts in a PerformanceProfiling folder under the public user data folder. Path
      // must be written as System.IO.Path here, because a bare Path would name this class's own
      // Path property.
      fileDialog.InitialDirectory = System.IO.Path.Combine(this.applicationFolders.GetPublicUserDataFolder(), "PerformanceProfiling");
      fileDialog.Filters.Add(new CommonFileDialogFilter("CSV files", "*.csv"));

      // Cancelling or closing the dialog returns without opening anything.
      if (fileDialog.ShowDialog() != CommonFileDialogResult.Ok)
      {
        return;
      }

      try
      {
        // The profiler service is cast to IApplicationComponent. An implementation that is not one
        // throws InvalidCastException here, and the catch below shows that as an error box, the
        // same as any failure while opening the file.
        this.documentManager.OpenEditor((IApplicationComponent)this.performanceProfilerService,  fileDialog.FileName);
      }
      catch (Exception e)
      {
        Cognex.Designer.UI.Utils.MessageBoxHelper.ShowError(e.Message, Resources.Error);
      }
    }
  }
}
