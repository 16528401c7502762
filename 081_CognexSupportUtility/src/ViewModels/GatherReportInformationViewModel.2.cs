/*
 * Runs a fixed list of data-gathering actions into a temporary directory, then packs that
 * directory with a JSON manifest into a uniquely named .supportInfo zip file. The command can run
 * once per instance: CommandHasBeenExecuted is set before any work and makes CanExecute false from
 * then on. DoGatherReportInformation creates the directory, runs every action through
 * ActionsRunner and reports the outcome with Complete. WriteReportToFile depends on that
 * directory: it adds problem_info.json, zips the folder into the temp path and then deletes the
 * folder, so a second call on the same instance has no directory to write into.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cognex.Mvvm;
using Cognex.SupportUtility.Actions;
using Cognex.SupportUtility.Framework;
using Cognex.SupportUtility.Services;
using Cognex.SupportUtility.Utility;

namespace Cognex.SupportUtility.ViewModels
{
    public class GatherReportInformationViewModel : CompletableViewModel
    {
        private readonly ITempFileProvider _fileProvider;
        private readonly ActionParameters _parameters;
        private readonly ConfigurationSettings _configurationSettings;
        private readonly System.IO.DirectoryInfo _reportDirectory;

        public GatherReportInformationViewModel(ITempFileProvider fileProvider, 
                                                ActionParameters parameters, 
                                                ConfigurationSettings configurationSettings)
        {
            _fileProvider = fileProvider;
            _parameters = parameters;
            _configurationSettings = configurationSettings;

            // The directory is fetched once here, so the actions fill and WriteReportToFile zips
            // the same folder.
            _reportDirectory = _fileProvider.GetTempDirectory();
            GatherReportInformationCommand = new AsyncDelegateCommand(DoGatherReportInformation, CanGatherReportInformation);
        }

        private bool _commandHasBeenExecuted;
        private bool CommandHasBeenExecuted
        {
            get { return _commandHasBeenExecuted; }
            // Raising CanExecuteChanged on each change lets bound controls disable the command as
            // soon as a run starts.
            set
            {
                _commandHasBeenExecuted = value;
                GatherReportInformationCommand.RaiseCanExecuteChanged();
            }
        }

        public AsyncDelegateCommand GatherReportInformationCommand { get; set; }

        private bool CanGatherReportInformation()
        {
            return !CommandHasBeenExecuted;
        }

        private async Task DoGatherReportInformation()
        {
            try
            {
                // Set before the first await so that CanGatherReportInformation already returns
                // false while the actions are still running; it is never set back, even after a
                // failure.
                CommandHasBeenExecuted = true;
                // DirectoryInfo.Create does nothing when the directory already exists.
                _reportDirectory.Create();
                var actions = CreateActions();

                // The runner is disposed when Execute finishes or throws, before Complete is
                // called.
                using (var runner = new ActionsRunner(_reportDirectory, _parameters, _configurationSettings))
                {
                    // Only the Action of each entry is handed to the runner, in the order the
                    // entries are listed in CreateActions.
                    await runner.Execute(from i in actions select i.Action);
                }

                Complete(true);
            }
            catch (Exception)
            {
                // Any exception from creating the directory, building the actions or running them
                // becomes Complete(false) instead of propagating, and the exception itself is
                // discarded.
                Complete(false);
            }
        }

        public System.IO.FileInfo WriteReportToFile(ReportManifest manifest)
        {
            // The manifest is written into the gathered folder before zipping so that it ends up
            // inside the archive with the collected files.
            WriteManifest(manifest);
            var contentsFile = GetDatedArchiveFileName();
            // CreateFromDirectory throws an IOException when the target file already exists, which
            // is why GetDatedArchiveFileName picks a name not yet in use.
            System.IO.Compression.ZipFile.CreateFromDirectory(_reportDirectory.FullName, contentsFile);
            // The folder is deleted recursively once the zip exists, so only the archive remains.
            _reportDirectory.Delete(true);
            return new System.IO.FileInfo(contentsFile);
        }

        public void WriteManifest(ReportManifest manifest)
        {
            // FileMode.Create replaces a problem_info.json already in the folder instead of
            // failing.
            using (var fileStream = System.IO.File.Open(System.IO.Path.Combine(_reportDirectory.FullName, "problem_info.json"), System.IO.FileMode.Create,
                System.IO.FileAccess.Write))
            {
                // SerializeToJson closes this file stream through its own StreamWriter; the using
                // block then disposes an already closed stream, which FileStream allows.
                UtililtyMethods.SerializeToJson(manifest, fileStream);
            }
        }

        private string GetDatedArchiveFileName()
        {
            var baseDirectory = _fileProvider.GetTempPath();
            // The format uses dashes and an underscore instead of colons, which are not allowed in
            // Windows file names.
            var dateStringPortion = DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss");
            string result;
            int collisionCount = 0;
            // The first candidate is "<stamp>.supportInfo"; if that exists, the counter gives
            // "<stamp>.1.supportInfo", then "<stamp>.2.supportInfo", and so on until a name is
            // free.
            do
            {
                if (collisionCount == 0)
                {
                    result = System.IO.Path.Combine(baseDirectory.FullName, $"{dateStringPortion}.supportInfo");
                }
                else
                {
                    result = System.IO.Path.Combine(baseDirectory.FullName, $"{dateStringPortion}.{collisionCount}.supportInfo");
                }
                collisionCount++;
            } while (System.IO.File.Exists(result));

            return result;
        }

        private static ActionsToExecuteCollectionViewModel CreateActions()
        {
            // Each braced entry calls the collection's Add with an action, a display name and a
            // description, and the runner receives the actions in this listed order.
            return new ActionsToExecuteCollectionViewModel
            {
                {
                    new LogCognamerNetworkDevicesAction(), "Log Cognamer Network",
                    "Logs all Cognex devices on the network"
                },
                {
                    new LogComputerPropertiesAction(), "Log Computer Properties",
                    "Logs information about the current computer system"
                },
                {
                    new RetrieveArchiveDotZipAction(), "Retrieve Controller Logs",
                    "Retrieves the logs associated with the VC200"
                },
                {
                    new ListCognexX86ProgramFiles(), "Log `%PROGRAMFILES(x86)%/Cognex` Files",
                    "Lists all of the files in the `%PROGRAMFILES(x86)%/Cognex` directory"
                },
                {
                    new ListCognexProgramFiles(), "Log `%PROGRAMFILES%/Cognex` Files",
                    "Lists all of the files in the `%PROGRAMFILES%/Cognex` directory"
                },
                {
                    new ListCurrentProgramDirectoryAction(), "Log Current Program Directory",
                    "Lists all of the files in the directory that contains the support utility"
                },
                {
                    new ListIsvceDocumentFolder(), "List ISVCE Documents Directory",
                    "List the contents of the `%Documents%/In-Sight VC Explorer` directory"
                },
                {
                    new LogInstalledAppsAction(), "Log Installed Apps",
                    "Logs all of the applications installed on the local computer system"
                },
                {
                    new GatherIsvceApplicationLogsAction(), "Retrieve ISVCE Logs",
                    "Retrieves the log files associated with ISVCE"
                },
                {
                    new GatherInSightViDiPcLogsAction(), "Retrieve In-Sight VIDI PC Logs",
                    "Retrieves the logs associated with InSight ViDI PC"
                },
                {
                    new GatherVC200EmulatorLogsAction(), "Retrieve VC200 Emulator Logs",
                    "Retrieves the logs associated with the local VC200 emulator"
                },
                {
                    new GatherInSightViDiPcConfigurationFiles(), "Retrieves In-Sight ViDi Configuration Files",
                    "Retrieves the configuration files used to start In-Sight ViDi"
                },
                {
                    new LogDesignerForVproApplicationFiles(), "Retrieve CDVP Logs",
                    "Retrieves the log files associated with Cognex Designer for VisionPro"
                },
                {
                    new LogNetworkAdaptersAction(), "Log Network Adapters",
                    "Logs all network adapters installed on the local computer system"
                },
                {
                    new LogRunningProcessesAction(), "Log Running Processes", "Logs all processes that are currently running"
                },
                {
                    new RetrieveGeneralCognexEventLogEntriesAction(), "Retrieve Event Logs",
                    "Extract relevant event logs"
                },
                {
                    new InSightViDiEventLogQueryAction(), "Retrieve Cognex In-Sight ViDI PC Event Logs",
                    "Extract relevant event logs specific to the Cognex In-Sight ViDI PC service"
                },
                {
                    new SecurityServiceEventLogQueryAction(), "Retrieve Cognex Security Service 2 Event Logs",
                    "Extract relevant event logs that contain information about the Cognex Security Service 2 service"
                },
                {
                    new LogNetFrameworkAction(), "Log .NET Frameworks",
                    "Log all of the currently installed .NET frameworks"
                },

                {
                    new GatherIsvceInstallerLogsAction(), "Retrieve ISVCE Installer Logs",
                    "Retrieves the logs for the ISVCE installer"
                },
                {
                    new GatherIsvsApplicationLogsAction(), "Retrieve ISVS Application Logs",
                    "Retrieves the ISVS Application Logs"
                },
                {
                    new GatherViDiApplicationLogsAction(), "Retrieves ViDi Suite Logs",
                    "Retrieves the logs associated with standalone ViDi Suite"
                },
                {
                    new CopyIsvceApplicationSettings(), "Copy ISVCE Settings",
                    "Retrieves the setting files for ISVCE app"
                },
                {
                    new RetrieveCodeMeterLogsAction(), "Retrieves CodeMeter Log Files",
                    "Retrieves relevant CodeMeter files that help debug licensing problems"
                },
                {
                    new CopyIsvceEmulatorSettings(), "Copy Emulator Settings",
                    "Retrieves the setting files for ISVCE emulator"
                },
            };
        }
    }
}
