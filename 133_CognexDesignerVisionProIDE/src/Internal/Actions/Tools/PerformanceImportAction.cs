/*
 * Adds a Tools menu item, exported for composition, that opens saved performance profiling
 * results. It is enabled only in Program mode. When run, it asks for one CSV file, starting in a
 * Profiler folder under the public user data folder. It then passes the chosen path, together with
 * the profiler service, to the document manager, which opens an editor for it. Cancelling the
 * dialog does nothing, and any failure while opening is shown in an error box instead of
 * propagating.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.PerformanceProfiler;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.IDE.Properties;
using Microsoft.WindowsAPICodePack.Dialogs;
using System;
using System.Composition;
using System.IO;

namespace Cognex.Designer.VisionPro.IDE.Internal.Actions.Tools
{
    // The namespace Cognex.Designer.Resources would take the name Resources before the file's usings.
    using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources;
    /// <summary>
    /// Provides the functionality for importing performance profiling data
    /// </summary>
    [Export(typeof(IMenuAction))]
    internal class PerformanceImportAction : MenuActionBase
    {
        private readonly IApplicationFolders applicationFolders;
        private readonly IDocumentManager documentManager;
        private readonly IDevEnvModeProvider modeProvider;
        private readonly IPerformanceProfilerService performanceProfilerService;

        /// <summary>
        /// Creates a new PerformanceImportAction
        /// </summary>
        /// <param name="modeProvider"></param>
        /// <param name="applicationFolders"></param>
        /// <param name="documentManager"></param>
        /// <param name="performanceProfilerService"></param>
        [ImportingConstructor]
        public PerformanceImportAction(IDevEnvModeProvider modeProvider, IApplicationFolders applicationFolders,
            IDocumentManager documentManager, IPerformanceProfilerService performanceProfilerService)
        {
            this.modeProvider = modeProvider;
            this.applicationFolders = applicationFolders;
            this.documentManager = documentManager;
            this.performanceProfilerService = performanceProfilerService;

            DisplayName = Resources._Import;
            ToolTip = Resources.ImportPerformanceProfilingResultsFromACsvFile;
            Path = "Main/Tools/Performance";
            ActionType = ActionType.MenuItem;
            // Position 0.1, against the profiler action's 0.2, sets the order of the two items
            // that share this menu path.
            Position = 0.1;
        }

        /// <inheritdoc/>
        protected override bool CanExecute(object obj)
        {
            // Any mode other than Program disables the item.
            return modeProvider.Mode == DevEnvMode.Program;
        }

        /// <inheritdoc/>
        protected override void OnExecute(object obj)
        {
            var dialog = new CommonOpenFileDialog
            {
                Title = Resources.SelectACsvFile,
                Multiselect = false,
                InitialDirectory = System.IO.Path.Combine(applicationFolders.GetPublicUserDataFolder(), "Profiler"),
            };
            dialog.Filters.Add(new CommonFileDialogFilter("Performance Profiler Data", "*.csv"));
            var fileDialog = dialog;

            // Cancelling or closing the dialog returns before the document manager is used.
            if (fileDialog.ShowDialog() != CommonFileDialogResult.Ok)
                return;

            try
            {
                // The cast is inside the try, so a service that does not implement
                // IApplicationComponent ends in the same error box as a file that fails to open.
                documentManager.OpenEditor((IApplicationComponent)performanceProfilerService, fileDialog.FileName);
            }
            catch (Exception ex)
            {
                // Only the exception message is shown; the stack trace and any inner exceptions
                // are dropped.
                MessageBoxHelper.ShowError(ex.Message, Resources.Error);
            }
        }
    }
}
