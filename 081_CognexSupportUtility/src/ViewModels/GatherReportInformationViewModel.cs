/*
 * Runs every concrete report action once against a staging directory, then packs that directory,
 * with a JSON manifest, into a zip file. The gather command is one-shot: it disables itself before
 * running, stores the runner's results and signals success or failure through Complete.
 * WriteReportToFile must come after gathering, and it deletes the staging directory, so it works
 * once per instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using Cognex.Mvvm;
using Cognex.SupportUtility.Framework;
using Cognex.SupportUtility.Utility;

namespace Cognex.SupportUtility.ViewModels
{
    /// <inheritdoc/>
    public class GatherReportInformationViewModel : CompletableViewModel
    {
        /// <summary>
        /// Starts as an empty array, so callers see no results rather than null when gathering
        /// fails before the runner returns.
        /// </summary>
        public ActionResults[] Results { get; private set; } = Array.Empty<ActionResults>();

        private readonly ActionParameters _parameters;
        private readonly ConfigurationSettings _configurationSettings;
        private readonly DirectoryInfo _reportDirectory;
        private bool _commandHasBeenExecuted;


        #region ctor
        public GatherReportInformationViewModel(DirectoryInfo stagingDirectory, ActionParameters parameters, ConfigurationSettings configurationSettings)
        {
            _parameters = parameters;
            _configurationSettings = configurationSettings;
            _reportDirectory = stagingDirectory;
            GatherReportInformationCommand = new AsyncDelegateCommand(DoGatherReportInformation, CanGatherReportInformation);
        }
        #endregion

        #region Properties

        private bool CommandHasBeenExecuted
        {
            get => _commandHasBeenExecuted;
            set
            {
                _commandHasBeenExecuted = value;
                GatherReportInformationCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion

        #region Commands
        
        public AsyncDelegateCommand GatherReportInformationCommand { get; }

        private bool CanGatherReportInformation()
        {
            return !CommandHasBeenExecuted;
        }

        private async Task DoGatherReportInformation()
        {
            try
            {
                // Set before any work, so the command cannot be started again even if gathering
                // fails.
                CommandHasBeenExecuted = true;
                _reportDirectory.Create();
                
                IEnumerable<ActionToPerformBase> actions = CreateActions();
                using var runner = new ActionsRunner(_reportDirectory, _parameters, _configurationSettings);
                // The runner is disposed when the try block ends, after the results are stored.
                Results = await runner.Execute(actions);

                Complete(true);
            }
            catch (Exception)
            {
                
                // Any exception ends the step with failure instead of reaching the awaiting
                // caller.
                Complete(false);
            }
        }

        public void WriteReportToFile(FileInfo outputFile, ReportManifest manifest)
        {
            // ZipFile.CreateFromDirectory throws if the destination file already exists, so an old
            // file is deleted first.
            if(outputFile.Exists)
            {
                outputFile.Delete();
            }

            // The manifest is written into the staging directory first, so the zip contains it as
            // problem_info.json.
            WriteManifest(manifest);

            // create a zip file with the .supportInfo extension but 
            //  has zip inside
            ZipFile.CreateFromDirectory(_reportDirectory.FullName, outputFile.FullName);
            // The staging directory is removed recursively, so a later WriteReportToFile or
            // WriteManifest on this instance has no directory to write into.
            _reportDirectory.Delete(true);
        }

        public void WriteManifest(ReportManifest manifest)
        {
            using(FileStream outputFile = File.Open(Path.Combine(_reportDirectory.FullName, "problem_info.json"), FileMode.Create, FileAccess.Write))
            {
                manifest.SerializeToJson(outputFile);
            }
        }

        /// <summary>
        /// Uses reflection to find every non-abstract type in the assembly of ActionToPerformBase
        /// that derives from it, and creates each one with its parameterless constructor. ToArray
        /// makes the instances once, instead of on every enumeration.
        /// </summary>
        internal static IEnumerable<ActionToPerformBase> CreateActions()
        {
            return typeof(ActionToPerformBase).Assembly.GetTypes()
                .Where(t => typeof(ActionToPerformBase).IsAssignableFrom(t))
                .Where(t => !t.IsAbstract)
                .Select(t => Activator.CreateInstance(t))
                .Cast<ActionToPerformBase>()
                .ToArray();
        }

        /// <summary>
        /// Builds a fresh set of actions and collects the cleanup files named by those that
        /// implement ICopyLogsAction.
        /// </summary>
        public static IEnumerable<FileInfo> GetRelatedFiles()
        {
            return CreateActions().OfType<ICopyLogsAction>()
                                  .SelectMany(i => i.GetLogFilesToCleanup());
        }
        #endregion
    }
}
